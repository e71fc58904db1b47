/*
 * Tests sending PLUs from a sample SM_ETH CSV to the YapNET web service. The constructor imports
 * the sample once for each test. Zapisz points the service address at a local port, then lets the
 * device controller fill a device list and hands its first entry to the PLU controller's write.
 * One test answers a single HTTP request and checks its JSON body; the other leaves the port
 * closed and expects an exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Synenia.Driver.YapDataInterface;
using Synenia.Driver.YapDataInterface.DataObjects.SM_ETH;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDeviceDriver;
using Synenia.Driver.YapDeviceDriver.YapDataObject.YapDevice;
using Synenia.Driver.YapDeviceDriver.YapDataObject.YapPlu;
using Synenia.Driver.YapDigiFiles;
using Synenia.YapLog;
using Synenia.YapTools;
using Xunit;

namespace YapDeviceDriver.Tests
{
    public class YapPluToYapNETTests
    {
        const YapDataFileTypes SmEth = YapDataFileTypes.YAPCSV_Sm_Eth;

        readonly YapArgs _Args;
        readonly YapLogController _Log;
        /// <summary>
        /// Errors reported by the PLU controller are collected here; a successful send must leave
        /// the list empty.
        /// </summary>
        readonly List<string> _Bledy = new List<string>();
        readonly IYapSmEth_File _Dane;

        public YapPluToYapNETTests()
        {
            string Katalog;
            _Args = Srodowisko.Parametry(out Katalog);
            _Log = new YapLogController(Path.Combine(Katalog, "Log", "Test_"));
            YapDataInterfaceController Interfejs = new YapDataInterfaceController(_Args);
            Interfejs.DaneTyp = SmEth;
            Interfejs.DanePlik = Srodowisko.Probka("smeth/plu_yapnet.csv");
            Interfejs.Import();
            _Dane = (IYapSmEth_File)Interfejs.Dane;
        }

        /// <summary>
        /// Port 0 lets the system choose a free port, and stopping the listener releases it so the
        /// test can reuse it.
        /// </summary>
        static int WolnyPort()
        {
            TcpListener Gniazdo = new TcpListener(IPAddress.Loopback, 0);
            Gniazdo.Start();
            int Port = ((IPEndPoint)Gniazdo.LocalEndpoint).Port;
            Gniazdo.Stop();
            return Port;
        }

        void Zapisz(int Port, List<YapDigiAbstractFile> Rekordy)
        {
            _Dane.YapNETWEBServiceAddress = "http://127.0.0.1:" + Port + "/";
            List<IYapDeviceTmp> Urzadzenia = new List<IYapDeviceTmp>();
            // Urzadzenia[0] in the next call needs this write to add at least one device.
            new YapDeviceController(_Log, "", SmEth, _Args).Write(null, _Dane, Urzadzenia);
            new YapPluController(_Log, "", SmEth, _Bledy, _Args).Write(Rekordy, _Dane, Urzadzenia[0]);
        }

        [Fact]
        public void ZapisDoYapNETWysylaKazdyPlu()
        {
            int Port = WolnyPort();
            // Changes the fonts of the second name line and the first ingredient line so the JSON
            // can show them as PrintedName2Font=2 and Ingredients1Font=3.
            _Dane.PluList[0].NazwaLista[1].Font = "2";
            _Dane.PluList[0].SkladnikiLista[0].Font = "3";
            List<YapDigiAbstractFile> Rekordy = new List<YapDigiAbstractFile>();
            string Metoda = null;
            using (HttpListener Usluga = new HttpListener())
            {
                Usluga.Prefixes.Add("http://127.0.0.1:" + Port + "/");
                Usluga.Start();
                // The listener runs on a separate task because Zapisz blocks on the HTTP call; it
                // takes one request only, so every PLU must arrive in a single POST.
                Task<string> Odbior = Task.Run(() =>
                {
                    HttpListenerContext Zadanie = Usluga.GetContext();
                    Metoda = Zadanie.Request.HttpMethod;
                    string Tresc = new StreamReader(Zadanie.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    // Closing the response finishes the request, so the client's call can return.
                    Zadanie.Response.Close();
                    return Tresc;
                });

                Zapisz(Port, Rekordy);

                Assert.True(Odbior.Wait(10000));
                Assert.Equal("POST", Metoda);
                Assert.Empty(_Bledy);
                // The sample holds two PLUs (101 and 102), and one record is added for each.
                Assert.Equal(2, Rekordy.Count);
                // Each spec is a path and its expected value, and [*] lists that field across all
                // Plus items; for example, prices arrive as the strings "3499" and "450" while
                // fonts arrive as numbers.
                YapDataObjectControllerTests.Sprawdz(JObject.Parse(Odbior.Result), "ShopNumber=1", "Plus[*].PluNumber=[101,102]", "Plus[*].Action=[0,1]",
                    "Plus[0].PrintedName1Font=0", "Plus[0].PrintedName1Text=Szynka wiejska", "Plus[0].PrintedName2Font=2", "Plus[0].PrintedName2Text=wędzona",
                    "Plus[0].PrintedName3Text=", "Plus[0].Ingredients1Font=3", "Plus[0].Ingredients1Text=wieprzowina 95%, sól, przyprawy", "Plus[0].Ingredients2Text=",
                    "Plus[*].UnitPrice=[\"3499\",\"450\"]", "Plus[*].Ean=[\"2101010000000\",\"2000102000000\"]", "Plus[*].BarcodeRightSideData=[1,0]",
                    "Plus[*].BarcodeFormat=[1,1]", "Plus[*].WeightingMode=[1,0]", "Plus[*].Unit=[0,1]", "Plus[*].GroupNumber=[1,2]", "Plus[*].LabelFormat=[1,1]",
                    "Plus[*].SellByDate=[5,2]", "Plus[*].UseByDate=[10,3]", "Plus[1].PrintedName1Text=Chleb razowy", "Plus[1].Ingredients1Text=");
            }
        }

        [Fact]
        public void OdmowaPolaczeniaZYapNETDajeBladZapisu()
        {
            List<YapDigiAbstractFile> Rekordy = new List<YapDigiAbstractFile>();

            // Nothing listens on the free port, so the connection is refused and the write throws.
            Exception Blad = Assert.Throws<Exception>(() => Zapisz(WolnyPort(), Rekordy));

            Assert.StartsWith("Błąd zapisu dnaych do YapNET: ", Blad.Message);
            Assert.Empty(Rekordy);
        }
    }
}
