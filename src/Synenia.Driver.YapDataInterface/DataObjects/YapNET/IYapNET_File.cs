/*
 * Declares the full content of a YapNET data file, extending IYapDataObjectFile. It holds the
 * devices, the data type to clear, and lists of PLUs, PLU texts, preset keys, images, labels,
 * barcodes, flexi barcodes, shop names and second names. It also holds the config parameters,
 * traceability records and play-list entries.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;
using Synenia.Driver.YapDataInterface.Enums;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    /// <summary>
    /// Plik danych YapNET.
    /// </summary>
    public interface IYapNET_File : IYapDataObjectFile
    {
        List<IYapNETDevice> DeviceList { get; set; }

        /// <summary>Typ danych do skasowania (DeleteAll).</summary>
        YapDataTypes ClearDataType { get; set; }

        List<IYapNETPlu> PluList { get; set; }

        List<IYapNETPluTexts> PluTextsList { get; set; }

        List<IYapNETPresetKey> PresetKeyList { get; set; }

        List<IYapNETImageItem> ImageList { get; set; }

        List<IYapNETLabel> LabelList { get; set; }

        List<IYapNETBarcode> BarCodeList { get; set; }

        List<IYapNETFlexiBarcode> FlexiBarcodeList { get; set; }

        List<IYapNETShopName> ShopNameList { get; set; }

        List<IYapNETSecondName> SecondNameList { get; set; }

        IYapNETConfigParams ConfigParams { get; set; }

        List<IYapNETTraceabilityItem> TraceabilityList { get; set; }

        List<IYapNETPlayList> PlayList { get; set; }

        /// <summary>Raport odczytany z wagi (YapNETRTPlayListLogFile albo YapNETRTReceiptBufferFile).</summary>
        object ReportData { get; set; }
    }
}
