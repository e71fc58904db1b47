namespace Synenia.Driver.YapDigiFiles.Enums
{
    /// <summary>
    /// Rodzaj multibarcode wagi SM-120.
    /// </summary>
    public enum YapSm120MultiBarcodeTypes
    {
        /// <summary>
        /// Only member and implicitly 0, so every new record already holds it.
        /// </summary>
        EAN128
    }
}
