namespace Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums
{
    /// <summary>
    /// Wielkość kodu kreskowego pola etykiety (wartości przychodzą jako liczby).
    /// </summary>
    public enum YapBarcodeSizes
    {
    }
}
