/*
 * Describes one scale and how to reach it: name, model, network address, interface, firmware,
 * identifier, ports and FTP active-mode settings. Ports are kept as strings, so reading them from
 * a file involves no numeric check.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    /// <summary>
    /// Urządzenie (waga) pliku YapNET.
    /// </summary>
    public class YapNETDevice : IYapNETDevice
    {
        #region Konstruktory

        public YapNETDevice()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public string Name { get; set; } = "";

        public string Model { get; set; } = "";

        public string IP { get; set; } = "";

        public string Interface { get; set; } = "";

        public string Firmware { get; set; } = "";

        public string GUID { get; set; } = "";

        public string TCPPort { get; set; } = "";

        public string FTPCommandPort { get; set; } = "";

        public string FTPDataPortMAX { get; set; } = "";

        public string FTPDataPortMIN { get; set; } = "";

        /// <summary>
        /// Starts at -1. An empty file field leaves a non-string member unchanged, so a device read
        /// without a DPI value keeps -1.
        /// </summary>
        public int DPI { get; set; } = -1;

        public bool DeleteBlankLine { get; set; }

        public string FtpActiveModeIPAddress { get; set; } = "";

        public string FtpActiveModeGetExternalIPAddressUrl { get; set; } = "";

        public bool FtpActiveModeIPAddressAutoMode { get; set; }

        #endregion
    }
}
