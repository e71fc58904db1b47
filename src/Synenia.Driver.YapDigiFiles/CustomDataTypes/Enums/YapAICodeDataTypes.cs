namespace Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums
{
    /// <summary>
    /// Rodzaj danych pola AI (wartości przychodzą jako liczby).
    /// </summary>
    public enum YapAICodeDataTypes
    {
    }
}
