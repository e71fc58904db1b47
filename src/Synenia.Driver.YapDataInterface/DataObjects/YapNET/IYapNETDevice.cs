/*
 * Declares one scale entry of a YapNET file: its name, model, address, connection interface name
 * and firmware, plus the TCP and FTP port settings and the FTP active-mode address options. Ports
 * are kept as strings, so an empty value can stand for the default port.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    /// <summary>
    /// Urządzenie (waga) pliku YapNET.
    /// </summary>
    public interface IYapNETDevice
    {
        string Name { get; set; }

        string Model { get; set; }

        string IP { get; set; }

        /// <summary>Nazwa YapDeviceConnectionTypes.</summary>
        string Interface { get; set; }

        string Firmware { get; set; }

        string GUID { get; set; }

        /// <summary>Pusty: port domyślny.</summary>
        string TCPPort { get; set; }

        string FTPCommandPort { get; set; }

        string FTPDataPortMAX { get; set; }

        string FTPDataPortMIN { get; set; }

        /// <summary>-1: bez zmiany.</summary>
        int DPI { get; set; }

        bool DeleteBlankLine { get; set; }

        string FtpActiveModeIPAddress { get; set; }

        string FtpActiveModeGetExternalIPAddressUrl { get; set; }

        bool FtpActiveModeIPAddressAutoMode { get; set; }
    }
}
