/*
 * Tests the license controller by writing a license XML file, building a new controller and
 * checking the state it reports. All files are read and written in the entry assembly's directory,
 * so the tests rely on the controller looking for them there. Dispose runs after every test: it
 * removes the license file and puts the process exit code back to 0, because one case expects the
 * controller to set it.
 */
using System;
using System.IO;
using System.Reflection;
using Synenia.License;
using Synenia.YapTools.Hardware;
using Xunit;

namespace YapDeviceDriver.Tests
{
    /// <summary>
    /// Tests in the same xUnit collection run one after another, so classes sharing this name do
    /// not race on the license and HID files in the shared directory.
    /// </summary>
    [Collection("Licencja")]
    public class YapLicenseTests : IDisposable
    {
        readonly string _Katalog = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);

        string Plik(string Nazwa)
        {
            return Path.Combine(_Katalog, Nazwa);
        }

        public void Dispose()
        {
            File.Delete(Plik("YapLicense.dat"));
            // The bad-signature case expects the controller to set the exit code to 1, and leaving
            // it there would become the exit code of the test process.
            Environment.ExitCode = 0;
        }

        /// <summary>
        /// Builds a license with a time limit, a single allowed MAC and a two-device limit; the
        /// date and KeySecure text are inserted into the XML exactly as given.
        /// </summary>
        static string Licencja(string Data, string KeySecure)
        {
            return "<Licencja><CzyOgraniczenieCzasuDzialania>true</CzyOgraniczenieCzasuDzialania><OgraniczenieCzas>" + Data + "</OgraniczenieCzas>"
                + "<HID></HID><Firma>Sklep</Firma><NIP>1234567890</NIP><CzyOgraniecznieInstalacjaAdres>false</CzyOgraniecznieInstalacjaAdres>"
                + "<InstalacjaLinia1></InstalacjaLinia1><InstalacjaLinia2></InstalacjaLinia2><CzyOgraniczenieMAC>true</CzyOgraniczenieMAC>"
                + "<MACLista><MAC>00-1a-2b-3c-4d-5e</MAC></MACLista><CzyOgraniczenieUrzadzeniaIlosc>true</CzyOgraniczenieUrzadzeniaIlosc>"
                + "<OgraniczenieUrzadzeniaIlosc>2</OgraniczenieUrzadzeniaIlosc><DataInterface>YapNET</DataInterface><KeySecure>" + KeySecure + "</KeySecure></Licencja>";
        }

        [Fact]
        public void BrakPlikuLicencjiZapisujeHID()
        {
            // The HID file is removed first, so reading it afterwards proves that the constructor
            // wrote it when no license file was found.
            File.Delete(Plik("HID.dat"));
            YapLicencjaKontroler Kontroler = new YapLicencjaKontroler();

            Assert.Equal("Brak pliku licencji.", Kontroler.LicencjaDane.Opis);
            Assert.False(Kontroler.LicencjaDane.Aktywna);
            string HID = File.ReadAllText(Plik("HID.dat"));
            // The HID is the CPU text followed directly by the HDD text; the next two checks make
            // sure neither part is empty.
            Assert.Equal(YapHardwareKontroler.CPU() + YapHardwareKontroler.HDD(), HID);
            Assert.NotEqual("", YapHardwareKontroler.CPU());
            Assert.NotEqual("", YapHardwareKontroler.HDD());
        }

        [Fact]
        public void ZlyPodpisLicencjiZglaszanyOgraniczeniaZostaja()
        {
            // The date is valid but the key does not match the content, so loading gets as far as
            // signature verification and fails there.
            File.WriteAllText(Plik("YapLicense.dat"), Licencja("2030-12-31", Convert.ToBase64String(new byte[256])));
            YapLicencjaKontroler Kontroler = new YapLicencjaKontroler();

            Assert.Equal(1, Environment.ExitCode);
            Assert.Contains("Błąd weryfikacji licencji", Kontroler.LicencjaDane.Opis);
            Assert.False(Kontroler.LicencjaDane.Aktywna);
            Assert.True(Kontroler.LicencjaDane.CzyOgraniczenieYapMAC);
            // The MAC is written in lower case in the file and read back in upper case, and the
            // limits stay loaded even though verification failed.
            Assert.Equal("00-1A-2B-3C-4D-5E", Kontroler.LicencjaDane.OgraniczenieYapMACLista[0]);
            Assert.True(Kontroler.LicencjaDane.CzyOgraniczenieYapUrzadzeniaIlosc);
            Assert.Equal(2, Kontroler.LicencjaDane.OgraniczenieYapUrzadzeniaIlosc);
        }

        [Fact]
        public void ZlaDataLicencji()
        {
            // The date is in day/month/year form rather than the year-month-day form used
            // elsewhere, and the constructor rejects it by throwing a plain Exception.
            File.WriteAllText(Plik("YapLicense.dat"), Licencja("31/12/2030", "x"));

            Exception Wyjatek = Assert.Throws<Exception>(() => new YapLicencjaKontroler());
            Assert.Equal("Zły format daty w pliku licencji", Wyjatek.Message);
        }
    }
}
