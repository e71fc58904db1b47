/*
 * Groups the text lines stored under one text number. TextList holds text-and-font values, written
 * as font:text entries joined by '|', and starts empty.
 */
using System.Collections.Generic;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    /// <summary>
    /// Tekst PLU pliku YapNET.
    /// </summary>
    public class YapNETPluTexts : IYapNETPluTexts
    {
        #region Konstruktory

        public YapNETPluTexts()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public int TextNumber { get; set; }

        public List<IYapDataTextAndFont> TextList { get; set; } = new List<IYapDataTextAndFont>();

        #endregion
    }
}
