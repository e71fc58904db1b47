/*
 * Holds one PLU record as serializable data: price, tare, weights and dates as ints, barcode and
 * label settings as enums, text blocks as lists of device strings, and links to other records as
 * numbers. Links such as nutrition, texts, traceability and advertisement are plain ints naming
 * another record's number. For nutrition there is also an object slot, Nutritions, that can hold
 * the linked record itself. Every list and the Images array start empty or zeroed, so a new record
 * needs no null checks on them. Object fields such as Discount and MultiBarcode1 stay null until
 * set.
 */
using System;
using System.Collections.Generic;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Rekord PLU.
    /// </summary>
    [Serializable]
    public class YapDigiPluFile : YapDigiAbstractFile
    {
        #region Konstruktory

        public YapDigiPluFile()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public int PLUNumber { get; set; }

        public bool IsWeighted { get; set; }

        public bool FlagForDeleting { get; set; }

        public int PLUTare { get; set; }

        public int UnitPrice { get; set; }

        public string EANData { get; set; } = "";

        public YapBarcodeRightSideTypes BarcodeRightSide { get; set; }

        public YapBarcodeFormatTypes BarcodeFormat { get; set; }

        public int SellByDate { get; set; }

        /// <summary>
        /// SellByTime and PackedTime are nullable, so a missing time is null rather than
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? SellByTime { get; set; }

        public int UsedByDate { get; set; }

        public int PackedDate { get; set; }

        public bool PackedTimeEnabled { get; set; }

        public DateTime? PackedTime { get; set; }

        public int Quantity { get; set; }

        /// <summary>
        /// Defaults to KgUnit, the member at 0.
        /// </summary>
        public YapQuantitySymbolTypes QuantitySymbolType { get; set; }

        public int TraceabilityNumber { get; set; }

        public int ProductionPlaceNumber { get; set; }

        /// <summary>
        /// All four label formats default to YapLabelTypes.Unknown, the member at 0, until set.
        /// </summary>
        public YapLabelTypes Label1Format { get; set; }

        public YapLabelTypes Label2Format { get; set; }

        public YapLabelTypes LabelSubTotalFormat { get; set; }

        public YapLabelTypes LabelGrandTotalFormat { get; set; }

        public YapDPSLabelerTypes Labeler { get; set; }

        public bool BeefLabeling { get; set; }

        public int MainGroupCode { get; set; }

        public int FreeCode { get; set; }

        public int MaxWeight { get; set; }

        public int MinWeight { get; set; }

        public List<YapDigiDeviceString> CommodityTexts { get; set; } = new List<YapDigiDeviceString>();

        public List<YapDigiDeviceString> Ingredients { get; set; } = new List<YapDigiDeviceString>();

        public List<YapDigiDeviceString> SpecialMessages { get; set; } = new List<YapDigiDeviceString>();

        public List<YapDigiDeviceString> StorageTemperatureTexts { get; set; } = new List<YapDigiDeviceString>();

        public int StorageTemperatureFirstLimit { get; set; }

        public int StorageTemperatureSecondLimit { get; set; }

        /// <summary>Numery obrazków (10 pozycji).</summary>
        public int[] Images { get; set; } = new int[10];

        public int ImageNumberPCScale { get; set; }

        public string HtmlFileNamePCScale { get; set; } = "";

        public string VideoFileNamePCScale { get; set; } = "";

        public int LinkedNutritionNumber { get; set; }

        public YapDigiNutritionFile Nutritions { get; set; }

        /// <summary>
        /// LinkedTexts and LinkedSecondTexts hold record numbers as a List, so they keep their
        /// order and accept duplicates.
        /// </summary>
        public List<int> LinkedTexts { get; set; } = new List<int>();

        public List<YapDigiAdditionalBarcodeFormat> AdditionalBarcodeFormats { get; set; } = new List<YapDigiAdditionalBarcodeFormat>();

        public int LinkedAdvertisementNumber { get; set; }

        public List<int> LinkedSecondTexts { get; set; } = new List<int>();

        public int ShopCode { get; set; }

        public YapDigiDiscount Discount { get; set; }

        public YapDigiMultiBarcode MultiBarcode1 { get; set; }

        #endregion
    }
}
