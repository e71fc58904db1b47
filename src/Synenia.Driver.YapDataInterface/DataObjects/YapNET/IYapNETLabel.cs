/*
 * Declares a YapNET print label: its number as a YapLabelTypes name, a name, size and gap values
 * held as strings, the back-feed and pre-print settings, and the list of fields placed on it.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    /// <summary>
    /// Etykieta (format wydruku) pliku YapNET.
    /// </summary>
    public interface IYapNETLabel
    {
        /// <summary>Nazwa YapLabelTypes.</summary>
        string LabelNumber { get; set; }

        string Name { get; set; }

        string Width { get; set; }

        string Height { get; set; }

        string GAP { get; set; }

        string BackFeed { get; set; }

        bool UseBackFeed { get; set; }

        string PrePrint { get; set; }

        List<IYapNETLabelItem> ItemsList { get; set; }
    }
}
