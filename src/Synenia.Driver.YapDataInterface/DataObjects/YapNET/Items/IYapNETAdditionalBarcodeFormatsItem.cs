namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items
{
    /// <summary>
    /// Dodatkowy kod kreskowy PLU.
    /// </summary>
    public interface IYapNETAdditionalBarcodeFormatsItem
    {
        /// <summary>Nazwa YapBarcodeTypes.</summary>
        string Type { get; set; }

        /// <summary>Numer kodu (EAN128, Code39).</summary>
        int Number { get; set; }

        /// <summary>
        /// Barcode data is text. Type, format and content are enum names stored as text.
        /// </summary>
        string EAN { get; set; }

        /// <summary>Nazwa YapBarcodeFormatTypes.</summary>
        string BarcodeFormat { get; set; }

        /// <summary>Nazwa YapBarcodeRightSideTypes.</summary>
        string BarcodeContent { get; set; }
    }
}
