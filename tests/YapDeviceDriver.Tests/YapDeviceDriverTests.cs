using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDeviceDriver;
using Synenia.Driver.YapDigiDevicesController;
using Synenia.Driver.YapDigiFiles;
using Synenia.YapLog;
using Synenia.YapTools;
using Xunit;

namespace YapDeviceDriver.Tests
{
    public class YapDeviceDriverTests
    {
        /// <summary>
        /// Every call makes a new SM5500 Eth device and connects it, so each read in a test opens
        /// its own connection.
        /// </summary>
        static BaseDevice Waga(string Adres)
        {
            BaseDevice Urzadzenie = (BaseDevice)new DeviceFactory().GetDevice("SM5500", YapDeviceConnectionTypes.Eth, Adres, 0, 0);
            Urzadzenie.Connect();
            return Urzadzenie;
        }

        /// <summary>
        /// Reads every record of one file type and casts it to T. A record of another class makes
        /// the cast throw.
        /// </summary>
        static List<T> Rekordy<T>(string Adres, YapDeviceSupportedFileTypes Typ)
        {
            return Waga(Adres).GetAllRecords(Typ).Cast<T>().ToList();
        }

        /// <summary>Pliki wagi z liczbą rekordów: "Typ=liczba ...".</summary>
        static string Zawartosc(string Katalog, string Adres)
        {
            // Ordinal ordering keeps the expected strings stable, and "YapNET" sorts before
            // "YapNET_PluText".
            return string.Join(" ", Directory.GetFiles(Path.Combine(Katalog, "Wagi", Adres)).Select(Path.GetFileNameWithoutExtension).OrderBy(Nazwa => Nazwa, StringComparer.Ordinal)
                .Select(Nazwa => Nazwa + "=" + Rekordy<YapDigiAbstractFile>(Adres, (YapDeviceSupportedFileTypes)Enum.Parse(typeof(YapDeviceSupportedFileTypes), Nazwa)).Count));
        }

