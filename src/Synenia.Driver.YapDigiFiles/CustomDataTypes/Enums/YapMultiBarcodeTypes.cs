namespace Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums
{
    /// <summary>
    /// Rodzaj multibarcode PLU.
    /// </summary>
    public enum YapMultiBarcodeTypes
    {
        /// <summary>
        /// Sole member, value 0, so every new multibarcode starts as GS1_128.
        /// </summary>
        GS1_128
    }
}
