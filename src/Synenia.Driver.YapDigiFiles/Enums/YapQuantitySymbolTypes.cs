namespace Synenia.Driver.YapDigiFiles.Enums
{
    /// <summary>
    /// Symbol jednostki ilości.
    /// </summary>
    /// <remarks>
    /// SymbolJednostki (Sm_Eth) jest parsowany do tego typu i do SmEthUnit: numery obu typów są te same.
    /// </remarks>
    public enum YapQuantitySymbolTypes
    {
        /// <summary>
        /// Zero is the default, so an unset symbol reads as KgUnit. Renumbering breaks the shared
        /// mapping with SmEthUnit.
        /// </summary>
        KgUnit = 0,
        PieceUnit = 1
    }
}
