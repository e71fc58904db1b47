namespace Synenia.Driver.YapDigiFiles.Enums
{
    /// <summary>
    /// Rodzaj kodu kreskowego wagi SM-120.
    /// </summary>
    public enum YapSm120BarcodeTypes
    {
        /// <summary>
        /// Only member and implicitly 0, so every new record already holds it.
        /// </summary>
        MULTIBARCODE
    }
}
