/*
 * Describes one print label format: its number, name, size, gap, back-feed and pre-print settings,
 * and the list of items laid out on it. Every setting except UseBackFeed is a string, so
 * UseBackFeed is the only one parsed as a value (true, false, 1 or 0).
 */
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    /// <summary>
    /// Etykieta (format wydruku) pliku YapNET.
    /// </summary>
    public class YapNETLabel : IYapNETLabel
    {
        #region Konstruktory

        public YapNETLabel()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public string LabelNumber { get; set; } = "";

        public string Name { get; set; } = "";

        public string Width { get; set; } = "";

        public string Height { get; set; } = "";

        public string GAP { get; set; } = "";

        public string BackFeed { get; set; } = "";

        public bool UseBackFeed { get; set; }

        public string PrePrint { get; set; } = "";

        public List<IYapNETLabelItem> ItemsList { get; set; } = new List<IYapNETLabelItem>();

        #endregion
    }
}
