/*
 * Holds HTML and video file names tied to a set of PLU numbers. Both names start empty and PluList
 * starts as an empty list, so callers can add to it without a null check.
 */
using System.Collections.Generic;

namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito.Items
{
    /// <summary>
    /// Pliki PC Scale przypisane do PLU z play listy.
    /// </summary>
    public class YapLanvovo_PlayListPLUItem : IYapLanvovo_PlayListPLUItem
    {
        #region Konstruktory

        public YapLanvovo_PlayListPLUItem()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public string HtmlFile { get; set; } = "";

        public string VideoFile { get; set; } = "";

        public List<string> PluList { get; set; } = new List<string>();

        #endregion
    }
}
