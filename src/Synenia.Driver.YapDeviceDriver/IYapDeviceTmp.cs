/*
 * Contract for one weighing device in the driver's device list. It carries the data-file settings:
 * identity, model and firmware, the connection interface, the TCP and FTP ports, the FTP
 * active-mode address, timeouts, label and keyboard files, DPI and groups. Alongside them it
 * exposes the communication object as YapDevice. Every member except YapDevice is read-write, so
 * callers can fill an instance field by field from the data file.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;

namespace Synenia.Driver.YapDeviceDriver
{
    /// <summary>
    /// Urządzenie (waga) na liście urządzeń sterownika: dane z pliku danych i obiekt komunikacji z wagą.
    /// </summary>
    public interface IYapDeviceTmp
    {
        string Address { get; set; }

        bool DeleteBlankLine { get; set; }

        /// <summary>
        /// Get-only: code that holds just this interface can use the communication object but
        /// cannot swap it for another.
        /// </summary>
        BaseDevice YapDevice { get; }

        bool Label2Enable { get; set; }

        string LabelFilename { get; set; }

        string Firmware { get; set; }

        string FtpActiveModeGetExternalIPAddressUrl { get; set; }

        string FtpActiveModeIPAddress { get; set; }

        bool FtpActiveModeIPAddressAutoMode { get; set; }

        string FTPCommandPort { get; set; }

        string FTPDataPortMAX { get; set; }

        string FTPDataPortMIN { get; set; }

        List<string> GroupList { get; set; }

        string Id { get; set; }

        YapDeviceConnectionTypes Interface { get; set; }

        string KeyboardFilename { get; set; }

        string Model { get; set; }

        string Name { get; set; }

        bool OnLine { get; set; }

        string TCPPort { get; set; }

        int Label1IngredientsLineMax { get; set; }

        int DPI { get; set; }

        string DeviceID { get; set; }

        string DeviceTypeID { get; set; }

        string DepartmentID { get; set; }

        YapDeviceLabelTypes LabelType { get; set; }

        int ReadTimeout { get; set; }

        int WriteTimeout { get; set; }

        int ConnectionTimeout { get; set; }
    }
}
