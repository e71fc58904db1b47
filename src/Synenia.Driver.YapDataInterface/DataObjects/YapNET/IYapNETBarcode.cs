/*
 * Declares a YapNET barcode format: a number, a name, a type name held as text, and the list of
 * field items that make up the code.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    /// <summary>
    /// Format kodu kreskowego pliku YapNET.
    /// </summary>
    public interface IYapNETBarcode
    {
        int Number { get; set; }

        string Name { get; set; }

        /// <summary>Nazwa YapBarcodeTypes.</summary>
        string Type { get; set; }

        List<IYapNETBarcodeItem> ItemList { get; set; }
    }
}
