/*
 * Holds one traceability type record: a type number and a device-string name that stays null until
 * set.
 */
using System;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Rekord typu (identyfikowalność).
    /// </summary>
    [Serializable]
    public class YapDigiTraceabilityTypeFile : YapDigiAbstractFile
    {
        #region Konstruktory

        public YapDigiTraceabilityTypeFile()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public int TypeNumber { get; set; }

        public YapDigiDeviceString TypeName { get; set; }

        #endregion
    }
}
