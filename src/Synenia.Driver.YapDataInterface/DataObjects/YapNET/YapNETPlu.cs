/*
 * Holds all data for one PLU: price, tare, dates, label and barcode formats, texts, images,
 * nutrition and temperature data, and links to second-name and shop-name records. The constructor
 * fills the ten-slot image array. Advertisement, SecondName, ShopName, SellByTime and the bitmap
 * have no initializer and stay null until set. YapDaneRefleksja treats Bitmap and DateTime members
 * as plain values, storing the bitmap as base64 PNG and dates as yyyy-MM-dd HH:mm:ss.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;
using Synenia.Driver.YapDataInterface.Enums;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    /// <summary>
    /// PLU pliku YapNET.
    /// </summary>
    public class YapNETPlu : IYapNETPlu
    {
        #region Konstruktory

        public YapNETPlu()
        {
            // Property initializers run before this body, so Image is already a ten-element array
            // of nulls here. Each slot gets its own YapNETImageItem. A fixed-size list filled
            // through DodajDoListy then overwrites slots 0 to 9 and throws on an eleventh item.
            for (int i = 0; i < Image.Length; i++)
            {
                Image[i] = new YapNETImageItem();
            }
        }

        #endregion

        #region Publiczne składowe obiektu

        public int Plu { get; set; }

        public bool IsWeighted { get; set; }

        public bool Delete { get; set; }

        public int Tare { get; set; }

        public int Price { get; set; }

        public string EAN { get; set; } = "";

        public YapBarcodeRightSideContentType BarcodeRightSideContent { get; set; }

        public int SellByDate { get; set; }

        /// <summary>
        /// Nullable, so a field of only spaces reads as null, while an empty field leaves the
        /// current value.
        /// </summary>
        public DateTime? SellByTime { get; set; }

        public int UsedByDate { get; set; }

        public int PackedDate { get; set; }

        /// <summary>
        /// Not nullable, so it starts at DateTime.MinValue and blank file text cannot clear it.
        /// </summary>
        public DateTime PackedTime { get; set; }

        public int Quantity { get; set; }

        public int TraceabilityNumber { get; set; }

        public int ProductionPlaceNumber { get; set; }

        public string Label1Format { get; set; } = "";

        public string Label2Format { get; set; } = "";

        public string LabelSubTotalFormat { get; set; } = "";

        public string LabelGrandTotalFormat { get; set; } = "";

        public string Labeler { get; set; } = "";

        public string BarcodeFormat { get; set; } = "";

        public string QuantitySymbol { get; set; } = "";

        public bool Traceability { get; set; }

        public int Group { get; set; }

        public List<IYapDataTextAndFont> CommodityTexts { get; set; } = new List<IYapDataTextAndFont>();

        public List<IYapDataTextAndFont> Ingredients { get; set; } = new List<IYapDataTextAndFont>();

        public List<IYapDataTextAndFont> SpecialMessages { get; set; } = new List<IYapDataTextAndFont>();

        public IYapNETImageItem[] Image { get; set; } = new IYapNETImageItem[10];

        public string ImagePCScale { get; set; } = "";

        public Bitmap ImagePCScaleBitmap { get; set; }

        public string VideoFileNamePCScale { get; set; } = "";

        public string HtmlFileNamePCScale { get; set; } = "";

        public int FreeCode { get; set; }

        public int WeightMax { get; set; }

        public int WeightMin { get; set; }

        public List<IYapNETNutritionItem> NutritionList { get; set; } = new List<IYapNETNutritionItem>();

        /// <summary>
        /// Starts at -1, and an empty file field leaves it there.
        /// </summary>
        public int PluTextStartIndex { get; set; } = -1;

        public List<IYapNETAdditionalBarcodeFormatsItem> AdditionalBarcodeFormatsList { get; set; } = new List<IYapNETAdditionalBarcodeFormatsItem>();

        public string TemperatureMin { get; set; } = "";

        public string TemperatureMax { get; set; } = "";

        public IYapDataTextAndFont TemperatureText { get; set; } = new YapDataTextAndFont();

        public List<IYapDataTextAndFont> TemperaturesText { get; set; } = new List<IYapDataTextAndFont>();

        public IYapDataTextAndFont Advertisement { get; set; }

        public IYapNETSecondName SecondName { get; set; }

        public IYapNETShopName ShopName { get; set; }

        #endregion
    }
}
