using System;
using System.Configuration;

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
            DziennikZdarzenWindows = ConfigurationManager.AppSettings["DziennikZdarzenWindows"];
            KatalogIn = Ustawienie("KatalogIn", "");
            AktualizacjaInterwal = Convert.ToInt32(Ustawienie("AktualizacjaInterwal", "10"));
            FTPCzasUspieniaNaUpload = Convert.ToInt32(Ustawienie("FTPCzasUspieniaNaUpload", "1000"));
            KomunikacjaKolejkaStatus = Convert.ToBoolean(Ustawienie("KomunikacjaKolejkaStatus", "false"));
            IloscDanychDoWyslaniaLogowac = Convert.ToBoolean(Ustawienie("IloscDanychDoWyslaniaLogowac", "false"));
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

        #endregion

        static string Ustawienie(string Nazwa, string Domyslnie)
        {
            string Wartosc = ConfigurationManager.AppSettings[Nazwa];
            return string.IsNullOrEmpty(Wartosc) ? Domyslnie : Wartosc;
        }
    }
}
