/*
 * Builds one password record for the device file from the password settings of a source data
 * object, and rejects reading. Read and Write both choose a branch from the file type fixed in the
 * constructor. Write logs a start message, sends YapNET and both Brarito types to GenerujZUNI, and
 * throws for SmEth. It then logs the size of DataListOut and an end message. Failures inside
 * GenerujZUNI are added to the caller's error list instead of being thrown, so the caller must
 * check that list after Write returns.
 */
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDigiFiles;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Collections;
using Synenia.Driver.YapDataInterface;
using Microsoft.Win32;
using Brarito = Synenia.Driver.YapDataInterface.DataObjects.Brarito;
using YapNET = Synenia.Driver.YapDataInterface.DataObjects.YapNET;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapPassword
{
    /*************************************************************************************
     * Obsługa zestawu haseł
     **************************************************************************************/
    internal class YapPasswordController : IYapPasswordController
    {
        /// <summary>
        /// Fixed at construction; it alone decides which branch Read and Write take.
        /// </summary>
        private YapDataFileTypes _DataFileType;
        private string _FileName = String.Empty;
        /// <summary>
        /// The caller's list, stored by reference, so messages added by GenerujZUNI are visible to
        /// whoever passed it in.
        /// </summary>
        private List<string> _ErrorList;
        private YapLog.YapLogController _LogController;
        private Synenia.YapTools.YapArgs _YapArgs;

        //Teksty do logowania
        private const string _LogUserInfoRead = "Lista haseł odczytana.";
        private const string _LogUserInfoWriteStart = "Generowanie listy haseł.";
        private const string _LogUserInfoWriteEnd = "Lista haseł wygenerowana.";

        /*************************************************************************************
         * Inicjalizacja klasy (budowa)
         **************************************************************************************/
        public YapPasswordController(Synenia.YapLog.YapLogController LogController, string FileName, Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes DataFileType, List<string> ErrorList, Synenia.YapTools.YapArgs YapArgs)
        {
            // The constructor only stores its arguments; it does no work and checks nothing.
            _LogController = LogController;
            _FileName = FileName;
            _DataFileType = DataFileType;
            _ErrorList = ErrorList;
            _YapArgs = YapArgs;
        }

        //Odczyt danych haseł na podstawie rodzaju wskazanego pliku
        public void Read(Hashtable DataListIn, IYapDataObjectFile DataOut)
        {
            // Every handler below throws, so the exception reaches the caller and the log entry
            // after the switch is not written for any of these types.
            switch (_DataFileType)
            {
                case YapDataFileTypes.YapNET:
                    this.ReadToYapNet(DataListIn, DataOut);
                    break;
                case YapDataFileTypes.SmEth:
                    this.ReadToSmEth(DataListIn, DataOut);
                    break;
                case YapDataFileTypes.Brarito_Digi:
                case YapDataFileTypes.Brarito_In:
                    this.ReadToBrarito(DataListIn, DataOut);
                    break;
                default:
                    // An unknown type fails here, before anything is logged.
                    throw new Exception("Nieznany typ obiektu: " + _DataFileType.ToString() + ".");
            }

            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _FileName, "", "", _LogUserInfoRead);
        }

        /*************************************************************************************
        * Zapisu danych haseł na podstawie rodzaju wskazanego pliku.
         **************************************************************************************/
        public void Write(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn)
        {
            //Logowanie rozpoczęcia procesu
            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _FileName, "", "", _LogUserInfoWriteStart);

            // There is no default branch, so an unknown type adds nothing to DataListOut, but both
            // closing log lines still run.
            switch (_DataFileType)
            {
                case YapDataFileTypes.YapNET:
                    this.WriteFromYapNET(DataListOut, DataIn);
                    break;
                case YapDataFileTypes.SmEth:
                    // This call is not inside a try, so the SmEth exception leaves Write and skips
                    // the closing log lines.
                    this.WriteFromYapSmEth(DataListOut, DataIn);
                    break;
                case YapDataFileTypes.Brarito_Digi:
                case YapDataFileTypes.Brarito_In:
                    this.WriteFromLanvovo(DataListOut, DataIn);
                    break;
            }
            //Logowanie zakończenia procesu
            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _FileName, "", "", "Odczytano " + DataListOut.Count.ToString() + " pozycji.");
            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _FileName, "", "", _LogUserInfoWriteEnd);
        }

        //Zapis danych z YAPNET
        private void WriteFromYapNET(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn)
        {
            this.GenerujZUNI(DataListOut, DataIn);
        }
        //Zapis danych z YAP_SmEth
        private void WriteFromYapSmEth(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn)
        {
            throw new Exception("Zapis pliku haseł nie jest obsługiwana.");
        }
        //Zapis danych z CRFR_DIGI
        private void WriteFromLanvovo(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn)
        {
            this.GenerujZUNI(DataListOut, DataIn);
        }

        //Odczyt danych z CRFR_IN
        private void ReadToBrarito(Hashtable DataListIn, IYapDataObjectFile DataOut)
        {
            throw new Exception("Odczyt haseł nie jest obsługiwany.");
        }
        //Odczy danych z Sm_Eth
        private void ReadToSmEth(Hashtable DataListIn, IYapDataObjectFile DataOut)
        {
            throw new Exception("Odczyt haseł nie jest obsługiwany.");
        }
        //Odczyt danych z YAPNET
        private void ReadToYapNet(Hashtable DataListIn, IYapDataObjectFile DataOut)
        {
            throw new Exception("Odczyt haseł nie jest obsługiwany.");
        }

        private void GenerujZUNI(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn)
        {
            // This stays null when DataIn matches neither interface; the first use at the password
            // check then throws inside the try and is recorded as an error.
            YapNET.IYapNETConfigParams _ConfigParams = null;
            if (DataIn is YapNET.IYapNET_File)
            {
                _ConfigParams = ((YapNET.IYapNET_File)DataIn).ConfigParams;
            }
            else if (DataIn is Brarito.IYapLanvovo_File)
            {
                _ConfigParams = ((Brarito.IYapLanvovo_File)DataIn).ConfigParams;
            }
            try
            {
                // Only data of type Pliki produces a record; any other type throws, is caught
                // below and becomes an error-list entry.
                if (DataIn.Type == YapDataTypes.Pliki)
                {
                    // The record is built fully before it is added, so a failed conversion leaves
                    // DataListOut unchanged.
                    YapDigiPasswordFile _DigiPasswordFile = new YapDigiPasswordFile();

                    // The password code is always 1.
                    _DigiPasswordFile.PasswordCode = 1;
                    // The general password is the base value for all four modes, and an empty
                    // string gives 0. A non-numeric value makes Convert.ToInt32 throw, and the
                    // catch below records it.
                    if (_ConfigParams.Password != "")
                    {
                        _DigiPasswordFile.SModePassword = System.Convert.ToInt32(_ConfigParams.Password);
                    }
                    else
                    {
                        _DigiPasswordFile.SModePassword = 0;
                    }
                    // All four modes start from the base, so a mode with no password of its own
                    // falls back to the general one.
                    _DigiPasswordFile.XModePassword = _DigiPasswordFile.SModePassword;
                    _DigiPasswordFile.ZModePassword = _DigiPasswordFile.SModePassword;
                    _DigiPasswordFile.PModePassword = _DigiPasswordFile.SModePassword;

                    //Hasło S
                    if(_ConfigParams.SModePassword != "")
                    {
                        // A non-empty mode password replaces the base. For example, Password
                        // "1234", XModePassword "99" and the other modes empty give S=1234, X=99,
                        // Z=1234, P=1234.
                        _DigiPasswordFile.SModePassword = System.Convert.ToInt32(_ConfigParams.SModePassword);
                    }

                    //Hasło X
                    if (_ConfigParams.XModePassword != "")
                    {
                        _DigiPasswordFile.XModePassword = System.Convert.ToInt32(_ConfigParams.XModePassword);
                    }

                    //Hasło Z
                    if (_ConfigParams.ZModePassword != "")
                    {
                        _DigiPasswordFile.ZModePassword = System.Convert.ToInt32(_ConfigParams.ZModePassword);
                    }

                    //Hasło P
                    if (_ConfigParams.PModePassword != "")
                    {
                        _DigiPasswordFile.PModePassword = System.Convert.ToInt32(_ConfigParams.PModePassword);
                    }

                    // Exactly one password record is added per successful call.
                    DataListOut.Add(_DigiPasswordFile);
                }
                else
                {
                    throw new Exception("Nieznany typ danych dla generowania nazwy sklepu: " + DataIn.Type.ToString());
                }
            }
            catch (Exception ex)
            {
                // The exception is not rethrown, so Write still writes its closing log lines even
                // when no record was added.
                _ErrorList.Add("Błąd generowania haseł: (" + _DataFileType.ToString() + "):(" + "): " + ex.Message);
            }
        }
    }
}
