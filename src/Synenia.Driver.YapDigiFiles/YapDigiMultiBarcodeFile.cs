/*
 * Holds one multibarcode record: its number, two int links to other records, the SM-120 barcode
 * and multibarcode kinds, and a data string that starts empty.
 */
using System;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Rekord multibarcode.
    /// </summary>
    [Serializable]
    public class YapDigiMultiBarcodeFile : YapDigiAbstractFile
    {
        #region Konstruktory

        public YapDigiMultiBarcodeFile()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public int BarcodeNumber { get; set; }

        public int Link2DBarcodeText { get; set; }

        public int LinkDynamicBarcode { get; set; }

        /// <summary>
        /// Both SM-120 enums have a single member, at 0, so a new record already holds MULTIBARCODE
        /// and EAN128.
        /// </summary>
        public YapSm120BarcodeTypes YapSm120BarcodeType { get; set; }

        public YapSm120MultiBarcodeTypes YapSm120MultiBarcodeTypes { get; set; }

        public string Data { get; set; } = "";

        #endregion
    }
}
