/*
 * Converts PLU (product) records in both directions between format-specific data objects and
 * device-level YapDigiPluFile records. Read dispatches on the file type fixed in the constructor;
 * its YapNET branch builds YapNET PLUs from the PLU, text and image records in a Hashtable keyed
 * by YapDataTypes. Write dispatches to one Write... method per source format, each appending new
 * YapDigiPluFile objects to the caller's list. Conversion failures are not thrown but added to the
 * shared error list, and they stop that format's loop at the failing PLU. The Brarito paths
 * resolve a label and barcode group for each PLU through two group fields that persist between
 * calls, and they return a byte count summed from record sizes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Synenia.Driver.YapDataInterface;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.SM_ETH;
using Synenia.Driver.YapDataInterface.DataObjects.SM_ETH.Items;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDeviceDriver.YapDataObject.YapImage;
using Synenia.Driver.YapDeviceDriver.YapDataObject.YapText;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.YapLog;
using Synenia.YapTools;
using Synenia.Driver.YapDeviceDriver.YapDataObject.YapPlu.YapNET;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;
using Synenia.Driver.YapDataInterface.DataObjects.Brarito;
using System.IO;
using Synenia.Driver.YapDataInterface.DataObjects.Brarito.Items;
using System.Xml;
using Synenia.Driver.YapDataInterface.DataObjects.PelroRo;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapPlu
{
    internal partial class YapPluController : IYapPluController
    {
        #region Pole prywante

        /// <summary>
        /// Messages written to the application log at the end of Read and at the start and end of
        /// Write.
        /// </summary>
        private const string _LogUserInfoRead = "Lista PLU odczytana.";
        private const string _LogUserInfoWriteStart = "Generowanie listy PLU.";
        private const string _LogUserInfoWriteEnd = "Lista PLU wygenerowana.";

        //grupa dla pluActual
        private IYapLanvovo_Group _BraritoGroupActual = null;
        //domyślna grupa (-1)
        private IYapLanvovo_Group _BraritoGroupDefualt = null;

        /// <summary>
        /// Passed to every log entry as the source name and handed on to the text and image
        /// controllers.
        /// </summary>
        private string _FileName = string.Empty;
        /// <summary>
        /// Chooses the branch in both Read and Write. Only the constructor assigns it, so it stays
        /// fixed for the life of the instance.
        /// </summary>
        private YapDataFileTypes _DataFileType;
        /// <summary>
        /// Owned by the caller and shared with the text and image controllers. Every conversion
        /// failure in the Write methods is appended here instead of being thrown.
        /// </summary>
        private List<string> _ErrorList = null;
        private YapLogController _LogController = null;
        /// <summary>
        /// Second logger, created on first use in Write only when data-size logging is switched on
        /// in the arguments. It is then kept and reused by later calls.
        /// </summary>
        private YapLogController _LogDataLoggingController = null;
        /// <summary>
        /// Supplies the IloscDanychDoWyslaniaLogowac switch used by Write and is passed on to the
        /// sub-controllers and the data interface controller.
        /// </summary>
        private YapArgs _YapArgs = null;

        /// <summary>
        /// Created lazily by YapDataInterfaceControllerInitialize and used by ReadToYapNet as the
        /// factory for YapNET PLU and barcode objects.
        /// </summary>
        private IYapDataInterfaceController _YapDataInterfaceController = null;

        /// <summary>
        /// Built once in the constructor, so text and image reads for the whole instance go through
        /// these two objects.
        /// </summary>
        private YapTextController _YapTextController = null;
        private YapImageController _YapImageController = null;

        #endregion

        #region Konstruktor


        /// <summary>
        /// Stores the dependencies and then builds the text and image controllers from the same
        /// log, file name, type, error list and arguments, so all three report to one log and one
        /// error list.
        /// </summary>
        public YapPluController(YapLogController LogController, String FileName, YapDataFileTypes DataFileType, List<string> ErrorList, YapArgs YapArgs)
        {
            _LogController = LogController;
            _FileName = FileName;
            _DataFileType = DataFileType;
            _ErrorList = ErrorList;
            _YapArgs = YapArgs;

            _YapTextController = new YapTextController(_LogController, _FileName, _DataFileType, _ErrorList, _YapArgs);
            _YapImageController = new YapImageController(_LogController, _FileName, _DataFileType, _ErrorList, _YapArgs);
        }

        #endregion

        #region Metody

        /// <summary>
        /// Odczytuje pliki texts.* i images.* do DataOut
        /// </summary>
        /// <param name="DataListIn"></param>
        /// <param name="DataOut"></param>
        public void Read(Hashtable DataListIn, IYapDataObjectFile DataOut)
        {
            // PelroRo_V1 is handled only by Write. Reading it, like any type without a case here,
            // throws before the read log entry is written.
            switch (_DataFileType)
            {
                case (YapDataFileTypes.YapNET):
                    ReadToYapNet(DataListIn, DataOut);
                    break;
                case (YapDataFileTypes.SM_ETH):
                    ReadToSmEth(DataListIn, DataOut);
                    break;
                case (YapDataFileTypes.Brarito_DigiScales):
                case (YapDataFileTypes.Brarito_InScales):
                case (YapDataFileTypes.Brarito_PCScale):
                    ReadToBrarito(DataListIn, DataOut);
                    break;
                default:
                    throw (new Exception("Nieznany typ obiektu: " + _DataFileType.ToString() + "."));
            }

            // Reached only after a branch returns normally, so the "read" message is not logged
            // for a failed or unsupported read.
            _LogController.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, _FileName, "", "", _LogUserInfoRead);
        }

        /// <summary>
        /// Converts DataIn into device PLU records appended to DataListOut and returns a size in
        /// bytes. Only the two Brarito branches produce a non-zero size; the others return 0. A
        /// file type without a case here adds nothing but still writes the start and end log
        /// entries.
        /// </summary>
        public int Write(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn, IYapDeviceTmp Device)
        {
            int _DanaOutSize = 0;

            // Without a device the group filter stays an empty list. The Brarito writers read its
            // first element, so those branches need a device with at least one group entry.
            List<String> GroupList = new List<String>();
            
            if (Device != null)
            {
                GroupList = Device.GroupList;                
            }

            _LogController.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, _FileName, "", "", _LogUserInfoWriteStart);

            switch (_DataFileType)
            {
                case (YapDataFileTypes.YapNET):
                    WriteFromYapNET(DataListOut, DataIn, GroupList, Device);
                    break;

                case (YapDataFileTypes.SM_ETH):
                    WriteFromYapSmEth(DataListOut, DataIn, GroupList, Device);
                    
                    // Matched by substring of the device name. After the normal SM_ETH records are
                    // built, the same input is also saved to a YapNET target through
                    // YapPluToYapNETController.
                    if (Device != null && Device.Name.IndexOf("YapNET") > -1)
                    {
                        //PLU na urządzenie YapNET (offline PC Scale)
                        try
                        {
                            YapPluToYapNETController _YapPluToYapNETController = new YapPluToYapNETController((IYapSmEth_File)DataIn);
                            _YapPluToYapNETController.SaveToYapNET();
                        }
                        catch (System.Exception e)
                        {
                            // On a failed YapNET save the records already built are removed, so
                            // the caller gets an empty list together with the exception.
                            DataListOut.Clear();
                            throw (new Exception("Błąd zapisu dnaych do YapNET: " + e.Message));
                        }

                        _LogController.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, _FileName, "", "", "### Zapisano dane do YapNET ###");
                    }

                    break;                

                case (YapDataFileTypes.PelroRo_V1):
                    WriteFromPelroRo_V1(DataListOut, DataIn, GroupList, Device);
                    break;

                case (YapDataFileTypes.Brarito_DigiScales):
                case (YapDataFileTypes.Brarito_PCScale):
                    _DanaOutSize = WriteFromLanvovoDigiScales(DataListOut, DataIn, GroupList, Device);
                    break;
                case (YapDataFileTypes.Brarito_InScales):
                    _DanaOutSize = WriteFromLanvovoInScales(DataListOut, DataIn, GroupList, Device);
                    break;
            }

            // The count covers the whole DataListOut, so records the caller placed in the list
            // before this call are counted too.
            _LogController.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, _FileName, "", "", "Odczytano " + DataListOut.Count.ToString() + " pozycji.");
            _LogController.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, _FileName, "", "", _LogUserInfoWriteEnd);

            // The size log is created in the main log's directory with the file name prefix
            // YapDataLoggingSize_. The entry reads Device.Address and Device.Name, so this option
            // needs a device.
            if (_YapArgs.IloscDanychDoWyslaniaLogowac)
            {
                if (_LogDataLoggingController == null)
                {
                    _LogDataLoggingController = new YapLogController(Path.Combine(Path.GetDirectoryName(_LogController.LogPlikSciezkaOdczytaj), "YapDataLoggingSize_"));
                }
                _LogDataLoggingController.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, "", Device.Address, Device.Name, "Ilość danych do wysłania: \t" + _DanaOutSize.ToString() + "\t bajtów.");
            }

            return (_DanaOutSize);

        }

        /// <summary>
        /// Przypisuje wskażnik do grupy plu
        /// </summary>
        /// <param name="DataListOut"></param>
        /// <param name="DataIn"></param>
        private void ReadPLUGroup(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn, string Grupa)
        {
            //Odczytanie grupu dla pluKod i przypisanie do zmiennej _BraritoGroupActual
            //jeżeli grupa nie doczytana to przypisz zmiennej _BraritoGroupActual grupę domyślną (-1)
            _BraritoGroupActual = null;

            // Scans the groups in order. It remembers the group with ID "-1" as the default and
            // stops at the first group whose ID equals Grupa as an integer, so "007" matches "7".
            // Because the scan stops at the match, a "-1" group placed after it is not reached in
            // this call, and the default from an earlier call stays in place.
            foreach (IYapLanvovo_Group _TmpBraritoGroup in ((IYapLanvovo_File)DataIn).GroupsList)
            {
                if (_TmpBraritoGroup.ID == "-1")
                {
                    _BraritoGroupDefualt = _TmpBraritoGroup;
                }
                // Both sides go through Convert.ToInt32, so a non-numeric group code or ID throws
                // FormatException. The calling writer's catch turns that into an error entry.
                if (Convert.ToInt32(Grupa) == Convert.ToInt32(_TmpBraritoGroup.ID))
                {
                    _BraritoGroupActual = _TmpBraritoGroup;
                    break;
                }
            }
            // With no matching group the default is used. If no "-1" group has been seen in this
            // or an earlier call, the default is null, and the first property read on it in the
            // caller throws.
            if (_BraritoGroupActual == null)
            {
                _BraritoGroupActual = _BraritoGroupDefualt;
            }
        }

        /// <summary>
        /// Wczytanie danych z YapNET
        /// </summary>
        /// <param name="DataListIn"></param>
        /// <param name="DataOut"></param>
        private void ReadToYapNet(Hashtable DataListIn, IYapDataObjectFile DataOut)
        {

            // The text controller's return value is not used here. The image controller returns
            // images keyed by image number, which are used below to turn the PLU's image numbers
            // into image items.
            _YapTextController.ReadAll(DataListIn);
            Hashtable _ImageList = _YapImageController.ReadAll(DataListIn);

            List<YapDigiAbstractFile> _PluList = new List<YapDigiAbstractFile>();
            // Without a Plu entry the list stays empty, and an IYapNET_File DataOut receives an
            // empty PLU list.
            if (DataListIn.ContainsKey(YapDataTypes.Plu))
            {
                _PluList = (List<YapDigiAbstractFile>)DataListIn[YapDataTypes.Plu];
            }

            // The factory must exist before GenerujObiekt is called in the loop below.
            YapDataInterfaceControllerInitialize();
                        
            YapDigiPluFile _DigiPluFile;

            List<IYapNETPlu> _YapNETPluList = new List<IYapNETPlu>();
            IYapNETPlu _YapNETPlu;
            foreach (YapDigiAbstractFile _DigiFile in _PluList)
            {
                _DigiPluFile = (YapDigiPluFile)_DigiFile;

                _YapNETPlu = (IYapNETPlu)_YapDataInterfaceController.DataControler.GenerujObiekt(YapNETObjectTypes.YapNETPlu);
                _YapNETPluList.Add(_YapNETPlu);
                
                _YapNETPlu.BarcodeFormat = _DigiPluFile.BarcodeFormat.ToString();                
                // The right-side type is carried across by its string form, so each named value in
                // the device enum must also exist in YapBarcodeRightSideContentType, or Enum.Parse
                // throws.
                _YapNETPlu.BarcodeRightSideContent = (YapBarcodeRightSideContentType)Enum.Parse(typeof(YapBarcodeRightSideContentType),_DigiPluFile.BarcodeRightSide.ToString());

                IYapDataTextAndFont _YapDataTextAndFont = null;

                foreach (YapDigiDeviceString _DigiDiviceString in _DigiPluFile.CommodityTexts)
                {
                    _YapDataTextAndFont = new YapDataTextAndFont();
                    _YapDataTextAndFont.Font = _DigiDiviceString.FontSize.ToString();
                    _YapDataTextAndFont.Text = _DigiDiviceString.Text;

                    _YapNETPlu.CommodityTexts.Add(_YapDataTextAndFont);
                }

                _YapNETPlu.EAN = _DigiPluFile.EANData;
                _YapNETPlu.FreeCode = _DigiPluFile.FreeCode;
                _YapNETPlu.Group = _DigiPluFile.MainGroupCode;

                _YapNETPlu.HtmlFileNamePCScale = _DigiPluFile.HtmlFileNamePCScale;

                IYapNETImageItem _ImageItem = null;
                
                // Exactly ten image slots are mapped. A slot whose image number has no loaded
                // image keeps whatever the new YapNET PLU already holds in that position.
                for (int n = 0; n < 10; n++)
                {
                    int _Num = _DigiPluFile.Images[n];
                    if (_ImageList.ContainsKey(_Num))
                    {
                        _ImageItem = (IYapNETImageItem)_ImageList[_Num];
                        _YapNETPlu.Image[n] = _ImageItem;
                    }
                }
                // Image number 0 means no PC Scale image. For a non-zero number with no loaded
                // image, a warning is logged and ImagePCScale is cleared. Example: PLU 15 pointing
                // to a missing image 7 logs "Na urządzeniu brak obrazka: 7 dla PLU: 15".
                _YapNETPlu.ImagePCScale = _DigiPluFile.ImageNumberPCScale.ToString();
                if (_DigiPluFile.ImageNumberPCScale != 0)
                {
                    if (_ImageList.ContainsKey(_DigiPluFile.ImageNumberPCScale))
                    {
                        _ImageItem = (IYapNETImageItem)_ImageList[_DigiPluFile.ImageNumberPCScale];
                        _YapNETPlu.ImagePCScaleBitmap = _ImageItem.Obraz;
                    }
                    else
                    {
                        string _LogInfo = "";
                        _LogInfo = _LogInfo + "Na urządzeniu brak obrazka: " + _DigiPluFile.ImageNumberPCScale.ToString() + " dla PLU: " + _DigiPluFile.PLUNumber.ToString();

                        _LogController.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Warning, DateTime.Now, "", "", "", _LogInfo);
                        _YapNETPlu.ImagePCScale = "";
                    }
                }

                

                foreach (YapDigiDeviceString _DigiDiviceString in _DigiPluFile.Ingredients)
                {
                    _YapDataTextAndFont = new YapDataTextAndFont();
                    _YapDataTextAndFont.Font = _DigiDiviceString.FontSize.ToString();
                    _YapDataTextAndFont.Text = _DigiDiviceString.Text;

                    _YapNETPlu.Ingredients.Add(_YapDataTextAndFont);
                }
                _YapNETPlu.IsWeighted = _DigiPluFile.IsWeighted;

                // Unknown label formats are not copied, so the YapNET fields keep their defaults.
                // WriteFromYapNET in turn skips empty label strings when converting back.
                if (_DigiPluFile.Label1Format != YapLabelTypes.Unknown)
                {
                    _YapNETPlu.Label1Format = _DigiPluFile.Label1Format.ToString();
                }
                if (_DigiPluFile.Label2Format != YapLabelTypes.Unknown)
                {
                    _YapNETPlu.Label2Format = _DigiPluFile.Label2Format.ToString();
                }

                if (_DigiPluFile.LabelSubTotalFormat != YapLabelTypes.Unknown)
                {
                    _YapNETPlu.LabelSubTotalFormat = _DigiPluFile.LabelSubTotalFormat.ToString();
                }
                if (_DigiPluFile.LabelGrandTotalFormat != YapLabelTypes.Unknown)
                {
                    _YapNETPlu.LabelGrandTotalFormat = _DigiPluFile.LabelGrandTotalFormat.ToString();
                }
                // MainLabeler is not written, so the YapNET Labeler keeps its default. Only other
                // labelers are stored by name.
                if (_DigiPluFile.Labeler != YapDPSLabelerTypes.MainLabeler)
                {
                    _YapNETPlu.Labeler = _DigiPluFile.Labeler.ToString();
                }

                // Nutrition data is optional; a null Nutritions object adds no nutrition items.
                if (_DigiPluFile.Nutritions != null)
                {
                    foreach (YapDigiNutritionField _DigiNutritionField in _DigiPluFile.Nutritions.Fields)
                    {
                        IYapNETNutritionItem _YapNETNutritionItem = new YapNETNutritionItem();

                        _YapNETNutritionItem.CustomName = _DigiNutritionField.CustomFieldName;
                        _YapNETNutritionItem.CustomName = _DigiNutritionField.CustomFieldName;
                        _YapNETNutritionItem.Key = _DigiNutritionField.FieldName;
                        _YapNETNutritionItem.Quantity = _DigiNutritionField.NumericValue;
                        _YapNETNutritionItem.QuantityUnit = _DigiNutritionField.NumericValueUnitSymbol;
                        _YapNETNutritionItem.Percentage = _DigiNutritionField.PercentageValue;

                        _YapNETPlu.NutritionList.Add(_YapNETNutritionItem);
                    }
                }

                _YapNETPlu.PackedDate = _DigiPluFile.PackedDate;
                // A missing packed time becomes the default value of its type.
                _YapNETPlu.PackedTime = _DigiPluFile.PackedTime.GetValueOrDefault();
                _YapNETPlu.Plu = _DigiPluFile.PLUNumber;
                _YapNETPlu.Price = _DigiPluFile.UnitPrice;
                _YapNETPlu.ProductionPlaceNumber = _DigiPluFile.ProductionPlaceNumber;
                _YapNETPlu.Quantity = _DigiPluFile.Quantity;
                _YapNETPlu.QuantitySymbol = _DigiPluFile.QuantitySymbolType.ToString();
                _YapNETPlu.Tare = _DigiPluFile.PLUTare;
                _YapNETPlu.TraceabilityNumber = _DigiPluFile.TraceabilityNumber;
                _YapNETPlu.UsedByDate = _DigiPluFile.UsedByDate;
                _YapNETPlu.VideoFileNamePCScale = _DigiPluFile.VideoFileNamePCScale;
                _YapNETPlu.WeightMax = _DigiPluFile.MaxWeight;
                _YapNETPlu.WeightMin = _DigiPluFile.MinWeight;

                // Only the first linked text index is kept, as the start index. WriteFromYapNET
                // expands a start index back into twenty consecutive indices.
                if (_DigiPluFile.LinkedTexts.Count > 0)
                {
                    _YapNETPlu.PluTextStartIndex = _DigiPluFile.LinkedTexts[0];
                }

                // Each additional barcode becomes a new factory-made YapNET item, with its enum
                // fields stored by their string form.
                IYapNETAdditionalBarcodeFormatsItem _YapNETAdditionalBarcodeFormatsItem = null;
                foreach (YapDigiAdditionalBarcodeFormat _DigiAdditionalBarcodeFormat in _DigiPluFile.AdditionalBarcodeFormats)
                {
                    _YapNETAdditionalBarcodeFormatsItem = (IYapNETAdditionalBarcodeFormatsItem)_YapDataInterfaceController.DataControler.GenerujObiekt(YapNETObjectTypes.YapNETAdditionalBarcodeFormatsItem);
                    _YapNETAdditionalBarcodeFormatsItem.Type = (_DigiAdditionalBarcodeFormat.BarcodeType.ToString());
                    _YapNETAdditionalBarcodeFormatsItem.BarcodeContent = (_DigiAdditionalBarcodeFormat.EAN13RightSide.ToString());
                    _YapNETAdditionalBarcodeFormatsItem.BarcodeFormat = (_DigiAdditionalBarcodeFormat.EAN13Type.ToString());
                    _YapNETAdditionalBarcodeFormatsItem.EAN = (_DigiAdditionalBarcodeFormat.EAN13Data);
                    _YapNETAdditionalBarcodeFormatsItem.Number = (_DigiAdditionalBarcodeFormat.BarcodeNumber);
                    _YapNETPlu.AdditionalBarcodeFormatsList.Add(_YapNETAdditionalBarcodeFormatsItem);
                }

                // An empty result from ToString leaves the YapNET temperature field unset, and
                // WriteFromYapNET skips empty temperature strings in the same way.
                if (_DigiPluFile.StorageTemperatureFirstLimit.ToString() != "")
                {
                    _YapNETPlu.TemperatureMin = _DigiPluFile.StorageTemperatureFirstLimit.ToString();
                }
                if (_DigiPluFile.StorageTemperatureSecondLimit.ToString() != "")
                {
                    _YapNETPlu.TemperatureMax = _DigiPluFile.StorageTemperatureSecondLimit.ToString();
                }
                // Only the first storage temperature text is carried over. With none, font and
                // text are set to empty strings, which WriteFromYapNET treats as no temperature
                // text.
                if (_DigiPluFile.StorageTemperatureTexts.Count > 0)
                {
                    _YapNETPlu.TemperatureText.Font = _DigiPluFile.StorageTemperatureTexts[0].FontSize.ToString();
                    _YapNETPlu.TemperatureText.Text = _DigiPluFile.StorageTemperatureTexts[0].Text;
                }
                else
                {
                    _YapNETPlu.TemperatureText.Font = "";
                    _YapNETPlu.TemperatureText.Text = "";
                }
            }



            


            // The built list is assigned only when DataOut is an IYapNET_File; for any other
            // object the converted PLUs are discarded without error.
            if (DataOut is IYapNET_File)
            {
                ((IYapNET_File)DataOut).PluList = _YapNETPluList;
            }

        }

        /// <summary>
        /// Creates the data interface controller on first use and reuses it for the lifetime of
        /// this instance.
        /// </summary>
        private void YapDataInterfaceControllerInitialize()
        {
            if (_YapDataInterfaceController == null)
            {
                _YapDataInterfaceController = new YapDataInterfaceController(_YapArgs);
            }
        }

        /// <summary>
        /// Builds a table from PLU number string to play-list item by reading PluPlayList.tmp from
        /// the common application data folder, under SyneniaPlus, YapNetDriver, Konfiguracja,
        /// PlayListPluTmp, the device ID and PLU. A missing file gives an empty table. Any failure
        /// while reading or parsing is swallowed, and the table holds whatever was added before the
        /// failure.
        /// </summary>
        private Hashtable BraritoGetPlayListForPlu(IYapDeviceTmp Device)
        {
            Hashtable _PluControlList = new Hashtable();


            string _PluPlayListPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "SyneniaPlus", "YapNetDriver", "Konfiguracja");
            string _FileDir = "";
            _FileDir = Path.Combine(_PluPlayListPath, "PlayListPluTmp");
            _FileDir = Path.Combine(_FileDir, Device.DeviceID.ToString());
            _FileDir = Path.Combine(_FileDir, "PLU");

            string _PlayListFileName = @"PluPlayList.tmp";

            try
            {
                if (File.Exists(Path.Combine(_FileDir, _PlayListFileName)))
                {
                    XmlDocument _XmlDocument = new XmlDocument();
                    // With no resolver set, the loader does not fetch external DTDs or entities
                    // that the file may reference.
                    _XmlDocument.XmlResolver = null;
                    _XmlDocument.Load(Path.Combine(_FileDir, _PlayListFileName));
                    // The root element must be named File; if it is missing, the SelectNodes call
                    // below runs on null and throws, leaving the table empty.
                    XmlNode _XmlNode = _XmlDocument.SelectSingleNode("File");


                    string _VideoFile = "";
                    string _HtmlFile = "";
                    string _Plu = "";
                    string _BcdContent = "";
                    string _BcdPrefix = "";

                    IYapLanvovo_PlayListPLUItem _PlayListPLUItem = null;
                    // Each Item holds one video file and one HTML file name. Every barcode under
                    // its BarCodeList nodes gets its own play-list item carrying those two names.
                    foreach (XmlNode _XmlNodeItem in _XmlNode.SelectNodes("Item"))
                    {
                        _VideoFile = _XmlNodeItem.SelectSingleNode("VideoFile").InnerText;
                        _HtmlFile = _XmlNodeItem.SelectSingleNode("HtmlFile").InnerText;
                        foreach (XmlNode _XmlNodeBarCodeList in _XmlNodeItem.SelectNodes("BarCodeList"))
                        {
                            _PlayListPLUItem = new YapLanvovo_PlayListPLUItem();
                            _PlayListPLUItem.HtmlFile = _HtmlFile;
                            _PlayListPLUItem.VideoFile = _VideoFile;
                            // Eleven zeros are prefixed so that the fixed offsets below fall
                            // inside the string. The prefix is barcode characters 1 and 2. The PLU
                            // is four characters starting at barcode offset 4, at offset 3 for
                            // prefix "22", or at offset 5 for prefix "20". Example: barcode
                            // 0221234567890 gives prefix "22" and PLU "1234".
                            _BcdContent = "00000000000" + _XmlNodeBarCodeList.SelectSingleNode("Item").InnerText;
                            _BcdPrefix = _BcdContent.Substring(12, 2);
                            _Plu = _BcdContent.Substring(15, 4);
                            if (_BcdPrefix == "22")
                            {
                                _Plu = _BcdContent.Substring(14, 4);
                            }
                            if (_BcdPrefix == "20")
                            {
                                _Plu = _BcdContent.Substring(16, 4);
                            }
                            _PlayListPLUItem.PluList.Add(_Plu);
                            // Hashtable.Add throws when a PLU is already in the table, and the
                            // empty catch then ends the read with the entries added so far. A
                            // barcode shorter than eight characters, or nine with prefix "20",
                            // makes Substring throw with the same effect.
                            _PluControlList.Add(_Plu, _PlayListPLUItem);
                        }
                    }
                }
            }
            catch
            {
            }

            return _PluControlList;

        }


        /// <summary>
        /// Zapis danych do Plu dla Lanvovo List_Type = 3 - WAGA NA DIGIScale
        /// </summary>
        /// <param name="DataListOut"></param>
        /// <param name="DataIn"></param>
        private int WriteFromLanvovoDigiScales(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn, List<String> GroupList, IYapDeviceTmp Device)
        {

            // Running total of RecordSize over the PLUs actually added. Write returns it as the
            // byte count for the device.
            int _DanaOutSize = 0;

            // Kept outside the loop so the catch can name the PLU that was being converted.
            IYapLanvovo_DigiScales_Plu _PluActual = null;

            try
            {
                // One exception ends the whole loop. Records already added stay in DataListOut,
                // the remaining PLUs are not converted, and a single error entry names the failing
                // PLU.
                foreach (IYapLanvovo_DigiScales_Plu _PluItem in ((IYapLanvovo_File)DataIn).DigiScalesPluList)
                {

                    // Group filter: a first entry of "00000000" selects every PLU; otherwise the
                    // PLU's Grupa must appear in GroupList as an exact string. GroupList must hold
                    // at least one entry, because its first element is read unconditionally.
                    _PluActual = _PluItem;
                    //Wszystkie dane wybrane lub podana pluGRUPA jeżeli nie to pomijamy
                    if (GroupList[0] == "00000000" || GroupList.IndexOf(_PluActual.Grupa) != -1)
                    {
                        //Odczytanie grupy dla pluKod i przypisanie do zmiennej _BraritoGroupActual
                        //jeżeli grupa nie doczytana to przypisz zmiennej _BraritoGroupActual grupę domyślną (-1)
                        ReadPLUGroup(DataListOut, DataIn, _PluActual.Grupa);

                        // Each selected PLU becomes one new device record; fields not set below
                        // keep YapDigiPluFile's defaults.
                        YapDigiPluFile _DigiPluFile = new YapDigiPluFile();

                        //Numer plu
                        _DigiPluFile.PLUNumber = Convert.ToInt32(_PluActual.KodPlu);

                        //Rodzaj towaru

                        _DigiPluFile.IsWeighted = _PluActual.CzyWazony;

                        //Usuwanie pluKod
                        _DigiPluFile.FlagForDeleting = _PluActual.CzyKasowac;

                        //Cena
                        _DigiPluFile.UnitPrice = _PluActual.Cena;

                        //Prawa strona etykiety (Cena za kg / Łączna cena)

                        if (_PluActual.CzyWazony == true)
                        {
                            // Weighed goods get unit price on the barcode right side and KgUnit
                            // below. Counted goods get total price and PieceUnit.
                            _DigiPluFile.BarcodeRightSide = YapBarcodeRightSideTypes.UnitPrice;
                            _DigiPluFile.IsWeighted = true;
                        }
                        else
                        {
                            _DigiPluFile.BarcodeRightSide = YapBarcodeRightSideTypes.TotalPrice;
                            _DigiPluFile.IsWeighted = false;
                        }

                        //Kod EAN
                        _DigiPluFile.EANData = _PluActual.KodEAN;

                        //Do spożycia lub sprzedaży
                        _DigiPluFile.SellByDate = _PluActual.OkresPrzydatnosci;

                        //Pakowano dnia
                        _DigiPluFile.PackedDate = 0;

                        //Etykieta1 - głowna etykieta

                        if (_BraritoGroupActual.Etykieta1 != "")
                        {
                            // Etykieta1 must be a YapLabelTypes name or number. An empty value
                            // leaves Label1Format at its default, and any other unknown value
                            // throws and ends the loop.
                            _DigiPluFile.Label1Format = (YapLabelTypes)Enum.Parse(typeof(YapLabelTypes), _BraritoGroupActual.Etykieta1);
                        }

                        //Etykieta2 - etykieta z skladnikami
                        if (((_PluActual.Skladniki.Count != 0 && _BraritoGroupActual.Etykieta2 != "") && Device.Label2Enable == true) && Device.Label1IngredientsLineMax <= _PluActual.Skladniki.Count)

                        {
                            // A second label is set only when the PLU has ingredients, the group
                            // names a second label, the device has it enabled, and the ingredient
                            // count reaches Label1IngredientsLineMax. Example: with a maximum of
                            // 5, a PLU with 7 ingredient lines gets Label2Format and one with 3
                            // lines does not.
                            _DigiPluFile.Label2Format = (YapLabelTypes)Enum.Parse(typeof(YapLabelTypes), _BraritoGroupActual.Etykieta2);
                        }


                        //Kod Kreskowy
                        String _PluBarcodePrefix = _DigiPluFile.EANData.Substring(0, 2);
                        // The format index starts from the group's BarCodeMain, or from
                        // BarCodeAdditional for counted goods when the group has one. It is then
                        // raised by one and compacted: values above 12 drop by one, and values
                        // still above 20 drop by one more.
                        int _PluBarcodeType = 0;

                        //CF.EAN13
                        _PluBarcodeType = Convert.ToInt16(_BraritoGroupActual.BarCodeMain);
                        //CF.EAN13-2
                        if (_BraritoGroupActual.BarCodeAdditional != "")
                        {
                            if (_DigiPluFile.IsWeighted == true)
                            {
                                _PluBarcodeType = Convert.ToInt16(_BraritoGroupActual.BarCodeMain);
                            }
                            else
                            {
                                _PluBarcodeType = Convert.ToInt16(_BraritoGroupActual.BarCodeAdditional);
                            }
                        }

                        // Example: BarCodeMain "5" gives 6; "11" gives 12; "13" gives 14, reduced
                        // to 13; "22" gives 23, reduced to 22 and then 21.
                        _PluBarcodeType = _PluBarcodeType + 1;
                        //definicje EAN 13/128
                        if (Convert.ToInt16(_BraritoGroupActual.BarCodeMain) == 12 || Convert.ToInt16(_BraritoGroupActual.BarCodeMain) == 19)
                        {
                            // The 12 or 19 check reads the group's BarCodeMain even when
                            // BarCodeAdditional was chosen for a counted PLU, so such groups
                            // always give format 1.
                            _PluBarcodeType = 1;
                        }


                        //EAN13
                        if (_PluBarcodeType > 12) _PluBarcodeType--;
                        //EAN128 UN
                        if (_PluBarcodeType > 20) _PluBarcodeType--;

                        // This is the group-wide format; a matching prefix exception below may
                        // replace it.
                        _DigiPluFile.BarcodeFormat = (YapBarcodeFormatTypes)_PluBarcodeType;

                        //CF.EAN13-wyjątki
                        foreach (IYapLanvovo_BarCodeOptionItem _BCItem in _BraritoGroupActual.BarCodeOptionList)
                        {
                            // Prefix exceptions compare against the first two characters of
                            // EANData, so an EAN shorter than two characters throws. Every option
                            // item with a matching prefix recomputes the format from its own
                            // values, so the last matching item wins.
                            if (_BCItem.Prefix == _PluBarcodePrefix)
                            {
                                _PluBarcodeType = Convert.ToInt16(_BCItem.BarCodeMain);
                                if (_BCItem.BarCodeAdditional != "")
                                {
                                    if (_DigiPluFile.IsWeighted == true)
                                    {
                                        _PluBarcodeType = Convert.ToInt16(_BCItem.BarCodeMain);
                                    }
                                    else
                                    {
                                        _PluBarcodeType = Convert.ToInt16(_BCItem.BarCodeAdditional);
                                    }
                                }
                                // Same shift, forced value and compaction as for the group-wide
                                // format, but using the option item's BarCodeMain.
                                _PluBarcodeType = _PluBarcodeType + 1;
                                //definicje EAN 13/128 - rozobrać
                                if (Convert.ToInt16(_BCItem.BarCodeMain) == 12 || Convert.ToInt16(_BCItem.BarCodeMain) == 19)
                                {
                                    _PluBarcodeType = 1;
                                }

                                //EAN13
                                if (_PluBarcodeType > 12) _PluBarcodeType--;
                                //EAN128 UN
                                if (_PluBarcodeType > 20) _PluBarcodeType--;

                                _DigiPluFile.BarcodeFormat = (YapBarcodeFormatTypes)_PluBarcodeType;
                            }
                        }

                        //Symbol wagi
                        //Dla PCScale można wybrać jednostkę

                        if (_PluActual.CzyWazony == true)
                        {
                            _DigiPluFile.QuantitySymbolType = YapQuantitySymbolTypes.KgUnit;
                        }
                        else
                        {
                            _DigiPluFile.QuantitySymbolType = YapQuantitySymbolTypes.PieceUnit;
                        }

                        _DigiPluFile.BeefLabeling = false;
                        // BeefLabeling takes Pochodzenie only for these models, matched by exact
                        // model name; every other device gets false.
                        if (Device.Model == "DPS5600" || Device.Model == "DPS5600LL" || Device.Model == "DPS" || Device.Model == "DPS3600")
                        {
                            _DigiPluFile.BeefLabeling = _PluActual.Pochodzenie;
                        }

                        //Nazwa produktu

                        YapDigiDeviceString _DigiDeviceString = new YapDigiDeviceString();
                        _DigiDeviceString.Text = _PluActual.Nazwa;
                        // Font names come from the group. Enum.Parse throws on an empty or unknown
                        // name, which ends the loop.
                        _DigiDeviceString.FontSize = (YapFontSizeTypes)Enum.Parse(typeof(YapFontSizeTypes), _BraritoGroupActual.NazwaFont);
                        _DigiPluFile.CommodityTexts.Add(_DigiDeviceString);

                        //Składniki

                        foreach (string _Skladniki in _PluActual.Skladniki)
                        {
                            _DigiDeviceString = new YapDigiDeviceString();
                            _DigiDeviceString.FontSize = (YapFontSizeTypes)Enum.Parse(typeof(YapFontSizeTypes), _BraritoGroupActual.SkladnikiFont);
                            _DigiDeviceString.Text = _Skladniki;
                            _DigiPluFile.Ingredients.Add(_DigiDeviceString);
                        }

                        //informacje dodatkowe                                 

                        foreach (string _InformacjeDodatkowe in _PluActual.InformacjeDodatkowe)
                        {
                            _DigiDeviceString = new YapDigiDeviceString();
                            _DigiDeviceString.FontSize = (YapFontSizeTypes)Enum.Parse(typeof(YapFontSizeTypes), _BraritoGroupActual.InformacjeDodatkoweFont);
                            _DigiDeviceString.Text = _InformacjeDodatkowe;

                            // A line that is exactly one space is dropped when the device has
                            // DeleteBlankLine set. Any other text, including an empty string, is
                            // kept.
                            if (_DigiDeviceString.Text != " ")
                            {
                                _DigiPluFile.SpecialMessages.Add(_DigiDeviceString);
                            }
                            else
                            {
                                if (Device.DeleteBlankLine == false) _DigiPluFile.SpecialMessages.Add(_DigiDeviceString);
                            }
                        }

                        //Obrazek do wydruniu 
                        _DigiPluFile.Images[0] = 1;

                        //Grupa w urządzeniu

                        _DigiPluFile.MainGroupCode = 999;

                        // Every Brarito record gets image 1 in the first slot and device group 999
                        // before it is added.
                        DataListOut.Add(_DigiPluFile);

                        //Zwracanie ilości danych wysłanych do urządzeniua w Bajtach
                        _DanaOutSize = _DanaOutSize + _PluActual.RecordSize;

                    }

                }
            }
            catch (System.Exception ex)
            {
                // _PluActual is the PLU that was being converted when the exception occurred.
                _ErrorList.Add("Błąd generowania listy plu " + _DataFileType.ToString() + ". " + ex.Message + " PLU: " + _PluActual.KodPlu);
            }

            // After a failure the size covers only the PLUs added before it.
            return (_DanaOutSize);
        }


        /// <summary>
        /// Zapis danych do Plu dla Lanvovo z list typu 5 - WAGA W STREFIE WAGOWEJ
        /// </summary>
        /// <param name="DataListOut"></param>
        /// <param name="DataIn"></param>
        private int WriteFromLanvovoInScales(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn, List<String> GroupList, IYapDeviceTmp Device)
        {

            // Running total of RecordSize for the PLUs added, returned to Write as the byte count.
            int _DanaOutSize = 0;

            
            // Builds the play-list table from the device's temp file; a missing or unreadable file
            // gives an empty table.
            Hashtable PluControlList = BraritoGetPlayListForPlu(Device);

            IYapLanvovo_InScales _PluActual = null;

            try
            {
                Hashtable _PluControlListAll = null;
                // Play lists in DataIn are keyed by device ID. A device without one leaves the
                // HTML and video file names unset for every PLU.
                if (((IYapLanvovo_File)DataIn).PlayListForPlu.ContainsKey(Device.DeviceID))
                {
                    _PluControlListAll = (Hashtable)((IYapLanvovo_File)DataIn).PlayListForPlu[Device.DeviceID];
                }

                // As in the DigiScales writer, one exception ends the loop and keeps the records
                // already added.
                foreach (IYapLanvovo_InScales _PluItem in ((IYapLanvovo_File)DataIn).InScalesPluList)
                {

                    // Besides "00000000", a first group entry of "0" also selects every PLU;
                    // otherwise ItemGroup must appear in GroupList exactly.
                    _PluActual = _PluItem;
                    //Wszystkie dane wybrane lub podana pluGRUPA jeżeli nie to pomijamy
                    if (GroupList[0] == "00000000" || GroupList[0]== "0" ||  GroupList.IndexOf(_PluActual.ItemGroup) != -1)
                    {
                        //Odczytanie grupy dla pluKod i przypisanie do zmiennej _BraritoGroupActual
                        //jeżeli grupa nie doczytana to przypisz zmiennej _BraritoGroupActual grupę domyślną (-1)
                        ReadPLUGroup(DataListOut, DataIn, _PluActual.ItemGroup);

                        YapDigiPluFile _DigiPluFile = new YapDigiPluFile();

                        //Numer plu
                        _DigiPluFile.PLUNumber = Convert.ToInt32(_PluActual.ItemCode);

                        //Rodzaj towaru

                        if (_PluActual.StdUnitMeasure != "1")
                        {
                            // Only a StdUnitMeasure of exactly "1" marks a weighed PLU; any other
                            // value, including empty, means counted goods.
                            _DigiPluFile.IsWeighted = false;
                        }
                        else
                        {
                            _DigiPluFile.IsWeighted = true;
                        }


                        //Usuwanie pluKod
                        if (_PluActual.UpdateType == "0" || _PluActual.UpdateType == "1")
                        {
                            // Update types "0" and "1" keep the PLU; every other value, including
                            // empty, flags it for deletion on the device.
                            _DigiPluFile.FlagForDeleting = false;
                        }
                        else
                        {
                            _DigiPluFile.FlagForDeleting = true;
                        }


                        //Cena
                        _DigiPluFile.UnitPrice = _PluActual.UnitPrice;

                        //Prawa strona etykiety (Cena za kg / Łączna cena)

                        if (_DigiPluFile.IsWeighted == false)
                        {
                            _DigiPluFile.BarcodeRightSide = YapBarcodeRightSideTypes.TotalPrice;
                        }
                        else
                        {
                            _DigiPluFile.BarcodeRightSide = YapBarcodeRightSideTypes.UnitPrice;
                        }

                        //Kod EAN
                        //Dla urządzeń  wag nie można używać nieparzystej długości kodu (wagi wyświetlają błąd ERROR)
                        if (_PluActual.EanCode.Length < 13)
                        {
                            // One "0" is appended, so a 12-character code becomes 13 and an
                            // 11-character code becomes 12. The padded value is written back into
                            // the source item, so a later call sees it.
                            _PluActual.EanCode = _PluActual.EanCode + "0";
                        }
                        _DigiPluFile.EANData = _PluActual.EanCode;

                        //Do spożycia lub sprzedaży
                        _DigiPluFile.UsedByDate = Convert.ToInt16(_PluActual.NumberDays);

                        //Pakowano dnia
                        _DigiPluFile.PackedDate = 0;

                        //Etykieta1 - głowna etykieta

                        int _TypeLabel = 0;

                        // TypeLabel is a number counted from Labelnumber0; the sum is parsed back
                        // from its numeric string, which Enum.Parse accepts. Example: TypeLabel
                        // "3" gives the value three above Labelnumber0. The group's Etykieta1
                        // plays no part here, and a non-numeric TypeLabel throws.
                        _TypeLabel = Convert.ToInt32(_PluActual.TypeLabel) + (int)YapLabelTypes.Labelnumber0;
                        _DigiPluFile.Label1Format = (YapLabelTypes)Enum.Parse(typeof(YapLabelTypes), _TypeLabel.ToString());

                        //Etykieta2 - etykieta z skladnikami
                        if (((_PluActual.Skladniki.Count != 0 && _BraritoGroupActual.Etykieta2 != "") && Device.Label2Enable == true) && Device.Label1IngredientsLineMax <= _PluActual.Skladniki.Count)

                        {
                            // Same second-label condition as in WriteFromLanvovoDigiScales, using
                            // the group resolved for ItemGroup.
                            _DigiPluFile.Label2Format = (YapLabelTypes)Enum.Parse(typeof(YapLabelTypes), _BraritoGroupActual.Etykieta2);
                        }


                        //Kod Kreskowy
                        String _PluBarcodePrefix = _DigiPluFile.EANData.Substring(0, 2);
                        // The barcode format below follows the same derivation and prefix
                        // exceptions as in WriteFromLanvovoDigiScales.
                        int _PluBarcodeType = 0;

                        //CF.EAN13
                        _PluBarcodeType = Convert.ToInt16(_BraritoGroupActual.BarCodeMain);
                        //CF.EAN13-2
                        if (_BraritoGroupActual.BarCodeAdditional != "")
                        {

                            if (_DigiPluFile.IsWeighted == true)
                            {
                                _PluBarcodeType = Convert.ToInt16(_BraritoGroupActual.BarCodeMain);
                            }
                            else
                            {
                                _PluBarcodeType = Convert.ToInt16(_BraritoGroupActual.BarCodeAdditional);
                            }
                        }

                        _PluBarcodeType = _PluBarcodeType + 1;
                        //definicje EAN 13/128
                        if (Convert.ToInt16(_BraritoGroupActual.BarCodeMain) == 12 || Convert.ToInt16(_BraritoGroupActual.BarCodeMain) == 19)
                        {
                            _PluBarcodeType = 1;
                        }


                        //EAN13
                        if (_PluBarcodeType > 12) _PluBarcodeType--;
                        //EAN128 UN
                        if (_PluBarcodeType > 20) _PluBarcodeType--;

                        _DigiPluFile.BarcodeFormat = (YapBarcodeFormatTypes)_PluBarcodeType;

                        //CF.EAN13-wyjątki
                        foreach (IYapLanvovo_BarCodeOptionItem _BCItem in _BraritoGroupActual.BarCodeOptionList)
                        {
                            if (_BCItem.Prefix == _PluBarcodePrefix)
                            {
                                _PluBarcodeType = Convert.ToInt16(_BCItem.BarCodeMain);
                                if (_BCItem.BarCodeAdditional != "")
                                {
                                    if (_DigiPluFile.IsWeighted == true)
                                    {
                                        _PluBarcodeType = Convert.ToInt16(_BCItem.BarCodeMain);
                                    }
                                    else
                                    {
                                        _PluBarcodeType = Convert.ToInt16(_BCItem.BarCodeAdditional);
                                    }
                                }
                                _PluBarcodeType = _PluBarcodeType + 1;
                                //definicje EAN 13/128 - rozobrać
                                if (Convert.ToInt16(_BCItem.BarCodeMain) == 12 || Convert.ToInt16(_BCItem.BarCodeMain) == 19)
                                {
                                    _PluBarcodeType = 1;
                                }

                                //EAN13
                                if (_PluBarcodeType > 12) _PluBarcodeType--;
                                //EAN128 UN
                                if (_PluBarcodeType > 20) _PluBarcodeType--;

                                _DigiPluFile.BarcodeFormat = (YapBarcodeFormatTypes)_PluBarcodeType;
                            }
                        }

                        //Prawa strona etykiety (Cena za kg / Łączna cena)

                        if (_DigiPluFile.IsWeighted == true)
                        {
                            _DigiPluFile.BarcodeRightSide = YapBarcodeRightSideTypes.UnitPrice;
                        }
                        else
                        {
                            _DigiPluFile.BarcodeRightSide = YapBarcodeRightSideTypes.TotalPrice;
                        }

                        if (Device.Model == "DPS5600LL" || Device.Model == "DPS5600")
                        {
                            // On DPS5600 and DPS5600LL, a weighed PLU with the Kod2z5_6_Un format
                            // keeps only the first six EAN characters; an EAN shorter than six
                            // characters makes Substring throw.
                            if (_DigiPluFile.IsWeighted == true && _DigiPluFile.BarcodeFormat == YapBarcodeFormatTypes.Kod2z5_6_Un)
                            {
                                //Do kodu 6 wejściowego doszywana jest cena. Pozostałe kody - długość kodu 13
                                _DigiPluFile.EANData = _DigiPluFile.EANData.Substring(0, 6);
                            }
                        }

                        //Symbol wagi
                        //Dla PCScale można wybrać jednostkę
                        if (_DigiPluFile.IsWeighted == false)
                        {
                            _DigiPluFile.QuantitySymbolType = YapQuantitySymbolTypes.PieceUnit;
                        }
                        else
                        {
                            _DigiPluFile.QuantitySymbolType = YapQuantitySymbolTypes.KgUnit;
                        }

                        _DigiPluFile.BeefLabeling = false;
                        // Only exact DPS model names take Pochodzenie; all other devices get
                        // false.
                        if (Device.Model == "DPS5600" || Device.Model == "DPS5600LL" || Device.Model == "DPS" || Device.Model == "DPS3600")
                        {
                            _DigiPluFile.BeefLabeling = _PluActual.Pochodzenie;
                        }

                        //Nazwa produktu

                        YapDigiDeviceString _DigiDeviceString = new YapDigiDeviceString();
                        _DigiDeviceString.Text = _PluActual.ItemName;
                        _DigiDeviceString.FontSize = (YapFontSizeTypes)Enum.Parse(typeof(YapFontSizeTypes), _BraritoGroupActual.NazwaFont);
                        _DigiPluFile.CommodityTexts.Add(_DigiDeviceString);

                        int i = 0;


                        // Ingredient lines are capped at 39 for devices that are not SMFTP, not on
                        // Ethernet and use standard labels, and at 98 otherwise. The 39 check runs
                        // before a line is added, so at most 39 are added. The 98 check runs after
                        // the increment, so the 98th line is added and then the loop stops.
                        if (_PluActual.Skladniki.Count > 0)
                        {
                            foreach (string _Skladniki in _PluActual.Skladniki)
                            {
                                if (Device.Model != "SMFTP" && Device.Interface != YapDeviceConnectionTypes.Ethernet && Device.LabelType == YapDeviceLabelTypes.Standard)
                                {
                                    if (i >= 39) break;
                                }

                                _DigiDeviceString = new YapDigiDeviceString();
                                _DigiDeviceString.FontSize = (YapFontSizeTypes)Enum.Parse(typeof(YapFontSizeTypes), _BraritoGroupActual.SkladnikiFont);
                                _DigiDeviceString.Text = _Skladniki;
                                _DigiPluFile.Ingredients.Add(_DigiDeviceString);
                                i++;
                                if (i > 97) break;
                            }
                        }


                        if (_DigiPluFile.Ingredients.Count > 39)
                        {
                            i = 0;
                        }

                        //Obrazek do wydruniu 
                        _DigiPluFile.Images[0] = 1;

                        // The play-list table is keyed by the PLU number as a decimal string, so
                        // PLU 1234 is found under "1234".
                        if (_PluControlListAll != null && _PluControlListAll.Count > 0)
                        {
                            IYapLanvovo_PlayListPLUItem _PlayListPLUItem = null;
                            if (_PluControlListAll.ContainsKey(_DigiPluFile.PLUNumber.ToString()))
                            {
                                _PlayListPLUItem = (IYapLanvovo_PlayListPLUItem)_PluControlListAll[_DigiPluFile.PLUNumber.ToString()];
                                _DigiPluFile.HtmlFileNamePCScale = _PlayListPLUItem.HtmlFile;
                                _DigiPluFile.VideoFileNamePCScale = _PlayListPLUItem.VideoFile;
                            }

                        }

                        if ((Device.Model == "DPS5600LL" || Device.Model == "DPS5600") && _DigiPluFile.IsWeighted == true && _DigiPluFile.BarcodeFormat == YapBarcodeFormatTypes.Kod2z5_6_Un)
                        {
                            //Do kodu 6 wejściowego doszywana jest cena. Pozostałe kody - długość kodu 13
                            _DigiPluFile.EANData = _DigiPluFile.EANData.Substring(0, 6);
                        }

                        //Grupa w urządzeniu
                        _DigiPluFile.MainGroupCode = 999;

                        DataListOut.Add(_DigiPluFile);

                        //Zwracanie ilości danych wysłanych do urządzeniua w Bajtach
                        _DanaOutSize = _DanaOutSize + _PluActual.RecordSize;

                    }

                }
            }
            catch (System.Exception ex)
            {
                // The inner exception's message is appended when there is one, after the failing
                // ItemCode.
                string _CustomError = "";
                _CustomError = "Błąd generowania listy plu " + _DataFileType.ToString() + ". " + ex.Message + " PLU: " + _PluActual.ItemCode;
                if (ex.InnerException != null)
                {
                    _CustomError = _CustomError + " : " + ex.InnerException.Message;
                }
                _ErrorList.Add(_CustomError);
            }

            return (_DanaOutSize);

        }

        /// <summary>
        /// Zapis danych do Plu dla YAP.NET
        /// </summary>
        /// <param name="DataListOut"></param>
        /// <param name="DataIn"></param>
        private void WriteFromYapNET(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn, List<String> GroupList, IYapDeviceTmp Device)
        {

            // No group filter applies here; every PLU in the YapNET list is converted.
            IYapNETPlu _PluActual = null;
            // Name of the field currently being converted. It is updated before each step so that
            // the error entry in the catch names where the failure happened.
            string _PluFiledActual = "";

            try
            {
                YapDigiPluFile _DigiPluFile;
                

                // One exception ends the whole loop; records already added stay in DataListOut.
                foreach (IYapNETPlu _PluItem in ((IYapNET_File)DataIn).PluList)
                {

                    _PluActual = _PluItem;

                    _DigiPluFile = new YapDigiPluFile();

                    _PluFiledActual = "PLU";
                    _DigiPluFile.PLUNumber = _PluActual.Plu;


                    _PluFiledActual = "IsWeighted";
                    _DigiPluFile.IsWeighted = _PluActual.IsWeighted;

                    _PluFiledActual = "Delete";
                    _DigiPluFile.FlagForDeleting = _PluActual.Delete;


                    _PluFiledActual = "PLUTare";
                    _DigiPluFile.PLUTare = _PluActual.Tare;

                    _PluFiledActual = "Price";
                    _DigiPluFile.UnitPrice = _PluActual.Price;

                    _PluFiledActual = "EAN";
                    _DigiPluFile.EANData = _PluActual.EAN;

                    _PluFiledActual = "BarcodeRightSide";
                    // Carried across by enum name, from the YapNET content type to the device
                    // right-side type.
                    _DigiPluFile.BarcodeRightSide = (YapBarcodeRightSideTypes)Enum.Parse(typeof(YapBarcodeRightSideTypes), _PluActual.BarcodeRightSideContent.ToString());

                    _PluFiledActual = "SellByDate";
                    _DigiPluFile.SellByDate = _PluActual.SellByDate;

                    _PluFiledActual = "SellByTime";
                    _DigiPluFile.SellByTime = _PluActual.SellByTime;

                    _PluFiledActual = "UsedByDate";
                    _DigiPluFile.UsedByDate = _PluActual.UsedByDate;

                    _PluFiledActual = "PackedDate";
                    _DigiPluFile.PackedDate = _PluActual.PackedDate;

                    _PluFiledActual = "PackedTime";
                    _DigiPluFile.PackedTime = _PluActual.PackedTime;

                    _PluFiledActual = "Quantity";
                    _DigiPluFile.Quantity = _PluActual.Quantity;

                    _PluFiledActual = "TraceabilityNumber";
                    _DigiPluFile.TraceabilityNumber = _PluActual.TraceabilityNumber;

                    _PluFiledActual = "ProductionPlaceNumber";
                    _DigiPluFile.ProductionPlaceNumber = _PluActual.ProductionPlaceNumber;

                    // Empty label strings leave the device defaults; non-empty ones must parse as
                    // YapLabelTypes names or numbers.
                    if (_PluActual.Label1Format != "")
                    {
                        _PluFiledActual = "Label1Format";
                        _DigiPluFile.Label1Format = (YapLabelTypes)Enum.Parse(typeof(YapLabelTypes), _PluActual.Label1Format);

                    }
                    if (_PluActual.Label2Format != "")
                    {
                        _PluFiledActual = "Label2Format";
                        _DigiPluFile.Label2Format = (YapLabelTypes)Enum.Parse(typeof(YapLabelTypes), _PluActual.Label2Format);
                    }
                    if (_PluActual.LabelSubTotalFormat != "")
                    {
                        _PluFiledActual = "LabelSubTotalFormat";
                        _DigiPluFile.LabelSubTotalFormat = (YapLabelTypes)Enum.Parse(typeof(YapLabelTypes), _PluActual.LabelSubTotalFormat);
                    }
                    if (_PluActual.LabelGrandTotalFormat != "")
                    {
                        _PluFiledActual = "LabelGrandTotalFormat";
                        _DigiPluFile.LabelGrandTotalFormat = (YapLabelTypes)Enum.Parse(typeof(YapLabelTypes), _PluActual.LabelGrandTotalFormat);
                    }
                    if (_PluActual.Labeler != "")
                    {
                        _PluFiledActual = "Labeler";
                        // An unrecognised labeler does not fail the PLU: MainLabeler is used and a
                        // warning is logged. IsDefined with a string compares names exactly, so a
                        // numeric string or a name in different case also falls back.
                        if (Enum.IsDefined(typeof(YapDPSLabelerTypes), _PluActual.Labeler) == true)
                        {
                            _DigiPluFile.Labeler = (YapDPSLabelerTypes)Enum.Parse(typeof(YapDPSLabelerTypes), _PluActual.Labeler);
                        }
                        else
                        {
                            _DigiPluFile.Labeler = YapDPSLabelerTypes.MainLabeler;
                            _LogController.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Warning, DateTime.Now, "", "", "", "Nieznana wartość dla labeler: " + _PluActual.Labeler + " - użyto wartość: MainLabeler.");
                        }
                    }

                    _PluFiledActual = "BarcodeFormat";
                    // The format is accepted as a number, such as "6", or as an enum name. The
                    // name is tried only when the numeric conversion fails, and if both fail the
                    // exception is rethrown with the parse message.
                    try
                    {
                        try
                        {
                            _DigiPluFile.BarcodeFormat = (YapBarcodeFormatTypes)Convert.ToInt32(_PluActual.BarcodeFormat);
                        }
                        catch
                        {
                            _DigiPluFile.BarcodeFormat = (YapBarcodeFormatTypes)Enum.Parse(typeof(YapBarcodeFormatTypes), _PluActual.BarcodeFormat);
                        }
                    }
                    catch (System.Exception exFormat)
                    {
                        throw (new Exception("Błąd rzutowania formatu kodu kreskowego: " + exFormat.Message));
                    }


                    _PluFiledActual = "QuantitySymbol";
                    _DigiPluFile.QuantitySymbolType = (YapQuantitySymbolTypes)Enum.Parse(typeof(YapQuantitySymbolTypes), _PluActual.QuantitySymbol);

                    _PluFiledActual = "Traceability";
                    _DigiPluFile.BeefLabeling = _PluActual.Traceability;

                    _PluFiledActual = "ImageNumberPCScale";
                    // The PC Scale image number is the PLU number itself, not a number taken from
                    // the image list.
                    _DigiPluFile.ImageNumberPCScale = _PluActual.Plu;

                    YapDigiDeviceString _DigiDeviceString;

                    // Each text line needs a valid font name. _PluFiledActual switches between
                    // font and text so that the error says which of the two failed.
                    foreach (IYapDataTextAndFont _CommodityText in _PluActual.CommodityTexts)
                    {
                        _DigiDeviceString = new YapDigiDeviceString();
                        _PluFiledActual = "Tekst - Czcionka";
                        _DigiDeviceString.FontSize = (YapFontSizeTypes)Enum.Parse(typeof(YapFontSizeTypes), _CommodityText.Font);
                        _PluFiledActual = "Tekst";
                        _DigiDeviceString.Text = _CommodityText.Text;
                        _DigiPluFile.CommodityTexts.Add(_DigiDeviceString);
                    }

                    foreach (IYapDataTextAndFont _Ingredients in _PluActual.Ingredients)
                    {
                        _DigiDeviceString = new YapDigiDeviceString();
                        _PluFiledActual = "Tekst - Czcionka";
                        _DigiDeviceString.FontSize = (YapFontSizeTypes)Enum.Parse(typeof(YapFontSizeTypes), _Ingredients.Font);
                        _PluFiledActual = "Tekst";
                        _DigiDeviceString.Text = _Ingredients.Text;
                        _DigiPluFile.Ingredients.Add(_DigiDeviceString);
                    }

                    foreach (IYapDataTextAndFont _SpecialMessages in _PluActual.SpecialMessages)
                    {
                        _DigiDeviceString = new YapDigiDeviceString();
                        _PluFiledActual = "Tekst - Czcionka";
                        _DigiDeviceString.FontSize = (YapFontSizeTypes)Enum.Parse(typeof(YapFontSizeTypes), _SpecialMessages.Font);
                        _PluFiledActual = "Tekst";
                        _DigiDeviceString.Text = _SpecialMessages.Text;
                        _DigiPluFile.SpecialMessages.Add(_DigiDeviceString);
                    }

                    // Image[n].Numer is read for all ten slots, so a null slot throws and ends the
                    // loop.
                    for (int n = 0; n < 10; n++)
                    {
                        _PluFiledActual = "ImageID";
                        _DigiPluFile.Images[n] = _PluActual.Image[n].Numer;

                    }


                    _PluFiledActual = "VideoFileNamePCScale";
                    _DigiPluFile.VideoFileNamePCScale = _PluActual.VideoFileNamePCScale;

                    _PluFiledActual = "HTMLFileNamePCScale";
                    _DigiPluFile.HtmlFileNamePCScale = _PluActual.HtmlFileNamePCScale;

                    _PluFiledActual = "FreeCode";
                    _DigiPluFile.FreeCode = _PluActual.FreeCode;

                    _PluFiledActual = "MaxWeight";
                    _DigiPluFile.MaxWeight = _PluActual.WeightMax;

                    _PluFiledActual = "MinWeight";
                    _DigiPluFile.MinWeight = _PluActual.WeightMin;

                    // Nutrition data becomes a separate nutrition record numbered by the PLU and
                    // linked from it. A PLU with no nutrition items gets neither the record nor
                    // the link.
                    if (_PluActual.NutritionList.Count > 0)
                    {


                        YapDigiNutritionFile _DigiNutritionFile = new YapDigiNutritionFile();

                        _PluFiledActual = "NutritionNumber";
                        _DigiNutritionFile.NutritionNumber = _PluActual.Plu;
                        _PluFiledActual = "LinkedNutritionNumber";
                        _DigiPluFile.LinkedNutritionNumber = _PluActual.Plu;
                        
                        YapDigiNutritionField _YapDigiNutritionField = null;
                        foreach (IYapNETNutritionItem _YapNETNutritionItem in _PluActual.NutritionList)
                        {
                            _YapDigiNutritionField = new YapDigiNutritionField();
                            
                            _PluFiledActual = "CustomFieldName";
                            _YapDigiNutritionField.CustomFieldName = _YapNETNutritionItem.CustomName;
                            _PluFiledActual = "FieldName";
                            _YapDigiNutritionField.FieldName = _YapNETNutritionItem.Key;
                            _PluFiledActual = "NumericValue";
                            _YapDigiNutritionField.NumericValue = _YapNETNutritionItem.Quantity;
                            _PluFiledActual = "NumericValueUnitSymbol";
                            _YapDigiNutritionField.NumericValueUnitSymbol = _YapNETNutritionItem.QuantityUnit;
                            _PluFiledActual = "PercentageValue";
                            _YapDigiNutritionField.PercentageValue = _YapNETNutritionItem.Percentage;

                            _DigiNutritionFile.Fields.Add(_YapDigiNutritionField);

                        }


                        _PluFiledActual = "Nutritions";
                        _DigiPluFile.Nutritions = _DigiNutritionFile;
                    }

                    // A start index of -1 means no linked texts. Otherwise twenty consecutive
                    // indices are linked; for example, start index 100 links texts 100 to 119.
                    if (_PluActual.PluTextStartIndex != -1)
                    {

                        for (int n = 0; n < 20; n++)
                        {
                            _PluFiledActual = "LinkedTexts" + n.ToString();
                            _DigiPluFile.LinkedTexts.Add(_PluActual.PluTextStartIndex + n);
                        }
                    }

                    YapDigiAdditionalBarcodeFormat _YapDigiAdditionalBarcodeFormat = null;
                    foreach (IYapNETAdditionalBarcodeFormatsItem _YapNETAdditionalBarcodeFormatsItem in _PluActual.AdditionalBarcodeFormatsList)
                    {
                        _YapDigiAdditionalBarcodeFormat = new YapDigiAdditionalBarcodeFormat();

                        _PluFiledActual = "YapDigiAdditionalBarcodeFormat - BarcodeType";
                        _YapDigiAdditionalBarcodeFormat.BarcodeType = (YapBarcodeTypes)Enum.Parse(typeof(YapBarcodeTypes), _YapNETAdditionalBarcodeFormatsItem.Type);

                        // EAN128 and Code39 take only the barcode number. Every other type takes
                        // EAN data, format and right-side content, and both enums must parse.
                        if (_YapDigiAdditionalBarcodeFormat.BarcodeType == YapBarcodeTypes.EAN128 || _YapDigiAdditionalBarcodeFormat.BarcodeType == YapBarcodeTypes.Code39)
                        {
                            _PluFiledActual = "YapDigiAdditionalBarcodeFormat - BarcodeNumber";
                            _YapDigiAdditionalBarcodeFormat.BarcodeNumber = _YapNETAdditionalBarcodeFormatsItem.Number;
                        }
                        else
                        {
                            _PluFiledActual = "YapDigiAdditionalBarcodeFormat - EAN13Data";
                            _YapDigiAdditionalBarcodeFormat.EAN13Data = _YapNETAdditionalBarcodeFormatsItem.EAN;

                            _PluFiledActual = "YapDigiAdditionalBarcodeFormat - EAN13Type";
                            _YapDigiAdditionalBarcodeFormat.EAN13Type = (YapBarcodeFormatTypes)Enum.Parse(typeof(YapBarcodeFormatTypes), _YapNETAdditionalBarcodeFormatsItem.BarcodeFormat);

                            _PluFiledActual = "YapDigiAdditionalBarcodeFormat - EAN13RightSide";
                            _YapDigiAdditionalBarcodeFormat.EAN13RightSide = (YapBarcodeRightSideTypes)Enum.Parse(typeof(YapBarcodeRightSideTypes), _YapNETAdditionalBarcodeFormatsItem.BarcodeContent);
                        }

                        _PluFiledActual = "AdditionalBarcodeFormats";
                        _DigiPluFile.AdditionalBarcodeFormats.Add(_YapDigiAdditionalBarcodeFormat);
                    }

                    _PluFiledActual = "StorageTemperatureFirstLimit";
                    // Empty limits leave the device defaults. Non-empty ones must be integers; for
                    // example, "-18" gives -18, while text throws.
                    if (_PluActual.TemperatureMin != "")
                    {
                        _DigiPluFile.StorageTemperatureFirstLimit = Convert.ToInt32(_PluActual.TemperatureMin);
                    }

                    _PluFiledActual = "StorageTemperatureSecondLimit";
                    if (_PluActual.TemperatureMax != "")
                    {
                        _DigiPluFile.StorageTemperatureSecondLimit = Convert.ToInt32(_PluActual.TemperatureMax);
                    }

                    _DigiDeviceString = new YapDigiDeviceString();
                    _PluFiledActual = "TemperatureText - FontSize";
                    if (_PluActual.TemperatureText.Font != "")
                    {
                        _DigiDeviceString.FontSize = (YapFontSizeTypes)Enum.Parse(typeof(YapFontSizeTypes), _PluActual.TemperatureText.Font);
                    }


                    // The temperature text is added only when its font is set; with an empty font
                    // its text is ignored even when present.
                    if (_PluActual.TemperatureText.Font != "")
                    {
                        _PluFiledActual = "TemperatureText - Text";
                        _DigiDeviceString.Text = _PluActual.TemperatureText.Text;
                        _PluFiledActual = "StorageTemperatureTexts";
                        _DigiPluFile.StorageTemperatureTexts.Add(_DigiDeviceString);
                    }

                    // Further temperature texts follow the first. Each item is added to the list
                    // before its fields are filled.
                    foreach (IYapDataTextAndFont _Temperatures in _PluActual.TemperaturesText)
                    {
                        _DigiDeviceString = new YapDigiDeviceString();
                        _DigiPluFile.StorageTemperatureTexts.Add(_DigiDeviceString);
                        _PluFiledActual = "TemperaturesText - FontSize";
                        _DigiDeviceString.FontSize = (YapFontSizeTypes)Enum.Parse(typeof(YapFontSizeTypes), _Temperatures.Font);
                        _PluFiledActual = "TemperaturesText - Text";
                        _DigiDeviceString.Text = _Temperatures.Text;

                    }

                    // YapNET records are placed in device group 999 regardless of the group stored
                    // on the YapNET PLU.
                    _DigiPluFile.MainGroupCode = 999;



                    //Rekordy tabeli ADVERTISEMENTS
                    if(_PluActual.Advertisement != null)
                    {
                        // Advertisement, second name and shop-name records are linked, by PLU
                        // number or shop number, only when the YapNET PLU has them.
                        _DigiPluFile.LinkedAdvertisementNumber = _PluActual.Plu;
                    }
                    //Rekordy tabeli EXT_SECOND_TEXTS
                    if (_PluActual.SecondName != null)
                    {
                        _DigiPluFile.LinkedSecondTexts.Add(_PluActual.Plu);
                    }
                    //Rekordy tabeli SHOP_NAME
                    if (_PluActual.ShopName != null)
                    {
                        _DigiPluFile.ShopCode = _PluActual.ShopName.ShopNameNumber;
                    }

                    DataListOut.Add(_DigiPluFile);
                }
            }
            catch (System.Exception ex)
            {
                // Example entry: a price failure on PLU 12 ends with "PLU: 12 (Price)".
                _ErrorList.Add("Błąd generowania listy plu (YapNET): " + ex.Message + " PLU: " + _PluActual.Plu.ToString() + " (" + _PluFiledActual + ")");
            }

        }

        /// <summary>
        /// Zapis danych do Plu dla SmEth
        /// </summary>
        /// <param name="DataListOut"></param>
        /// <param name="DataIn"></param>
        /// <param name="GroupList"></param>
        private void WriteFromYapSmEth(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn, List<String> GroupList, IYapDeviceTmp Device)
        {

            // Kept outside the loop so the catch can name the PLU that failed.
            IYapSmEth_Plu _PluActual = null;

            //Pobranie obrazków z klawiatury
            Hashtable _PluImageControlList = null;

            try
            {
                // When the file asks for it, the PLU list is read from the device first to learn
                // each PLU's PC Scale image number. The connection is opened if needed and is
                // closed afterwards, even if it was open before.
                if (((IYapSmEth_File)DataIn).OdczytObrazkaDlaPLU == true)
                {
                    Synenia.Driver.YapDevice.BaseDevice _YapDevice = Device.YapDevice;
                    if (_YapDevice.Connected == false)
                    {
                        _YapDevice.Connect();
                    }

                    // The foreach below casts every returned record to YapDigiPluFile, so a record
                    // of any other type throws and is handled by the catch.
                    List<YapDigiAbstractFile> _YapDataObjectList = _YapDevice.GetAllRecords(YapDeviceSupportedFileTypes.YapNET);

                    _YapDevice.Disconnect();


                    if (_YapDataObjectList.Count > 0)
                    {
                        _PluImageControlList = new Hashtable();

                        foreach (YapDigiPluFile _YapDigiPluFile in _YapDataObjectList)
                        {
                            // Only the first record for each PLU number is kept.
                            if (!_PluImageControlList.ContainsKey(_YapDigiPluFile.PLUNumber))
                            {
                                _PluImageControlList.Add(_YapDigiPluFile.PLUNumber, _YapDigiPluFile.ImageNumberPCScale);
                            }
                        }

                    }
                }
            }
            catch (System.Exception ex)
            {
                // A failed device read is only recorded; conversion continues without device image
                // numbers.
                _ErrorList.Add("Błąd odczytu listy plu (SM_Eth): " + ex.Message + " możliwe braki obrazków na klawiaturze.");
            }

            try
            {

                YapDigiPluFile _DevicePLU;

                foreach (IYapSmEth_Plu _PluItem in ((IYapSmEth_File)DataIn).PluList)
                {

                    _PluActual = _PluItem;
                    
                    _DevicePLU = new YapDigiPluFile();

                    _DevicePLU.PLUNumber = _PluActual.NumerPlu;
                    _DevicePLU.IsWeighted = _PluActual.CzyWazony;

                    _DevicePLU.FlagForDeleting = false;
                    // Action 1 deletes the PLU; any other action keeps it.
                    if (_PluActual.Akcja == 1) _DevicePLU.FlagForDeleting = true;

                    _DevicePLU.UnitPrice = _PluActual.CenaJednostkowa;

                    // BarCodeDane holds the EAN data followed by one digit for the right side.
                    // Example: "12345670" gives right side 0 and EAN data "1234567". An empty
                    // value makes Substring throw, and a non-digit last character makes
                    // Int32.Parse throw.
                    String _BarcodeRightSide = _PluActual.BarCodeDane.Substring(_PluActual.BarCodeDane.Length - 1, 1);
                    String _BarcodeData = _PluActual.BarCodeDane.Substring(0, _PluActual.BarCodeDane.Length - 1);

                    _DevicePLU.BarcodeRightSide = (YapBarcodeRightSideTypes)Int32.Parse(_BarcodeRightSide);

                    _DevicePLU.EANData = _BarcodeData;
                    _DevicePLU.SellByDate = _PluActual.SprzedazDoDnia;

                    _DevicePLU.SellByTime = _PluActual.SprzedazDoGodziny;

                    _DevicePLU.UsedByDate = _PluActual.SpozycDoDnia;
                    _DevicePLU.PackedDate = _PluActual.PakowanoDnia;

                    // Printing of packed time is always enabled. The fixed time from the file is
                    // used only when the scale's own clock is not to be printed; otherwise
                    // PackedTime keeps its default.
                    _DevicePLU.PackedTimeEnabled = true;
                    if (_PluActual.CzyDrukowacPakowanoOGodzinieCzasZWagi == false)
                    {
                        _DevicePLU.PackedTime = _PluActual.PakowanoOGodzinie;
                    }

                    
                    // The SM_ETH conversion sets quantity, traceability number and production
                    // place to zero.
                    _DevicePLU.Quantity = 0;
                    _DevicePLU.TraceabilityNumber = 0;
                    _DevicePLU.ProductionPlaceNumber = 0;

                    // EtykietaTyp goes through its string form and must match a YapLabelTypes name
                    // or number.
                    _DevicePLU.Label1Format = (YapLabelTypes)Enum.Parse(typeof(YapLabelTypes), _PluActual.EtykietaTyp.ToString());
                    _DevicePLU.BarcodeFormat = _PluActual.BarCodeTyp;
                    _DevicePLU.QuantitySymbolType = (YapQuantitySymbolTypes)Enum.Parse(typeof(YapQuantitySymbolTypes), _PluActual.SymbolJednostki);
                    _DevicePLU.BeefLabeling = false;
                    
                    // -1 marks an empty picture slot, and such slots keep the record's default.
                    if (_PluActual.NumerRysunku1 != -1)
                    {
                        _DevicePLU.Images[0] = _PluActual.NumerRysunku1;
                    }

                    if (_PluActual.NumerRysunku2 != -1)
                    {
                        _DevicePLU.Images[1] = _PluActual.NumerRysunku2;
                    }

                    if (_PluActual.NumerRysunku3 != -1)
                    {
                        _DevicePLU.Images[2] = _PluActual.NumerRysunku3;
                    }

                    if (_PluActual.NumerRysunku4 != -1)
                    {
                        _DevicePLU.Images[3] = _PluActual.NumerRysunku4;
                    }

                    if (_PluActual.NumerRysunku5 != -1)
                    {
                        _DevicePLU.Images[4] = _PluActual.NumerRysunku5;
                    }

                    if (_PluActual.NumerRysunku6 != -1)
                    {
                        _DevicePLU.Images[5] = _PluActual.NumerRysunku6;
                    }

                    if (_PluActual.NumerRysunku7 != -1)
                    {
                        _DevicePLU.Images[6] = _PluActual.NumerRysunku7;
                    }

                    if (_PluActual.NumerRysunku8 != -1)
                    {
                        _DevicePLU.Images[7] = _PluActual.NumerRysunku8;
                    }

                    if (_PluActual.NumerRysunku9 != -1)
                    {
                        _DevicePLU.Images[8] = _PluActual.NumerRysunku9;
                    }

                    if (_PluActual.NumerRysunku10 != -1)
                    {
                        _DevicePLU.Images[9] = _PluActual.NumerRysunku10;
                    }

                    // A discount is built only when the discount type is not Brak.
                    if (_PluActual.RabatTyp != YapSmEth_RabatTypes.Brak)
                    {
                        YapDigiDiscount _DigiDiscount = new YapDigiDiscount();
                        _DigiDiscount.DiscountForFirstLimit = _PluActual.Rabat1Prog;
                        _DigiDiscount.FirstLimit = _PluActual.Rabat1ProgWartosc;
                        _DigiDiscount.DiscountForSecondLimit = _PluActual.Rabat2Prog;
                        _DigiDiscount.SecondLimit = _PluActual.Rabat2ProgWartosc;
                        // Each bound joins the date part of one field with the hour, minute and
                        // second of another; milliseconds are dropped.
                        _DigiDiscount.StartDate = new DateTime(_PluActual.RabatDataRozpoczecia.Year, _PluActual.RabatDataRozpoczecia.Month, _PluActual.RabatDataRozpoczecia.Day, _PluActual.RabatGodzinaRozpoczecia.Hour, _PluActual.RabatGodzinaRozpoczecia.Minute, _PluActual.RabatGodzinaRozpoczecia.Second);
                        _DigiDiscount.EndDate = new DateTime(_PluActual.RabatDataZakonczenia.Year, _PluActual.RabatDataZakonczenia.Month, _PluActual.RabatDataZakonczenia.Day, _PluActual.RabatGodzinaZakonczenia.Hour, _PluActual.RabatGodzinaZakonczenia.Minute, _PluActual.RabatGodzinaZakonczenia.Second);
                        // Only the listed markdown and discount types are passed on. Any other
                        // value throws, which ends the loop with an error entry.
                        switch (_PluActual.RabatPrzekreslenieTyp)
                        {
                            case (YapSmEth_RabatPrzekreslenieTypes.None):
                            case (YapSmEth_RabatPrzekreslenieTypes.PrzekrecoaSie):
                            case (YapSmEth_RabatPrzekreslenieTypes.ZDodaniem):
                            case (YapSmEth_RabatPrzekreslenieTypes.LipaLosu):
                                _DigiDiscount.MarkdownType = _PluActual.RabatPrzekreslenieTyp;
                                break;
                            default:
                                throw (new Exception("Typ przekreślenia dla rabatu nie jest obługiwany."));
                        }

                        switch (_PluActual.RabatTyp)
                        {
                            case (YapSmEth_RabatTypes.WstawCene):
                            case (YapSmEth_RabatTypes.BezRabatu):
                            case (YapSmEth_RabatTypes.Niebieski):
                            case (YapSmEth_RabatTypes.Zolty):
                            case (YapSmEth_RabatTypes.Czerwony):
                            case (YapSmEth_RabatTypes.GratisLimit):
                            case (YapSmEth_RabatTypes.WstawCeneLimit):
                                _DigiDiscount.DiscountType = _PluActual.RabatTyp;
                                break;
                            default:
                                throw (new Exception("Typ rabatu nie jest obługiwany."));
                        }

                        _DevicePLU.Discount = _DigiDiscount;
                    }

                    YapDigiDeviceString _DigiDiviceString;

                    foreach (IYapDataTextAndFont _CommodityText in _PluActual.NazwaLista)
                    {
                        _DigiDiviceString = new YapDigiDeviceString();

                        // Lines made only of spaces are skipped; other whitespace, such as tabs,
                        // still counts as text.
                        if (_CommodityText.Text.Replace(" ", "") != "")
                        {
                            _DigiDiviceString.FontSize = (YapFontSizeTypes)Enum.Parse(typeof(YapFontSizeTypes), _CommodityText.Font);
                            _DigiDiviceString.Text = _CommodityText.Text;
                            _DevicePLU.CommodityTexts.Add(_DigiDiviceString);
                        }
                    }

                    foreach (IYapDataTextAndFont _Ingredients in _PluActual.SkladnikiLista)
                    {
                        _DigiDiviceString = new YapDigiDeviceString();

                        if (_Ingredients.Text.Replace(" ", "") != "")
                        {
                            _DigiDiviceString.FontSize = (YapFontSizeTypes)Enum.Parse(typeof(YapFontSizeTypes), _Ingredients.Font);
                            _DigiDiviceString.Text = _Ingredients.Text;
                            _DevicePLU.Ingredients.Add(_DigiDiviceString);
                        }
                    }

                    // The play list is looked up per device inside the loop, so Device must be set
                    // for this path.
                    Hashtable _PluControlListAll = null;
                    if (((IYapSmEth_File)DataIn).PlayListForPlu.ContainsKey(Device.DeviceID))
                    {
                        _PluControlListAll = (Hashtable)((IYapSmEth_File)DataIn).PlayListForPlu[Device.DeviceID];
                    }

                    
                    if (_PluControlListAll != null && _PluControlListAll.Count > 0)
                    {
                        IYapSmEth_PlayListPLUItem _PlayListPLUItem = null;
                        if (_PluControlListAll.ContainsKey(_DevicePLU.PLUNumber.ToString()))
                        {
                            _PlayListPLUItem = (IYapSmEth_PlayListPLUItem)_PluControlListAll[_DevicePLU.PLUNumber.ToString()];
                            _DevicePLU.HtmlFileNamePCScale = _PlayListPLUItem.HtmlFile;
                            _DevicePLU.VideoFileNamePCScale = _PlayListPLUItem.VideoFile;
                            // The image number read from the device applies only to PLUs that also
                            // have a play-list entry for this device.
                            if (_PluImageControlList != null)
                            {
                                if (_PluImageControlList.ContainsKey(_PluActual.NumerPlu))
                                {
                                    int _TmpNumerRysunku = Convert.ToInt32(_PluImageControlList[_PluActual.NumerPlu]);
                                    _DevicePLU.ImageNumberPCScale = _TmpNumerRysunku;
                                }
                            }

                        }

                    }

                    // The source group number is kept here, where the other formats use 999.
                    _DevicePLU.MainGroupCode = _PluActual.GrupaNumer;

                    DataListOut.Add(_DevicePLU);
                }
            }
            catch (System.Exception ex)
            {
                // Names the PLU by NumerPlu; records converted before the failure remain in
                // DataListOut.
                _ErrorList.Add("Błąd generowania listy plu (SM_Eth): " + ex.Message + " PLU: " + _PluActual.NumerPlu.ToString());
            }

        }


        /// <summary>
        /// Zapis danych do Plu dla PelroRo
        /// </summary>
        /// <param name="DataListOut"></param>
        /// <param name="DataIn"></param>
        /// <param name="GroupList"></param>
        private void WriteFromPelroRo_V1(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn, List<String> GroupList, IYapDeviceTmp Device)
        {
            IYapPelroRo_PLU _PluActual = null;

            try
            {
                YapDigiPluFile _DevicePLU;
                
                foreach (IYapPelroRo_PLU _PluItem in ((IYapPelroRo_File)DataIn).PLUList)
                {
                    _PluActual = _PluItem;

                    _DevicePLU = new YapDigiPluFile();

                    // The PLU code goes through its string form, so it must be a plain integer.
                    _DevicePLU.PLUNumber = Int32.Parse(_PluActual.PLUCode.ToString());
                    // Every PelroRo PLU is weighed, uses a fixed label format, the EAN128TOWAR
                    // barcode and KgUnit.
                    _DevicePLU.IsWeighted = true;

                    _DevicePLU.FlagForDeleting = false;

                    // Every dot is removed from the price string and the rest is read as an
                    // integer; for example, "12.50" becomes 1250. A comma or other separator makes
                    // Int32.Parse throw.
                    _DevicePLU.UnitPrice = Int32.Parse(_PluActual.Price.Replace(".", ""));

                    _DevicePLU.Label1Format = YapLabelTypes.Undefined7x3;
                    _DevicePLU.BarcodeFormat = YapBarcodeFormatTypes.EAN128TOWAR;

                    // The barcode is "9303" followed by the reference code, padded on the right
                    // with zeros to 13 characters; reference 123 gives 9303123000000. A longer
                    // result is kept as is.
                    String _BarcodeData = "9303" + _PluActual.ReferenceCode.ToString();
                    while (_BarcodeData.Length < 13)
                    {
                        _BarcodeData += "0";
                    }
                    _DevicePLU.EANData = _BarcodeData;
                    _DevicePLU.QuantitySymbolType = YapQuantitySymbolTypes.KgUnit;
                    _DevicePLU.BeefLabeling = false;
                    _DevicePLU.PackedDate = 0;

                    YapDigiDeviceString _DigiDiviceString = new YapDigiDeviceString();

                    // A name made only of spaces adds no commodity text.
                    if (_PluActual.Name.Replace(" ", "") != "")
                    {
                        _DigiDiviceString.FontSize = YapFontSizeTypes.NazwaProduktu;
                        _DigiDiviceString.Text = _PluActual.Name;
                        _DevicePLU.CommodityTexts.Add(_DigiDiviceString);
                    }


                    // Every PLU gets the same GS1-128 multi-barcode with a constant data string.
                    YapDigiMultiBarcode _DigiMultiBarcode = new YapDigiMultiBarcode();

                    _DigiMultiBarcode.Type = YapMultiBarcodeTypes.GS1_128;
                    _DigiMultiBarcode.Code = YapMultiBarcodeCodes.Code128;
                    _DigiMultiBarcode.Data = "FF [941] CD";

                    _DevicePLU.MultiBarcode1 = _DigiMultiBarcode;

                    _DevicePLU.MainGroupCode = 999;

                    DataListOut.Add(_DevicePLU);
                }
            }
            catch (System.Exception ex)
            {
                // The failing PLU is named by its Name here, not by its code.
                _ErrorList.Add("Błąd generowania listy plu (PelroRo_V1): " + ex.Message + " PLU: " + _PluActual.Name);
            }           
        }

        #endregion

    }
}
