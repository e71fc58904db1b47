namespace Synenia.Driver.YapDigiFiles.Enums
{
    /// <summary>
    /// Format (numer) etykiety wagi.
    /// </summary>
    /// <remarks>
    /// Unknown = 0: wartość rekordu bez ustawionej etykiety (odczyt do YapNET pomija takie etykiety).
    /// Labelnumber0 = 16: TypeLabel z pliku InScales jest przeliczany jako TypeLabel + 16, więc etykieta 0 to 16.
    /// Pozostałe numery etykiet przychodzą jako liczby (Enum.Parse numeru).
    /// </remarks>
    public enum YapLabelTypes
    {
        /// <summary>
        /// Zero is the default of the type, so a label property that was never assigned reads as
        /// Unknown.
        /// </summary>
        Unknown = 0,
        Undefined7x3 = 1,
        /// <summary>
        /// Example: TypeLabel 3 from InScales becomes 19 here.
        /// </summary>
        Labelnumber0 = 16
    }
}
