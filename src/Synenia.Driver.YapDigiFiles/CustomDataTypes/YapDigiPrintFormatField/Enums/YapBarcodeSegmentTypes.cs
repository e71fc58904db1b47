namespace Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums
{
    /// <summary>
    /// Segmenty kodu kreskowego pola etykiety (wartości przychodzą jako liczby).
    /// </summary>
    public enum YapBarcodeSegmentTypes
    {
    }
}
