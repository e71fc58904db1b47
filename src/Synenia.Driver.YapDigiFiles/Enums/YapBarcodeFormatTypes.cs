namespace Synenia.Driver.YapDigiFiles.Enums
{
    /// <summary>
    /// Format kodu kreskowego PLU.
    /// </summary>
    /// <remarks>
    /// Kod2z5_6_Un = 1: przeliczenie kodu z grupy Brarito (kod + 1, kody 12 i 19 dają 1) daje 1 dla kodu 0.
    /// EAN128TOWAR = 19: wartość, której przeliczenie kodów Brarito nie daje (tylko PelroRo).
    /// Pozostałe formaty przychodzą jako liczby (rzutowanie z int).
    /// </remarks>
    public enum YapBarcodeFormatTypes
    {
        /// <summary>
        /// Keep the explicit values; other format numbers are cast in around them.
        /// </summary>
        Kod2z5_6_Un = 1,
        EAN128TOWAR = 19
    }
}
