namespace Synenia.Driver.YapDevice.Enums
{
    /// <summary>
    /// Sposób połączenia z urządzeniem (wagą).
    /// </summary>
    public enum YapDeviceConnectionTypes
    {
        Eth = 0,
        Wlan = 1,
        Ftp = 2,
        PqiClasic = 3,
        /// <summary>
        /// An alias with the same value, so parsing "Ethernet" yields Eth.
        /// </summary>
        Ethernet = Eth
    }
}
