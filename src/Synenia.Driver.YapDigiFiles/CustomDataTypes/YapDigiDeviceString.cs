/*
 * Pairs one device text line with the font it is printed in. It can be built empty or with both
 * values at once.
 */
using System;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;

namespace Synenia.Driver.YapDigiFiles.CustomDataTypes
{
    /// <summary>
    /// Linia tekstu wagi z czcionką.
    /// </summary>
    [Serializable]
    public class YapDigiDeviceString
    {
        #region Konstruktory

        /// <summary>
        /// Leaves Text empty and FontSize at S1, the enum's first value.
        /// </summary>
        public YapDigiDeviceString()
        {
        }

        public YapDigiDeviceString(string Text, YapFontSizeTypes FontSize)
        {
            // Text is stored as given, so passing null replaces the empty default.
            this.Text = Text;
            this.FontSize = FontSize;
        }

        #endregion

        #region Publiczne składowe obiektu

        public string Text { get; set; } = "";

        public YapFontSizeTypes FontSize { get; set; }

        #endregion
    }
}
