/*
 * Appends lines to a per-day text log. The file path is built from a prefix plus the current date.
 * Each call formats one semicolon-separated line and appends it while holding a lock shared by all
 * instances.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Synenia.YapLog
{
    /// <summary>
    /// Log aplikacji: jeden plik tekstowy na dzień (prefiks + RRRRMMDD.log), linia: czas;typ;plik;adres;nazwa;treść.
    /// </summary>
    public class YapLogController
    {
        #region Prywatne pola

        /// <summary>
        /// Static, so writes from every instance in the process take turns, even when their
        /// prefixes differ. The lock has no effect on other processes.
        /// </summary>
        static readonly object _Blokada = new object();
        string _PlikPrefiks;

        #endregion

        #region Konstruktory

        public YapLogController()
            : this(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", "YapDeviceDriver_"))
        {
        }

        public YapLogController(string PlikPrefiks)
        {
            _PlikPrefiks = PlikPrefiks;
        }

        #endregion

        #region Publiczne składowe obiektu

        /// <summary>
        /// Uses DateTime.Now rather than the entry's own time. A line stamped just before midnight
        /// but written after it therefore goes into the next day's file.
        /// </summary>
        public string LogPlikSciezkaOdczytaj { get { return _PlikPrefiks + DateTime.Now.ToString("yyyyMMdd") + ".log"; } }

        public void LogAplikacjaDodaj(EventLogEntryType Typ, DateTime Czas, string Plik, string Adres, string Nazwa, string Tresc)
        {
            string Linia = Czas.ToString("yyyy-MM-dd HH:mm:ss.fff") + ";" + Typ.ToString() + ";" + Plik + ";" + Adres + ";" + Nazwa + ";" + Tresc;
            lock (_Blokada)
            {
                // The path is read inside the lock, so the directory creation and the append use
                // the same day's file.
                string PlikLogu = LogPlikSciezkaOdczytaj;
                // Creates the log folder when it is missing; CreateDirectory does nothing if it
                // already exists.
                Directory.CreateDirectory(Path.GetDirectoryName(PlikLogu));
                File.AppendAllText(PlikLogu, Linia + Environment.NewLine);
            }
        }

        #endregion
    }
}
