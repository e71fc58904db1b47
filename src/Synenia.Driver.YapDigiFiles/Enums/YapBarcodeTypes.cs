namespace Synenia.Driver.YapDigiFiles.Enums
{
    /// <summary>
    /// Rodzaj kodu kreskowego.
    /// </summary>
    public enum YapBarcodeTypes
    {
        /// <summary>
        /// Implicit values 0, 1, 2, so EAN128 is the default.
        /// </summary>
        EAN128,
        Code39,
        Code128
    }
}
