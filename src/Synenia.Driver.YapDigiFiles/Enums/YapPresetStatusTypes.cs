namespace Synenia.Driver.YapDigiFiles.Enums
{
    /// <summary>
    /// Status klawisza szybkiego wyboru.
    /// </summary>
    /// <remarks>
    /// Normal to klawisz PLU (TrybPlu): obrazek takiego klawisza ma numer PLU, jak obrazek PLU;
    /// obrazki pozostałych klawiszy mają numer 1000000 + numer klawisza.
    /// </remarks>
    public enum YapPresetStatusTypes
    {
        /// <summary>
        /// None is the default, so a new preset key record starts with no status.
        /// </summary>
        None = 0,
        Funkcja = 1,
        TrybPlu = 2,
        /// <summary>
        /// Alias of TrybPlu. ToString of value 2 may return either name, so compare values, not
        /// names.
        /// </summary>
        Normal = TrybPlu
    }
}
