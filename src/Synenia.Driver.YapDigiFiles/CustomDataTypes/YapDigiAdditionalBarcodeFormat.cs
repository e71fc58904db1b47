/*
 * Holds one extra PLU barcode: its kind and number, plus an EAN-13 part made of data text, format
 * and right-side content.
 */
using System;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiFiles.CustomDataTypes
{
    /// <summary>
    /// Dodatkowy format kodu kreskowego PLU.
    /// </summary>
    [Serializable]
    public class YapDigiAdditionalBarcodeFormat
    {
        #region Konstruktory

        public YapDigiAdditionalBarcodeFormat()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public YapBarcodeTypes BarcodeType { get; set; }

        public int BarcodeNumber { get; set; }

        public string EAN13Data { get; set; } = "";

        /// <summary>
        /// Defaults to 0, which YapBarcodeFormatTypes does not name; its only named values are 1
        /// and 19.
        /// </summary>
        public YapBarcodeFormatTypes EAN13Type { get; set; }

        /// <summary>
        /// Defaults to 0, which is TotalPrice.
        /// </summary>
        public YapBarcodeRightSideTypes EAN13RightSide { get; set; }

        #endregion
    }
}
