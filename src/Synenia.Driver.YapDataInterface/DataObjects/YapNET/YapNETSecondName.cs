/*
 * Holds the second-name text lines stored under one number. Each line is a text-and-font value,
 * and the list starts empty rather than null.
 */
using System.Collections.Generic;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    /// <summary>
    /// Druga nazwa towaru pliku YapNET.
    /// </summary>
    public class YapNETSecondName : IYapNETSecondName
    {
        #region Konstruktory

        public YapNETSecondName()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public int SecondNameNumber { get; set; }

        public List<IYapDataTextAndFont> TextLineList { get; set; } = new List<IYapDataTextAndFont>();

        #endregion
    }
}
