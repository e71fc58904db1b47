/*
 * Converts additional product names into device files and refuses every read. The data file type
 * passed to the constructor decides, in both Read and Write, which private handler runs. Each read
 * handler throws, so Read never gets to log its message. Write logs a start message and then
 * dispatches. For YapNET it turns each second name in the input into a YapDigiSecondNameFile with
 * one device string per text line, and adds it to the caller's output list. It then logs the size
 * of that list and an end message. Conversion errors go into the error list shared with the
 * caller; SmEth and Carefour writes throw instead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.Brarito;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDeviceDriver.YapDataObject.YapText;
using Synenia.Net.Plugins.SmEth.Api;
using Synenia.YapLog;
using Synenia.YapTools;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapSecondName
{
    /// <summary>
    /// Kontroler obsługi dodatkowych nazw towaru.
    /// </summary>
    class YapSecondNameController : IYapSecondNameController
    {
        #region Constants

        /// <summary>
        /// Komunikaty wyświetlane na ekranie.
        /// </summary>
        private const string _LogUserInfoRead = "Lista dodatkowych nazw towaru odczytana.";
        /// <summary>
        /// The start and end messages bracket each Write call in the log, while the read message is
        /// logged only if a Read dispatch returns.
        /// </summary>
        private const string _LogUserInfoWriteStart = "Generowanie dodatkowych nazw towaru.";
        private const string _LogUserInfoWriteEnd = "Lista dodatkowych nazw towaru wygenerowana.";

        #endregion

        #region Fields

        /// <summary>
        /// Nazwa pliku danych, który aktualnie jest przetwarzany.
        /// </summary>
        private string _FileName = string.Empty;

        /// <summary>
        /// Typ pliku danych.
        /// </summary>
        private YapDataFileTypes _DataFileType;

        /// <summary>
        /// Lista błędów.
        /// </summary>
        private List<string> _ErrorList;

        /// <summary>
        /// Kontroler logowania.
        /// </summary>
        private YapLogController _LogController;

        /// <summary>
        /// Parametry wejściowe wywołującego applikacji.
        /// </summary>
        private YapArgs _YapArgs;

        /// <summary>
        /// Interfejs do aplikacji w celu przechowywania danych pośrednich.
        /// </summary>
        private IYapDataInterfaceController _YapDataInterfaceController;

        /// <summary>
        /// Built in the constructor from the same log controller, file name, type, error list and
        /// arguments this instance holds, so both controllers report into one error list.
        /// </summary>
        private YapTextController _YapTextController;
        #endregion

        #region Private Methods

        /// <summary>
        /// Creates the data interface controller from _YapArgs only on the first call and keeps it,
        /// so later calls reuse that one instance.
        /// </summary>
        private void YapDataInterfaceControllerInitialize()
        {
            if (_YapDataInterfaceController == null)
            {
                _YapDataInterfaceController = new YapDataInterfaceController(_YapArgs);
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Kostruktor klasy.
        /// </summary>
        public YapSecondNameController(
            YapLogController LogController,
            string FileName,
            YapDataFileTypes DataFileType,
            List<string> ErrorList,
            YapArgs YapArgs)
        {
            // The error list is stored by reference, so every error added by this class lands in
            // the caller's list.
            _LogController = LogController;
            _FileName = FileName;
            _DataFileType = DataFileType;
            _ErrorList = ErrorList;
            _YapArgs = YapArgs;

            // Must run after the fields above are assigned, because it is handed their values
            // rather than the constructor parameters.
            _YapTextController = new YapTextController(
                _LogController,
                _FileName,
                _DataFileType,
                _ErrorList,
                _YapArgs);
        }

        /// <summary>
        /// Odczyt pliku danych.
        /// </summary>
        public void Read(
            Hashtable DataListIn, 
            IYapDataObjectFile DataOut)
        {
            // All three read handlers in this class throw, so for YapNET, SmEth and Carefour the
            // exception leaves Read before the log entry below. Any other type hits the default
            // branch and throws as well.
            switch (_DataFileType)
            {
                case YapDataFileTypes.YapNET:
                    ReadToYapNet(DataListIn, DataOut);
                    break;
                case YapDataFileTypes.SmEth:
                    ReadToSmEth(DataListIn, DataOut);
                    break;
                case YapDataFileTypes.CarefourTxt:
                case YapDataFileTypes.CarefourBin:
                    ReadToBrarito(DataListIn, DataOut);
                    break;
                default:
                    throw new Exception("Nieznany typ obiektu: " 
                        + _DataFileType.ToString() + ".");
            }

            _LogController.LogAplikacjaDodaj(
                System.Diagnostics.EventLogEntryType.Information,
                System.DateTime.Now,
                _FileName,
                "",
                "",
                _LogUserInfoRead);
        }

        /// <summary>
        /// Zapisuje dane do pliku.
        /// </summary>
        public void Write(
            List<YapDigiAbstractFile> DataListOut, 
            IYapDataObjectFile DataIn)
        {
            _LogController.LogAplikacjaDodaj(
                System.Diagnostics.EventLogEntryType.Information,
                System.DateTime.Now,
                _FileName,
                "",
                "",
                _LogUserInfoWriteStart);

            // There is no default case, so a type outside these four adds nothing and still writes
            // both log entries below. The SmEth and Carefour handlers throw, and since nothing
            // here catches, the exception leaves Write and the count and end entries are not
            // logged.
            switch (_DataFileType)
            {
                case YapDataFileTypes.YapNET:
                    WriteFromYapNET(DataListOut, DataIn);
                    break;
                case YapDataFileTypes.SmEth:
                    WriteFromYapSmEth(DataListOut, DataIn);
                    break;
                case YapDataFileTypes.CarefourTxt:
                case YapDataFileTypes.CarefourBin:
                    WriteFromCarefour(DataListOut, DataIn);
                    break;
            }

            // Counts every entry in DataListOut, including any the caller added earlier; e.g. 3
            // files already present plus 5 converted second names logs 8.
            _LogController.LogAplikacjaDodaj(
                System.Diagnostics.EventLogEntryType.Information,
                System.DateTime.Now,
                _FileName,
                "",
                "",
                "Odczytano " + DataListOut.Count.ToString() + " pozycji.");

            _LogController.LogAplikacjaDodaj(
                System.Diagnostics.EventLogEntryType.Information,
                System.DateTime.Now,
                _FileName,
                "",
                "",
                _LogUserInfoWriteEnd);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Odczyt do formatu Brarito.
        /// </summary>
        private void ReadToBrarito(
            Hashtable DataListIn, 
            IYapDataObjectFile DataOut)
        {
            throw new Exception("Odczyt SecondName nie jest obługiwany.");
        }

        /// <summary>
        /// Odczyt do formatu SmEth.
        /// </summary>
        private void ReadToSmEth(
            Hashtable DataListIn, 
            IYapDataObjectFile DataOut)
        {
            throw new Exception("Odczyt SecondName nie jest obługiwany.");
        }

        /// <summary>
        /// Odczyt do YapNET.
        /// </summary>
        private void ReadToYapNet(
            Hashtable DataListIn, 
            IYapDataObjectFile DataOut)
        {
            throw new Exception("Odczyt SecondName nie jest obługiwany.");
        }

        /// <summary>
        /// Generuje pliki dodatkowych nazw towaru.
        /// </summary>
        private void WriteFromUNI(
            List<YapDigiAbstractFile> DataListOut,
            List<IYapNETSecondName> DataListIn)
        {
            // TempData tracks the item currently being converted, so the catch can report which
            // second name number failed.
            IYapNETSecondName TempData = null;
            YapDigiSecondNameFile TempDataOut = null;
            YapDigiDeviceString TempYapDigiDeviceString = null;
            // One try covers the whole loop, so the first failure ends the conversion. Files
            // already appended stay in DataListOut, and the remaining second names are skipped.
            try
            {
                foreach (IYapNETSecondName SecondName in DataListIn)
                {
                    TempData = SecondName;
                    // One output file per second name, numbered with its SecondNameNumber; each of
                    // its text lines becomes one device string, in list order.
                    TempDataOut = new YapDigiSecondNameFile();
                    TempDataOut.Number = SecondName.SecondNameNumber;
                    foreach (IYapDataTextAndFont textAndFonts in SecondName.TextLineList)
                    {
                        TempYapDigiDeviceString = new YapDigiDeviceString();
                        // Enum.Parse accepts a member name or a numeric string and throws on
                        // anything else, e.g. an empty Font. That exception ends the loop through
                        // the catch below.
                        TempYapDigiDeviceString.FontSize =
                            (YapFontSizeTypes)Enum.Parse
                                (typeof(YapFontSizeTypes),
                                textAndFonts.Font);
                        TempYapDigiDeviceString.Text = textAndFonts.Text;

                        TempDataOut.Names.Add(
                            TempYapDigiDeviceString);
                    }
                    // The file is appended only after all its lines converted, so a file with a
                    // line that fails to parse never reaches the output list.
                    DataListOut.Add(
                        TempDataOut);
                }
            }
            catch (Exception exc)
            {
                // Conversion errors are recorded in the shared list instead of propagating, so
                // Write still logs its count and end messages.
                _ErrorList.Add(
                    "Błąd generowania listy drugich nazwa towaru: " 
                    + exc.Message
                    + " SecondName: "
                    + TempData.SecondNameNumber.ToString());
            }
        }

        /// <summary>
        /// Generuje pliki dodatkowych nazw towaru biorąc pod uwagę format danych YapNET.
        /// </summary>
        private void WriteFromYapNET(
            List<YapDigiAbstractFile> DataListOut,
            IYapDataObjectFile DataIn)
        {
            // The cast sits outside WriteFromUNI's try, so a DataIn that is not an IYapNET_File
            // throws InvalidCastException out of Write.
            WriteFromUNI(DataListOut, ((IYapNET_File)DataIn).SecondNameList);
        }

        /// <summary>
        /// Zapis z formatu Brarito.
        /// </summary>
        private void WriteFromCarefour(
            List<YapDigiAbstractFile> DataListOut, 
            IYapDataObjectFile DataIn)
        {
            // This exception is not caught in Write, so the count and end log entries are skipped.
            throw new Exception("Zapis SecondName nie jest obługiwany.");
        }

        /// <summary>
        /// Generuje pliki dodatkowych nazw towaru biorąc pod uwagę format danych SmEth.
        /// </summary>
        private void WriteFromYapSmEth(
            List<YapDigiAbstractFile> DataListOut,
            IYapDataObjectFile DataIn)
        {
            throw new Exception("Odczyt SecondName nie jest obługiwany.");
        }

        #endregion
    }
}
