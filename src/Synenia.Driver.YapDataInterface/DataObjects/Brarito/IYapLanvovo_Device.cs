/*
 * Declares the contract for one scale entry in the Brarito device list. It covers identity,
 * connection and FTP settings, label and keyboard files, a PLU group filter and label options.
 * YapLanvovo_Device implements it, and IYapLanvovo_File.DeviceList collects such entries.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.Enums;

namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito
{
    /// <summary>
    /// Urządzenie (waga) z listy wag Brarito (INSCALES).
    /// </summary>
    public interface IYapLanvovo_Device
    {
        string Id { get; set; }

        string Nazwa { get; set; }

        string Model { get; set; }

        string Adres { get; set; }

        YapDeviceInterfaceType Interface { get; set; }

        string Firmware { get; set; }

        /// <summary>
        /// Port numbers are typed as strings, so parsing and range checks are left to whoever reads
        /// them.
        /// </summary>
        string TCPPort { get; set; }

        string FTPCommandPort { get; set; }

        /// <summary>
        /// Nothing here ties FTPDataPortMAX to FTPDataPortMIN, so a reader cannot assume MIN is
        /// below MAX.
        /// </summary>
        string FTPDataPortMAX { get; set; }

        string FTPDataPortMIN { get; set; }

        string FtpActiveModeIPAddress { get; set; }

        string FtpActiveModeGetExternalIPAddressUrl { get; set; }

        bool FtpActiveModeIPAddressAutoMode { get; set; }

        /// <summary>Plik etykiet wagi.</summary>
        string EtykietyPlik { get; set; }

        /// <summary>Plik klawiatury wagi.</summary>
        string KlawiaturaPlik { get; set; }

        /// <summary>Grupy PLU wagi; "00000000": wszystkie.</summary>
        List<string> GrupaLista { get; set; }

        bool OnLine { get; set; }

        bool Etykieta2Aktywna { get; set; }

        int Etykieta1SkladnikiLinieMax { get; set; }

        bool DeleteBlankLine { get; set; }

        string DepartmentID { get; set; }

        string DeviceID { get; set; }

        string DeviceTypeID { get; set; }

        YapDeviceLabelTypes LabelsType { get; set; }
    }
}
