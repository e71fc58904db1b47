/*
 * Holds one traceability breed record: a breed number and a device-string name that stays null
 * until set.
 */
using System;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Rekord rasy (identyfikowalność).
    /// </summary>
    [Serializable]
    public class YapDigiTraceabilityBreedFile : YapDigiAbstractFile
    {
        #region Konstruktory

        public YapDigiTraceabilityBreedFile()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public int BreedNumber { get; set; }

        public YapDigiDeviceString BreedName { get; set; }

        #endregion
    }
}
