/*
 * Holds one AI code record as serializable data: a number, a device-string name, a head field and
 * a list of further fields, on top of the record number and corruption state from the shared base.
 */
using System;
using System.Collections.Generic;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Rekord kodu AI.
    /// </summary>
    [Serializable]
    public class YapDigiAICodeFile : YapDigiAbstractFile
    {
        #region Konstruktory

        public YapDigiAICodeFile()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public int AICodeNumber { get; set; }

        public YapDigiDeviceString AICodeName { get; set; }

        public YapDigiAICodeField AICode { get; set; }

        /// <summary>
        /// Starts as an empty list, so fields can be added without creating it.
        /// </summary>
        public List<YapDigiAICodeField> AICodeFields { get; set; } = new List<YapDigiAICodeField>();

        #endregion
    }
}
