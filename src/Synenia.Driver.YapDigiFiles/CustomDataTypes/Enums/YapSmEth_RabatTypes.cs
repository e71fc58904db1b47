namespace Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums
{
    /// <summary>
    /// Rodzaj rabatu PLU.
    /// </summary>
    /// <remarks>
    /// Brak = 0: PLU bez ustawionego rabatu nie dostaje rabatu.
    /// </remarks>
    public enum YapSmEth_RabatTypes
    {
        Brak = 0,
        /// <summary>
        /// Members after Brak take 1 to 7 in order; inserting one shifts the rest.
        /// </summary>
        WstawCene,
        BezRabatu,
        Niebieski,
        Zolty,
        Czerwony,
        GratisLimit,
        WstawCeneLimit
    }
}
