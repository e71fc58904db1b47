/*
 * Holds one label print format: the label type it belongs to, a name, and page width, height, gap,
 * back feed and pre-print distance as doubles. It also holds a flag that switches back feed on or
 * off, and the list of print fields placed on the label.
 */
using System;
using System.Collections.Generic;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Rekord formatu wydruku (etykiety).
    /// </summary>
    [Serializable]
    public class YapDigiPrintFormatFile : YapDigiAbstractFile
    {
        #region Konstruktory

        public YapDigiPrintFormatFile()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        /// <summary>
        /// A new record has LabelType Unknown, the value at 0.
        /// </summary>
        public YapLabelTypes LabelType { get; set; }

        public string Name { get; set; } = "";

        public double PrintFormatWidth { get; set; }

        public double PrintFormatHeight { get; set; }

        public double GAP { get; set; }

        public double BackFeed { get; set; }

        public bool UseBackFeed { get; set; }

        public double PrePrint { get; set; }

        public List<CustomDataTypes.YapDigiPrintFormatField.YapDigiPrintFormatField> Fields { get; set; } = new List<CustomDataTypes.YapDigiPrintFormatField.YapDigiPrintFormatField>();

        #endregion
    }
}
