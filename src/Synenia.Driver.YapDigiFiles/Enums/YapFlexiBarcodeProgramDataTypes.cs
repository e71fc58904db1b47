namespace Synenia.Driver.YapDigiFiles.Enums
{
    /// <summary>
    /// Rodzaj danych programowych kodu flexi (wartości przychodzą jako liczby).
    /// </summary>
    public enum YapFlexiBarcodeProgramDataTypes
    {
    }
}
