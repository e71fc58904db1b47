/*
 * Handles one device's data exchange on its own thread. It unpacks the parameter array and
 * connects to the scale. It then deletes all records of one file type, writes the given records,
 * or reads records into a response object shared by all threads. For reads, _OdczytDodatkowePliki
 * names extra files fetched alongside the main one, keyed by the requested data type. Status text
 * goes to an optional progress-bar label and to both logs. The finally block disconnects, unhooks
 * progress, sets resetEvents[Licznik] and decrements _KomunikacjaWatekLicznik, so the waiting side
 * learns of every finish, whether it succeeded or failed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDataInterface;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDeviceDriver.UserControls.YapProgressBarLabel;
using Synenia.YapTools.YapException;

namespace Synenia.Driver.YapDeviceDriver
{
    public partial class YapDeviceDriverController
    {
        #region KOMUNIKACJA

        /// <summary>
        /// Dodatkowe pliki wagi odczytywane razem z typem danych odczytu (klucz listy rekordów: plik wagi).
        /// </summary>
        static readonly Dictionary<YapDataTypes, Dictionary<YapDataTypes, YapDeviceSupportedFileTypes>> _OdczytDodatkowePliki = new Dictionary<YapDataTypes, Dictionary<YapDataTypes, YapDeviceSupportedFileTypes>>
        {
            { YapDataTypes.Pluy, new Dictionary<YapDataTypes, YapDeviceSupportedFileTypes> { { YapDataTypes.Image, YapDeviceSupportedFileTypes.KeybCarr } } },
            { YapDataTypes.Key, new Dictionary<YapDataTypes, YapDeviceSupportedFileTypes> { { YapDataTypes.Image, YapDeviceSupportedFileTypes.KeybCarr } } },
            { YapDataTypes.KeyImage, new Dictionary<YapDataTypes, YapDeviceSupportedFileTypes> { { YapDataTypes.TextList, YapDeviceSupportedFileTypes.YapNET_PluText } } }
        };

        /// <summary>
        /// Wątek komunikacji z jednym urządzeniem: zapis (lub kasowanie) rekordów pliku wagi albo odczyt do pliku odpowiedzi.
        /// </summary>
        private void YapDriverKomunikacja(object Parametry)
        {
            // The caller must pack eight items in this order: device, index into resetEvents, file
            // type, progress bar (may be null), records, operation, import/export controller,
            // clear flag. These casts run before the try.
            object[] ParametryLista = (object[])Parametry;
            IYapDeviceTmp Urzadzenie = (IYapDeviceTmp)ParametryLista[0];
            int Licznik = (int)ParametryLista[1];
            YapDeviceSupportedFileTypes DaneTyp = (YapDeviceSupportedFileTypes)ParametryLista[2];
            YapProgressBarAndLabelUC ProgresBar = (YapProgressBarAndLabelUC)ParametryLista[3];
            List<YapDigiAbstractFile> Dane = (List<YapDigiAbstractFile>)ParametryLista[4];
            YapDataActionTypes Operacja = (YapDataActionTypes)ParametryLista[5];
            IYapDataInterfaceController ImportEksportKontroler = (IYapDataInterfaceController)ParametryLista[6];
            bool ClearStatus = (bool)ParametryLista[7];

            BaseDevice Waga = Urzadzenie.YapDevice;
            // A null progress bar makes progress reports no-ops. The handler is removed in finally
            // so that repeated runs on one device object do not stack handlers.
            Action<int, int> Postep = (Wyslano, Razem) =>
            {
                if (ProgresBar != null)
                {
                    ProgresBar.ProgressSet(Wyslano, Razem);
                }
            };
            string Informacja = "";
            try
            {
                Waga.ProgressChanged += Postep;
                KomunikacjaInformacja(ProgresBar, Urzadzenie, "łączenie.");
                Waga.Connect();
                // Every operation other than WRITE takes the read branch.
                if (Operacja == YapDataActionTypes.WRITE)
                {
                    if (ClearStatus)
                    {
                        // Clearing deletes every record of DaneTyp on the device and ignores Dane.
                        Waga.DeleteAllRecords(DaneTyp);
                        Informacja = "Skasowano dane: " + DaneTyp.ToString() + ".";
                    }
                    else
                    {
                        // Blank lines are removed only for the YapNET file type on devices with
                        // DeleteBlankLine set. Dane is replaced, so the count reported below is
                        // taken after removal.
                        if (DaneTyp == YapDeviceSupportedFileTypes.YapNET && Urzadzenie.DeleteBlankLine)
                        {
                            Dane = KasowaniePustychLiniWPlu(Dane);
                        }
                        Waga.WriteRecords(DaneTyp, Dane);
                        Informacja = "Wysłano " + Dane.Count.ToString() + " rekordów: " + DaneTyp.ToString() + ".";
                    }
                }
                else
                {
                    YapDataTypes Typ = ImportEksportKontroler.Dane.Type;
                    Hashtable DaneZUrzadzenia = new Hashtable();
                    // The main records are stored under the requested data type and the extra
                    // files under their own keys. For example, Typ = Key stores the DaneTyp
                    // records under Key and the KeybCarr records under Image. Typ = KeyImage adds
                    // the YapNET_PluText records under TextList.
                    DaneZUrzadzenia[Typ] = Waga.GetAllRecords(DaneTyp);
                    if (_OdczytDodatkowePliki.ContainsKey(Typ))
                    {
                        foreach (KeyValuePair<YapDataTypes, YapDeviceSupportedFileTypes> Plik in _OdczytDodatkowePliki[Typ])
                        {
                            DaneZUrzadzenia[Plik.Key] = Waga.GetAllRecords(Plik.Value);
                        }
                    }
                    // Only the main file's records are counted, and the cast expects that entry to
                    // be a List<YapDigiAbstractFile>.
                    Informacja = "Odczytano " + ((List<YapDigiAbstractFile>)DaneZUrzadzenia[Typ]).Count.ToString() + " rekordów: " + DaneTyp.ToString() + ".";
                    // jeden obiekt odpowiedzi dla wszystkich wątków: urządzenie, dane i zapis odpowiedzi po kolei
                    lock (ImportEksportKontroler)
                    {
                        IYapDataObjectFile Odpowiedz = ImportEksportKontroler.Dane;
                        // Device details go into the response before its data, and Eksport runs
                        // once per device while the lock is still held.
                        ReadDEVICE(Urzadzenie, Odpowiedz, _YapDriverDeviceList);
                        ReadData(DaneZUrzadzenia, Odpowiedz, Urzadzenie);
                        ImportEksportKontroler.Eksport(Odpowiedz);
                    }
                }
                KomunikacjaInformacja(ProgresBar, Urzadzenie, Informacja);
                _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DataInFileName, Urzadzenie.Address, Urzadzenie.Name, Informacja);
                _LogEventControler.DodajInformacje(Urzadzenie.Name + " (" + Urzadzenie.Address + "): " + Informacja);
            }
            catch (Exception ex)
            {
                // The error is not rethrown: the thread ends normally, and the failure shows only
                // in the label and the two logs.
                Informacja = "Błąd komunikacji z urządzeniem: " + YapExceptionController.ExceptionMessageParse(ex);
                KomunikacjaInformacja(ProgresBar, Urzadzenie, Informacja);
                _LogController.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, _DataInFileName, Urzadzenie.Address, Urzadzenie.Name, Informacja);
                _LogEventControler.DodajBlad(Urzadzenie.Name + " (" + Urzadzenie.Address + "): " + Informacja);
            }
            finally
            {
                if (Waga.Connected)
                {
                    Waga.Disconnect();
                }
                Waga.ProgressChanged -= Postep;
                // This is set in finally, so this index's event fires after success and after a
                // caught error alike.
                resetEvents[Licznik].Set();
                // Interlocked is used because several device threads decrement this shared counter
                // at the same time.
                Interlocked.Decrement(ref _KomunikacjaWatekLicznik);
            }
        }

        /// <summary>
        /// Sets the label to the device name, a colon and the text; for example, name W1 with
        /// "łączenie." gives "W1: łączenie.". Does nothing when there is no progress bar.
        /// </summary>
        void KomunikacjaInformacja(YapProgressBarAndLabelUC ProgresBar, IYapDeviceTmp Urzadzenie, string Tekst)
        {
            if (ProgresBar != null)
            {
                ProgresBar.LabelInfo = Urzadzenie.Name + ": " + Tekst;
            }
        }

        #endregion
    }
}
