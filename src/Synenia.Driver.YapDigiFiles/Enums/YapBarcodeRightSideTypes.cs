namespace Synenia.Driver.YapDigiFiles.Enums
{
    /// <summary>
    /// Zawartość prawej strony kodu kreskowego.
    /// </summary>
    /// <remarks>
    /// Wartość jest rzutowana z ostatniej cyfry BarCodeDane (Sm_Eth): 0 = cena łączna, 1 = cena jednostkowa.
    /// Nazwy muszą być takie same jak w YapBarcodeRightSideContentType (konwersja po nazwie w obie strony).
    /// </remarks>
    public enum YapBarcodeRightSideTypes
    {
        TotalPrice = 0,
        /// <summary>
        /// A last digit from 2 to 9 casts to an unnamed value.
        /// </summary>
        UnitPrice = 1
    }
}
