namespace Synenia.Driver.YapDigiFiles.Enums
{
    /// <summary>
    /// Przesunięcie danych programowych kodu flexi (wartości przychodzą jako liczby).
    /// </summary>
    public enum YapFlexiBarcodeProgramDataShiftTypes
    {
    }
}
