/*
 * Describes one field of a print format (label): its position and size, rotation, which named
 * field it shows, font and text-layout options, and its image, text and barcode references. It
 * holds data only.
 */
using System;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;

namespace Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField
{
    /// <summary>
    /// Pole formatu wydruku (etykiety).
    /// </summary>
    [Serializable]
    public class YapDigiPrintFormatField
    {
        #region Konstruktory

        public YapDigiPrintFormatField()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        /// <summary>
        /// Angle defaults to Angle0 and Fieldname to Text1, the first names of their enums.
        /// </summary>
        public YapAngleTypes Angle { get; set; }

        public YapFieldNames Fieldname { get; set; }

        /// <summary>
        /// Defaults to S1, the first YapFontSizeTypes name.
        /// </summary>
        public YapFontSizeTypes CharacterSize { get; set; }

        /// <summary>
        /// Size and position are doubles with no unit fixed here.
        /// </summary>
        public double Height { get; set; }

        public double Width { get; set; }

        public double X { get; set; }

        public double Y { get; set; }

        /// <summary>
        /// Status, BarcodeSegments, BarcodeSize and FontPriority use enums that declare no names,
        /// so they carry raw numbers.
        /// </summary>
        public YapStatusTypes Status { get; set; }

        public int ThicknessFrame { get; set; }

        public int CharSeparator { get; set; }

        public int WordWrap { get; set; }

        /// <summary>
        /// These flags default to false.
        /// </summary>
        public bool PrintCharSeparatorAtLineEnd { get; set; }

        public bool IgnoreLinefeed { get; set; }

        public int ImageNumber { get; set; }

        public int NumberDigits { get; set; }

        public int TextNumber { get; set; }

        /// <summary>
        /// No initializer, so this is null until assigned.
        /// </summary>
        public YapDigiTextFile TextFile { get; set; }

        public YapBarcodeSegmentTypes BarcodeSegments { get; set; }

        public YapBarcodeSizes BarcodeSize { get; set; }

        public int CharMargin { get; set; }

        public int LineMargin { get; set; }

        public YapFieldFontPriority FontPriority { get; set; }

        public bool Linerless { get; set; }

        #endregion
    }
}