        /// <summary>Uruchomienie sterownika jak w Program.Main; zwraca linie logu dopisane w czasie pracy.</summary>
        static string Uruchom(YapDataFileTypes Typ, YapArgs Parametry)
        {
            string Log = new YapLogController().LogPlikSciezkaOdczytaj;
            // The log length is taken before the run, so only lines written by this run are
            // returned. A missing log counts as empty.
            long Poczatek = File.Exists(Log) ? new FileInfo(Log).Length : 0;
            new YapDeviceDriverController(Parametry).Execute(Typ, false);
            // FileShare.ReadWrite lets the file open even if the logger still holds it open for
            // writing.
            using (StreamReader Czytnik = new StreamReader(new FileStream(Log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                Czytnik.BaseStream.Seek(Poczatek, SeekOrigin.Begin);
                return Czytnik.ReadToEnd();
            }
        }

        /// <summary>Kopia zbudowanego programu w katalogu testu, ustawienia w jego .exe.config, start przez mono.</summary>
        static Process ProgramUruchom(string Katalog, string Typ, string Licencja, bool Okno, params string[] Args)
        {
            // The built exe and its config are taken from the folder of the assembly that holds
            // YapDeviceDriverController.
            string Zrodlo = Path.GetDirectoryName(typeof(YapDeviceDriverController).Assembly.Location);
            string Program = Path.Combine(Katalog, "Program");
            Directory.CreateDirectory(Program);
            foreach (string Plik in new[] { "YapDeviceDriver.exe", "YapDeviceDriver.exe.config", "Newtonsoft.Json.dll" })
            {
                // File.Copy does not overwrite, so this may run only once per test directory.
                File.Copy(Path.Combine(Zrodlo, Plik), Path.Combine(Program, Plik));
            }
            // With null, no licence file is written.
            if (Licencja != null)
            {
                File.WriteAllText(Path.Combine(Program, "YapLicense.dat"), Licencja);
            }
            string Konfiguracja = Path.Combine(Program, "YapDeviceDriver.exe.config");
            XDocument Xml = XDocument.Load(Konfiguracja);
            // AktualizacjaInterwal "1" gives the 1 s cycle counted in
            // C4PoBledzieCykluNastepnyPoInterwale.
            Dictionary<string, string> Ustawienia = new Dictionary<string, string>
            {
                { "TypPlikuDanych", Typ }, { "FTPCzasUspieniaNaUpload", "0" }, { "AktualizacjaInterwal", "1" }, { "Okno", Okno.ToString() }, { "IloscDanychDoWyslaniaLogowac", "true" },
                { "KatalogIn", Path.Combine(Katalog, "In") }, { "KatalogOut", Path.Combine(Katalog, "Out") },
                { "KatalogUstawien", Path.Combine(Katalog, "Konfiguracja") }, { "KatalogWag", Path.Combine(Katalog, "Wagi") }
            };
            // Only keys already present in the config are changed. A key missing from the file is
            // not added.
            foreach (XElement Ustawienie in Xml.Descendants("add"))
            {
                string Wartosc;
                if (Ustawienia.TryGetValue((string)Ustawienie.Attribute("key"), out Wartosc))
                {
                    Ustawienie.SetAttributeValue("value", Wartosc);
                }
            }
            Xml.Save(Konfiguracja);
            // Each argument is wrapped in quotes, so a path with spaces stays one argument.
            ProcessStartInfo Start = new ProcessStartInfo("mono", string.Join(" ", new[] { Path.Combine(Program, "YapDeviceDriver.exe") }.Concat(Args).Select(A => "\"" + A + "\"")))
            {
                WorkingDirectory = Srodowisko.Repozytorium,
                UseShellExecute = false
            };
            return Process.Start(Start);
        }

        static string ProgramLog(string Katalog, string Nazwa = "YapDeviceDriver_")
        {
            // The log name carries today's date, e.g. "YapDeviceDriver_" + "20261210" + ".log".
            string Log = Path.Combine(Katalog, "Program", "Log", Nazwa + DateTime.Now.ToString("yyyyMMdd") + ".log");
            if (!File.Exists(Log))
            {
                // While no log exists this returns "", so a Czekaj condition stays false instead
                // of throwing.
                return "";
            }
            using (StreamReader Czytnik = new StreamReader(new FileStream(Log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                return Czytnik.ReadToEnd();
            }
        }

        /// <summary>Usługa C4: lista wag, potem kolejne pliki w KatalogIn, każdy po przetworzeniu poprzedniego.</summary>
        static void UslugaC4(string Katalog, string Typ, string ListaWag, bool Okno, params string[] Pliki)
        {
            string In = Path.Combine(Katalog, "In");
            using (Process Sterownik = ProgramUruchom(Katalog, Typ, null, Okno))
            {
                try
                {
                    File.Copy(Srodowisko.Probka("brarito/INSCALES.TXT"), Path.Combine(In, ListaWag));
                    // The list counts as taken only once INSCALES_<Typ>.xml exists and exactly one
                    // INSCALES*.LAST is left in In.
                    Czekaj(Katalog, ListaWag, () => File.Exists(Path.Combine(Katalog, "Konfiguracja", "INSCALES_" + Typ + ".xml")) && Directory.GetFiles(In, "INSCALES*.LAST").Length == 1);
                    foreach (string Plik in Pliki)
                    {
                        File.Copy(Srodowisko.Probka("brarito/" + Plik), Path.Combine(In, Plik));
                        // Each file waits for its own completion line. "PLU_1.XML" is matched as
                        // "PLU_1.LAST zakończone.", so files are never handed over together.
                        Czekaj(Katalog, Plik, () => ProgramLog(Katalog).Contains(Path.ChangeExtension(Plik, ".LAST") + " zakończone."));
                    }
                }
                finally
                {
                    // Kill throws on a process that has already exited, so it is checked first.
                    if (!Sterownik.HasExited)
                    {
                        Sterownik.Kill();
                    }
                    // Waiting for the exit ensures the process no longer writes to the log or the
                    // scales when the asserts read them.
                    Sterownik.WaitForExit();
                }
            }
        }

        static void Czekaj(string Katalog, string Opis, Func<bool> Warunek)
        {
            // The condition is polled every 100 ms. After 30 s the assert fails.
            Stopwatch Czas = Stopwatch.StartNew();
            while (!Warunek())
            {
                // The failure message carries the last 15 log lines, in their original order.
                Assert.True(Czas.Elapsed < TimeSpan.FromSeconds(30), "Nie doczekano się: " + Opis + Environment.NewLine + string.Join(Environment.NewLine, ProgramLog(Katalog).Split('\n').Reverse().Take(15).Reverse()));
                Thread.Sleep(100);
            }
        }

        [Fact]
        public void YapNETZapisPluWysylaPluKlawiszeReklamyDrugieNazwyILogo()
        {
            string Katalog;
            string Plik = Srodowisko.Probka("yapnet/plu.csv");
            // The writing tests pass mode "1" and the read test passes "2", followed by the data
            // file.
            string Log = Uruchom(YapDataFileTypes.YapNETCSV, Srodowisko.Parametry(out Katalog, "1", Plik));

            List<YapDigiPluFile> Plu = Rekordy<YapDigiPluFile>("127.0.0.1", YapDeviceSupportedFileTypes.YapNET);
            Assert.Equal(new[] { 101, 102 }, Plu.Select(P => P.PLUNumber));
            Assert.Equal(new[] { 3499, 450 }, Plu.Select(P => P.UnitPrice));
            Assert.Equal("Szynka wiejska", Plu[0].CommodityTexts[0].Text);
            Assert.Equal(new[] { 101, 5 }, Rekordy<YapDigiImageFile>("127.0.0.1", YapDeviceSupportedFileTypes.KeybCarr).Select(O => O.ImageNumber));
            YapDigiTextFile Reklama = Rekordy<YapDigiTextFile>("127.0.0.1", YapDeviceSupportedFileTypes.Message).Single();
            Assert.Equal(101, Reklama.TextNumber);
            Assert.Equal("Promocja tygodnia", Reklama.TextNames.Single().Text);
            YapDigiSecondNameFile DrugaNazwa = Rekordy<YapDigiSecondNameFile>("127.0.0.1", YapDeviceSupportedFileTypes.ShortNames).Single();
            Assert.Equal(101, DrugaNazwa.Number);
            Assert.Equal(new[] { "Szynka wiejska", "wędzona w dymie olchowym" }, DrugaNazwa.Names.Select(N => N.Text));
            Assert.Equal(new[] { "Sklep Synenia", "ul. Przykładowa 1, Kraków" }, Rekordy<YapDigiShopNameFile>("127.0.0.1", YapDeviceSupportedFileTypes.Graph).Single().Names.Select(N => N.Text));
            // The second scale is reachable but not listed in this file, so it must stay empty.
            Assert.Equal("", Zawartosc(Katalog, "127.0.0.2"));
            Assert.Contains(Plik + ";127.0.0.1;Waga 1;Wysłano 2 rekordów: YapNET.", Log);
        }

        [Fact]
        public void YapNETOdczytPluZapisujePluWagiWPlikuOdpowiedzi()
        {
            string Katalog;
            YapArgs Parametry = Srodowisko.Parametry(out Katalog);
            string Zadanie = Path.Combine(Katalog, "plu_odczyt.csv");
            File.Copy(Srodowisko.Probka("yapnet/plu_odczyt.csv"), Zadanie);
            Parametry.ARGS = new[] { "2", Zadanie };
            // PLU 207 is seeded so the read request has a known record to return.
            Waga("127.0.0.1").WriteRecords(YapDeviceSupportedFileTypes.YapNET, new List<YapDigiAbstractFile> { new YapDigiPluFile { PLUNumber = 207, UnitPrice = 1299, EANData = "2000207000000" } });

            Uruchom(YapDataFileTypes.YapNETCSV, Parametry);

            string Plu = File.ReadAllLines(Path.Combine(Katalog, "Out", "ODP_plu_odczyt_127.0.0.1.csv")).Single(Linia => Linia.StartsWith("YapNETPlu@"));
            Assert.StartsWith("YapNETPlu@PluList;207;false;false;0;1299;2000207000000;", Plu);
            // The request file is removed after processing.
            Assert.False(File.Exists(Zadanie));
        }

        [Theory]
        [InlineData("data_czas.csv", "YapNET=1 Zegar=1", "SystemDateTime")]
        [InlineData("etykiety.csv", "ImgLabSm_Eth=1 YapNET=1 YapNET_PluText=1", "Etykieta standardowa")]
        [InlineData("flexi.csv", "FlexiBarcodeFormat=1 YapNET=1", "\"FlagType\": 21")]
        [InlineData("kasowanie.csv", "", "")]
        [InlineData("klawisze.csv", "KeybCarr=1 KeybSm_Eth=2 YapNET=1", "\"PresetName\": \"Chleb\"")]
        [InlineData("kody_ai.csv", "AiCode=1 YapNET=1", "\"DataPreset\": \"01\"")]
        [InlineData("kody_kreskowe.csv", "BarcodeFormat=2 YapNET=1", "GS1-128 partia")]
        [InlineData("nazwa_sklepu.csv", "Graph=1 YapNET=1 Zegar=1", "ul. Przykładowa 1, Kraków")]
        [InlineData("playlista.csv", "PlayListSm_Eth=2 YapNET=1", "film.mp4")]
        [InlineData("pochodzenie.csv", "NationalityAnimals=1 NationalityCategory=1 NationalityIdentityData=1 NationalityKraj=2 NationalityMiejRozb=1 NationalityMiejUbo=1 NationalityRasa=1 NationalityType=1 YapNET=1", "Rzeźnia Wiejska")]
        [InlineData("teksty_plu.csv", "YapNET=1 YapNET_PluText=2", "Produkt regionalny")]
        [InlineData("uzytkownicy.csv", "Password=1 YapNET=1", "\"XModePassword\": 2222")]
        public void YapNETZapisInnychTypowDanych(string Probka, string PlikiWagi, string Tekst)
        {
            string Katalog;
            YapArgs Parametry = Srodowisko.Parametry(out Katalog, "1", Srodowisko.Probka("yapnet/" + Probka));
            // The seeded PLU gives the "YapNET=1" in most rows. For kasowanie.csv the expected
            // value is "", so clearing must remove even that file.
            Waga("127.0.0.1").WriteRecords(YapDeviceSupportedFileTypes.YapNET, new List<YapDigiAbstractFile> { new YapDigiPluFile { PLUNumber = 207 } });

            Uruchom(YapDataFileTypes.YapNETCSV, Parametry);

            Assert.Equal(PlikiWagi, Zawartosc(Katalog, "127.0.0.1"));
            // The text is searched across all scale files together. An empty Tekst always matches.
            Assert.Contains(Tekst, string.Concat(Directory.GetFiles(Path.Combine(Katalog, "Wagi", "127.0.0.1")).Select(File.ReadAllText)));
        }

        [Fact]
        public void SmEthZapisPluIKlawiszy()
        {
            string Katalog;
            Uruchom(YapDataFileTypes.YAPCSV_Sm_Eth, Srodowisko.Parametry(out Katalog, Srodowisko.Probka("smeth/plu.csv")));

            Assert.Equal("KeybSm_Eth=2 YapNET=2", Zawartosc(Katalog, "127.0.0.1"));
            List<YapDigiPluFile> Plu = Rekordy<YapDigiPluFile>("127.0.0.1", YapDeviceSupportedFileTypes.YapNET);
            Assert.Equal(new[] { 3499, 450 }, Plu.Select(P => P.UnitPrice));
            Assert.Equal(new[] { "Szynka wiejska", "wędzona" }, Plu[0].CommodityTexts.Select(T => T.Text));
            Assert.Equal("mąka żytnia, woda, sól", Plu[1].Ingredients.Single().Text);
            Assert.Equal(new[] { 101, 102 }, Rekordy<YapDigiPresetKeyFile>("127.0.0.1", YapDeviceSupportedFileTypes.KeybSm_Eth).Select(K => K.PresetKeySwitch));
        }

        [Fact]
        public void PelroRoZapisKodowFlexiIKompozytowychEAN128()
        {
            string Katalog;
            Uruchom(YapDataFileTypes.YapDScalePelroRoCSV, Srodowisko.Parametry(out Katalog, Srodowisko.Probka("pelroro/flexi.csv")));

            Assert.Equal("CompositeEAN128=2 FlexiBarcodeFormat=2", Zawartosc(Katalog, "127.0.0.1"));
            List<YapDigiFlexiBarcodeFile> Flexi = Rekordy<YapDigiFlexiBarcodeFile>("127.0.0.1", YapDeviceSupportedFileTypes.FlexiBarcodeFormat);
            Assert.Equal(new[] { 21, 22 }, Flexi.Select(F => (int)F.FlagType));
            Assert.Equal(new[] { "1:FF[941]CD", "2:FF[941]CD" }, Rekordy<YapDigiMultiBarcodeFile>("127.0.0.1", YapDeviceSupportedFileTypes.CompositeEAN128).Select(K => K.BarcodeNumber + ":" + K.Data));
        }

        [Fact]
        public void WagaYapNETBezPolaczeniaZgloszonaPozostaleOtrzymujaDane()
        {
            string Katalog;
            YapArgs Parametry = Srodowisko.Parametry(out Katalog);
            string Plik = Path.Combine(Katalog, "teksty_plu.csv");
            // A second device line is inserted after each "Eth\n". This needs LF line endings in
            // the sample, or nothing is replaced.
            File.WriteAllText(Plik, File.ReadAllText(Srodowisko.Probka("yapnet/teksty_plu.csv")).Replace("Eth\n", "Eth\nYapNETDevice;Waga 2;SM5500;127.0.0.2;Eth\n"));
            Directory.Delete(Path.Combine(Katalog, "Wagi", "127.0.0.2"));
            Parametry.ARGS = new[] { "1", Plik };

            string Log = Uruchom(YapDataFileTypes.YapNETCSV, Parametry);

            Assert.Equal("YapNET_PluText=2", Zawartosc(Katalog, "127.0.0.1"));
            Assert.Contains(Plik + ";127.0.0.2;Waga 2;Błąd komunikacji z urządzeniem: Brak połączenia z urządzeniem: 127.0.0.2", Log);
            Assert.Contains(Plik + ";127.0.0.1;Waga 1;Wysłano 2 rekordów: YapNET_PluText.", Log);
        }

        [Theory]
        [InlineData("YapDScale3600LORBEVIKCSV", "INSCALES.TXT", false, "YapLanvovo_DigiScales_Plu", "KodPlu")]
        [InlineData("YapDScale3600LORBEVIK2CSV", "INSCALES2.TXT", true, "YapLanvovo_DigiScales_Plu", null)]
        [InlineData("YapDScale3600INSCSV", "INSCALES", false, "YapLanvovo_InScales", "ItemCode")]
        public void C4PobieraPluIZadanieOdczytuZKataloguIn(string Typ, string ListaWag, bool Okno, string ElementPlu, string PluWOdpowiedzi)
        {
            string Katalog;
            Srodowisko.Parametry(out Katalog);
            UslugaC4(Katalog, Typ, ListaWag, Okno, "PLU_1.XML", "REQ_PLU.XML");

            Assert.Equal(new[] { 101, 102 }, Rekordy<YapDigiPluFile>("127.0.0.1", YapDeviceSupportedFileTypes.YapNET).Select(P => P.PLUNumber));
            Assert.Equal(new[] { 101 }, Rekordy<YapDigiPluFile>("127.0.0.2", YapDeviceSupportedFileTypes.YapNET).Select(P => P.PLUNumber));
            // rozmiar wysłanych PLU: bajty ich elementów w pliku PLU_ (waga 2 ma tylko grupę 1, czyli PLU 101)
            int[] Rozmiary = Srodowisko.RozmiaryElementow(File.ReadAllText(Srodowisko.Probka("brarito/PLU_1.XML")), ElementPlu);
            Assert.Contains(";127.0.0.1;Waga 1;Ilość danych do wysłania: \t" + (Rozmiary[0] + Rozmiary[1]) + "\t bajtów.", ProgramLog(Katalog, "YapDataLoggingSize_"));
            Assert.Contains(";127.0.0.2;Waga 2;Ilość danych do wysłania: \t" + Rozmiary[0] + "\t bajtów.", ProgramLog(Katalog, "YapDataLoggingSize_"));
            string Odpowiedz = Path.Combine(Katalog, "Out", "ODP_REQ_PLU_127.0.0.1.xml");
            // A null value marks the type where reading is not supported: there is no response
            // file and an error line appears in the log.
            if (PluWOdpowiedzi == null)
            {
                Assert.False(File.Exists(Odpowiedz));
                Assert.Contains("REQ_PLU.LAST:Błąd: odczyt danych nie jest obsługiwany", ProgramLog(Katalog));
            }
            else
            {
                Assert.Equal(new[] { "101", "102" }, XDocument.Load(Odpowiedz).Descendants(PluWOdpowiedzi).Select(Plu => Plu.Value));
            }
        }

        [Fact]
        public void C4WagaOffLineZgloszonaIPominieta()
        {
            string Katalog;
            Srodowisko.Parametry(out Katalog);
            Directory.Delete(Path.Combine(Katalog, "Wagi", "127.0.0.2"));

            UslugaC4(Katalog, "YapDScale3600LORBEVIKCSV", "INSCALES.TXT", false, "PLU_1.XML");

            Assert.Equal(new[] { 101, 102 }, Rekordy<YapDigiPluFile>("127.0.0.1", YapDeviceSupportedFileTypes.YapNET).Select(P => P.PLUNumber));
            Assert.Contains("PLU_1.LAST;127.0.0.2;Waga 2;Urządzenie OffLine: Brak połączenia z urządzeniem: 127.0.0.2", ProgramLog(Katalog));
            Assert.Contains(";Warning;;2;Waga 2;Urządzenie: Waga 2: Offline.", ProgramLog(Katalog));
            // An offline scale is reported as OffLine and a warning, never as a communication
            // error.
            Assert.DoesNotContain("Błąd komunikacji z urządzeniem", ProgramLog(Katalog));
        }

        [Fact]
        public void C4PoBledzieCykluNastepnyPoInterwale()
        {
            string Katalog;
            Srodowisko.Parametry(out Katalog);
            // Without In, every cycle fails, so this checks that the next cycle still waits for
            // the interval.
            Directory.Delete(Path.Combine(Katalog, "In"));

            using (Process Sterownik = ProgramUruchom(Katalog, "YapDScale3600LORBEVIKCSV", null, false))
            {
                try
                {
                    Czekaj(Katalog, "pierwszy cykl", () => ProgramLog(Katalog).Contains("Start cyklicznego przetwarzania danych"));
                    // The lower bound of 2 needs at least one more cycle within these 3 s.
                    Thread.Sleep(3000);
                }
                finally
                {
                    Sterownik.Kill();
                    Sterownik.WaitForExit();
                }
            }

            // interwał 1 s: najwyżej 5 cykli w 3 s (z interwałem startowym 5 ms byłyby ich setki)
            Assert.InRange(Regex.Matches(ProgramLog(Katalog), "Start cyklicznego przetwarzania danych").Count, 2, 5);
        }

        [Fact]
        public void LicencjaZLimitemUrzadzenWstrzymujeZapis()
        {
            string Katalog;
            Srodowisko.Parametry(out Katalog);
            string Plik = Path.Combine(Katalog, "plu.csv");
            File.WriteAllText(Plik, File.ReadAllText(Srodowisko.Probka("yapnet/plu.csv")).Replace("Eth\n", "Eth\nYapNETDevice;Waga 2;SM5500;127.0.0.2;Eth\n"));
            // The limit is 1 device while the file lists two, so nothing may reach either scale.
            string Licencja = "<Licencja><CzyOgraniczenieCzasuDzialania>false</CzyOgraniczenieCzasuDzialania><OgraniczenieCzas>2030-12-31</OgraniczenieCzas>"
                + "<HID></HID><Firma>Sklep</Firma><NIP>1234567890</NIP><CzyOgraniecznieInstalacjaAdres>false</CzyOgraniecznieInstalacjaAdres>"
                + "<InstalacjaLinia1></InstalacjaLinia1><InstalacjaLinia2></InstalacjaLinia2><CzyOgraniczenieMAC>false</CzyOgraniczenieMAC><MACLista></MACLista>"
                + "<CzyOgraniczenieUrzadzeniaIlosc>true</CzyOgraniczenieUrzadzeniaIlosc><OgraniczenieUrzadzeniaIlosc>1</OgraniczenieUrzadzeniaIlosc>"
                + "<DataInterface>YapNET</DataInterface><KeySecure>" + Convert.ToBase64String(new byte[256]) + "</KeySecure></Licencja>";

            using (Process Sterownik = ProgramUruchom(Katalog, "YapNETCSV", Licencja, false, "1", Plik))
            {
                // The program must end by itself within 30 s, with exit code 1.
                Assert.True(Sterownik.WaitForExit(30000));
                Assert.Equal(1, Sterownik.ExitCode);
            }

            Assert.Equal("", Zawartosc(Katalog, "127.0.0.1"));
            Assert.Equal("", Zawartosc(Katalog, "127.0.0.2"));
            Assert.Contains(Plik + ";;;Ilość urządzeń większa od ilości zawartej w aktualnej licencji.", ProgramLog(Katalog));
        }
    }
}
