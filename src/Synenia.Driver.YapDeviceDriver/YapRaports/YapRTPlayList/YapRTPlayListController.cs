/*
 * Turns play-list log records read from a device into a report object. Read chooses a conversion
 * by the data file type fixed at construction: YapNet and both Brarito types use the same YapNet
 * conversion, SmEth and any other type throw. The conversion takes the record list from the input
 * hashtable, copies each record's fields into a new report item and stores the report on the
 * output object. An information entry goes to the application log only after a conversion returns
 * normally.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.Brarito;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Raporty;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Raporty.Items;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.YapLog;
using Synenia.YapTools;

namespace Synenia.Driver.YapDeviceDriver.YapRaports.YapRTPlayList
{
    /// <summary>
    /// All fields are set once in the constructor.
    /// </summary>
    class YapRTPlayListController : IYapRTPlayListController
    {
        #region Prywatne pola

        /// <summary>
        /// Logged after a successful Read.
        /// </summary>
        const string _LogUserInfoRead = "Raport odczytany.";
        const string _LogUserInfoWriteStart = "Generowanie listy pozycji play listy.";
        const string _LogUserInfoWriteEnd = "Lista pozycji play listy wygenerowana.";

        string _FileName = string.Empty;
        YapDataFileTypes _DataFileType;
        List<string> _ErrorList;
        YapLogController _LogController;
        YapArgs _YapArgs;

        #endregion

        #region Konstruktory

        public YapRTPlayListController(YapLogController LogController, string FileName, YapDataFileTypes DataFileType, List<string> ErrorList, YapArgs YapArgs)
        {
            _LogController = LogController;
            _FileName = FileName;
            _DataFileType = DataFileType;
            _ErrorList = ErrorList;
            _YapArgs = YapArgs;
        }

        #endregion

        #region Publiczne metody obiektu

        /// <summary>
        /// An exception from the chosen conversion leaves Read before the log call, so the log
        /// entry marks success only.
        /// </summary>
        public void Read(Hashtable DataListIn, Driver.YapDataInterface.DataObjects.IYapDataObjectFile DataOut)
        {
            switch (_DataFileType)
            {
                case YapDataFileTypes.YapNet:
                    ReadToYapNet(DataListIn, DataOut);
                    break;
                case YapDataFileTypes.SmEth:
                    ReadToSmEth(DataListIn, DataOut);
                    break;
                // Both Brarito directions share the YapNet conversion.
                case YapDataFileTypes.BraritoIn:
                case YapDataFileTypes.BraritoOut:
                    ReadToBrarito(DataListIn, DataOut);
                    break;
                default:
                    throw new Exception("Nieznany typ obiektu: " + _DataFileType.ToString() + ".");
            }
            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _FileName, "", "", _LogUserInfoRead);
        }
        #endregion

        #region Prywatne metody obiektu

        void ReadToBrarito(Hashtable DataListIn, IYapDataObjectFile DataOut)
        {
            ReadToYapNet(DataListIn, DataOut);
        }
        /// <summary>
        /// Always throws, so Read with SmEth never reaches the log call.
        /// </summary>
        void ReadToSmEth(Hashtable DataListIn, IYapDataObjectFile DataOut)
        {
            throw new Exception("Raporty nie są obsługiwane.");
        }

        void ReadToYapNet(Hashtable DataListIn, IYapDataObjectFile DataOut)
        {
            YapNETRTPlayListLogFile Raport = new YapNETRTPlayListLogFile();
            YapDigiPlaylistLogFile CurrentObject = null;
            IYapNetRTPlayListItemLogFileItem NetObject = null;
            YapNETRTPlayListLogFile Data = new YapNETRTPlayListLogFile();

            // If the hashtable has no entry under the play-list key, the list stays empty and a
            // report with zero items is still assigned to DataOut.
            List<YapDigiAbstractFile> lista = new List<YapDigiAbstractFile>();

            if (DataListIn.ContainsKey(YapDataTypes.YapDigiRTPlayListLogFile))
            {
                // The stored value must be a List<YapDigiAbstractFile>, or the cast throws
                // InvalidCastException.
                lista = (List<YapDigiAbstractFile>)DataListIn[YapDataTypes.YapDigiRTPlayListLogFile];
            }

            foreach (YapDigiAbstractFile item in lista)
            {
                NetObject = new YapNetRTPlayListItemLogFileItem();
                // The item is added before its fields are filled; being a reference, the list sees
                // the values set below.
                Data.Items.Add(NetObject);
                // Each record must be a YapDigiPlaylistLogFile; otherwise the cast throws, leaving
                // earlier items in Data but Data never assigned to DataOut.
                CurrentObject = (YapDigiPlaylistLogFile)item;
                NetObject.Count = CurrentObject.Count;
                NetObject.Duration = CurrentObject.Duration;
                NetObject.FileName = CurrentObject.FileName;
                NetObject.LogDateTime = CurrentObject.LogDateTime;
                NetObject.LogNumber = CurrentObject.LogNumber;
                NetObject.Result = CurrentObject.Result;
                NetObject.ScaleNumber = CurrentObject.ScaleNumber;
                NetObject.Screen = CurrentObject.Screen;
            }

            // IYapNET_File is tested first, so an object that implements both interfaces gets the
            // report through that one; an object that implements neither gets nothing.
            if (DataOut is IYapNET_File)
            {
                ((IYapNET_File)DataOut).ReportData = Data;
            }
            else if (DataOut is IYapLanvovo_File)
            {
                ((IYapLanvovo_File)DataOut).ReportData = Data;
            }
        }
        #endregion
    }
}
