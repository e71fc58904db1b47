/*
 * Concrete Sm_Eth scale entry with auto-properties only. ID and MovieID start at 0, the flags
 * start false, and every string, including the port numbers, starts empty.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.SM_ETH
{
    /// <summary>
    /// Urządzenie (waga) pliku Sm_Eth; model wagi zawarty w nazwie.
    /// </summary>
    public class YapSmEth_Device : IYapSmEth_Device
    {
        #region Konstruktory

        public YapSmEth_Device()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public int ID { get; set; }

        public string Nazwa { get; set; } = "";

        public string Adres { get; set; } = "";

        /// <summary>
        /// Firmware starts empty, and per the interface an empty value means the SM5500 default, so
        /// a device left unset takes that default.
        /// </summary>
        public string Firmware { get; set; } = "";

        public int MovieID { get; set; }

        public string TCPPort { get; set; } = "";

        public string FTPCommandPort { get; set; } = "";

        public string FTPDataPortMAX { get; set; } = "";

        public string FTPDataPortMIN { get; set; } = "";

        public string FtpActiveModeIPAddress { get; set; } = "";

        public string FtpActiveModeGetExternalIPAddressUrl { get; set; } = "";

        public bool FtpActiveModeIPAddressAutoMode { get; set; }

        public bool DeleteBlankLine { get; set; }

        #endregion
    }
}
