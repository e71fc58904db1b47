/*
 * Builds shop name device files from YapNET or Carefour input and refuses every read. As in the
 * other data controllers, the type fixed at construction picks the handler in Read and Write, and
 * every read handler throws. Write logs a start message and sends both YapNET and Carefour input
 * to one shared converter. That converter picks its source from the runtime interface of DataIn
 * and from DataIn.Type. An explicit shop name list gives one file per shop name, while
 * configuration parameters give a single file numbered 1 with two lines. Output goes into the
 * caller's list and conversion errors into the caller's error list; SmEth writes throw.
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
using Synenia.YapLog;
using Synenia.YapTools;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapShopName
{
    /// <summary>
    /// Kontroler obsługi nazw sklepu.
    /// </summary>
    class YapShopNameController : IYapShopNameController
    {
        #region Constants

        /// <summary>
        /// Komunikaty wyświetlane na ekranie.
        /// </summary>
        private const string _LogUserInfoRead = "Lista nazw sklepu odczytana.";
        /// <summary>
        /// The start and end messages bracket each Write call; the read message is logged only if a
        /// Read dispatch returns.
        /// </summary>
        private const string _LogUserInfoWriteStart = "Generowanie listy nazw sklepu.";
        private const string _LogUserInfoWriteEnd = "Lista nazw sklepu wygenerowana.";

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

        #endregion

        #region Public methods

        /// <summary>
        /// Kostruktor klasy.
        /// </summary>
        public YapShopNameController(
            YapLogController LogController,
            string FileName,
            YapDataFileTypes DataFileType,
            List<string> ErrorList,
            YapArgs YapArgs)
        {
            // Only stores references; the error list is the caller's own, so errors recorded here
            // are visible to the caller.
            _LogController = LogController;
            _FileName = FileName;
            _DataFileType = DataFileType;
            _ErrorList = ErrorList;
            _YapArgs = YapArgs;
        }

        /// <summary>
        /// Odczyt pliku danych.
        /// </summary>
        public void Read(
            Hashtable DataListIn, 
            IYapDataObjectFile DataOut)
        {
            // Each of the three read handlers below throws, and unknown types throw in the default
            // branch, so this Read always ends in an exception before the log entry.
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

            // There is no default case, so other types add nothing but still log. YapNET and
            // Carefour share WriteFromUni, and SmEth throws out of Write, skipping the entries
            // below.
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

            // Counts all entries in DataListOut, not just the ones this call added; e.g. 2
            // existing plus 1 from config params logs 3.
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
        /// Odczyt do YapNET.
        /// </summary>
        private void ReadToYapNet(
            Hashtable DataListIn, 
            IYapDataObjectFile DataOut)
        {
            throw new Exception("Odczyt nazwy sklepu nie jest obsługiwany.");
        }

        /// <summary>
        /// Odczyt do formatu Brarito.
        /// </summary>
        private void ReadToBrarito(
            Hashtable DataListIn, 
            IYapDataObjectFile DataOut)
        {
            throw new Exception("Odczyt nazwy sklepu nie jest obsługiwany.");
        }

        /// <summary>
        /// Odczyt do formatu SmEth.
        /// </summary>
        private void ReadToSmEth(
            Hashtable DataListIn, 
            IYapDataObjectFile DataOut)
        {
            throw new Exception("Odczyt nazwy sklepu nie jest obsługiwany.");
        }

        /// <summary>
        /// Zapis z formatu Brarito.
        /// </summary>
        private void WriteFromCarefour(
            List<YapDigiAbstractFile> DataListOut, 
            IYapDataObjectFile DataIn)
        {
            // Carefour input goes through the same converter as YapNET; WriteFromUni tells the two
            // apart by the runtime interface of DataIn.
            WriteFromUni(DataListOut, DataIn);
        }

        /// <summary>
        /// Generuje pliki nazw sklepu wspólnie dla formatów YapNET i Brarito.
        /// </summary>
        private void WriteFromUni(
            List<YapDigiAbstractFile> DataListOut,
            IYapDataObjectFile DataIn)
        {
            // Wyciąga wspólne elemnty do przetwarzania.
            IList<IYapNETShopName> ShopNameList = null;
            IYapNETConfigParams ConfigParams = null;
            // Source selection: a YapNET file with Type ShopName gives the shop name list, and a
            // YapNET file with any other Type gives its config params. A Carefour file gives only
            // config params, and any other object leaves both null.
            if (DataIn is IYapNET_File) // YapNET
            {
                if (DataIn.Type == Driver.YapDataInterface.Enums.YapDataTypes.ShopName)
                {
                    ShopNameList = ((IYapNET_File)DataIn).ShopNameList;
                }
                else
                {
                    ConfigParams = ((IYapNET_File)DataIn).ConfigParams;
                }
            }
            else if (DataIn is IYapCarefour_File)
            {
                // For a Carefour file whose Type is ShopName, ShopNameList stays null, so the
                // foreach below throws and the catch records it.
                ConfigParams =
                (((IYapCarefour_File)DataIn)
                .ConfigParams);
            }

            YapDigiShopNameFile ShopNameFile;
            string DataPath = "";
            try
            {
                // DataIn.Type decides the output shape on its own, so it must agree with the
                // variable filled above; otherwise the null one is dereferenced and the failure
                // ends up in the error list.
                switch (DataIn.Type)
                {
                    case Synenia.Driver.YapDataInterface.Enums.YapDataTypes.ShopName:
                        foreach (IYapNETShopName sourceShopNames in ShopNameList)
                        {
                            // One output file per shop name, numbered with ShopNameNumber, with
                            // one device string per text line in list order.
                            ShopNameFile = new YapDigiShopNameFile();
                            ShopNameFile.ShopNumber = sourceShopNames.ShopNameNumber;
                            foreach (IYapDataTextAndFont textAndFonts in sourceShopNames.TextLineList)
                            {
                                ShopNameFile.Names.Add(
                                    new YapDigiDeviceString(
                                        textAndFonts.Text,
                                        (YapFontSizeTypes)Enum.Parse(typeof(YapFontSizeTypes), textAndFonts.Font.ToString())));
                            }

                            // A shop name is added only after all its lines parse, so a failing
                            // one is left out while earlier ones stay in the list.
                            DataListOut.Add(ShopNameFile);
                        }
                        break;
                    case Synenia.Driver.YapDataInterface.Enums.YapDataTypes.ConfigParams:
                        // Config params always yield exactly one file with shop number 1, holding
                        // ShopNameLine1 and then ShopNameLine2.
                        ShopNameFile = new YapDigiShopNameFile();
                        ShopNameFile.ShopNumber = 1;
                        ShopNameFile.Names.Add(
                            new YapDigiDeviceString(
                                ConfigParams.ShopNameLine1.Text,
                                (YapFontSizeTypes)Enum.Parse(typeof(YapFontSizeTypes), ConfigParams.ShopNameLine1.Font.ToString())));
                        ShopNameFile.Names.Add(
                            new YapDigiDeviceString(
                                ConfigParams.ShopNameLine2.Text,
                                (YapFontSizeTypes)Enum.Parse(typeof(YapFontSizeTypes), ConfigParams.ShopNameLine2.Font.ToString())));
                        DataListOut.Add(ShopNameFile);
                        break;
                    default:
                        // Thrown inside the try, so an unexpected type is recorded in the error
                        // list rather than escaping Write.
                        throw new Exception("Nieznany typ danych dla generowania nazwy sklepu: " + DataIn.Type.ToString());
                }
            }
            catch (Exception exc)
            {
                // DataPath is still empty at this point, so a YapNET failure produces e.g. "Błąd
                // generowania nazwy sklepu: (YapNET):(): " followed by the exception message.
                _ErrorList.Add(
                    "Błąd generowania nazwy sklepu: (" + _DataFileType.ToString() + "):(" + DataPath + "): " + exc.Message);
            }
        }

        /// <summary>
        /// Generuje pliki nazw sklepu biorąc pod uwagę format danych YapNET.
        /// </summary>
        private void WriteFromYapNET(
            List<YapDigiAbstractFile> DataListOut,
            IYapDataObjectFile DataIn)
        {
            // Delegates so that YapNET and Carefour share one conversion and one error format.
            WriteFromUni(DataListOut,DataIn);
        }

        /// <summary>
        /// Generuje pliki nazw sklepu biorąc pod uwagę format danych SmEth.
        /// </summary>
        private void WriteFromYapSmEth(
            List<YapDigiAbstractFile> DataListOut,
            IYapDataObjectFile DataIn)
        {
            // Not caught in Write, so the exception leaves the controller before the count and end
            // log entries.
            throw new Exception("Zapis nazw sklepów nie jest obsługiwana.");
        }

        #endregion
    }
}
