using System;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using Synenia.Driver.YapDataInterface;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.DataObjects.SM_ETH;
using Synenia.Driver.YapDataInterface.DataObjects.SyvadexMerlin;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDeviceDriver.YapDataObject.YapText;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.YapLog;
using Synenia.YapTools;

namespace YapDeviceDriver.YapDataObject.YapMultiBarcode
{
    /// <summary>
    /// Turns the FlexiBarcode list of an input file into YapDigiMultiBarcodeFile entries for the
    /// scales.
    /// </summary>
    public class YapMultiBarcodeController : IYapMultiBarcodeController
    {
        private string _FileName = string.Empty;
        private YapDataFileTypes _DataFileType;
        private List<string> _ErrorList;
        private YapLogController _LogController;
        private YapArgs _YapArgs;
        private IYapDataInterfaceController _YapDataInterfaceController;
        private YapTextController _YapTextController;

        private const string _LogUserInfoRead = "Lista flexibarcode odczytana.";
        private const string _LogUserInfoWriteStart = "Generowanie flexibarcode.";
        private const string _LogUserInfoWriteEnd = "Lista flexibarcode wygenerowana.";

        public YapMultiBarcodeController(YapLogController LogController, string FileName, YapDataFileTypes DataFileType, List<string> ErrorList, YapArgs YapArgs)
        {
            _LogController = LogController;
            _FileName = FileName;
            _DataFileType = DataFileType;
            _ErrorList = ErrorList;
            _YapArgs = YapArgs;

            _YapTextController = new YapTextController(_LogController, _FileName, _DataFileType, _ErrorList, _YapArgs);
        }

        /// <summary>
        /// Types not listed throw. The log line after the switch is written only when the branch
        /// returns.
        /// </summary>
        public void Read(Hashtable DataListIn, IYapDataObjectFile DataOut)
        {
            switch (_DataFileType)
            {
                case YapDataFileTypes.YAP_PPD:
                    ReadToYapNet(DataListIn, DataOut);
                    break;
                case YapDataFileTypes.TXT_YP:
                    ReadToSmEth(DataListIn, DataOut);
                    break;
                case YapDataFileTypes.BRARITO_PMS:
                    ReadToBrarito(DataListIn, DataOut);
                    break;
                case YapDataFileTypes.BRARITO_SM_ETH:
                    ReadToBrarito(DataListIn, DataOut);
                    break;
                default:
                    throw new Exception("Nieznany typ obiektu: " + _DataFileType.ToString() + ".");
            }

            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _FileName, "", "", _LogUserInfoRead);
        }
        private void ReadToBrarito(Hashtable DataListIn, IYapDataObjectFile DataOut)
        {
            throw new Exception("Odczyt multibarcode nie jest obługiwany.");
        }
        private void ReadToSmEth(Hashtable DataListIn, IYapDataObjectFile DataOut)
        {
            throw new Exception("Odczyt multibarcode nie jest obługiwany.");
        }
        private void ReadToYapNet(Hashtable DataListIn, IYapDataObjectFile DataOut)
        {
            throw new Exception("Odczyt multibarcode nie jest obsługiwany.");
        }

        /// <summary>
        /// Unlike Read, a type not listed is skipped silently and the end lines are still logged.
        /// The BRARITO types throw, so then no end lines are written.
        /// </summary>
        public void Write(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn)
        {
            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _FileName, "", "", _LogUserInfoWriteStart);

            switch (_DataFileType)
            {
                case YapDataFileTypes.YAP_PPD:
                    WriteFromYapNET(DataListOut, DataIn);
                    break;
                case YapDataFileTypes.TXT_YP:
                    WriteFromYapSmEth(DataListOut, DataIn);
                    break;
                case YapDataFileTypes.SYVADEX_XLSX_V1:
                    WriteFromSyvadexMerlin_V1(DataListOut, DataIn);
                    break;
                case YapDataFileTypes.BRARITO_PMS:
                    WriteFromLanvovo(DataListOut, DataIn);
                    break;
                case YapDataFileTypes.BRARITO_SM_ETH:
                    WriteFromLanvovo(DataListOut, DataIn);
                    break;
            }

            // Count covers the whole list, including entries the caller added earlier. 3 entries
            // before and 2 added here logs "Odczytano 5 pozycji."
            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _FileName, "", "", "Odczytano " + DataListOut.Count.ToString() + " pozycji.");
            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _FileName, "", "", _LogUserInfoWriteEnd);
        }
        /// <summary>
        /// Only BarcodeNumber comes from the input. Every entry gets the same type, links and fixed
        /// Data string.
        /// </summary>
        private void WriteFromUNI(List<YapDigiAbstractFile> DataListOut, List<IYapNETFlexiBarcode> DataListIn)
        {
            IYapNETFlexiBarcode Row = null;
            YapDigiMultiBarcodeFile Output = null;
            // The try wraps the whole loop. The first failure stops it, entries already added stay
            // in DataListOut, and the error goes to _ErrorList instead of the caller.
            try
            {
                foreach (IYapNETFlexiBarcode FlexiBarcode in DataListIn)
                {
                    // Row remembers the current item so the error message can name its
                    // BarcodeNumber.
                    Row = FlexiBarcode;

                    // A new object for each row, so list entries share no state.
                    Output = new YapDigiMultiBarcodeFile();
                    Output.BarcodeNumber = FlexiBarcode.BarcodeNumber;
                    Output.Link2DBarcodeText = 0;
                    Output.LinkDynamicBarcode = 0;
                    Output.YapSm120BarcodeType = YapSm120BarcodeTypes.MULTIBARCODE;
                    Output.YapSm120MultiBarcodeTypes = YapSm120MultiBarcodeTypes.EAN128;
                    Output.Data = "FF[941]CD";
                    DataListOut.Add(Output);
                }
            }
            catch(Exception e)
            {
                _ErrorList.Add("Błąd generowania listy multibarcode: " + e.Message + " BarcodeNumber: " + Row.BarcodeNumber.ToString());
            }
        }
        private void WriteFromYapNET(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn)
        {
            // The cast sits outside the try. A DataIn of the wrong interface throws
            // InvalidCastException to the caller instead of landing in _ErrorList.
            WriteFromUNI(DataListOut, ((IYapNET_File)DataIn).FlexiBarcodeList);
        }
        private void WriteFromLanvovo(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn)
        {
            throw new Exception("Zapis multibarcode nie jest obługiwany.");
        }
        private void WriteFromYapSmEth(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn)
        {
            // DataIn must implement IYapSmEth_File, or the cast throws to the caller.
            WriteFromUNI(DataListOut, ((IYapSmEth_File)DataIn).FlexiBarcodeList);
        }
        private void WriteFromSyvadexMerlin_V1(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn)
        {
            // DataIn must implement IYapSyvadexMerlin_File, or the cast throws to the caller.
            WriteFromUNI(DataListOut, ((IYapSyvadexMerlin_File)DataIn).FlexiBarcodeList);
        }
    }
}
