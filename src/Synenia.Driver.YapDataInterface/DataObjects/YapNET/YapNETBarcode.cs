/*
 * Describes one barcode format: a number, a name and a type string, plus its item list. Name and
 * Type default to empty strings, and ItemList starts as an empty list rather than null.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    /// <summary>
    /// Format kodu kreskowego pliku YapNET.
    /// </summary>
    public class YapNETBarcode : IYapNETBarcode
    {
        #region Konstruktory

        public YapNETBarcode()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public int Number { get; set; }

        public string Name { get; set; } = "";

        public string Type { get; set; } = "";

        public List<IYapNETBarcodeItem> ItemList { get; set; } = new List<IYapNETBarcodeItem>();

        #endregion
    }
}
