// Zastępnik (stand-in) biblioteki komunikacyjnej wag DIGI.
// Waga to katalog <DeviceFactory.Katalog>/<adres>: Connect zgłasza błąd, gdy katalogu nie ma (waga wyłączona),
// WriteRecords dopisuje rekordy pliku wagi do <typ pliku>.json (JSON z nazwami typów rekordów),
// GetAllRecords zwraca zapisane rekordy, DeleteAllRecords kasuje plik danego typu. Obrazy: BitmapJsonConverter.

using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDevice
{
    public class BaseDevice : IDevice
    {
        #region Prywatne pola

        static readonly JsonSerializerSettings _JsonUstawienia = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Auto,
            Formatting = Formatting.Indented,
            Converters = { new BitmapJsonConverter() }
        };

        string _Adres;
        bool _Polaczono;

        #endregion

        #region Konstruktory

        internal BaseDevice(string Model, string Adres)
        {
            DeviceType = Model;
            _Adres = Adres;
        }

        #endregion

        #region Publiczne składowe obiektu

        public string DeviceName { get; set; } = "";

        public string Firmware { get; set; } = "";

        public string DeviceType { get; private set; }

        public bool PqiMode { get; set; }

        public int FtpActiveModeMaxPort { get; set; }

        public int FtpActiveModeMinPort { get; set; }

        public string FtpActiveModeIPAddress { get; set; } = "";

        public int DPI { get; set; }

        public int ReadTimeOut { get; set; }

        public int WriteTimeOut { get; set; }

        public int ConnectionTimeOut { get; set; }

        public bool Connected { get { return _Polaczono; } }

        /// <summary>
        /// Postęp zapisu: (rekordy zapisane, rekordy wszystkie).
        /// </summary>
        public event Action<int, int> ProgressChanged;

        public void Connect()
        {
            if (!Directory.Exists(KatalogWagi))
            {
                throw new Exception("Brak połączenia z urządzeniem: " + _Adres);
            }
            _Polaczono = true;
        }

        public void Disconnect()
        {
            _Polaczono = false;
        }

        public List<YapDigiAbstractFile> GetAllRecords(YapDeviceSupportedFileTypes FileType)
        {
            string Plik = PlikDanych(FileType);
            if (!File.Exists(Plik))
            {
                return new List<YapDigiAbstractFile>();
            }
            return JsonConvert.DeserializeObject<List<YapDigiAbstractFile>>(File.ReadAllText(Plik), _JsonUstawienia) ?? new List<YapDigiAbstractFile>();
        }

        public void WriteRecords(YapDeviceSupportedFileTypes FileType, List<YapDigiAbstractFile> Records)
        {
            List<YapDigiAbstractFile> Rekordy = GetAllRecords(FileType);
            for (int i = 0; i < Records.Count; i++)
            {
                Rekordy.Add(Records[i]);
                ProgressChanged?.Invoke(i + 1, Records.Count);
            }
            File.WriteAllText(PlikDanych(FileType), JsonConvert.SerializeObject(Rekordy, _JsonUstawienia));
        }

        public void DeleteAllRecords(YapDeviceSupportedFileTypes FileType)
        {
            string Plik = PlikDanych(FileType);
            if (File.Exists(Plik))
            {
                File.Delete(Plik);
            }
        }

        #endregion

        #region Prywatne metody

        string KatalogWagi { get { return Path.Combine(Synenia.Driver.YapDigiDevicesController.DeviceFactory.Katalog, _Adres); } }

        string PlikDanych(YapDeviceSupportedFileTypes FileType)
        {
            if (!_Polaczono)
            {
                throw new Exception("Brak połączenia z urządzeniem: " + _Adres);
            }
            return Path.Combine(KatalogWagi, FileType.ToString() + ".json");
        }

        #endregion
    }
}
