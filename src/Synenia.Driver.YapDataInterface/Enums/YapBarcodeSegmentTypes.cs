namespace Synenia.Driver.YapDataInterface.Enums
{
    /// <summary>
    /// Segmenty kodu kreskowego pola etykiety YapNET (wartości przychodzą jako liczby).
    /// </summary>
    public enum YapBarcodeSegmentTypes
    {
    }
}
