namespace Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums
{
    /// <summary>
    /// Źródło danych pola AI (wartości przychodzą jako liczby).
    /// </summary>
    public enum YapAICodeDataSourceTypes
    {
    }
}
