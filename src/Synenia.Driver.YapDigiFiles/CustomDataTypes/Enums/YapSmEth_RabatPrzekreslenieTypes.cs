namespace Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums
{
    /// <summary>
    /// Rodzaj przekreślenia ceny przy rabacie.
    /// </summary>
    /// <remarks>
    /// None = 0: rabat bez ustawionego przekreślenia.
    /// </remarks>
    public enum YapSmEth_RabatPrzekreslenieTypes
    {
        None = 0,
        /// <summary>
        /// Following members take 1, 2 and 3 in order; reordering renumbers them.
        /// </summary>
        PrzekrecoaSie,
        ZDodaniem,
        LipaLosu
    }
}
