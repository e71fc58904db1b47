/*
 * Declares the settings of one YapNET PLU: price, tare and weighing flag, barcode and EAN data,
 * sell-by, use-by and packed dates, label and labeler names, texts with fonts, pictures, nutrition
 * values, extra barcode formats, temperatures, and an optional advertisement, second name and shop
 * name. Many choices are passed as enum names inside strings rather than as enum values, so the
 * compiler cannot check them against the enums.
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
    public interface IYapNETPlu
    {
        int Plu { get; set; }

        bool IsWeighted { get; set; }

        bool Delete { get; set; }

        int Tare { get; set; }

        int Price { get; set; }

        string EAN { get; set; }

        YapBarcodeRightSideContentType BarcodeRightSideContent { get; set; }

        int SellByDate { get; set; }

        /// <summary>
        /// Unlike PackedTime, this time is nullable, so it can be left unset.
        /// </summary>
        DateTime? SellByTime { get; set; }

        int UsedByDate { get; set; }

        int PackedDate { get; set; }

        DateTime PackedTime { get; set; }

        int Quantity { get; set; }

        int TraceabilityNumber { get; set; }

        int ProductionPlaceNumber { get; set; }

        /// <summary>Nazwa YapLabelTypes; pusty: bez etykiety.</summary>
        string Label1Format { get; set; }

        string Label2Format { get; set; }

        string LabelSubTotalFormat { get; set; }

        string LabelGrandTotalFormat { get; set; }

        /// <summary>Nazwa YapDPSLabelerTypes; pusty: domyślny.</summary>
        string Labeler { get; set; }

        /// <summary>Numer albo nazwa YapBarcodeFormatTypes.</summary>
        string BarcodeFormat { get; set; }

        /// <summary>Nazwa YapQuantitySymbolTypes.</summary>
        string QuantitySymbol { get; set; }

        bool Traceability { get; set; }

        int Group { get; set; }

        /// <summary>
        /// CommodityTexts, Ingredients and SpecialMessages are each lists of text lines, and every
        /// line carries its own font.
        /// </summary>
        List<IYapDataTextAndFont> CommodityTexts { get; set; }

        List<IYapDataTextAndFont> Ingredients { get; set; }

        List<IYapDataTextAndFont> SpecialMessages { get; set; }

        /// <summary>Dziesięć obrazków PLU (Numer 0: brak).</summary>
        IYapNETImageItem[] Image { get; set; }

        /// <summary>Plik obrazka PC Scale.</summary>
        string ImagePCScale { get; set; }

        Bitmap ImagePCScaleBitmap { get; set; }

        string VideoFileNamePCScale { get; set; }

        string HtmlFileNamePCScale { get; set; }

        int FreeCode { get; set; }

        int WeightMax { get; set; }

        int WeightMin { get; set; }

        List<IYapNETNutritionItem> NutritionList { get; set; }

        /// <summary>Numer pierwszego z 20 tekstów PLU; -1: brak.</summary>
        int PluTextStartIndex { get; set; }

        /// <summary>
        /// A PLU may carry several extra barcode formats besides its main EAN and BarcodeFormat.
        /// </summary>
        List<IYapNETAdditionalBarcodeFormatsItem> AdditionalBarcodeFormatsList { get; set; }

        string TemperatureMin { get; set; }

        string TemperatureMax { get; set; }

        /// <summary>
        /// A single temperature text and a list of temperature lines sit beside the minimum and
        /// maximum values, which are strings.
        /// </summary>
        IYapDataTextAndFont TemperatureText { get; set; }

        List<IYapDataTextAndFont> TemperaturesText { get; set; }

        /// <summary>Komunikat reklamowy PLU; null: brak.</summary>
        IYapDataTextAndFont Advertisement { get; set; }

        /// <summary>Druga nazwa PLU; null: brak.</summary>
        IYapNETSecondName SecondName { get; set; }

        /// <summary>Nazwa sklepu PLU; null: brak.</summary>
        IYapNETShopName ShopName { get; set; }
    }
}
