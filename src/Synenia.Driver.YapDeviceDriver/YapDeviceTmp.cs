/*
 * Holds the settings of one device as a plain object: the constructor fixes a BaseDevice
 * reference, and every other value is a read/write property over a private field, kept as given
 * with no parsing, range check or change notice. String settings start empty, the three ID strings
 * start null, DPI starts at -1 and the other numbers, flags and enums start at their type
 * defaults. Callers fill the object after construction and read it back, so its state is only what
 * was last assigned.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;

namespace Synenia.Driver.YapDeviceDriver
{
    /// <summary>
    /// Each property is a direct pass-through to one field, so a set followed by a get returns the
    /// same value or reference.
    /// </summary>
    class YapDeviceTmp : IYapDeviceTmp
    {
        #region Prywatne pola

        bool _DeleteBlankLine;
        /// <summary>
        /// These string fields start as empty strings, so their getters return a non-null value
        /// until a caller assigns null.
        /// </summary>
        private string _Adres = string.Empty;
        BaseDevice _Device;
        int _Etykieta1SkladnikiLinieMax;
        string _EtykietyPlik = string.Empty;
        string _Firmware = string.Empty;
        string _FtpActiveModeGetExternalIPAddressUrl = string.Empty;
        string _FtpActiveModeIPAddress = string.Empty;
        bool _FtpActiveModeIPAddressAutoMode;
        /// <summary>
        /// FTP ports are stored as strings and are not parsed or checked here, so non-numeric or
        /// out-of-range text is kept as it is.
        /// </summary>
        string _FTPCommandPort = string.Empty;
        string _FTPDataPortMAX = string.Empty;
        string _FTPDataPortMIN = string.Empty;
        /// <summary>
        /// The getter returns this same list object, so callers that add to it change this
        /// instance; the setter replaces the reference and accepts null.
        /// </summary>
        List<string> _GrupaLista = new List<string>();
        string _Id = string.Empty;
        /// <summary>
        /// With no initializer, Interface starts at the enum's zero value.
        /// </summary>
        YapDeviceConnectionTypes _Interface;
        string _KlawiaturaPlik = string.Empty;
        bool _Label2ConfigEnable;
        string _Model = string.Empty;
        string _Nazwa = string.Empty;
        bool _OnLine;
        string _TCPPort = string.Empty;
        int _ReadTimeout;
        int _WriteTimeout;
        int _ConnectionTimeout;
        /// <summary>
        /// DPI starts at -1 rather than the int default of 0.
        /// </summary>
        int _DPI = -1;



        /// <summary>
        /// No initializer, so DeviceID, and likewise DeviceTypeID and DepartmentID below, are null
        /// until set, unlike the other string fields.
        /// </summary>
        string _DeviceID;


        string _DeviceTypeID;


        string _DepartmentID;


        /// <summary>
        /// LabelType starts at the enum's zero value until assigned.
        /// </summary>
        YapDeviceLabelTypes _LabelType;

        #endregion

        #region Konstruktory

        /// <summary>
        /// Only the device reference is stored; all other settings keep their defaults until
        /// assigned.
        /// </summary>
        public YapDeviceTmp(BaseDevice Device)
        {
            _Device = Device;
        }

        #endregion

        #region Publiczne skłedowe obiektu

        public string Address { get { return _Adres; } set { _Adres = value; } }

        public bool DeleteBlankLine { get { return _DeleteBlankLine; } set { _DeleteBlankLine = value; } }

        /// <summary>
        /// No setter, so the device stays the one given to the constructor.
        /// </summary>
        public BaseDevice YapDevice { get { return _Device; } }

        public bool Label2Enable { get { return _Label2ConfigEnable; } set { _Label2ConfigEnable = value; } }

        public string LabelFilename { get { return _EtykietyPlik; } set { _EtykietyPlik = value; } }

        public string Firmware { get { return _Firmware; } set { _Firmware = value; } }

        public string FtpActiveModeGetExternalIPAddressUrl { get { return _FtpActiveModeGetExternalIPAddressUrl; } set { _FtpActiveModeGetExternalIPAddressUrl = value; } }

        public string FtpActiveModeIPAddress { get { return _FtpActiveModeIPAddress; } set { _FtpActiveModeIPAddress = value; } }

        public bool FtpActiveModeIPAddressAutoMode { get { return _FtpActiveModeIPAddressAutoMode; } set { _FtpActiveModeIPAddressAutoMode = value; } }

        public string FTPCommandPort { get { return _FTPCommandPort; } set { _FTPCommandPort = value; } }

        public string FTPDataPortMAX { get { return _FTPDataPortMAX; } set { _FTPDataPortMAX = value; } }

        public string FTPDataPortMIN { get { return _FTPDataPortMIN; } set { _FTPDataPortMIN = value; } }

        public List<string> GroupList { get { return _GrupaLista; } set { _GrupaLista = value; } }

        public string Id { get { return _Id; } set { _Id = value; } }

        public YapDeviceConnectionTypes Interface { get { return _Interface; } set { _Interface = value; } }

        public string KeyboardFilename { get { return _KlawiaturaPlik; } set { _KlawiaturaPlik = value; } }

        public string Model { get { return _Model; } set { _Model = value; } }

        public string Name { get { return _Nazwa; } set { _Nazwa = value; } }

        public bool OnLine { get { return _OnLine; } set { _OnLine = value; } }

        public string TCPPort { get { return _TCPPort; } set { _TCPPort = value; } }

        public int Label1IngredientsLineMax { get { return _Etykieta1SkladnikiLinieMax; } set { _Etykieta1SkladnikiLinieMax = value; } }


        public int DPI
        {
            get { return _DPI; }
            set { _DPI = value; }
        }


        public string DeviceID
        {
            get { return _DeviceID; }
            set { _DeviceID = value; }
        }


        public string DeviceTypeID
        {
            get { return _DeviceTypeID; }
            set { _DeviceTypeID = value; }
        }


        public string DepartmentID
        {
            get { return _DepartmentID; }
            set { _DepartmentID = value; }
        }


        public YapDeviceLabelTypes LabelType
        {
            get { return _LabelType; }
            set { _LabelType = value; }
        }


        /// <summary>
        /// The timeouts start at 0 and accept any int, negatives included.
        /// </summary>
        public int ReadTimeout
        {
            get { return _ReadTimeout; }
            set { _ReadTimeout = value; }
        }


        public int WriteTimeout
        {
            get { return _WriteTimeout; }
            set { _WriteTimeout = value; }
        }


        public int ConnectionTimeout
        {
            get { return _ConnectionTimeout; }
            set { _ConnectionTimeout = value; }
        }
        #endregion
    }
}
