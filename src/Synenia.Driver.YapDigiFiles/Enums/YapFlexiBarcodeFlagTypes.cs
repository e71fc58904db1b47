namespace Synenia.Driver.YapDigiFiles.Enums
{
    /// <summary>
    /// Rodzaj flagi kodu flexi (wartości przychodzą jako liczby).
    /// </summary>
    public enum YapFlexiBarcodeFlagTypes
    {
    }
}
