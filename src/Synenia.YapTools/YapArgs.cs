using System;
using System.Configuration;
using System.IO;

namespace Synenia.YapTools
{
    /// <summary>
    /// Parametry sterownika: linia poleceń (ARGS) i ustawienia z pliku konfiguracji (appSettings).
    /// </summary>
    public class YapArgs
    {
        #region Konstruktory

        public YapArgs(string[] Args)
        {
            ARGS = Args;
            // Read as is with no default, so it is null when the key is absent.
            DziennikZdarzenWindows = ConfigurationManager.AppSettings["DziennikZdarzenWindows"];
            // Relative names are resolved against the program folder. An absolute setting is kept
            // as given.
            KatalogIn = Katalog("KatalogIn", "In");
            // An empty value falls back to the default, but a non-numeric value throws
            // FormatException and the constructor fails.
            AktualizacjaInterwal = Convert.ToInt32(Ustawienie("AktualizacjaInterwal", "10"));
            FTPCzasUspieniaNaUpload = Convert.ToInt32(Ustawienie("FTPCzasUspieniaNaUpload", "1000"));
            // Convert.ToBoolean accepts only "true" or "false" in any case. "1" or "yes" throws
            // FormatException.
            KomunikacjaKolejkaStatus = Convert.ToBoolean(Ustawienie("KomunikacjaKolejkaStatus", "false"));
            IloscDanychDoWyslaniaLogowac = Convert.ToBoolean(Ustawienie("IloscDanychDoWyslaniaLogowac", "false"));
            KatalogOut = Katalog("KatalogOut", "Out");
            KatalogUstawien = Katalog("KatalogUstawien", "Konfiguracja");
        }

        #endregion

        #region Publiczne składowe obiektu

        public string[] ARGS { get; set; }

        public string DziennikZdarzenWindows { get; set; }

        public string KatalogIn { get; set; }

        /// <summary>Interwał przetwarzania katalogu wejściowego w sekundach.</summary>
        public int AktualizacjaInterwal { get; set; }

        /// <summary>Czas w ms oczekiwania na zakończenie wgrywania pliku.</summary>
        public int FTPCzasUspieniaNaUpload { get; set; }

        public bool KomunikacjaKolejkaStatus { get; set; }

        public bool IloscDanychDoWyslaniaLogowac { get; set; }

        /// <summary>Katalog plików odpowiedzi (odczyt z wag: ODP_*) i logów statusu (STATUS_*).</summary>
        public string KatalogOut { get; set; }

        /// <summary>Katalog ustawień: ostatnia lista wag (INSCALES) ze stanem OnLine.</summary>
        public string KatalogUstawien { get; set; }

        #endregion

        /// <summary>Katalog z ustawień, względny wobec katalogu programu.</summary>
        static string Katalog(string Nazwa, string Domyslnie)
        {
            // With BaseDirectory "C:\App\" and "In" the result is "C:\App\In". "D:\Data" stays
            // "D:\Data".
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Ustawienie(Nazwa, Domyslnie));
        }

        static string Ustawienie(string Nazwa, string Domyslnie)
        {
            string Wartosc = ConfigurationManager.AppSettings[Nazwa];
            // A missing key and an empty value both give the default. A value of only spaces is
            // passed on unchanged.
            return string.IsNullOrEmpty(Wartosc) ? Domyslnie : Wartosc;
        }
    }
}
