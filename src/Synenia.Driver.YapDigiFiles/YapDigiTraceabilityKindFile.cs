/*
 * Holds one traceability kind record: a kind number and a device-string name that stays null until
 * set.
 */
using System;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Rekord gatunku (identyfikowalność).
    /// </summary>
    [Serializable]
    public class YapDigiTraceabilityKindFile : YapDigiAbstractFile
    {
        #region Konstruktory

        public YapDigiTraceabilityKindFile()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public int KindNumber { get; set; }

        public YapDigiDeviceString KindName { get; set; }

        #endregion
    }
}
