/*
 * Routes a conversion request to the controller for the requested data type, in both directions.
 * WriteData builds device records from a data file into DataListOut. Around the call it
 * temporarily rewrites DataIn.Type to the type the target controller branches on, and a finally
 * block puts the caller's type back. ReadData fills a data file from a Hashtable of device records
 * and covers far fewer types. Both throw on a type with no case. Each call creates a fresh
 * controller from the five values stored at construction, so nothing but those shared objects
 * survives between calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDeviceDriver.YapDataObject.YapBarcode;
using Synenia.Driver.YapDeviceDriver.YapDataObject.YapDateTime;
using Synenia.Driver.YapDeviceDriver.YapDataObject.YapFlexiBarcode;
using Synenia.Driver.YapDeviceDriver.YapDataObject.YapImage;
using Synenia.Driver.YapDeviceDriver.YapDataObject.YapLabels;
using Synenia.Driver.YapDeviceDriver.YapDataObject.YapPassword;
using Synenia.Driver.YapDeviceDriver.YapDataObject.YapPlayList;
using Synenia.Driver.YapDeviceDriver.YapDataObject.YapPlu;
using Synenia.Driver.YapDeviceDriver.YapDataObject.YapPluTexts;
using Synenia.Driver.YapDeviceDriver.YapDataObject.YapPresetKeys;
using Synenia.Driver.YapDeviceDriver.YapDataObject.YapSecondName;
using Synenia.Driver.YapDeviceDriver.YapDataObject.YapShopName;
using Synenia.Driver.YapDeviceDriver.YapDataObject.YapText;
using Synenia.Driver.YapDeviceDriver.YapDataObject.YapTraceability.YapBreed;
using Synenia.Driver.YapDeviceDriver.YapDataObject.YapTraceability.YapCategory;
using Synenia.Driver.YapDeviceDriver.YapDataObject.YapTraceability.YapCountry;
using Synenia.Driver.YapDeviceDriver.YapDataObject.YapTraceability.YapCuttingHall;
using Synenia.Driver.YapDeviceDriver.YapDataObject.YapTraceability.YapKind;
using Synenia.Driver.YapDeviceDriver.YapDataObject.YapTraceability.YapNIZ;
using Synenia.Driver.YapDeviceDriver.YapDataObject.YapTraceability.YapSlaughterHouse;
using Synenia.Driver.YapDeviceDriver.YapDataObject.YapTraceability.YapType;
using Synenia.Driver.YapDeviceDriver.YapRaports.YapRTPlayList;
using Synenia.Driver.YapDeviceDriver.YapRaports.YapRTReceiptBufferFile;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.YapLog;
using Synenia.YapTools;
using YapDeviceDriver.YapDataObject.YapMultiBarcode;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject
{
    /// <summary>
    /// Konwersja danych: każdy typ danych sterownika przekazuje kontrolerowi obiektu danych, który go przetwarza.
    /// </summary>
    internal class YapDataObjectController : IYapDataObjectController
    {
        #region Prywatne pola

        /// <summary>
        /// The log controller, file name, file type, error list and YapArgs are handed unchanged to
        /// every controller created below.
        /// </summary>
        YapLogController _LogController;
        string _FileName = string.Empty;
        YapDataFileTypes _DataFileType;
        /// <summary>
        /// The caller's own list object, not a copy. WriteCommunicatsAdvert appends to it, so the
        /// caller sees messages as soon as a call returns.
        /// </summary>
        List<string> _ErrorList;
        YapArgs _YapArgs;

        #endregion

        #region Konstruktory

        /// <summary>
        /// Stores the references only. Nothing is validated, so a null reaches whichever controller
        /// later uses it.
        /// </summary>
        public YapDataObjectController(YapLogController LogController, string FileName, YapDataFileTypes DataFileType, List<string> ErrorList, YapArgs YapArgs)
        {
            _LogController = LogController;
            _FileName = FileName;
            _DataFileType = DataFileType;
            _ErrorList = ErrorList;
            _YapArgs = YapArgs;
        }

        #endregion

        #region Publiczne składowe obiektu

        /// <summary>
        /// Zamienia dane pliku na rekordy wagi. Wynik: wynik kontrolera PLU (bajty danych Lanvovo), dla innych typów 0.
        /// Kontrolery sprawdzające DataIn.Type dostają na czas wywołania swój typ danych.
        /// </summary>
        public int WriteData(YapDataTypes Type, List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn, IYapDeviceTmp Device)
        {
            // Only the Pluy case overwrites this. Every other type returns 0 even when it produces
            // records.
            int Wynik = 0;
            // Saved before the try so that the finally block can restore it. The ShopLogo case
            // also reads this copy.
            YapDataTypes TypDanych = DataIn.Type;
            try
            {
                // Every case appends to DataListOut. None clears it, so records from earlier calls
                // on the same list stay in front.
                switch (Type)
                {
                    case YapDataTypes.Pluy:
                        // The PLU controller is the only one whose return value is kept, and it
                        // also receives Device.
                        Wynik = new YapPluController(_LogController, _FileName, _DataFileType, _ErrorList, _YapArgs).Write(DataListOut, DataIn, Device);
                        break;
                    case YapDataTypes.PluText:
                        new YapPluTextsController(_LogController, _FileName, _DataFileType, _ErrorList, _YapArgs).Write(DataListOut, DataIn);
                        break;
                    case YapDataTypes.Key:
                        new YapPresetKeysController(_LogController, _FileName, _DataFileType, _ErrorList, _YapArgs).Write(DataListOut, DataIn);
                        break;
                    // Unlike most cases below, the type is not swapped here. The image controller
                    // branches on whatever type the caller left in DataIn.
                    case YapDataTypes.KeysPlu:
                        // obrazki PLU (po zapisie PLU: DataIn.Type Plu) albo klawiszy (po zapisie klawiszy: DataIn.Type PresetKey)
                        new YapImageController(_LogController, _FileName, _DataFileType, _ErrorList, _YapArgs).Write(DataListOut, DataIn);
                        break;
                    case YapDataTypes.KeyImage:
                        new YapPrintFormatController(_LogController, _FileName, _DataFileType, _ErrorList, _YapArgs).Write(DataListOut, DataIn);
                        break;
                    case YapDataTypes.Lab:
                        // The swapped type is visible only inside the controller call. After it,
                        // finally restores the caller's type, so the next WriteData call on the
                        // same file starts from the original value.
                        DataIn.Type = YapDataTypes.Texts;
                        new YapTextController(_LogController, _FileName, _DataFileType, _ErrorList, _YapArgs).Write(DataListOut, DataIn);
                        break;
                    // Example: when DataIn arrives typed Pluy, the shop-name controller sees
                    // ShopName. For any other incoming type, ConfigParams included, it sees
                    // ConfigParams.
                    case YapDataTypes.ShopLogo:
                        // po zapisie PLU nazwy sklepów pliku PLU, inaczej nazwa sklepu z parametrów konfiguracji
                        DataIn.Type = TypDanych == YapDataTypes.Pluy ? YapDataTypes.ShopName : YapDataTypes.ConfigParams;
                        new YapShopNameController(_LogController, _FileName, _DataFileType, _ErrorList, _YapArgs).Write(DataListOut, DataIn);
                        break;
                    case YapDataTypes.Users:
                        DataIn.Type = YapDataTypes.Pliki;
                        new YapPasswordController(_LogController, _FileName, _DataFileType, _ErrorList, _YapArgs).Write(DataListOut, DataIn);
                        break;
                    case YapDataTypes.DateTime:
                        // The date-time controller is the one controller here built without
                        // YapArgs.
                        DataIn.Type = YapDataTypes.ConfigurationParamsDatetime;
                        new YapDateTimeController(_LogController, _FileName, _DataFileType, _ErrorList).Write(DataListOut, DataIn);
                        break;
                    case YapDataTypes.CountryOfOriginCountry:
                        DataIn.Type = YapDataTypes.YapBraritoCountry;
                        new YapCountryController(_LogController, _FileName, _DataFileType, _ErrorList, _YapArgs).Write(DataListOut, DataIn);
                        break;
                    case YapDataTypes.CountryOfOriginDismantling:
                        DataIn.Type = YapDataTypes.YapBraritoCuttingHall;
                        new YapCuttingHallController(_LogController, _FileName, _DataFileType, _ErrorList, _YapArgs).Write(DataListOut, DataIn);
                        break;
                    case YapDataTypes.CountryOfOriginSlaughter:
                        DataIn.Type = YapDataTypes.SlaughterList;
                        new YapSlaughterHouseController(_LogController, _FileName, _DataFileType, _ErrorList, _YapArgs).Write(DataListOut, DataIn);
                        break;
                    case YapDataTypes.CountryOfOriginRace:
                        DataIn.Type = YapDataTypes.Breeds;
                        new YapBreedController(_LogController, _FileName, _DataFileType, _ErrorList, _YapArgs).Write(DataListOut, DataIn);
                        break;
                    case YapDataTypes.CountryOfOriginCategory:
                        DataIn.Type = YapDataTypes.YapBraritoTraceabilityCategory;
                        new YapCategoryController(_LogController, _FileName, _DataFileType, _ErrorList, _YapArgs).Write(DataListOut, DataIn);
                        break;
                    case YapDataTypes.CountryOfOriginAnimalFaemily:
                        DataIn.Type = YapDataTypes.TraceabilityDataKind;
                        new YapKindController(_LogController, _FileName, _DataFileType, _ErrorList, _YapArgs).Write(DataListOut, DataIn);
                        break;
                    case YapDataTypes.CountryOfOriginType:
                        DataIn.Type = YapDataTypes.TraceabilityTypeList;
                        new YapTypeController(_LogController, _FileName, _DataFileType, _ErrorList, _YapArgs).Write(DataListOut, DataIn);
                        break;
                    case YapDataTypes.CountryOfOriginIdentification:
                        DataIn.Type = YapDataTypes.TraceabilityDataNIZ;
                        new YapNIZController(_LogController, _FileName, _DataFileType, _ErrorList, _YapArgs).Write(DataListOut, DataIn);
                        break;
                    // Play lists, like PLU, get the target device, so their records can depend on
                    // its settings.
                    case YapDataTypes.SpecialRecord:
                        new YapPlayListController(_LogController, _FileName, _DataFileType, _ErrorList, _YapArgs).Write(DataListOut, DataIn, Device);
                        break;
                    // Handled locally, with no type swap: the records come from the barcode
                    // controller's output (see WriteAiCode).
                    case YapDataTypes.AiCode:
                        WriteAiCode(DataListOut, DataIn);
                        break;
                    case YapDataTypes.BarcodeFormat:
                        new YapBarcodeController(_LogController, _FileName, _DataFileType, _ErrorList, _YapArgs).Write(DataListOut, DataIn);
                        break;
                    case YapDataTypes.FlexiBarcode:
                        new YapFlexiBarcodeController(_LogController, _FileName, _DataFileType, _ErrorList, _YapArgs).Write(DataListOut, DataIn);
                        break;
                    case YapDataTypes.CompositeEAN128:
                        new YapMultiBarcodeController(_LogController, _FileName, _DataFileType, _ErrorList, _YapArgs).Write(DataListOut, DataIn);
                        break;
                    // Handled locally and with no type swap. Files that are not YapNET yield
                    // nothing.
                    case YapDataTypes.CommunicatsAdvert:
                        WriteCommunicatsAdvert(DataListOut, DataIn);
                        break;
                    case YapDataTypes.ShortProductName:
                        new YapSecondNameController(_LogController, _FileName, _DataFileType, _ErrorList, _YapArgs).Write(DataListOut, DataIn);
                        break;
                    default:
                        // Nothing has been added to DataListOut at this point. The finally block
                        // still runs before the exception leaves the method.
                        throw new Exception("Nieznany typ danych: " + Type.ToString());
                }
            }
            finally
            {
                // Runs on success and on any exception from a controller, so DataIn always leaves
                // this method with the type it arrived with.
                DataIn.Type = TypDanych;
            }
            return Wynik;
        }

        /// <summary>
        /// Wypełnia plik danych rekordami odczytanymi z wagi (klucze DataListIn: typy danych).
        /// </summary>
        public void ReadData(YapDataTypes Type, Hashtable DataListIn, IYapDataObjectFile DataOut)
        {
            // Unlike WriteData, there is no type swap and no try/finally: DataOut.Type is never
            // touched here. Seven types are accepted.
            switch (Type)
            {
                case YapDataTypes.Pluy:
                    new YapPluController(_LogController, _FileName, _DataFileType, _ErrorList, _YapArgs).Read(DataListIn, DataOut);
                    break;
                case YapDataTypes.PluText:
                    new YapPluTextsController(_LogController, _FileName, _DataFileType, _ErrorList, _YapArgs).Read(DataListIn, DataOut);
                    break;
                case YapDataTypes.Key:
                    new YapPresetKeysController(_LogController, _FileName, _DataFileType, _ErrorList, _YapArgs).Read(DataListIn, DataOut);
                    break;
                case YapDataTypes.KeyImage:
                    new YapPrintFormatController(_LogController, _FileName, _DataFileType, _ErrorList, _YapArgs).Read(DataListIn, DataOut);
                    break;
                // The three status-type requests are served by the image controller and by the two
                // report controllers, not by the data-object controllers used for writing.
                case YapDataTypes.SMFTPCFG_XMLSTATUSAll:
                    new YapImageController(_LogController, _FileName, _DataFileType, _ErrorList, _YapArgs).Read(DataListIn, DataOut);
                    break;
                case YapDataTypes.PluXMLSTATUSAll:
                    new YapRTPlayListController(_LogController, _FileName, _DataFileType, _ErrorList, _YapArgs).Read(DataListIn, DataOut);
                    break;
                case YapDataTypes.SMFTPDEK_XMLSTATUSAll:
                    new YapRTReceiptBufferFileController(_LogController, _FileName, _DataFileType, _ErrorList, _YapArgs).Read(DataListIn, DataOut);
                    break;
                default:
                    // Types that WriteData accepts but that have no read case, such as
                    // BarcodeFormat or AiCode, end here.
                    throw new Exception("Nieznany typ danych: " + Type.ToString());
            }
        }

        #endregion

        #region Prywatne metody

        /// <summary>
        /// Kody AI: rekordy, które kontroler formatów kodów kreskowych tworzy z pól Code128 (Code128Field) kodów pliku.
        /// </summary>
        void WriteAiCode(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn)
        {
            // A private list, so the barcode-format records themselves never reach DataListOut.
            // Only the AI code files attached to their fields are passed on.
            List<YapDigiAbstractFile> BarcodeList = new List<YapDigiAbstractFile>();
            new YapBarcodeController(_LogController, _FileName, _DataFileType, _ErrorList, _YapArgs).Write(BarcodeList, DataIn);
            // Every record the barcode controller returns is cast to YapDigiBarcodeFormatFile by
            // this foreach.
            foreach (YapDigiBarcodeFormatFile Barcode in BarcodeList)
            {
                foreach (YapDigiBarcodeField BarcodeField in Barcode.BarcodeFields)
                {
                    // Fields without an AI code file contribute nothing. The output order follows
                    // the formats, then the fields within each format.
                    if (BarcodeField.AiCodeFile != null)
                    {
                        DataListOut.Add(BarcodeField.AiCodeFile);
                    }
                }
            }
        }

        /// <summary>
        /// Komunikaty reklamowe PLU (IYapNETPlu.Advertisement): rekord tekstu o numerze PLU, bo YapPluController łączy PLU z komunikatem numerem PLU.
        /// </summary>
        void WriteCommunicatsAdvert(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn)
        {
            // Only YapNET files carry PLU advertisements. Any other file returns with DataListOut
            // unchanged and no error.
            if (!(DataIn is IYapNET_File))
            {
                return;
            }
            // Declared outside the try so that the catch can report which PLU was being processed.
            IYapNETPlu PluActual = null;
            try
            {
                foreach (IYapNETPlu Plu in ((IYapNET_File)DataIn).PluList)
                {
                    PluActual = Plu;
                    // PLUs without an advertisement are skipped and produce no text record.
                    if (Plu.Advertisement != null)
                    {
                        YapDigiTextFile Advertisement = new YapDigiTextFile();
                        // The text record is numbered with the PLU number. Example: PLU 15 with an
                        // advertisement yields text record 15 holding that message.
                        Advertisement.TextNumber = Plu.Plu;
                        // Enum.Parse accepts a member name or a numeric string and is
                        // case-sensitive. A font string not defined in YapFontSizeTypes throws
                        // ArgumentException, and a null one throws ArgumentNullException; both
                        // land in the catch below.
                        Advertisement.TextNames.Add(new YapDigiDeviceString(Plu.Advertisement.Text, (YapFontSizeTypes)Enum.Parse(typeof(YapFontSizeTypes), Plu.Advertisement.Font)));
                        DataListOut.Add(Advertisement);
                    }
                }
            }
            catch (Exception ex)
            {
                // One failure ends the loop. Records already added for earlier PLUs stay in
                // DataListOut, later PLUs get none, and nothing is rethrown. If enumeration fails
                // before the first PLU, the PLU part of the message is empty.
                _ErrorList.Add("Błąd generowania listy komunikatów reklamowych: " + ex.Message + " PLU: " + (PluActual != null ? PluActual.Plu.ToString() : ""));
            }
        }

        #endregion
    }
}
