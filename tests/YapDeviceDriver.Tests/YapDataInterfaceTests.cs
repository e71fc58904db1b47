/*
 * Runs YapDataInterfaceController end to end on sample files. Each test builds a fresh environment
 * with Srodowisko.Parametry, sets DaneTyp and DanePlik, calls Import, ParametryOdczytaj, Eksport
 * or DeviceOnLineCheck, and checks the data objects or exact exception messages. The Brarito tests
 * depend on call order: importing an INSCALES file first stores the scale list in the settings
 * directory, and later PLU, request and online-check calls take their scales from it. Helpers copy
 * samples into the In directory under .LAST names and flatten text lists into Font:Text strings.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Synenia.Driver.YapDataInterface;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.Brarito;
using Synenia.Driver.YapDataInterface.DataObjects.PelroRo;
using Synenia.Driver.YapDataInterface.DataObjects.SM_ETH;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.YapTools;
using Xunit;

namespace YapDeviceDriver.Tests
{
    public class YapDataInterfaceTests
    {
        static YapDataInterfaceController Kontroler(YapArgs Args, YapDataFileTypes Typ, string Plik)
        {
            return new YapDataInterfaceController(Args) { DaneTyp = Typ, DanePlik = Plik };
        }

        /// <summary>
        /// Returns Dane as filled by Import. Its concrete type follows DaneTyp, so callers cast it
        /// to the file class they expect.
        /// </summary>
        static IYapDataObjectFile Importuj(YapArgs Args, YapDataFileTypes Typ, string Plik)
        {
            YapDataInterfaceController Kontroler1 = Kontroler(Args, Typ, Plik);
            Kontroler1.Import();
            return Kontroler1.Dane;
        }

        /// <summary>Plik C4 tak, jak go zostawia poller: kopia w KatalogIn o nazwie NAZWA.LAST.</summary>
        static string PlikC4(YapArgs Args, string Probka, string Nazwa)
        {
            string Plik = Path.Combine(Args.KatalogIn, Nazwa);
            // File.Copy without overwrite throws if the target exists, so each .LAST name can be
            // placed only once per environment.
            File.Copy(Srodowisko.Probka(Probka), Plik);
            return Plik;
        }

        static string Teksty(IEnumerable<IYapDataTextAndFont> Lista)
        {
            // For example, two entries in font S1 with texts A and B give "S1:A|S1:B". An empty
            // list gives an empty string.
            return string.Join("|", Lista.Select(T => T.Font + ":" + T.Text));
        }

        [Fact]
        public void ImportYapNETDajeObiektDanych()
        {
            YapArgs Args = Srodowisko.Parametry(out _);

            YapNET_File Dane = (YapNET_File)Importuj(Args, YapDataFileTypes.YapNETCSV, Srodowisko.Probka("yapnet/plu.csv"));

            Assert.Equal(YapDataTypes.Pluy, Dane.Type);
            Assert.Equal(YapDataFileTypes.YapNETCSV, Dane.DaneInterface);
            IYapNETDevice Waga = Assert.Single(Dane.DeviceList);
            Assert.Equal(new[] { "Waga 1", "SM5500", "127.0.0.1", "Eth" }, new[] { Waga.Name, Waga.Model, Waga.IP, Waga.Interface });
            Assert.Equal("S1:Sklep Synenia|S1:ul. Przykładowa 1, Kraków", Teksty(Assert.Single(Dane.ShopNameList).TextLineList));
            Assert.Equal(101, Assert.Single(Dane.SecondNameList).SecondNameNumber);
            Assert.Equal("S1:Szynka wiejska|S1:wędzona w dymie olchowym", Teksty(Dane.SecondNameList[0].TextLineList));
            // The sample holds two PLUs, and the list keeps them in file order: 101, then 102.
            Assert.Equal(new[] { 101, 102 }, Dane.PluList.Select(P => P.Plu));

            YapNETPlu Plu = (YapNETPlu)Dane.PluList[0];
            Assert.True(Plu.IsWeighted);
            // Price is an integer, so 3499 stands for 34.99. The theory below expects "34,99" to
            // fail conversion to Int32.
            Assert.Equal(3499, Plu.Price);
            Assert.Equal("2101010000000", Plu.EAN);
            Assert.Equal(YapBarcodeRightSideContentType.UnitPrice, Plu.BarcodeRightSideContent);
            Assert.Equal("S1:Szynka wiejska|NazwaProduktu:wędzona", Teksty(Plu.CommodityTexts));
            Assert.Equal("S1:wieprzowina 95%, sól, przyprawy", Teksty(Plu.Ingredients));
            Assert.Equal("S1:Przechowywać w temperaturze 2-6 C", Teksty(new[] { Plu.TemperatureText }));
            Assert.Equal("S1:Promocja tygodnia", Teksty(new[] { Plu.Advertisement }));
            Assert.Equal(5, Plu.Image[0].Numer);
            // The image path is kept as written in the file, relative to the repository root that
            // Parametry made current.
            Assert.Equal("samples/obrazek.bmp", Plu.Image[0].Image);
            Assert.Equal(new[] { "Energia 250 kcal 12.5", "Białko 18.5 g 37" },
                Plu.NutritionList.Select(N => N.Key + " " + N.Quantity.ToString(CultureInfo.InvariantCulture) + " " + N.QuantityUnit + " " + N.Percentage.ToString(CultureInfo.InvariantCulture)));
            Assert.Equal("EAN128 3", Plu.AdditionalBarcodeFormatsList.Select(B => B.Type + " " + B.Number).Single());
            Assert.Equal(101, Plu.SecondName.SecondNameNumber);
            Assert.Equal(1, Plu.ShopName.ShopNameNumber);
            // Only PLU 101 refers to second name 101; PLU 102 has none, so its SecondName stays
            // null.
            Assert.Null(((YapNETPlu)Dane.PluList[1]).SecondName);
            Assert.Equal(450, Dane.PluList[1].Price);
        }

        [Fact]
        public void ImportSmEthBierzePlikZArgumentowWywolania()
        {
            string Plik = Srodowisko.Probka("smeth/plu.csv");
            // The data file travels in the call arguments. With DanePlik empty, Import takes the
            // path from ARGS and stores it back in DanePlik, as asserted below.
            YapArgs Args = Srodowisko.Parametry(out _, Plik, "I=1");
            YapDataInterfaceController Kontroler1 = Kontroler(Args, YapDataFileTypes.YAPCSV_Sm_Eth, "");

            Kontroler1.Import();

            Assert.Equal(Plik, Kontroler1.DanePlik);
            YapSmEth_File Dane = (YapSmEth_File)Kontroler1.Dane;
            Assert.Equal(YapDataTypes.Pluy, Dane.Type);
            Assert.Equal(YapDataFileTypes.YAPCSV_Sm_Eth, Dane.DaneInterface);
            Assert.Equal(1, Dane.SklepNumer);
            IYapSmEth_Device Waga = Assert.Single(Dane.DeviceList);
            Assert.Equal("1 Waga SM5500 127.0.0.1", Waga.ID + " " + Waga.Nazwa + " " + Waga.Adres);
            Assert.Equal(new[] { 101, 102 }, Dane.PluList.Select(P => P.NumerPlu));
            YapSmEth_Plu Plu = (YapSmEth_Plu)Dane.PluList[0];
            Assert.Equal("0:Szynka wiejska|0:wędzona", Teksty(Plu.NazwaLista));
            Assert.Equal(YapBarcodeFormatTypes.Kod2z5_6_Un, Plu.BarCodeTyp);
            Assert.Equal("21010100000001", Plu.BarCodeDane);
            Assert.Equal(new[] { 3499, 5, 10 }, new[] { Plu.CenaJednostkowa, Plu.SprzedazDoDnia, Plu.SpozycDoDnia });
            // With no file argument and an empty DanePlik, Import throws this exact message rather
            // than choosing a file.
            Exception Wyjatek = Assert.Throws<Exception>(() => Importuj(Srodowisko.Parametry(out _), YapDataFileTypes.YAPCSV_Sm_Eth, ""));
            Assert.Equal("Brak pliku danych w parametrach wywołania.", Wyjatek.Message);
        }

        [Fact]
        public void ImportPelroRoDajeObiektDanych()
        {
            YapArgs Args = Srodowisko.Parametry(out _);

            YapPelroRo_File Dane = (YapPelroRo_File)Importuj(Args, YapDataFileTypes.YapDScalePelroRoCSV, Srodowisko.Probka("pelroro/plu.csv"));

            Assert.Equal(YapDataTypes.Pluy, Dane.Type);
            IYapPelroRo_Device Waga = Assert.Single(Dane.DeviceList);
            Assert.Equal(new[] { "SM5500", "127.0.0.1", "Waga PelroRo" }, new[] { Waga.Model, Waga.Address, Waga.Description });
            // Price prints here as 34.99, while the same PLU in the YapNET sample carries the
            // integer 3499.
            Assert.Equal(new[] { "101 Szynka wiejska 34.99 123456", "102 Chleb razowy 4.50 654321" },
                Dane.PLUList.Select(P => P.PLUCode + " " + P.Name + " " + P.Price + " " + P.ReferenceCode));
        }

        [Fact]
        public void ImportBraritoBierzeWagiZOstatniejListyINSCALES()
        {
            YapArgs Args = Srodowisko.Parametry(out _);
            YapDataFileTypes Typ = YapDataFileTypes.YapDScale3600LORBEVIKCSV;

            IYapDataObjectFile Lista = Importuj(Args, Typ, PlikC4(Args, "brarito/INSCALES.TXT", "INSCALES.LAST"));
            YapLanvovo_File Dane = (YapLanvovo_File)Importuj(Args, Typ, PlikC4(Args, "brarito/PLU_1.XML", "PLU_1.LAST"));

            Assert.Equal(YapDataTypes.Unknown, Lista.Type);
            Assert.True(File.Exists(Path.Combine(Args.KatalogUstawien, "INSCALES_YapDScale3600LORBEVIKCSV.xml")));
            Assert.Equal(YapDataTypes.Pluy, Dane.Type);
            Assert.Equal(Typ, Dane.DaneInterface);
            Assert.Equal(new[] { "127.0.0.1", "127.0.0.2" }, Dane.DeviceList.Select(W => W.Adres));
            IYapLanvovo_Device Waga2 = Dane.DeviceList[1];
            Assert.Equal(new[] { "Waga 2", "SM5500", "LAB_1.XML", "KYB_2.XML", "1" }, new[] { Waga2.Nazwa, Waga2.Model, Waga2.EtykietyPlik, Waga2.KlawiaturaPlik, Waga2.GrupaLista.Single() });
            Assert.True(Waga2.Etykieta2Aktywna);
            Assert.Equal(2, Waga2.Etykieta1SkladnikiLinieMax);
            Assert.Equal(YapDeviceInterfaceType.Eth, Waga2.Interface);
            Assert.Equal(new[] { "-1", "1" }, Dane.GroupsList.Select(G => G.ID));
            Assert.Equal("NazwaProduktu", Dane.GroupsList[1].NazwaFont);
            Assert.Equal(new[] { "101", "102" }, Dane.DigiScalesPluList.Select(P => P.KodPlu));
            // Skladniki holds one string per ingredient entry; here PLU 101 has two.
            Assert.Equal(new[] { "wieprzowina 95%", "sól, przyprawy" }, Dane.DigiScalesPluList[0].Skladniki);
            Assert.Equal(3499, Dane.DigiScalesPluList[0].Cena);
            Assert.Equal(new[] { "Szynka wiejska", "Chleb razowy" }, Dane.InScalesPluList.Select(P => P.ItemName));
        }

        [Fact]
        public void ImportBraritoRozmiarPluToBajtyCalegoElementu()
        {
            YapArgs Args = Srodowisko.Parametry(out _);
            string Probka = File.ReadAllText(Srodowisko.Probka("brarito/PLU_1.XML"));
            string Plik = Path.Combine(Args.KatalogIn, "PLU_1.LAST");
            // pozycje PLU nazwane Kod (początek nazw KodPlu, KodEAN) i Item (jak pozycje listy składników)
            File.WriteAllText(Plik, Probka.Replace("YapLanvovo_DigiScales_Plu>", "Kod>").Replace("YapLanvovo_InScales>", "Item>"));

            YapLanvovo_File Dane = (YapLanvovo_File)Importuj(Args, YapDataFileTypes.YapDScale3600INSCSV, Plik);

            // Sizes are measured on the original sample and then reduced for the shorter tags.
            // Each element has an opening and a closing tag, so the name occurs twice. For
            // example, renaming YapLanvovo_DigiScales_Plu (25 characters) to Kod (3) shortens each
            // PLU by 2 × 22 = 44 bytes, and YapLanvovo_InScales (19) to Item (4) shortens each
            // entry by 30.
            Func<string, string, int[]> Rozmiary = (Nazwa, Nowa) => Srodowisko.RozmiaryElementow(Probka, Nazwa).Select(Rozmiar => Rozmiar - 2 * (Nazwa.Length - Nowa.Length)).ToArray();
            // RecordSize must equal the UTF-8 byte count of the whole element including its tags,
            // even though the renamed tags collide with other element names.
            Assert.Equal(Rozmiary("YapLanvovo_DigiScales_Plu", "Kod"), Dane.DigiScalesPluList.Select(Plu => Plu.RecordSize));
            Assert.Equal(Rozmiary("YapLanvovo_InScales", "Item"), Dane.InScalesPluList.Select(Plu => Plu.RecordSize));
        }

        [Theory]
        [InlineData(YapDataFileTypes.YapNETCSV, "dane.csv", "#YapNET_File;Type\nYapNET_File;Pluy\n#YapNETPlu;Plu;Price\nYapNETPlu;101;3499;1",
            "Błąd pliku {0}, linia 4: więcej wartości (3) niż kolumn nagłówka (2).")]
        [InlineData(YapDataFileTypes.YapNETCSV, "dane.csv", "#YapNET_File;Type\nYapNET_File;Pluy\n#YapNETPlu;Plu;Price\nYapNETPlu;101;34,99",
            "Błąd pliku {0}, linia 4: wartość '34,99' składowej Price (Int32) nie daje się przekształcić: oczekiwano liczby (Int32, separator dziesiętny: kropka).")]
        [InlineData(YapDataFileTypes.YapNETCSV, "dane.csv", "#YapNET_File;Type\nYapNET_File;Pluy\nYapNETPlu;101",
            "Błąd pliku {0}, linia 3: wiersz klasy YapNETPlu przed jej nagłówkiem #YapNETPlu.")]
        [InlineData(YapDataFileTypes.YapNETCSV, "dane.csv", "#YapSmEth_File;Type\nYapSmEth_File;Pluy",
            "Błąd pliku {0}, linia 1: nieznany typ pliku: YapSmEth_File (oczekiwano YapNET_File).")]
        [InlineData(YapDataFileTypes.YapDScalePelroRoCSV, "dane.csv", "#YapPelroRo_File;Type\nYapPelroRo_File;Pluy\n#YapPelroRo_PLU;Kod\n",
            "Błąd pliku {0}, linia 3: nieznana składowa 'Kod' klasy YapPelroRo_PLU.")]
        [InlineData(YapDataFileTypes.YapDScale3600INSCSV, "PLU_1.LAST", "<YapNET_File/>",
            "Błąd pliku {0}, linia 1: nieznany typ pliku: element główny YapNET_File (oczekiwano YapLanvovo_File).")]
        [InlineData(YapDataFileTypes.YapDScale3600INSCSV, "ETY_1.LAST", "<YapLanvovo_File/>",
            "Nieznany typ pliku: {0} (oczekiwano INSCALES, PLU_, KYB_, LAB_, PL_, CFG_ albo CLR_).")]
        [InlineData(YapDataFileTypes.NotExist, "dane.csv", "", "Nieznany typ pliku danych: NotExist.")]
        public void ImportZglaszaBladPliku(YapDataFileTypes Typ, string Nazwa, string Tresc, string Komunikat)
        {
            YapArgs Args = Srodowisko.Parametry(out _);
            string Plik = Path.Combine(Args.KatalogIn, Nazwa);
            File.WriteAllText(Plik, Tresc);

            // Assert.Throws requires exactly System.Exception, so a subclass such as
            // FormatException escaping the parser would fail these cases.
            Exception Wyjatek = Assert.Throws<Exception>(() => Importuj(Args, Typ, Plik));

            Assert.Equal(string.Format(Komunikat, Plik), Wyjatek.Message);
        }

        [Fact]
        public void OdczytYapNETParametryIOdpowiedzWracaPrzezImport()
        {
            YapArgs Args = Srodowisko.Parametry(out _);
            YapDataInterfaceController Kontroler1 = Kontroler(Args, YapDataFileTypes.YapNETCSV, Srodowisko.Probka("yapnet/plu_odczyt.csv"));

            // For a read request, the method returns the data type, lists the scales named in the
            // file, and leaves Dane as an empty READ response of the same interface, ready to be
            // filled.
            YapDataTypes Typ = Kontroler1.ParametryOdczytaj(out List<string> Parametry, out List<object> Urzadzenia);

            Assert.Equal(YapDataTypes.Pluy, Typ);
            Assert.Empty(Parametry);
            Assert.Equal("Waga 1 127.0.0.1", Urzadzenia.Cast<IYapNETDevice>().Select(W => W.Name + " " + W.IP).Single());
            YapNET_File Odpowiedz = (YapNET_File)Kontroler1.Dane;
            Assert.Equal(new object[] { YapDataActionTypes.READ, YapDataTypes.Pluy, YapDataFileTypes.YapNETCSV }, new object[] { Odpowiedz.Polecenie, Odpowiedz.Type, Odpowiedz.DaneInterface });
            Assert.Empty(Odpowiedz.DeviceList);
            Assert.Empty(Odpowiedz.PluList);

            // The response is filled the way a caller reading a scale would fill it: the scale,
            // then a PLU and a text built through the controllers' factory methods.
            Odpowiedz.DeviceList.Add((IYapNETDevice)Urzadzenia[0]);
            YapNETPlu Plu = (YapNETPlu)Kontroler1.DataControler.GenerujObiekt(YapNETObjectTypes.YapNETPlu);
            Plu.Plu = 101;
            Plu.Price = 3499;
            IYapDataTextAndFont Nazwa = (IYapDataTextAndFont)Kontroler1.GenerujObiekt(YapDataInterfaceObjectTypes.TextAndFont);
            Nazwa.Font = "S1";
            // The text contains the CSV separator ';' as well as '%' and '|', and it must come
            // back unchanged after export and re-import.
            Nazwa.Text = "Szynka; 95% | wędzona";
            Plu.CommodityTexts.Add(Nazwa);
            // Index 2 is set without adding anything first, so a new PLU already has at least
            // three Image entries; otherwise this line would throw.
            Plu.Image[2].Numer = 7;
            Odpowiedz.PluList.Add(Plu);
            Kontroler1.Eksport(Odpowiedz);

            // The name expected here combines ODP_, the input file name plu_odczyt without its
            // extension, and the scale address 127.0.0.1.
            string Plik = Path.Combine(Args.KatalogOut, "ODP_plu_odczyt_127.0.0.1.csv");
            YapNET_File Wczytany = (YapNET_File)Importuj(Args, YapDataFileTypes.YapNETCSV, Plik);
            Assert.Equal(YapDataTypes.Pluy, Wczytany.Type);
            Assert.Equal("127.0.0.1", Wczytany.DeviceList.Single().IP);
            YapNETPlu Odczytany = (YapNETPlu)Wczytany.PluList.Single();
            Assert.Equal(new[] { 101, 3499, 7 }, new[] { Odczytany.Plu, Odczytany.Price, Odczytany.Image[2].Numer });
            Assert.Equal("S1:Szynka; 95% | wędzona", Teksty(Odczytany.CommodityTexts));
        }

        [Fact]
        public void OdczytBraritoBierzeWagiZListyINSCALES()
        {
            YapArgs Args = Srodowisko.Parametry(out _);
            YapDataFileTypes Typ = YapDataFileTypes.YapDScale3600INSCSV;
            // The request file names only a scale address, so the INSCALES list must be stored
            // first for ParametryOdczytaj to resolve it.
            Importuj(Args, Typ, PlikC4(Args, "brarito/INSCALES.TXT", "INSCALES.LAST"));
            YapDataInterfaceController Kontroler1 = Kontroler(Args, Typ, PlikC4(Args, "brarito/REQ_PLU.XML", "REQ_PLU.LAST"));

            YapDataTypes Wynik = Kontroler1.ParametryOdczytaj(out List<string> Parametry, out List<object> Urzadzenia);

            Assert.Equal(YapDataTypes.Pluy, Wynik);
            Assert.Empty(Parametry);
            IYapLanvovo_Device Waga = (IYapLanvovo_Device)Assert.Single(Urzadzenia);
            // The returned scale carries the name, model and keyboard file from the stored list,
            // not only the address from the request.
            Assert.Equal("Waga 1 SM5500 127.0.0.1 KYB_1.XML", Waga.Nazwa + " " + Waga.Model + " " + Waga.Adres + " " + Waga.KlawiaturaPlik);
            Assert.IsType<YapLanvovo_File>(Kontroler1.Dane);
            Assert.Equal(YapDataActionTypes.READ, Kontroler1.Dane.Polecenie);

            string Obca = Path.Combine(Args.KatalogIn, "REQ_OBCA.LAST");
            // The same request with an address missing from the list must be rejected with a
            // message naming both the address and the file.
            File.WriteAllText(Obca, File.ReadAllText(Srodowisko.Probka("brarito/REQ_PLU.XML")).Replace("127.0.0.1", "127.0.0.9"));
            Exception Wyjatek = Assert.Throws<Exception>(() => Kontroler(Args, Typ, Obca).ParametryOdczytaj(out Parametry, out Urzadzenia));
            Assert.Equal("Waga o adresie 127.0.0.9 z pliku " + Obca + " nie występuje na liście wag (INSCALES).", Wyjatek.Message);
        }

        [Fact]
        public void WagaBezKataloguPoSprawdzeniuJestOffLine()
        {
            YapArgs Args = Srodowisko.Parametry(out string Katalog);
            YapDataFileTypes Typ = YapDataFileTypes.YapDScale3600LORBEVIKCSV;
            Importuj(Args, Typ, PlikC4(Args, "brarito/INSCALES.TXT", "INSCALES.LAST"));
            Directory.Delete(Path.Combine(Katalog, "Wagi", "127.0.0.2"));

            // The check works from the stored scale list, so DanePlik can stay empty. The PLU
            // import below then reads the OnLine state recorded for each scale.
            Kontroler(Args, Typ, "").DeviceOnLineCheck();

            YapLanvovo_File Dane = (YapLanvovo_File)Importuj(Args, Typ, PlikC4(Args, "brarito/PLU_1.XML", "PLU_1.LAST"));
            Assert.Equal(new[] { "127.0.0.1 True", "127.0.0.2 False" }, Dane.DeviceList.Select(W => W.Adres + " " + W.OnLine));
        }
    }
}
