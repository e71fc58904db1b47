namespace Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums
{
    /// <summary>
    /// Status pola etykiety (wartości przychodzą jako liczby).
    /// </summary>
    public enum YapStatusTypes
    {
    }
}
