/*
 * Declares one field placed on a YapNET label: which field it is, its font, alignment and angle,
 * position and frame as doubles, status, text wrapping and separator settings, picture and
 * digit-count strings, its own text lines, barcode segment and size, margins, font priority and a
 * linerless flag.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.Enums;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items
{
    /// <summary>
    /// Pole etykiety pliku YapNET.
    /// </summary>
    public interface IYapNETLabelItem
    {
        /// <summary>Nazwa YapFieldNames.</summary>
        string FieldName { get; set; }

        /// <summary>Nazwa YapFontSizeTypes.</summary>
        string Font { get; set; }

        string Alignment { get; set; }

        /// <summary>0, 90, 180 albo 270.</summary>
        int Angle { get; set; }

        double X { get; set; }

        double Y { get; set; }

        double FrameWidth { get; set; }

        double FrameHeight { get; set; }

        int FrameBorder { get; set; }

        /// <summary>Nazwa YapStatusTypes.</summary>
        string Status { get; set; }

        int CharSeparator { get; set; }

        int WordWrap { get; set; }

        bool PrintCharSeparatorAtLineEnd { get; set; }

        bool IgnoreLinefeed { get; set; }

        string ImageNumber { get; set; }

        string NumberOfDigits { get; set; }

        /// <summary>
        /// Holds the field's own text lines, each with its own font, next to the single Font name
        /// above.
        /// </summary>
        List<IYapDataTextAndFont> TextList { get; set; }

        YapBarcodeSegmentTypes BarcodeSegmentType { get; set; }

        YapBarcodeSizesTypes BarcodeSizesType { get; set; }

        int CharMargin { get; set; }

        int LineMargin { get; set; }

        /// <summary>Nazwa YapFieldFontPriority.</summary>
        string FontPriority { get; set; }

        bool Linerless { get; set; }
    }
}
