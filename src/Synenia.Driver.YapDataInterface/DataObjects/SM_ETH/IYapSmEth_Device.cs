namespace Synenia.Driver.YapDataInterface.DataObjects.SM_ETH
{
    /// <summary>
    /// Urządzenie (waga) pliku Sm_Eth; model wagi zawarty w nazwie.
    /// </summary>
    public interface IYapSmEth_Device
    {
        /// <summary>
        /// A numeric ID, separate from MovieID below, which ties the scale to play list data.
        /// </summary>
        int ID { get; set; }

        string Nazwa { get; set; }

        string Adres { get; set; }

        /// <summary>Pusty: domyślny dla SM5500.</summary>
        string Firmware { get; set; }

        /// <summary>Numer urządzenia play listy (DeviceID).</summary>
        int MovieID { get; set; }

        /// <summary>
        /// Ports are text, and the implementing class starts them empty.
        /// </summary>
        string TCPPort { get; set; }

        string FTPCommandPort { get; set; }

        string FTPDataPortMAX { get; set; }

        string FTPDataPortMIN { get; set; }

        string FtpActiveModeIPAddress { get; set; }

        string FtpActiveModeGetExternalIPAddressUrl { get; set; }

        bool FtpActiveModeIPAddressAutoMode { get; set; }

        bool DeleteBlankLine { get; set; }
    }
}
