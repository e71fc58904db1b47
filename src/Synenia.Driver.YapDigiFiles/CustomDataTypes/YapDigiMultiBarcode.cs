/*
 * Holds one multibarcode entry for a PLU: its type, symbol code and data text.
 */
using System;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;

namespace Synenia.Driver.YapDigiFiles.CustomDataTypes
{
    /// <summary>
    /// Multibarcode PLU.
    /// </summary>
    [Serializable]
    public class YapDigiMultiBarcode
    {
        #region Konstruktory

        public YapDigiMultiBarcode()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        /// <summary>
        /// Type and Code default to GS1_128 and Code128, the only names their enums declare.
        /// </summary>
        public YapMultiBarcodeTypes Type { get; set; }

        public YapMultiBarcodeCodes Code { get; set; }

        public string Data { get; set; } = "";

        #endregion
    }
}
