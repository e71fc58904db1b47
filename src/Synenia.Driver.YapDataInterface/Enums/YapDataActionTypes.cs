namespace Synenia.Driver.YapDataInterface.Enums
{
    /// <summary>
    /// Polecenie pliku danych (linia poleceń YapNET: pierwszy znak = wartość).
    /// </summary>
    public enum YapDataActionTypes
    {
        /// <summary>
        /// Unknown = 0 is what an unset Polecenie holds.
        /// </summary>
        Unknown = 0,
        WRITE = 1,
        READ = 2
    }
}
