namespace Synenia.Driver.YapDataInterface.Enums
{
    /// <summary>
    /// Sposób połączenia z wagą w pliku Brarito (te same nazwy co YapDeviceConnectionTypes, przekształcane po nazwie).
    /// </summary>
    public enum YapDeviceInterfaceType
    {
        Eth = 0,
        Wlan = 1,
        Ftp = 2,
        PqiClasic = 3,
        /// <summary>
        /// Alias of Eth: it reads as 0 and is written back as Eth.
        /// </summary>
        Ethernet = Eth
    }
}
