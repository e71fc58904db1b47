/*
 * Holds one barcode format record as serializable data: its number, a device-string name, the
 * barcode type and the ordered list of barcode fields. The list starts empty, so fields can be
 * added without creating it.
 */
using System;
using System.Collections.Generic;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Rekord formatu kodu kreskowego.
    /// </summary>
    [Serializable]
    public class YapDigiBarcodeFormatFile : YapDigiAbstractFile
    {
        #region Konstruktory

        public YapDigiBarcodeFormatFile()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public int BarcodeNumber { get; set; }

        public YapDigiDeviceString BarcodeName { get; set; }

        public YapBarcodeTypes BarcodeType { get; set; }

        public List<YapDigiBarcodeField> BarcodeFields { get; set; } = new List<YapDigiBarcodeField>();

        #endregion
    }
}
