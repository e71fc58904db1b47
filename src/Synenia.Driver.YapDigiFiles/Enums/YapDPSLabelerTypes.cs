namespace Synenia.Driver.YapDigiFiles.Enums
{
    /// <summary>
    /// Etykieciarka wagi DPS.
    /// </summary>
    /// <remarks>
    /// MainLabeler = 0: wartość rekordu bez ustawionej etykieciarki.
    /// </remarks>
    public enum YapDPSLabelerTypes
    {
        /// <summary>
        /// Keep at 0 so default-initialized fields equal MainLabeler.
        /// </summary>
        MainLabeler = 0
    }
}
