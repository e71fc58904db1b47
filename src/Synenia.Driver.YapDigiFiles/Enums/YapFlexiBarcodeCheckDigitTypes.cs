namespace Synenia.Driver.YapDigiFiles.Enums
{
    /// <summary>
    /// Cyfra kontrolna kodu flexi (wartości przychodzą jako liczby).
    /// </summary>
    public enum YapFlexiBarcodeCheckDigitTypes
    {
    }
}
