/*
 * Links one barcode format field to an AI code through a linked number, a status and the AI code
 * file object.
 */
using System;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;

namespace Synenia.Driver.YapDigiFiles.CustomDataTypes
{
    /// <summary>
    /// Pole formatu kodu kreskowego.
    /// </summary>
    [Serializable]
    public class YapDigiBarcodeField
    {
        #region Konstruktory

        public YapDigiBarcodeField()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public int AICodeLinkedNumber { get; set; }

        /// <summary>
        /// The status enum declares no names, so values are raw numbers.
        /// </summary>
        public YapBarcodeFieldStatusTypes StatusField { get; set; }

        /// <summary>
        /// No initializer, so this is null until assigned.
        /// </summary>
        public YapDigiAICodeFile AiCodeFile { get; set; }

        #endregion
    }
}
