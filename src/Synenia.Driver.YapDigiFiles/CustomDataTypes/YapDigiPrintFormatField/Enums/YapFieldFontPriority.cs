namespace Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums
{
    /// <summary>
    /// Priorytet czcionki pola etykiety (wartości przychodzą jako liczby).
    /// </summary>
    public enum YapFieldFontPriority
    {
    }
}
