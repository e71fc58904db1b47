// Zastępnik (stand-in) biblioteki komunikacyjnej wag DIGI.
// Fabryka urządzeń: lista obsługiwanych modeli wag i tworzenie urządzenia (BaseDevice) dla modelu i adresu;
// Katalog to katalog, w którym każda waga jest podkatalogiem o nazwie jej adresu.

using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;

namespace Synenia.Driver.YapDigiDevicesController
{
    public class DeviceFactory
    {
        #region Prywatne pola

        // Nazwa dłuższa przed krótszą, którą zawiera (DPS5600LL, DPS5600, DPS): model wagi SM_ETH
        // jest szukany jako fragment nazwy urządzenia i wygrywa pierwszy pasujący.
        static readonly string[] _Modele = { "SM500", "SM51001", "SM51002", "SM5500", "SMFTP", "DPS3600", "DPS5600LL", "DPS5600", "DPS", "RM5800" };

        static string _Katalog;

        #endregion

        #region Publiczne składowe obiektu

        /// <summary>
        /// Katalog wag: ustawienie KatalogWag (względne wobec katalogu programu), domyślnie katalog programu/Wagi.
        /// </summary>
        public static string Katalog
        {
            get { return _Katalog ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["KatalogWag"] ?? "Wagi"); }
            set { _Katalog = value; }
        }

        public IEnumerable<string> GetSupportedDeviceTypes()
        {
            return _Modele;
        }

        public IDevice GetDevice(string Model, YapDeviceConnectionTypes Polaczenie, string Adres, int PortTcp, int PortFtp)
        {
            if (Array.IndexOf(_Modele, Model) < 0)
            {
                throw new Exception("Nieobsługiwany model urządzenia: " + Model);
            }
            return new BaseDevice(Model, Adres);
        }

        #endregion
    }
}
