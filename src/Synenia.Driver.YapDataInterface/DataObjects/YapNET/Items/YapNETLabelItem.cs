/*
 * Implements a label field as plain properties with no logic. Every string starts empty and
 * TextList starts as an empty list, so a new field has no null references. Numbers, flags and the
 * two barcode enums keep their defaults of 0, false and the enum's zero value.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.Enums;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items
{
    /// <summary>
    /// Pole etykiety pliku YapNET.
    /// </summary>
    public class YapNETLabelItem : IYapNETLabelItem
    {
        #region Konstruktory

        public YapNETLabelItem()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public string FieldName { get; set; } = "";

        public string Font { get; set; } = "";

        public string Alignment { get; set; } = "";

        /// <summary>
        /// Angle starts at 0, the first of the four values the interface allows. The auto-property
        /// does not check the range, so any int is kept.
        /// </summary>
        public int Angle { get; set; }

        /// <summary>
        /// Position and frame size are doubles, so fractional coordinates are kept exactly as
        /// given.
        /// </summary>
        public double X { get; set; }

        public double Y { get; set; }

        public double FrameWidth { get; set; }

        public double FrameHeight { get; set; }

        public int FrameBorder { get; set; }

        public string Status { get; set; } = "";

        public int CharSeparator { get; set; }

        public int WordWrap { get; set; }

        public bool PrintCharSeparatorAtLineEnd { get; set; }

        public bool IgnoreLinefeed { get; set; }

        public string ImageNumber { get; set; } = "";

        public string NumberOfDigits { get; set; } = "";

        public List<IYapDataTextAndFont> TextList { get; set; } = new List<IYapDataTextAndFont>();

        public YapBarcodeSegmentTypes BarcodeSegmentType { get; set; }

        public YapBarcodeSizesTypes BarcodeSizesType { get; set; }

        public int CharMargin { get; set; }

        public int LineMargin { get; set; }

        public string FontPriority { get; set; } = "";

        public bool Linerless { get; set; }

        #endregion
    }
}
