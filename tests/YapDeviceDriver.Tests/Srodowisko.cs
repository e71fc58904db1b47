/*
 * Builds isolated test environments. Each Parametry call creates a fresh temporary directory with
 * two scale folders under Wagi and an In folder, points DeviceFactory.Katalog there, makes the
 * repository root the current directory, and returns YapArgs redirected into that directory.
 * Probka and RozmiaryElementow work on sample files found under the repository root.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Synenia.Driver.YapDigiDevicesController;
using Synenia.YapTools;

namespace YapDeviceDriver.Tests
{
    /// <summary>
    /// Katalog roboczy testu: wagi zastępnika (127.0.0.1 i 127.0.0.2), katalogi In, Out i Konfiguracja.
    /// </summary>
    static class Srodowisko
    {
        public static readonly string Repozytorium = ZnajdzRepozytorium();

        public static string Probka(string Nazwa)
        {
            return Path.Combine(Repozytorium, "samples", Nazwa);
        }

        /// <summary>Rozmiar w bajtach (UTF-8) każdego elementu &lt;Nazwa&gt;...&lt;/Nazwa&gt; próbki: rozmiary PLU z pliku PLU_.</summary>
        public static int[] RozmiaryElementow(string Tekst, string Nazwa)
        {
            // The lazy .*? with Singleline matches each element only up to its own closing tag,
            // even across line breaks. Sizes count UTF-8 bytes, so a letter such as 'ę' counts as
            // two.
            return Regex.Matches(Tekst, "<" + Nazwa + ">.*?</" + Nazwa + ">", RegexOptions.Singleline).Cast<Match>().Select(Element => Encoding.UTF8.GetByteCount(Element.Value)).ToArray();
        }

        /// <summary>Nowy katalog roboczy; przykłady odwołują się do obrazka względem katalogu repozytorium.</summary>
        public static YapArgs Parametry(out string Katalog, params string[] Args)
        {
            Katalog = Path.Combine(Path.GetTempPath(), "YapTest_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Katalog, "Wagi", "127.0.0.1"));
            Directory.CreateDirectory(Path.Combine(Katalog, "Wagi", "127.0.0.2"));
            Directory.CreateDirectory(Path.Combine(Katalog, "In"));
            // Katalog is static, so the most recent Parametry call decides the scale directory for
            // every device created afterwards.
            DeviceFactory.Katalog = Path.Combine(Katalog, "Wagi");
            Directory.SetCurrentDirectory(Repozytorium);
            YapArgs Parametry = new YapArgs(Args);
            Parametry.KatalogIn = Path.Combine(Katalog, "In");
            Parametry.KatalogOut = Path.Combine(Katalog, "Out");
            Parametry.KatalogUstawien = Path.Combine(Katalog, "Konfiguracja");
            // A zero upload wait and a one-second interval keep tests from sleeping for the
            // configured defaults.
            Parametry.FTPCzasUspieniaNaUpload = 0;
            Parametry.AktualizacjaInterwal = 1;
            return Parametry;
        }

        static string ZnajdzRepozytorium()
        {
            string Katalog = Path.GetDirectoryName(typeof(Srodowisko).Assembly.Location);
            // If no directory above the assembly has samples, the walk reaches the root,
            // GetDirectoryName returns null, and Path.Combine throws.
            while (!Directory.Exists(Path.Combine(Katalog, "samples")))
            {
                Katalog = Path.GetDirectoryName(Katalog);
            }
            return Katalog;
        }
    }
}
