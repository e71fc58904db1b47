/*
 * Moves driver data between input files, in-memory file objects and output files, choosing CSV or
 * XML by DaneTyp. Import reads DanePlik, or ARGS[0] for Sm_Eth and PelroRo, into Dane. For C4
 * formats it takes the data type from the file-name prefix and attaches the scale list kept in
 * KatalogUstawien. ParametryOdczytaj instead reads a read command, returns its parameters as text
 * plus the target devices, and leaves an empty response object in Dane. Eksport and
 * LogStatusGeneruj write ODP_ and STATUS_ files to KatalogOut named after the source file.
 * DeviceOnLineCheck probes each stored C4 scale and writes its OnLine state back to that list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.Brarito;
using Synenia.Driver.YapDataInterface.DataObjects.LogStatus;
using Synenia.Driver.YapDataInterface.DataObjects.PelroRo;
using Synenia.Driver.YapDataInterface.DataObjects.SM_ETH;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDataInterface.IO;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.YapLog;
using Synenia.YapTools;

namespace Synenia.Driver.YapDataInterface
{
    /// <summary>
    /// Pliki danych sterownika. YapNET, Sm_Eth i PelroRo: CSV (YapPlikCsv); Brarito (C4): XML (YapPlikXml),
    /// typ danych z prefiksu nazwy pliku, wagi z ostatniego pliku INSCALES zapamiętanego w KatalogUstawien.
    /// Odpowiedzi odczytu (ODP_*) i logi statusu (STATUS_*) trafiają do KatalogOut w tej samej składni.
    /// </summary>
    public class YapDataInterfaceController : IYapDataInterfaceController
    {
        #region Prywatne pola

        /// <summary>
        /// Supplies ARGS, KatalogUstawien and KatalogOut; it is set once in the constructor.
        /// </summary>
        YapArgs _YapArgs;
        IYapDataControler _DataControler;
        /// <summary>
        /// Stays null until Import or ParametryOdczytaj runs, and each of them replaces it.
        /// </summary>
        IYapDataObjectFile _Dane;
        string _DanePlik = string.Empty;
        /// <summary>
        /// Source file name remembered by the last Import or ParametryOdczytaj; PlikWyjsciowy falls
        /// back to it when DanePlik is empty.
        /// </summary>
        string _PlikZrodlowy = string.Empty;

        #endregion

        #region Konstruktory

        public YapDataInterfaceController(YapArgs Args)
        {
            _YapArgs = Args;
        }

        #endregion

        #region Publiczne składowe obiektu

        public YapDataFileTypes DaneTyp { get; set; }

        public string DanePlik
        {
            get { return _DanePlik; }
            // Null is stored as an empty string, so the comparisons with "" in Import and
            // PlikWyjsciowy never see null.
            set { _DanePlik = value ?? string.Empty; }
        }

        public IYapDataObjectFile Dane
        {
            get { return _Dane; }
        }

        public IYapDataControler DataControler
        {
            get
            {
                // Created on first use and reused afterwards.
                if (_DataControler == null)
                {
                    _DataControler = new YapDataControler();
                }
                return _DataControler;
            }
        }

        public object GenerujObiekt(YapDataInterfaceObjectTypes Typ)
        {
            return DataControler.GenerujObiekt(Typ);
        }

        public void Import()
        {
            // Only these two formats fall back to the command line; a missing, empty or
            // whitespace-only first argument is rejected.
            if (DanePlik == "" && (DaneTyp == YapDataFileTypes.YAPCSV_Sm_Eth || DaneTyp == YapDataFileTypes.YapDScalePelroRoCSV))
            {
                if (_YapArgs.ARGS == null || _YapArgs.ARGS.Length == 0 || _YapArgs.ARGS[0].Trim() == "")
                {
                    throw new Exception("Brak pliku danych w parametrach wywołania.");
                }
                // Written back through the property, so the caller can read which file was used.
                DanePlik = _YapArgs.ARGS[0];
            }
            _PlikZrodlowy = DanePlik;

            IYapDataObjectFile Plik;
            switch (DaneTyp)
            {
                case YapDataFileTypes.YapNETCSV:
                    Plik = new YapNET_File();
                    YapPlikCsv.Czytaj(DanePlik, Plik, null);
                    break;
                case YapDataFileTypes.YAPCSV_Sm_Eth:
                    Plik = new YapSmEth_File();
                    YapPlikCsv.Czytaj(DanePlik, Plik, null);
                    break;
                case YapDataFileTypes.YapDScalePelroRoCSV:
                    Plik = new YapPelroRo_File();
                    YapPlikCsv.Czytaj(DanePlik, Plik, null);
                    break;
                // The three C4 kinds share one reader and differ only in DaneTyp, which also
                // selects the scale-list file in ListaWagPlik.
                case YapDataFileTypes.YapDScale3600LORBEVIKCSV:
                case YapDataFileTypes.YapDScale3600LORBEVIK2CSV:
                case YapDataFileTypes.YapDScale3600INSCSV:
                    Plik = ImportC4();
                    break;
                default:
                    throw new Exception("Nieznany typ pliku danych: " + YapDaneRefleksja.NazwaWartosci(DaneTyp) + ".");
            }
            // Set after reading, so it reflects the requested format whatever the reader filled
            // in.
            Plik.DaneInterface = DaneTyp;
            _Dane = Plik;
        }

        public YapDataTypes ParametryOdczytaj(out List<string> Parametry, out List<object> Urzadzenia)
        {
            Parametry = new List<string>();
            Urzadzenia = new List<object>();
            _PlikZrodlowy = DanePlik;
            YapDataTypes Typ;
            switch (DaneTyp)
            {
                case YapDataFileTypes.YapNETCSV:
                    YapNET_File ZadanieNET = new YapNET_File();
                    List<YapWierszCsv> Wiersze = new List<YapWierszCsv>();
                    YapPlikCsv.Czytaj(DanePlik, ZadanieNET, Wiersze);
                    foreach (YapWierszCsv Wiersz in Wiersze)
                    {
                        // Device rows are not parameters; devices reach Urzadzenia through
                        // DeviceList below.
                        if (Wiersz.Obiekt is IYapNETDevice)
                        {
                            continue;
                        }
                        for (int i = 0; i < Wiersz.Wartosci.Count; i++)
                        {
                            string Nazwa = Wiersz.Kolumny[i].Name;
                            // Header fields of the command object itself are skipped, because Typ
                            // is returned and these values are set on the response below.
                            if (Wiersz.Obiekt == ZadanieNET && (Nazwa == "Type" || Nazwa == "Polecenie" || Nazwa == "DaneInterface"))
                            {
                                continue;
                            }
                            // Nested objects are prefixed with their class name. For example, a
                            // YapNETPlu row with column Number=5 gives "YapNETPlu.Number=5", while
                            // a command-level field gives just "Name=value".
                            Parametry.Add((Wiersz.Obiekt == ZadanieNET ? "" : Wiersz.Klasa.Name + ".") + Nazwa + "=" + Wiersz.Wartosci[i]);
                        }
                    }
                    foreach (IYapNETDevice Urzadzenie in ZadanieNET.DeviceList)
                    {
                        Urzadzenia.Add(Urzadzenie);
                    }
                    Typ = ZadanieNET.Type;
                    // Dane becomes an empty response template rather than the command just read.
                    _Dane = new YapNET_File();
                    break;
                case YapDataFileTypes.YapDScale3600LORBEVIKCSV:
                case YapDataFileTypes.YapDScale3600LORBEVIK2CSV:
                case YapDataFileTypes.YapDScale3600INSCSV:
                    YapLanvovo_File ZadanieC4 = new YapLanvovo_File();
                    XElement Korzen = YapPlikXml.Czytaj(DanePlik, ZadanieC4);
                    foreach (XElement Element in Korzen.Elements())
                    {
                        string Nazwa = Element.Name.LocalName;
                        if (Nazwa != "Type" && Nazwa != "Polecenie" && Nazwa != "DaneInterface" && Nazwa != "DeviceList")
                        {
                            // Elements with children are passed as compact XML text; leaf elements
                            // pass only their value.
                            Parametry.Add(Nazwa + "=" + (Element.HasElements ? Element.ToString(SaveOptions.DisableFormatting) : Element.Value));
                        }
                    }
                    // A read needs the stored scale list even when the command names no scales.
                    List<IYapLanvovo_Device> Wagi = ListaWagWczytaj();
                    if (Wagi == null)
                    {
                        throw new Exception("Brak listy wag (plik INSCALES) dla odczytu danych: " + DanePlik + ".");
                    }
                    // An empty DeviceList means every stored scale; the loop below then adds
                    // nothing.
                    if (ZadanieC4.DeviceList.Count == 0)
                    {
                        Urzadzenia.AddRange(Wagi);
                    }
                    foreach (IYapLanvovo_Device Wskazana in ZadanieC4.DeviceList)
                    {
                        // Matching is by Adres only, and Find returns the first stored scale with
                        // that address.
                        IYapLanvovo_Device Znaleziona = Wagi.Find(delegate (IYapLanvovo_Device Waga) { return Waga.Adres == Wskazana.Adres; });
                        if (Znaleziona == null)
                        {
                            throw new Exception("Waga o adresie " + Wskazana.Adres + " z pliku " + DanePlik + " nie występuje na liście wag (INSCALES).");
                        }
                        Urzadzenia.Add(Znaleziona);
                    }
                    Typ = ZadanieC4.Type;
                    _Dane = new YapLanvovo_File();
                    break;
                default:
                    throw new Exception("Odczyt danych nie jest obsługiwany dla pliku typu: " + YapDaneRefleksja.NazwaWartosci(DaneTyp) + ".");
            }
            // Both branches share these assignments, so every template carries the READ command,
            // the requested type and the format.
            _Dane.DaneInterface = DaneTyp;
            _Dane.Polecenie = YapDataActionTypes.READ;
            _Dane.Type = Typ;
            return Typ;
        }

        public void Eksport(IYapDataObjectFile Dane)
        {
            string Adres = string.Empty;
            // YapNET devices give their IP and C4 devices their Adres, always from the first
            // device. With no devices the suffix stays empty.
            if (Dane is IYapNET_File && ((IYapNET_File)Dane).DeviceList.Count > 0)
            {
                Adres = ((IYapNET_File)Dane).DeviceList[0].IP;
            }
            if (Dane is IYapLanvovo_File && ((IYapLanvovo_File)Dane).DeviceList.Count > 0)
            {
                Adres = ((IYapLanvovo_File)Dane).DeviceList[0].Adres;
            }
            // For example, source "PLU_7.LAST" with Adres "W1" in a C4 format gives
            // "ODP_PLU_7_W1.xml".
            string Plik = PlikWyjsciowy("ODP_", Adres);
            if (CzyC4())
            {
                YapPlikXml.Zapisz(Plik, Dane);
            }
            else
            {
                YapPlikCsv.Zapisz(Plik, new object[] { Dane });
            }
        }

        public void LogStatusGeneruj(List<IYapLogStatus> Statusy)
        {
            // Status logs get no suffix, so there is one STATUS_ file per source name.
            string Plik = PlikWyjsciowy("STATUS_", "");
            if (CzyC4())
            {
                YapPlikXml.ZapiszListe(Plik, Statusy, "Statusy");
            }
            else
            {
                YapPlikCsv.Zapisz(Plik, Statusy);
            }
        }

        public void DeviceOnLineCheck()
        {
            // For the other formats this method changes nothing.
            if (CzyC4())
            {
                List<IYapLanvovo_Device> Wagi = ListaWagWczytaj();
                if (Wagi == null)
                {
                    return;
                }
                foreach (IYapLanvovo_Device Waga in Wagi)
                {
                    // Scales are probed one after another, each with its own connect and
                    // disconnect.
                    Waga.OnLine = CzyOnLine(Waga.Model, Waga.Interface.ToString(), Waga.Adres, Waga.TCPPort, Waga.FTPCommandPort, Waga.Nazwa);
                }
                // Stored states are saved before they are copied into Dane.
                ListaWagZapisz(Wagi);
                if (_Dane is IYapLanvovo_File)
                {
                    // Copied by address; a device in Dane with no stored match keeps its previous
                    // OnLine value.
                    foreach (IYapLanvovo_Device Urzadzenie in ((IYapLanvovo_File)_Dane).DeviceList)
                    {
                        IYapLanvovo_Device Waga = Wagi.Find(delegate (IYapLanvovo_Device W) { return W.Adres == Urzadzenie.Adres; });
                        if (Waga != null)
                        {
                            Urzadzenie.OnLine = Waga.OnLine;
                        }
                    }
                }
            }
            // YapNET, Sm_Eth, PelroRo: urządzenia pliku nie mają stanu OnLine (YapDeviceController ustawia im OnLine)
        }

        #endregion

        #region Prywatne metody

        bool CzyC4()
        {
            // The three 3600 formats are the C4 (XML) path; every other DaneTyp uses CSV.
            return DaneTyp == YapDataFileTypes.YapDScale3600LORBEVIKCSV || DaneTyp == YapDataFileTypes.YapDScale3600LORBEVIK2CSV || DaneTyp == YapDataFileTypes.YapDScale3600INSCSV;
        }

        /// <summary>
        /// Plik C4: typ danych z prefiksu nazwy (plik jest już przemianowany na NAZWA.LAST); INSCALES* to lista wag.
        /// </summary>
        IYapDataObjectFile ImportC4()
        {
            // Prefixes are checked case-insensitively on the name without extension, so
            // "plu_12.last" becomes "PLU_12" and maps to Pluy.
            string Nazwa = Path.GetFileNameWithoutExtension(DanePlik).ToUpperInvariant();
            bool ListaWag = Nazwa.StartsWith("INSCALES");
            YapDataTypes Typ = YapDataTypes.Unknown;
            if (Nazwa.StartsWith("PLU_"))
            {
                Typ = YapDataTypes.Pluy;
            }
            else if (Nazwa.StartsWith("KYB_"))
            {
                Typ = YapDataTypes.Key;
            }
            else if (Nazwa.StartsWith("LAB_"))
            {
                Typ = YapDataTypes.KeyImage;
            }
            else if (Nazwa.StartsWith("PL_"))
            {
                Typ = YapDataTypes.SpecialRecord;
            }
            else if (Nazwa.StartsWith("CFG_"))
            {
                Typ = YapDataTypes.ShopName;
            }
            else if (Nazwa.StartsWith("CLR_"))
            {
                Typ = YapDataTypes.DeleteAll;
            }
            else if (!ListaWag)
            {
                throw new Exception("Nieznany typ pliku: " + DanePlik + " (oczekiwano INSCALES, PLU_, KYB_, LAB_, PL_, CFG_ albo CLR_).");
            }

            YapLanvovo_File Plik = new YapLanvovo_File();
            XElement Korzen = YapPlikXml.Czytaj(DanePlik, Plik);
            // The type comes from the file name, not from the XML content.
            Plik.Type = Typ;
            // Reads DanePlik a second time as raw text to measure each PLU record.
            PluRozmiarUstaw(Korzen, Plik);
            if (ListaWag)
            {
                // An INSCALES file replaces the stored scale list for this format.
                ListaWagZapisz(new List<IYapLanvovo_Device>(Plik.DeviceList));
            }
            else
            {
                // Other files target the stored scales, not the ones in the file; before any
                // INSCALES the list is empty.
                List<IYapLanvovo_Device> Wagi = ListaWagWczytaj() ?? new List<IYapLanvovo_Device>();
                Plik.DeviceList.Clear();
                foreach (IYapLanvovo_Device Waga in Wagi)
                {
                    Plik.DeviceList.Add(Waga);
                }
            }
            return Plik;
        }

        /// <summary>
        /// RecordSize każdego PLU z pliku C4: rozmiar w bajtach (UTF-8) jego elementu w pliku, od początku znacznika otwierającego do końca znacznika zamykającego.
        /// </summary>
        void PluRozmiarUstaw(XElement Korzen, YapLanvovo_File Plik)
        {
            // XElement keeps no character offsets, so sizes are measured on the raw text.
            string Tekst = File.ReadAllText(DanePlik);
            // Linie[k] is the character offset where line k+1 starts, because each entry is the
            // index after a '\n'.
            List<int> Linie = new List<int> { 0 };
            for (int i = Tekst.IndexOf('\n'); i != -1; i = Tekst.IndexOf('\n', i + 1))
            {
                Linie.Add(i + 1);
            }
            Func<XElement, int> Rozmiar = delegate (XElement Element)
            {
                IXmlLineInfo Pozycja = Element;
                // LineNumber and LinePosition are 1-based, so the index lands inside the start
                // tag. If the name sits at index 43, LastIndexOf finds the '<' at 42.
                int Poczatek = Tekst.LastIndexOf('<', Linie[Pozycja.LineNumber - 1] + Pozycja.LinePosition - 1);
                // znaczniki o nazwie elementu aż do jego zamknięcia (element zagnieżdżony o tej samej nazwie otwiera i zamyka swoje)
                Match Znacznik = new Regex("</?" + Regex.Escape(Element.Name.LocalName) + @"(?=[\s/>])[^>]*>").Match(Tekst, Poczatek);
                // Opening tags add 1, closing tags subtract 1 and self-closing tags add 0, and the
                // loop stops at the first return to 0. For example, <Plu><Plu/></Plu> runs 1,1,0
                // and ends on </Plu>, while a lone <Plu/> stops on itself.
                for (int Glebokosc = 0; Znacznik.Success; Znacznik = Znacznik.NextMatch())
                {
                    Glebokosc += Znacznik.Value.StartsWith("</") ? -1 : (Znacznik.Value.EndsWith("/>") ? 0 : 1);
                    if (Glebokosc == 0)
                    {
                        break;
                    }
                }
                int Koniec = Znacznik.Index + Znacznik.Length;
                // The count is in bytes, not characters: "<Plu>ą</Plu>" is 12 characters but 13
                // UTF-8 bytes.
                return Encoding.UTF8.GetByteCount(Tekst.Substring(Poczatek, Koniec - Poczatek));
            };
            int Numer = 0;
            // Pairs the n-th XML child with the n-th list item, so the lists must hold items in
            // document order and in the same count.
            foreach (XElement Element in Korzen.Elements("DigiScalesPluList").Elements())
            {
                Plik.DigiScalesPluList[Numer++].RecordSize = Rozmiar(Element);
            }
            Numer = 0;
            foreach (XElement Element in Korzen.Elements("InScalesPluList").Elements())
            {
                Plik.InScalesPluList[Numer++].RecordSize = Rozmiar(Element);
            }
        }

        string ListaWagPlik()
        {
            // One file per C4 format, named after the DaneTyp value, e.g. "INSCALES_" + value name
            // + ".xml".
            return Path.Combine(_YapArgs.KatalogUstawien, "INSCALES_" + YapDaneRefleksja.NazwaWartosci(DaneTyp) + ".xml");
        }

        /// <summary>
        /// Ostatnia lista wag (INSCALES) ze stanem OnLine; null, gdy jeszcze nie było pliku INSCALES.
        /// </summary>
        List<IYapLanvovo_Device> ListaWagWczytaj()
        {
            string Plik = ListaWagPlik();
            // A null result, as opposed to an empty list, tells callers that no INSCALES has been
            // stored yet.
            if (!File.Exists(Plik))
            {
                return null;
            }
            YapLanvovo_File Lista = new YapLanvovo_File();
            YapPlikXml.Czytaj(Plik, Lista);
            // Returns a new list, so callers can modify it without touching Lista.
            return new List<IYapLanvovo_Device>(Lista.DeviceList);
        }

        void ListaWagZapisz(List<IYapLanvovo_Device> Wagi)
        {
            // The list is wrapped in a file object so it is saved in the same XML layout that
            // ListaWagWczytaj reads.
            YapLanvovo_File Lista = new YapLanvovo_File();
            foreach (IYapLanvovo_Device Waga in Wagi)
            {
                Lista.DeviceList.Add(Waga);
            }
            YapPlikXml.Zapisz(ListaWagPlik(), Lista);
        }

        /// <summary>
        /// Plik w KatalogOut: prefiks + nazwa pliku danych bez rozszerzenia (+ "_" + sufiks), .xml dla C4, .csv dla pozostałych.
        /// </summary>
        string PlikWyjsciowy(string Prefiks, string Sufiks)
        {
            // DanePlik wins; _PlikZrodlowy covers the case where DanePlik was cleared after
            // reading.
            string Zrodlo = DanePlik != "" ? DanePlik : _PlikZrodlowy;
            // Without any source the base name is "DANE", giving for example "STATUS_DANE.csv" in
            // a CSV format.
            string Nazwa = Prefiks + (Zrodlo != "" ? Path.GetFileNameWithoutExtension(Zrodlo) : "DANE") + (Sufiks != "" ? "_" + Sufiks : "") + (CzyC4() ? ".xml" : ".csv");
            // Characters not allowed in file names, for example from an address, become '_'.
            foreach (char Znak in Path.GetInvalidFileNameChars())
            {
                Nazwa = Nazwa.Replace(Znak, '_');
            }
            return Path.Combine(_YapArgs.KatalogOut, Nazwa);
        }

        /// <summary>
        /// Łączy się z wagą przez warstwę urządzeń; waga, która nie odpowiada, jest OffLine.
        /// </summary>
        bool CzyOnLine(string Model, string Interfejs, string Adres, string PortTcp, string PortFtp, string Nazwa)
        {
            YapLogController LogController = new YapLogController();
            try
            {
                // An empty port string becomes -1; a non-numeric one throws and the scale counts
                // as OffLine.
                int Tcp = PortTcp != "" ? Int32.Parse(PortTcp) : -1;
                int Ftp = PortFtp != "" ? Int32.Parse(PortFtp) : -1;
                // Parsing ignores case, and an unknown interface name throws into the catch below.
                YapDeviceConnectionTypes Polaczenie = (YapDeviceConnectionTypes)Enum.Parse(typeof(YapDeviceConnectionTypes), Interfejs, true);
                BaseDevice Urzadzenie = (BaseDevice)new Synenia.Driver.YapDigiDevicesController.DeviceFactory().GetDevice(Model, Polaczenie, Adres, Tcp, Ftp);
                try
                {
                    // Online means that Connect returned without throwing; the finally block
                    // disconnects whenever the device reports Connected.
                    Urzadzenie.Connect();
                }
                finally
                {
                    if (Urzadzenie.Connected)
                    {
                        Urzadzenie.Disconnect();
                    }
                }
                LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, DanePlik, Adres, Nazwa, "Urządzenie OnLine.");
                return true;
            }
            catch (Exception ex)
            {
                // Any failure, including parsing and device creation, is logged as a warning and
                // reported as OffLine.
                LogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, DanePlik, Adres, Nazwa, "Urządzenie OffLine: " + ex.Message);
                return false;
            }
        }

        #endregion
    }
}
