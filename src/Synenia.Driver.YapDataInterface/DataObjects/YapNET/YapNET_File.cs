/*
 * Aggregates everything exchanged in one data file. It holds the command and data type, the input
 * format and target devices. It also holds lists of PLUs, texts, preset keys, images, labels,
 * barcodes, flexi barcodes, shop and second names, traceability items and play-list entries, plus
 * configuration and report data. Every list starts empty and ConfigParams starts as an empty
 * object, so ReportData is the only member that is null by default.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;
using Synenia.Driver.YapDataInterface.Enums;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    /// <summary>
    /// Plik danych YapNET.
    /// </summary>
    public class YapNET_File : IYapNET_File
    {
        #region Konstruktory

        public YapNET_File()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public YapDataActionTypes Polecenie { get; set; }

        public YapDataTypes Type { get; set; }

        /// <summary>
        /// Defaults to YapNETCSV (value 1) rather than the type default NotExist (0).
        /// </summary>
        public YapDataFileTypes DaneInterface { get; set; } = YapDataFileTypes.YapNETCSV;

        public List<IYapNETDevice> DeviceList { get; set; } = new List<IYapNETDevice>();

        public YapDataTypes ClearDataType { get; set; }

        public List<IYapNETPlu> PluList { get; set; } = new List<IYapNETPlu>();

        public List<IYapNETPluTexts> PluTextsList { get; set; } = new List<IYapNETPluTexts>();

        public List<IYapNETPresetKey> PresetKeyList { get; set; } = new List<IYapNETPresetKey>();

        public List<IYapNETImageItem> ImageList { get; set; } = new List<IYapNETImageItem>();

        public List<IYapNETLabel> LabelList { get; set; } = new List<IYapNETLabel>();

        public List<IYapNETBarcode> BarCodeList { get; set; } = new List<IYapNETBarcode>();

        public List<IYapNETFlexiBarcode> FlexiBarcodeList { get; set; } = new List<IYapNETFlexiBarcode>();

        public List<IYapNETShopName> ShopNameList { get; set; } = new List<IYapNETShopName>();

        public List<IYapNETSecondName> SecondNameList { get; set; } = new List<IYapNETSecondName>();

        public IYapNETConfigParams ConfigParams { get; set; } = new YapNETConfigParams();

        public List<IYapNETTraceabilityItem> TraceabilityList { get; set; } = new List<IYapNETTraceabilityItem>();

        public List<IYapNETPlayList> PlayList { get; set; } = new List<IYapNETPlayList>();

        /// <summary>
        /// Typed as object, which YapDaneRefleksja.Rodzaj classifies as Pomijana, so file reading
        /// leaves it as constructed.
        /// </summary>
        public object ReportData { get; set; }

        #endregion
    }
}
