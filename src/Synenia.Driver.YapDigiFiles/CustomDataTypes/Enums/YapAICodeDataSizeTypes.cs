namespace Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums
{
    /// <summary>
    /// Długość danych pola AI (wartości przychodzą jako liczby).
    /// </summary>
    public enum YapAICodeDataSizeTypes
    {
    }
}
