/*
 * Implements an extra PLU barcode as plain properties. The strings start empty and Number starts
 * at 0, so an unfilled item has empty names rather than nulls.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items
{
    /// <summary>
    /// Dodatkowy kod kreskowy PLU.
    /// </summary>
    public class YapNETAdditionalBarcodeFormatsItem : IYapNETAdditionalBarcodeFormatsItem
    {
        #region Konstruktory

        public YapNETAdditionalBarcodeFormatsItem()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public string Type { get; set; } = "";

        public int Number { get; set; }

        public string EAN { get; set; } = "";

        public string BarcodeFormat { get; set; } = "";

        public string BarcodeContent { get; set; } = "";

        #endregion
    }
}
