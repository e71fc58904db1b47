/*
 * Converts preset (function) key definitions between device-specific data objects and generic
 * YapDigiPresetKeyFile records, in both directions, choosing the conversion from the data file
 * type given to the constructor. Write turns SM_ETH PLU entries, or YAP_NET and Brarito preset key
 * lists (both through WriteFromUNI), into YapDigiPresetKeyFile records appended to the caller's
 * output list. Read rebuilds IYapNETPresetKey objects from the PresetKey entry of a hashtable,
 * attaches images by image number and stores the list on the output file object. Write reports
 * conversion failures as text in the shared error list, while ReadToUni and Read's default branch
 * throw. The image and data interface controllers used by ReadToUni are created on first use and
 * kept for later calls.
 */
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using Synenia.Driver.YapDataInterface;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.Brarito;
using Synenia.Driver.YapDataInterface.DataObjects.SM_ETH;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDeviceDriver.YapDataObject.YapImage;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.YapLog;
using Synenia.YapTools;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapPresetKeys
{
    internal partial class YapPresetKeysController : IYapPresetKeysController
    {
        #region Constants

        /// <summary>
        /// Log texts; the read message is logged only after Read's dispatched conversion returns
        /// without throwing.
        /// </summary>
        private const string _LogUserInfoRead = "Lista klawiszy odczytana.";
        private const string _LogUserInfoWriteStart = "Generowanie listy klawiszy.";
        private const string _LogUserInfoWriteEnd = "Lista klawiszy wygenerowana.";

        #endregion Constants

        #region Variables

        /// <summary>
        /// Selects the branch taken by both Write and Read; it is fixed for the life of the
        /// instance and is also handed to the image controller.
        /// </summary>
        private YapDataFileTypes _DataFileType;

        private string _FileName = string.Empty;

        /// <summary>
        /// Caller-owned list: the Write paths append error texts here instead of throwing, so the
        /// caller has to inspect it after Write to learn which keys were skipped.
        /// </summary>
        private List<String> _ErrorList;

        private YapLogController _LogController;

        private YapArgs _YapArgs;

        /// <summary>
        /// Null until the first ReadToUni call, then reused for every later call on this instance.
        /// </summary>
        private IYapImageController _YapImageController;

        /// <summary>
        /// Created lazily like the image controller; its DataControler is the factory for new
        /// IYapNETPresetKey objects.
        /// </summary>
        private YapDataInterfaceController _YapDataInterfaceController;

        #endregion Variables

        #region Constructor

        /// <summary>
        /// Only stores the references; no subcontroller is built here.
        /// </summary>
        public YapPresetKeysController(YapLogController LogController, String FileName, YapDataFileTypes DataFileType, List<String> ErrorList, YapArgs YapArgs)
        {
            _LogController = LogController;
            _FileName = FileName;
            _DataFileType = DataFileType;
            _ErrorList = ErrorList;
            _YapArgs = YapArgs;
        }

        #endregion Constructor

        #region Public

        /// <summary>
        /// Appends converted records to DataListOut without clearing it, so records already in the
        /// list are kept.
        /// </summary>
        public void Write(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn)
        {
            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _FileName, "", "", _LogUserInfoWriteStart);

            // There is no default branch, so any other file type adds nothing, and the log lines
            // below are still written.
            switch (_DataFileType)
            {
                case YapDataFileTypes.YAP_NET:
                    WriteFromYapNET(DataListOut, DataIn);
                    break;

                case YapDataFileTypes.YAP_SM_ETH:
                    WriteFromYapSmEth(DataListOut, DataIn);
                    break;

                case YapDataFileTypes.BRARITO_IMP_MTD:
                case YapDataFileTypes.BRARITO_HTP:
                    WriteFromLanvovo(DataListOut, DataIn);
                    break;
            }
            // Counts the whole output list, including records that were already there before this
            // call, not just those added now.
            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _FileName, "", "", "Odczytano " + DataListOut.Count.ToString() + " pozycji.");
            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _FileName, "", "", _LogUserInfoWriteEnd);
        }

        /// <summary>
        /// Produces one record per PLU that carries a function key, linking the key to the PLU by
        /// number.
        /// </summary>
        private void WriteFromYapSmEth(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn)
        {
            YapDigiPresetKeyFile YapKFRecord;

            foreach (IYapSmEth_Plu YSE_Plu in ((IYapSmEth_File)DataIn).PluList)
            {
                try
                {
                    // A function key number of 0 means the PLU has no preset key, so no record is
                    // made for it.
                    if (YSE_Plu.KlawiszFunkcyjnyNumer != 0)
                    {
                        YapKFRecord = new YapDigiPresetKeyFile();
                        YapKFRecord.FlagForDeleting = false;
                        // Akcja equal to 1 marks the key for deletion; every other value leaves it
                        // in place.
                        if (YSE_Plu.Akcja == 1)
                        {
                            YapKFRecord.FlagForDeleting = true;
                        }
                        YapKFRecord.PresetStatus = YapPresetStatusTypes.None;
                        // The PLU number becomes the switch target and the key number the preset
                        // number; e.g. PLU 120 on key 5 gives PresetKeySwitch 120 and PresetNumber
                        // 5.
                        YapKFRecord.PresetKeySwitch = YSE_Plu.NumerPlu;
                        YapKFRecord.PresetNumber = YSE_Plu.KlawiszFunkcyjnyNumer;
                        DataListOut.Add(YapKFRecord);
                    }
                }
                catch (Exception _Error)
                {
                    // The try sits inside the loop, so a failing PLU is reported here and
                    // conversion continues with the next one.
                    _ErrorList.Add("Błąd generowania listy klawiszy funkcyjnych (Sm_Eth): " + _Error.Message + " PLU: " + YSE_Plu.NumerPlu.ToString());
                }
            }
        }

        /// <summary>
        /// YAP_NET and Brarito files expose the same IYapNETPresetKey list, so both share
        /// WriteFromUNI.
        /// </summary>
        private void WriteFromYapNET(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn)
        {
            WriteFromUNI(DataListOut, ((IYapNET_File)DataIn).PresetKeyList);
        }

        private void WriteFromLanvovo(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn)
        {
            WriteFromUNI(DataListOut, ((Synenia.Driver.YapDataInterface.DataObjects.Brarito.IYapLanvovo_File)DataIn).PresetKeyList);
        }

        /// <summary>
        /// Copies each IYapNETPresetKey field by field into a new YapDigiPresetKeyFile, decoding
        /// the text PresetKeySwitch according to PresetStatus.
        /// </summary>
        private void WriteFromUNI(List<YapDigiAbstractFile> DataListOut, List<IYapNETPresetKey> DataListIn)
        {
            IYapNETPresetKey _YapNETPresetKey = null;
            YapDigiPresetKeyFile _YapDigiPresetKeyFile;
            string _DataError = "";
            int _IdError = 0;

            // One try encloses the whole loop: the first failing key stops conversion, the records
            // already added stay in DataListOut and the remaining keys are dropped.
            try
            {
                foreach (IYapNETPresetKey _YapNETPresetKeyItem in DataListIn)
                {
                    // 1-based position of the key being converted, reported in the error text.
                    _IdError++;

                    _YapNETPresetKey = _YapNETPresetKeyItem;
                    _YapDigiPresetKeyFile = new YapDigiPresetKeyFile();
                    // _DataError is set before each assignment so the error text names the field
                    // whose conversion failed.
                    _DataError = "Border";
                    _YapDigiPresetKeyFile.Border = _YapNETPresetKey.Border;
                    _DataError = "FlagForDeleting";
                    _YapDigiPresetKeyFile.FlagForDeleting = false;
                    _DataError = "DisplayNumber";
                    _YapDigiPresetKeyFile.DisplayNumber = _YapNETPresetKey.DisplayNumber;
                    _DataError = "GroupNumber";
                    _YapDigiPresetKeyFile.GroupNumber = (_YapNETPresetKey.GroupNumber);
                    _DataError = "ImageNumber";
                    _YapDigiPresetKeyFile.ImageNumber = (_YapNETPresetKey.ImageNumber);
                    _DataError = "KeyboardNumber";
                    // The keyboard number is always written as 0, whatever the source key holds.
                    _YapDigiPresetKeyFile.KeyboardNumber = 0;
                    _DataError = "PageNumber";
                    _YapDigiPresetKeyFile.PageNumber = (_YapNETPresetKey.PageNumber);
                    _DataError = "PositionX";
                    _YapDigiPresetKeyFile.PositionX = (_YapNETPresetKey.PositionX);
                    _DataError = "PositionY";
                    _YapDigiPresetKeyFile.PositionY = (_YapNETPresetKey.PositionY);
                    _DataError = "PresetButtonHeight";
                    _YapDigiPresetKeyFile.PresetButtonHeight = (_YapNETPresetKey.PresetButtonHeight);
                    _DataError = "PresetButtonWidth";
                    _YapDigiPresetKeyFile.PresetButtonWidth = (_YapNETPresetKey.PresetButtonWidth);
                    _DataError = "PresetColor";
                    _YapDigiPresetKeyFile.PresetColor = (_YapNETPresetKey.PresetColor);
                    _DataError = "PresetCSize";
                    _YapDigiPresetKeyFile.PresetCSize = (_YapNETPresetKey.PresetCSize);
                    _DataError = "PresetStatus";
                    _YapDigiPresetKeyFile.PresetStatus = (_YapNETPresetKey.PresetStatus);
                    // The switch text is interpreted only after PresetStatus has been copied,
                    // because the status decides whether it holds a function name or a PLU number.
                    switch (_YapDigiPresetKeyFile.PresetStatus)
                    {
                        case YapPresetStatusTypes.None:
                            break;

                        case YapPresetStatusTypes.Funkcja:
                            _DataError = "PresetKeyFunction";
                            try
                            {
                                // Enum.Parse matches the text case-sensitively against member
                                // names and also accepts numeric text; any other text throws and
                                // is rewrapped with the offending value.
                                _YapDigiPresetKeyFile.PresetKeyFunction = (YapPresetFunctionTypes)Enum.Parse(typeof(YapPresetFunctionTypes), _YapNETPresetKey.PresetKeySwitch);
                            }
                            catch (Exception _Error)
                            {
                                throw new Exception("Błąd rzutowania nazyw funkcji: " + _YapNETPresetKey.PresetKeySwitch + " : " + _Error.Message, _Error);
                            }
                            break;

                        case YapPresetStatusTypes.TrybPlu:
                            _DataError = "PresetKeySwitch";
                            // The text must be an integer, e.g. "12" gives 12; non-numeric text
                            // throws a FormatException that ends the whole loop.
                            _YapDigiPresetKeyFile.PresetKeySwitch = Convert.ToInt32(_YapNETPresetKey.PresetKeySwitch);
                            break;

                        // Any status other than None, Funkcja or TrybPlu aborts conversion of this
                        // and all following keys.
                        default:
                            throw new Exception("Typ klawiatury nie jest obsługiwany: " + _YapDigiPresetKeyFile.PresetStatus.ToString());
                    }
                    _DataError = "PresetName";
                    // A name of "0" is treated as no name; the source object itself is changed,
                    // not just the output record.
                    if (_YapNETPresetKey.PresetName == "0")
                    {
                        _YapNETPresetKey.PresetName = "";
                    }
                    _YapDigiPresetKeyFile.PresetName = _YapNETPresetKey.PresetName;
                    _DataError = "PresetNumber";
                    _YapDigiPresetKeyFile.PresetNumber = _YapNETPresetKey.PresetNumber;
                    _DataError = "PresetRefererToFile";
                    _YapDigiPresetKeyFile.PresetRefererToFile = _YapNETPresetKey.PresetRefererToFile;
                    _DataError = "SystemFile";
                    _YapDigiPresetKeyFile.SystemFile = _YapNETPresetKey.SystemFile;
                    _DataError = "PresetType";
                    _YapDigiPresetKeyFile.PresetType = _YapNETPresetKey.PresetType;
                    DataListOut.Add(_YapDigiPresetKeyFile);
                }
            }
            catch (Exception _Error)
            {
                _ErrorList.Add("Błąd generowania listy klawiszy funkcyjnych (" + _DataFileType.ToString() + ")(ID: " + _IdError.ToString() + " : " + _Error.Message + " Klawisz: " + _YapNETPresetKey.PresetName + " (" + _DataError + ")");
            }
        }

        /// <summary>
        /// Fills DataOut from the hashtable through the converter for the configured file type.
        /// </summary>
        public void Read(Hashtable DataListIn, IYapDataObjectFile DataOut)
        {
            switch (_DataFileType)
            {
                case YapDataFileTypes.YAP_NET:
                    ReadToYapNet(DataListIn, DataOut);
                    break;

                case YapDataFileTypes.YAP_SM_ETH:
                    ReadToSmEth(DataListIn, DataOut);
                    break;

                case YapDataFileTypes.BRARITO_IMP_MTD:
                case YapDataFileTypes.BRARITO_HTP:
                    ReadToBrarito(DataListIn, DataOut);
                    break;

                // Unlike Write, an unsupported type throws here, so the read message below is not
                // logged.
                default:
                    throw new Exception("Nieznany typ obiektu: " + _DataFileType.ToString() + ".");
            }

            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _FileName, "", "", _LogUserInfoRead);
        }

        private void ReadToBrarito(Hashtable DataIn, IYapDataObjectFile DataOut)
        {
            ReadToUni(DataIn, DataOut);
        }

        private void ReadToYapNet(Hashtable DataIn, IYapDataObjectFile DataOut)
        {
            ReadToUni(DataIn, DataOut);
        }

        #endregion Public

        #region Private

        /// <summary>
        /// Creates the image controller only once, passing on the same log, file name, type, error
        /// list and arguments as this controller.
        /// </summary>
        private void YapImageControllerInitialize()
        {
            if (_YapImageController == null)
            {
                _YapImageController = new YapImageController(_LogController, _FileName, _DataFileType, _ErrorList, _YapArgs);
            }
        }

        private void YapDataInterfaceControllerInitialize()
        {
            if (_YapDataInterfaceController == null)
            {
                _YapDataInterfaceController = new YapDataInterfaceController(_YapArgs);
            }
        }

        /// <summary>
        /// Builds IYapNETPresetKey objects from the PresetKey records in DaneIn, attaches the
        /// matching bitmaps and stores the list on the output object, replacing any list already
        /// there.
        /// </summary>
        private void ReadToUni(Hashtable DaneIn, IYapDataObjectFile DaneObiektOut)
        {
            YapImageControllerInitialize();

            // The returned table is keyed by image number with IYapNETImageItem values, as used in
            // the lookup below.
            Hashtable _ObrazDanych = _YapImageController.ReadAll(DaneIn);

            IYapNETPresetKey _YapNETPresetKey;
            YapDigiPresetKeyFile _YapDigiPresetKeyFile = null;

            List<IYapNETPresetKey> _YapNETPresetKeyList = new List<IYapNETPresetKey>();

            List<YapDigiAbstractFile> _YapFileDataList = new List<YapDigiAbstractFile>();
            // Without a PresetKey entry the list stays empty, so the output still receives an
            // empty PresetKeyList.
            if (DaneIn.ContainsKey(YapDataTypes.PresetKey))
            {
                _YapFileDataList = (List<YapDigiAbstractFile>)DaneIn[YapDataTypes.PresetKey];
            }

            Bitmap _YapImage = null;

            YapDataInterfaceControllerInitialize();

            foreach (YapDigiAbstractFile _YapFileData in _YapFileDataList)
            {
                // Reset for each key so a bitmap from the previous key is not carried over.
                _YapImage = null;
                _YapNETPresetKey = (IYapNETPresetKey)_YapDataInterfaceController.DataControler.GenerujObiekt(YapNETObjectTypes.PresetKey);
                _YapNETPresetKeyList.Add(_YapNETPresetKey);
                // The cast throws if the PresetKey entry holds any record type other than
                // YapDigiPresetKeyFile.
                _YapDigiPresetKeyFile = (YapDigiPresetKeyFile)_YapFileData;
                // Image number 0 means the key has no image, so no lookup or warning happens.
                if (_YapDigiPresetKeyFile.ImageNumber != 0)
                {
                    if (_ObrazDanych.Contains(_YapDigiPresetKeyFile.ImageNumber))
                    {
                        _YapImage = ((IYapNETImageItem)_ObrazDanych[_YapDigiPresetKeyFile.ImageNumber]).Obraz;
                    }
                    else
                    {
                        // A missing image only logs a warning; the key is still produced with a
                        // null ImageData.
                        _LogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", "Brak obrazka na urządzeniu: " + _YapDigiPresetKeyFile.ImageNumber.ToString());
                    }
                }

                _YapNETPresetKey.Border = _YapDigiPresetKeyFile.Border;
                _YapNETPresetKey.Delete = _YapDigiPresetKeyFile.FlagForDeleting;
                _YapNETPresetKey.DisplayNumber = _YapDigiPresetKeyFile.DisplayNumber;
                _YapNETPresetKey.GroupNumber = _YapDigiPresetKeyFile.GroupNumber;
                _YapNETPresetKey.ImageNumber = _YapDigiPresetKeyFile.ImageNumber;

                // The image travels only as a bitmap, so no file name is set.
                _YapNETPresetKey.ImageFile = "";

                _YapNETPresetKey.ImageData = _YapImage;
                _YapNETPresetKey.PageNumber = _YapDigiPresetKeyFile.PageNumber;
                _YapNETPresetKey.PositionX = _YapDigiPresetKeyFile.PositionX;
                _YapNETPresetKey.PositionY = _YapDigiPresetKeyFile.PositionY;
                _YapNETPresetKey.PresetButtonHeight = _YapDigiPresetKeyFile.PresetButtonHeight;
                _YapNETPresetKey.PresetButtonWidth = _YapDigiPresetKeyFile.PresetButtonWidth;
                _YapNETPresetKey.PresetColor = _YapDigiPresetKeyFile.PresetColor;
                _YapNETPresetKey.PresetCSize = _YapDigiPresetKeyFile.PresetCSize;
                // The numeric switch is written back as text, e.g. 12 gives "12", the form
                // WriteFromUNI parses for TrybPlu keys.
                _YapNETPresetKey.PresetKeySwitch = _YapDigiPresetKeyFile.PresetKeySwitch.ToString();
                _YapNETPresetKey.PresetName = _YapDigiPresetKeyFile.PresetName;
                _YapNETPresetKey.PresetNumber = _YapDigiPresetKeyFile.PresetNumber;
                _YapNETPresetKey.PresetRefererToFile = _YapDigiPresetKeyFile.PresetRefererToFile;
                _YapNETPresetKey.PresetStatus = _YapDigiPresetKeyFile.PresetStatus;
                // The key type is carried across two enum types by member name; a name missing
                // from YapDataKeyboardTypeTypes throws an ArgumentException.
                _YapNETPresetKey.PresetType = (YapDataKeyboardTypeTypes)Enum.Parse(typeof(YapDataKeyboardTypeTypes), _YapDigiPresetKeyFile.PresetType.ToString());
                _YapNETPresetKey.SystemFile = _YapDigiPresetKeyFile.SystemFile;
            }

            // The output type is checked only after every key is converted, so an unsupported
            // object still costs a full pass before the exception below.
            if (DaneObiektOut is IYapNET_File)
            {
                ((IYapNET_File)DaneObiektOut).PresetKeyList = _YapNETPresetKeyList;
            }
            else if (DaneObiektOut is IYapLanvovo_File)
            {
                ((IYapLanvovo_File)DaneObiektOut).PresetKeyList = _YapNETPresetKeyList;
            }
            else
            {
                throw new Exception("Nieznany typ obiektu: " + DaneObiektOut.ToString());
            }
        }

        #endregion Private
    }
}
