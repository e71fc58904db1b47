/*
 * Writes entries to the Windows Application or System event log under one source, registering the
 * source on first use. The three public methods differ only in the entry type they pass to Dodaj.
 */
using System;
using System.Diagnostics;

namespace Synenia.YapTools.DziennikZdarzen
{
    public enum YapDziennikZdarzenTyp
    {
        Aplikacja,
        System
    }

    /// <summary>
    /// Wpisy do dziennika zdarzeń systemu (Application / System) z podanym źródłem.
    /// </summary>
    public class YapDziennikZdarzenKontroler
    {
        string _Dziennik;
        string _Zrodlo;

        public YapDziennikZdarzenKontroler(YapDziennikZdarzenTyp Dziennik, string Zrodlo)
        {
            // Any value other than System maps to Application.
            _Dziennik = Dziennik == YapDziennikZdarzenTyp.System ? "System" : "Application";
            _Zrodlo = Zrodlo;
        }

        public void DodajInformacje(string Tekst)
        {
            Dodaj(Tekst, EventLogEntryType.Information);
        }

        public void DodajBlad(string Tekst)
        {
            Dodaj(Tekst, EventLogEntryType.Error);
        }

        public void DodajUwage(string Tekst)
        {
            Dodaj(Tekst, EventLogEntryType.Warning);
        }

        void Dodaj(string Tekst, EventLogEntryType Typ)
        {
            // dziennik zdarzeń jest dodatkiem do logu aplikacji: brak uprawnień do źródła nie przerywa pracy
            try
            {
                // SourceExists runs before every write. CreateEventSource registers the source
                // against the chosen log only when the source is missing.
                if (!EventLog.SourceExists(_Zrodlo))
                {
                    EventLog.CreateEventSource(_Zrodlo, _Dziennik);
                }
                // Any exception from the check, the registration or the write is caught and
                // dropped, so callers never see a failure.
                EventLog.WriteEntry(_Zrodlo, Tekst, Typ);
            }
            catch (Exception)
            {
            }
        }
    }
}
