namespace Synenia.Driver.YapDataInterface.Enums
{
    /// <summary>
    /// Prawa strona kodu kreskowego PLU YapNET (te same nazwy i wartości co YapBarcodeRightSideTypes).
    /// </summary>
    public enum YapBarcodeRightSideContentType
    {
        /// <summary>
        /// 0 is the default, so a new PLU without this value means TotalPrice.
        /// </summary>
        TotalPrice = 0,
        UnitPrice = 1
    }
}
