/*
 * Groups a label's text lines, each with its own font, under a string label number and an integer
 * number. The strings and the line list start empty, not null.
 */
using System.Collections.Generic;

namespace Synenia.Driver.YapDataInterface.DataObjects
{
    /// <summary>
    /// Tekst etykiety o numerze: linie tekstu z czcionką.
    /// </summary>
    public class YapDataTextAndFontLabel : IYapDataTextAndFontLabel
    {
        #region Konstruktory

        public YapDataTextAndFontLabel()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public string LabelNumber { get; set; } = "";

        public int Number { get; set; }

        public List<IYapDataTextAndFont> TextList { get; set; } = new List<IYapDataTextAndFont>();

        #endregion
    }
}
