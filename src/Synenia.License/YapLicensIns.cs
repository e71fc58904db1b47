/*
 * Loads and checks a signed XML licence file kept next to the entry assembly, and exposes the
 * result through a singleton created lazily. Construction reads an embedded public key, builds the
 * crypto helper and then runs LicencjaSprawdz. If the file is missing, it writes a hardware-id
 * file and sets a description. Otherwise LicencjaOdczytaj parses the XML, rebuilds the signed
 * string and verifies it, and LicencjaWaznoscSprawdz checks expiry and hardware id only while
 * Environment.ExitCode is 0. Problems are reported through Opis and the process-wide exit code: 1
 * for a bad signature, 2 for an expired licence, 3 for a hardware mismatch. Malformed dates and
 * missing elements throw instead.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Security.Cryptography;
using System.Globalization;

using Synenia.YapTools.Hardware;
using Synenia.YapTools.Szyfrowanie;

using Synenia.License.Licencja;

namespace Synenia.License {
    [Serializable]
    public sealed class YapLicencjaKontroler {
        /// <summary>
        /// The static field is initialised the first time the nested class is used, which runs the
        /// whole licence check once for the Licencja accessor. Because the constructor is also
        /// public, each instance created directly runs the check again.
        /// </summary>
        internal class YapLicencjaKontrolerSingiel {
            static internal readonly YapLicencjaKontroler obiektKlasySingiel = new YapLicencjaKontroler();
        }

        public static YapLicencjaKontroler Licencja { 
            get { return YapLicencjaKontrolerSingiel.obiektKlasySingiel; }
        }

        /// <summary>
        /// This is set by LicencjaSprawdz. LicencjaDane re-runs the check if it is still null.
        /// </summary>
        private IYapLicencja _YapLicencja = null;

        private string _LicencjaPlik = "YapLicense.dat";
       
        private YapSzyfrowanieKontroler _SzyfrowanieKontroler;

        /// <summary>
        /// The key and the crypto helper must exist before LicencjaSprawdz, because
        /// LicencjaOdczytaj verifies the signature through _SzyfrowanieKontroler.
        /// </summary>
        public YapLicencjaKontroler() {
            String _PublicKey = this.KluczOdczytaj();
            _SzyfrowanieKontroler = new YapSzyfrowanieKontroler(_PublicKey);

            this.LicencjaSprawdz();
        }

        /// <summary>
        /// The key is read as an embedded manifest resource under this exact name. If the resource
        /// is absent, the stream is null and the StreamReader constructor throws.
        /// </summary>
        private string KluczOdczytaj() {
            string _tekst = "";
            string _plik = "";
            _plik = "YapLicense.Publiczny.xml";
            Stream _strumien = Assembly.GetExecutingAssembly().GetManifestResourceStream(_plik);
            StreamReader _stReader = new StreamReader(_strumien);
            _tekst = _stReader.ReadToEnd();
            _stReader.Close();
            _strumien.Close();
            return _tekst;
        }

        /// <summary>
        /// Unescaping the URI path turns sequences such as %20 back into characters. The leading ""
        /// + turns a null directory into an empty string. No trailing separator is added; the
        /// caller appends one.
        /// </summary>
        private string LicencjaPlikSciezka() {
            UriBuilder _UriBuilder = new UriBuilder(Assembly.GetEntryAssembly().Location);
            string _Local = "" + Path.GetDirectoryName(Uri.UnescapeDataString(_UriBuilder.Path));
            return _Local;
        }

        private void LicencjaSprawdz() {
            // A fresh object is created first so that the missing-file branch, and HIDGeneruj,
            // have somewhere to write Opis.
            _YapLicencja = new YapLicencja();
            string _Plik = "";
            _Plik += LicencjaPlikSciezka();
            _Plik += Path.DirectorySeparatorChar;
            _Plik += _LicencjaPlik;

            if (File.Exists(_Plik)) {
                _YapLicencja = this.LicencjaOdczytaj(_Plik);
                // ExitCode is set to 1 by a failed signature. In that case the expiry and HID
                // checks are skipped and Aktywna stays false.
                if (Environment.ExitCode == 0) {
                    this.LicencjaWaznoscSprawdz();
                }
            } else {
                // The current hardware id is written to HID.dat next to the executable. This
                // happens only if that file does not already exist, so an earlier id is never
                // overwritten.
                LicencjaHIDZapisz();
                _YapLicencja.Opis = "Brak pliku licencji.";
            }
        }

        private void LicencjaHIDZapisz() {
            string _licencja_plik = this.LicencjaPlikSciezka() + "/HID.dat";
            if (!File.Exists(_licencja_plik)) {
                string _tekst = HIDGeneruj();

                StreamWriter _writer = new StreamWriter(_licencja_plik);
                _writer.Write(_tekst);
                _writer.Close();
            }
        }

        /// <summary>
        /// Builds the exact string that the licence signature covers. Its parts are joined with no
        /// separators, in this order: four flags as True or False, the enum name, HID, two address
        /// lines, name, NIP, the normalised date, the device count, then each MAC. A date in
        /// dd.MM.yyyy form is reordered into yyyy-MM-dd and parsed. Month and day are zero-padded
        /// by hand, so the signed date always has the form yyyy-MM-dd.
        /// </summary>
        private string LicencjaWartoscDoPodpisuGeneruj(IYapLicencja LicencjaDane) {
            IYapLicencja _YapLicencja = LicencjaDane;
            /* data do kluczy RSA */
            string _data_to_use = "";
            DateTime _date_to_use = DateTime.MinValue;
            try {
                _data_to_use = _YapLicencja.OgraniczenieCzas;
                // A value shorter than six characters, or a null value, throws here. The catch
                // below turns that into the date-format exception.
                if ((_data_to_use[2] == '.') && (_data_to_use[5] == '.')) {
                    string[] _test_data_to_use = _data_to_use.Split('.');

                    _data_to_use = "";
                    _data_to_use = _data_to_use + _test_data_to_use[2] + "-";
                    _data_to_use = _data_to_use + _test_data_to_use[1] + "-";
                    _data_to_use += _test_data_to_use[0];
                    _date_to_use = DateTime.ParseExact(_data_to_use, "yyyy-MM-dd", CultureInfo.CurrentCulture);
                } else {
                    _date_to_use = DateTime.ParseExact(_YapLicencja.OgraniczenieCzas, "yyyy-MM-dd", CultureInfo.CurrentCulture);
                }
            } catch {
                throw new Exception("Zły format daty w pliku licencji");
            }

            string _sFormatData = "";
            _sFormatData = "";
            _sFormatData = _sFormatData + _date_to_use.Year.ToString() + "-";
            if (_date_to_use.Month < 10) {
                _sFormatData += "0";
            }
            _sFormatData = _sFormatData + _date_to_use.Month.ToString() + "-";
            if (_date_to_use.Day < 10) {
                _sFormatData += "0";
            }
            _sFormatData += _date_to_use.Day.ToString();


            string _ValuesToSign = "";
            _ValuesToSign += _YapLicencja.CzyKontrahentInstalacjaAdresNadpisac.ToString();
            _ValuesToSign += _YapLicencja.CzyOgraniczenieCzasuDzialania.ToString();
            _ValuesToSign += _YapLicencja.CzyOgraniczenieYapMAC.ToString();
            _ValuesToSign += _YapLicencja.CzyOgraniczenieYapUrzadzeniaIlosc.ToString();
            _ValuesToSign += _YapLicencja.DataInterfaceTyp.ToString();
            _ValuesToSign += _YapLicencja.HardwareID.ToString();
            _ValuesToSign += _YapLicencja.KontrahentInstalacjaAdresLinia1.ToString();
            _ValuesToSign += _YapLicencja.KontrahentInstalacjaAdresLinia2.ToString();
            _ValuesToSign += _YapLicencja.KontrahentNazwa.ToString();
            _ValuesToSign += _YapLicencja.KontrahentNIP.ToString();
            _ValuesToSign += _sFormatData;
            _ValuesToSign += _YapLicencja.OgraniczenieYapUrzadzeniaIlosc.ToString();

            // MACs are appended in file order and before upper-casing, so reordering them in the
            // file changes the signed string.
            foreach (string MAC in _YapLicencja.OgraniczenieYapMACLista) {
                _ValuesToSign += MAC;
            }
            return _ValuesToSign;
        }

        private IYapLicencja LicencjaOdczytaj(string Plik) {
            IYapLicencja _YapLicencja = new YapLicencja();
            XmlDocument _Dokument = new XmlDocument();
            // With no resolver, external DTDs and entities are not fetched while loading.
            _Dokument.XmlResolver = null;
            _Dokument.Load(Plik);
            // The root element must be named Licencja. Any element looked up here that is missing
            // returns null, and reading its InnerText then throws out of the constructor.
            XmlNode _NodeLicensia = _Dokument.SelectSingleNode("Licencja");
            _YapLicencja.CzyOgraniczenieCzasuDzialania = Convert.ToBoolean(_NodeLicensia.SelectSingleNode("CzyOgraniczenieCzasuDzialania").InnerText);
            _YapLicencja.OgraniczenieCzas = _NodeLicensia.SelectSingleNode("OgraniczenieCzas").InnerText;
            _YapLicencja.HardwareID = _NodeLicensia.SelectSingleNode("HID").InnerText;

            _YapLicencja.KontrahentNazwa = _NodeLicensia.SelectSingleNode("Firma").InnerText;
            _YapLicencja.KontrahentNIP = _NodeLicensia.SelectSingleNode("NIP").InnerText;

            // Convert.ToBoolean accepts True or False in any letter case; any other text throws
            // FormatException.
            _YapLicencja.CzyKontrahentInstalacjaAdresNadpisac = Convert.ToBoolean(_NodeLicensia.SelectSingleNode("CzyOgraniecznieInstalacjaAdres").InnerText);
            _YapLicencja.KontrahentInstalacjaAdresLinia1 = _NodeLicensia.SelectSingleNode("InstalacjaLinia1").InnerText;
            _YapLicencja.KontrahentInstalacjaAdresLinia2 = _NodeLicensia.SelectSingleNode("InstalacjaLinia2").InnerText;

            _YapLicencja.CzyOgraniczenieYapMAC = Convert.ToBoolean(_NodeLicensia.SelectSingleNode("CzyOgraniczenieMAC").InnerText);
            XmlNode _NodeLicensiaMACLista = _NodeLicensia.SelectSingleNode("MACLista");
            _YapLicencja.OgraniczenieYapMACLista.Clear();
            foreach(XmlNode _NodeAdresMAC in _NodeLicensiaMACLista.SelectNodes("MAC")) {
                _YapLicencja.OgraniczenieYapMACLista.Add(_NodeAdresMAC.InnerText);
            }
            _YapLicencja.CzyOgraniczenieYapUrzadzeniaIlosc = Convert.ToBoolean(_NodeLicensia.SelectSingleNode("CzyOgraniczenieUrzadzeniaIlosc").InnerText);
            _YapLicencja.OgraniczenieYapUrzadzeniaIlosc = Convert.ToInt32(_NodeLicensia.SelectSingleNode("OgraniczenieUrzadzeniaIlosc").InnerText);
            // Enum.Parse is case-sensitive, accepts a member name or a number, and throws on an
            // unknown name.
            _YapLicencja.DataInterfaceTyp = (YapLicencjaDaneInterfaceTyp)Enum.Parse(typeof(YapLicencjaDaneInterfaceTyp), _NodeLicensia.SelectSingleNode("DataInterface").InnerText);

            /* formatowanie i sprawdzenie podpisu licencji kluczem RSA */
            string _data_to_encript = this.LicencjaWartoscDoPodpisuGeneruj(_YapLicencja);
            string _KeySecure = _NodeLicensia.SelectSingleNode("KeySecure").InnerText;

            // If verification fails, the licence is still returned. Opis gets the error followed
            // by the signed string between pipes, so a mismatch can be compared by eye, and
            // ExitCode 1 stops the later checks.
            if (!_SzyfrowanieKontroler.Weryfikuj(YapSzyfrowanieTyp.RSA, _data_to_encript, _KeySecure)) {
                _YapLicencja.Opis += "Błąd weryfikacji licencji: brak zgodności kluczy RSA." + System.Environment.NewLine;
                _YapLicencja.Opis += "|" +_data_to_encript + "|" + System.Environment.NewLine;
                Environment.ExitCode = 1;
            }

            // Upper-casing runs after verification so that it cannot change the signed string.
            if (_YapLicencja.CzyOgraniczenieYapMAC) {
                for (int i = 0; i < _YapLicencja.OgraniczenieYapMACLista.Count; i++) {
                    _YapLicencja.OgraniczenieYapMACLista[i] = _YapLicencja.OgraniczenieYapMACLista[i].ToUpper();
                }
            }            
            return _YapLicencja;
        }

        /// <summary>
        /// Each failing check sets Opis and an exit code and returns early, so Aktywna is set only
        /// when every enabled check passes.
        /// </summary>
        private void LicencjaWaznoscSprawdz() {
            /* Sprawdzenie daty ważności licencji */
            if (_YapLicencja.CzyOgraniczenieCzasuDzialania) {
                string _data_test = "";
                DateTime _date_to_test = DateTime.MinValue;
                try {
                    _data_test = _YapLicencja.OgraniczenieCzas;
                    if((_data_test[2] == '.') && (_data_test[5] == '.')) {
                        string[] _test_data_test = _data_test.Split('.');

                        _data_test = "";
                        _data_test = _data_test + _test_data_test[2] + "-";
                        _data_test = _data_test + _test_data_test[1] + "-";
                        _data_test += _test_data_test[0];
                        _date_to_test = DateTime.ParseExact(_data_test, "yyyy-MM-dd", CultureInfo.CurrentCulture);
                    } else {
                        _date_to_test = DateTime.ParseExact(_YapLicencja.OgraniczenieCzas, "yyyy-MM-dd", CultureInfo.CurrentCulture);
                    }
                } catch {
                    throw new Exception("Zły format daty w pliku licencji");
                }

                /* Uwzględnienie czasu w dniu ważności pula 1 dnia wiecej */
                if (DateTime.Compare(_date_to_test.AddDays(1), DateTime.Now) < 0) {
                    _YapLicencja.Opis = "Przekroczenie daty ważności licencji.";
                    Environment.ExitCode = 2;
                    return;
                }
            }

            /* Sprawdzenie hardware ID */
            if (_YapLicencja.HardwareID != "") {
                // If reading the hardware fails, HIDGeneruj returns an empty string. The
                // comparison then fails, and the message below replaces the read error in Opis.
                string _hardware_id = HIDGeneruj();
                if (_YapLicencja.HardwareID != _hardware_id) {
                    _YapLicencja.Opis = "Brak zgodności HID urządzenia.";
                    Environment.ExitCode = 3;
                    return;
                }
            }

            _YapLicencja.Aktywna = true;
        }

        /// <summary>
        /// The id is the CPU serial followed by the HDD serial, with no separator. On any exception
        /// it returns an empty string and records the error in Opis.
        /// </summary>
        private string HIDGeneruj() {
            string _hardware_id = "";
            try {
                string _cpu_serial_no = YapHardwareKontroler.CPU();
                string _hdd_serial_no = YapHardwareKontroler.HDD();

                _hardware_id = _cpu_serial_no + _hdd_serial_no;
            } catch (Exception _wyjatek) {
                _YapLicencja.Opis = "Błąd oczytu HID urządzenia: " + _wyjatek.Message + ".";
            }
            return _hardware_id;
        }

        public IYapLicencja LicencjaDane {
            get {
                if (_YapLicencja == null) {
                    LicencjaSprawdz();
                }
                return _YapLicencja;
            }
        }

        /// <summary>
        /// Signs the ASCII bytes of the given text with RSA and SHA1, using the private key
        /// embedded as a resource, and returns the signature as Base64. Characters outside ASCII
        /// become question marks before signing. The new signature is checked with the same key,
        /// and the method throws if that check fails.
        /// </summary>
        public string WeryfikacjaDLL(String _KeyInTmp) {
            string _PrivateKey = "";
            string _klucz_xml = "";
            string _file = "";

            _file = "YapLicense.Prywatny.xml";
            Stream _strumien = Assembly.GetExecutingAssembly().GetManifestResourceStream(_file);
            StreamReader _stReader = new StreamReader(_strumien);
            _PrivateKey = _stReader.ReadToEnd();
            _stReader.Close();
            _strumien.Close();

            // UseMachineKeyStore places the provider's key container in the machine store instead
            // of the user profile.
            RSACryptoServiceProvider _KeyASCII = new RSACryptoServiceProvider(new CspParameters { Flags = CspProviderFlags.UseMachineKeyStore });
            _KeyASCII.FromXmlString(_PrivateKey);

            byte[] _HashKey = System.Text.Encoding.ASCII.GetBytes(_KeyInTmp);
            byte[] _HashKeyWygenerowany = _KeyASCII.SignData(_HashKey, "SHA1");
            _klucz_xml = Convert.ToBase64String(_HashKeyWygenerowany);

            if (!_KeyASCII.VerifyData(_HashKey, "SHA1", _HashKeyWygenerowany)) {
                throw new Exception("Błąd generowanie klucza weryfikacji bibloteki.");
            }
            return _klucz_xml;
        }
    }
}
