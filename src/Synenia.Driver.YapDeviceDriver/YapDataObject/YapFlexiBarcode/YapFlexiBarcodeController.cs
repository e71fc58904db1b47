using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Imaging;
using Synenia.YapLog;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;
using Synenia.Driver.YapDataInterface.DataObjects.SM_ETH;
using Synenia.Driver.YapDataInterface.DataObjects.SM_ETH.Items;
using Synenia.Driver.YapDataInterface.DataObjects.Brarito;
using Synenia.Driver.YapDataInterface.DataObjects.Brarito.Items;
using Synenia.Driver.YapDataInterface.DataObjects.PelroRo;
using Synenia.Driver.YapDataInterface;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.YapTools;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapFlexiBarcode
{
    /// <summary>
    /// Converts flexibarcode definitions from data-interface files into device files. Every read
    /// path throws, so only Write produces anything.
    /// </summary>
    class YapFlexiBarcodeController : IYapFlexiBarcodeController
    {
        #region Stałe
        private const string _LogUserInfoRead = "Lista flexibarcode odczytana.";
        private const string _LogUserInfoWriteStart = "Generowanie flexibarcode.";
        private const string _LogUserInfoWriteEnd = "Lista flexibarcode wygenerowana.";
        #endregion

        #region Deklaracje zmiennych prywatnych
        private string _FileName = String.Empty;
        private YapDataFileTypes _DataFileType;
        private List<string> _ErrorList;
        private YapLogController _LogController;
        private YapArgs _YapArgs;
        private IYapDataInterfaceController _YapDataInterfaceController = null;
        private YapDeviceDriver.YapDataObject.YapText.YapTextController _YapTextController;
        #endregion

        #region Konstruktory
        /// <summary>
        /// ErrorList belongs to the caller and is also handed to the text controller, so errors
        /// from both end up in one list.
        /// </summary>
        public YapFlexiBarcodeController(YapLogController LogController, string FileName, YapDataFileTypes DataFileType, List<string> ErrorList, YapArgs YapArgs)
        {
            _LogController = LogController;
            _FileName = FileName;
            _DataFileType = DataFileType;
            _ErrorList = ErrorList;
            _YapArgs = YapArgs;
            _YapTextController = new YapText.YapTextController(_LogController, _FileName, _DataFileType, _ErrorList, _YapArgs);
        }
        #endregion

        #region Metody prywatne
        private void YapDataInterfaceControllerInitialize()
        {
            if (_YapDataInterfaceController == null)
            {
                _YapDataInterfaceController = new YapDataInterfaceController(_YapArgs);
            }
        }
        #endregion
        public void Read(Hashtable DataListIn, IYapDataObjectFile DataOut)
        {
            // YapNET, SM_ETH and both Brarito variants each throw, and so does the default.
            // Callers must not send flexibarcode reads here.
            switch (_DataFileType)
            {
                case YapDataFileTypes.YapNET:
                    ReadToYapNet(DataListIn, DataOut);
                    break;
                case YapDataFileTypes.SM_ETH:
                    ReadToSmEth(DataListIn, DataOut);
                    break;
                case YapDataFileTypes.Brarito:
                case YapDataFileTypes.Brarito_V1:
                    ReadToBrarito(DataListIn, DataOut);
                    break;
                default:
                    throw new Exception("Nieznany typ obiektu: " + _DataFileType.ToString() + ".");
            }
            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _FileName, "", "", _LogUserInfoRead);
        }
        public void Write(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn)
        {
            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _FileName, "", "", _LogUserInfoWriteStart);
            // There is no default case. Types without a case, such as UNI, add nothing and still
            // log the count and the end message.
            switch (_DataFileType)
            {
                case YapDataFileTypes.YapNET:
                    WriteFromYapNET(DataListOut, DataIn);
                    break;
                case YapDataFileTypes.SM_ETH:
                    WriteFromYapSmEth(DataListOut, DataIn);
                    break;
                case YapDataFileTypes.PelroRo_Version1:
                    WriteFromPelroRo_V1(DataListOut, DataIn);
                    break;
                // Both Brarito variants reach WriteFromLanvovo, which throws out of Write instead
                // of recording an error.
                case YapDataFileTypes.Brarito:
                case YapDataFileTypes.Brarito_V1:
                    WriteFromLanvovo(DataListOut, DataIn);
                    break;
            }
            // Count is the size of the whole DataListOut, including entries that were already
            // there before this call.
            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _FileName, "", "", "Odczytano " + DataListOut.Count.ToString() + " pozycji.");
            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _FileName, "", "", _LogUserInfoWriteEnd);
        }
        private void ReadToBrarito(Hashtable DataListIn, IYapDataObjectFile DataOut)
        {
            throw new Exception("Odczyt flexibarcode nie jest obługiwany.");
        }
        private void ReadToSmEth(Hashtable DataListIn, IYapDataObjectFile DataOut)
        {
            throw new Exception("Odczyt flexibarcode nie jest obługiwany.");
        }
        private void ReadToYapNet(Hashtable DataListIn, IYapDataObjectFile DataOut)
        {
            throw new Exception("Odczyt flexibarcode nie jest obsługiwany.");
        }
        /// <summary>
        /// Emits one device file per input item, in input order. The try wraps the whole loop, so
        /// the first failing item ends the conversion. Items already added stay in DataListOut, and
        /// the error goes into _ErrorList rather than being thrown.
        /// </summary>
        private void WriteFromUNI(List<YapDigiAbstractFile> DataListOut, List<IYapNETFlexiBarcode> DataListIn)
        {
            IYapNETFlexiBarcode DataUNI = null;
            YapDigiFlexiBarcodeFile DataToAdd = null;
            try
            {
                foreach (IYapNETFlexiBarcode DataItem in DataListIn)
                {
                    // Remembers the current item so the error message can name its BarcodeNumber.
                    DataUNI = DataItem;
                    DataToAdd = new YapDigiFlexiBarcodeFile();
                    DataToAdd.BarcodeNumber = DataItem.BarcodeNumber;
                    // Enum.Parse is case-sensitive and needs a member name or a numeric string. An
                    // unknown name throws and stops the loop. A numeric string is accepted even if
                    // no member has that value.
                    DataToAdd.FlagType = (YapFlexiBarcodeFlagTypes)Enum.Parse(typeof(YapFlexiBarcodeFlagTypes), DataItem.FlagType);
                    DataToAdd.ItemCodeDigitNumber = DataItem.ItemCodeDigitNumber;
                    DataToAdd.ProgramData1DigitNumber = DataItem.ProgramData1DigitNumber;
                    DataToAdd.ProgramData2DigitNumber = DataItem.ProgramData2DigitNumber;
                    DataToAdd.ProgramData1 = (YapFlexiBarcodeProgramDataTypes)Enum.Parse(typeof(YapFlexiBarcodeProgramDataTypes), DataItem.ProgramData1);
                    DataToAdd.ProgramData2 = (YapFlexiBarcodeProgramDataTypes)Enum.Parse(typeof(YapFlexiBarcodeProgramDataTypes), DataItem.ProgramData2);
                    DataToAdd.FlexiBarcodeDigitNumber = DataItem.FlexiBarcodeDigitNumber;
                    DataToAdd.CheckDigit = (YapFlexiBarcodeCheckDigitTypes)Enum.Parse(typeof(YapFlexiBarcodeCheckDigitTypes), DataItem.CheckDigit);
                    DataToAdd.ProgramData1Shift = (YapFlexiBarcodeProgramDataShiftTypes)Enum.Parse(typeof(YapFlexiBarcodeProgramDataShiftTypes), DataItem.ProgramData1Shift);
                    DataToAdd.ProgramData2Shift = (YapFlexiBarcodeProgramDataShiftTypes)Enum.Parse(typeof(YapFlexiBarcodeProgramDataShiftTypes), DataItem.ProgramData2Shift);
                    DataListOut.Add(DataToAdd);
                }
            }
            catch (Exception ex) { _ErrorList.Add("Błąd generowania listy FlexiBarcode: " + ex.Message + " BarcodeNumber: " + DataUNI.BarcodeNumber.ToString()); }
        }
        private void WriteFromYapNET(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn)
        {
            // The cast assumes DataIn matches _DataFileType. A mismatch throws
            // InvalidCastException out of Write, because it happens before WriteFromUNI's try.
            WriteFromUNI(DataListOut, ((IYapNET_File)DataIn).FlexiBarcodeList);
        }
        private void WriteFromLanvovo(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn)
        {
            throw new Exception("Zapis flexibarcode nie jest obługiwany.");
        }
        private void WriteFromYapSmEth(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn)
        {
            WriteFromUNI(DataListOut, ((IYapSmEth_File)DataIn).FlexiBarcodeList);
        }
        private void WriteFromPelroRo_V1(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn)
        {
            WriteFromUNI(DataListOut, ((IYapPelroRo_File)DataIn).FlexiBarcodeList);
        }
    }
}
