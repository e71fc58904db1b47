/*
 * Concrete Brarito scale entry implementing IYapLanvovo_Device with auto-properties only. It does
 * no validation and has no behaviour, so each value is exactly what the caller assigned, and
 * strings start empty rather than null.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.Enums;

namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito
{
    /// <summary>
    /// Urządzenie (waga) z listy wag Brarito (INSCALES).
    /// </summary>
    public class YapLanvovo_Device : IYapLanvovo_Device
    {
        #region Konstruktory

        public YapLanvovo_Device()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public string Id { get; set; } = "";

        public string Nazwa { get; set; } = "";

        public string Model { get; set; } = "";

        public string Adres { get; set; } = "";

        /// <summary>
        /// Interface and LabelsType have no initializer, so an unset device holds each enum's
        /// default (zero) value.
        /// </summary>
        public YapDeviceInterfaceType Interface { get; set; }

        public string Firmware { get; set; } = "";

        public string TCPPort { get; set; } = "";

        public string FTPCommandPort { get; set; } = "";

        public string FTPDataPortMAX { get; set; } = "";

        public string FTPDataPortMIN { get; set; } = "";

        public string FtpActiveModeIPAddress { get; set; } = "";

        public string FtpActiveModeGetExternalIPAddressUrl { get; set; } = "";

        public bool FtpActiveModeIPAddressAutoMode { get; set; }

        public string EtykietyPlik { get; set; } = "";

        public string KlawiaturaPlik { get; set; } = "";

        /// <summary>
        /// GrupaLista starts as an empty list rather than null, so group codes can be appended to a
        /// new device directly.
        /// </summary>
        public List<string> GrupaLista { get; set; } = new List<string>();

        public bool OnLine { get; set; }

        public bool Etykieta2Aktywna { get; set; }

        /// <summary>
        /// Etykieta1SkladnikiLinieMax starts at 0, and no lower or upper bound is enforced here.
        /// </summary>
        public int Etykieta1SkladnikiLinieMax { get; set; }

        public bool DeleteBlankLine { get; set; }

        public string DepartmentID { get; set; } = "";

        public string DeviceID { get; set; } = "";

        public string DeviceTypeID { get; set; } = "";

        public YapDeviceLabelTypes LabelsType { get; set; }

        #endregion
    }
}
