namespace Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums
{
    /// <summary>
    /// Kod multibarcode PLU.
    /// </summary>
    public enum YapMultiBarcodeCodes
    {
        /// <summary>
        /// Sole member, value 0, so every new multibarcode starts as Code128.
        /// </summary>
        Code128
    }
}
