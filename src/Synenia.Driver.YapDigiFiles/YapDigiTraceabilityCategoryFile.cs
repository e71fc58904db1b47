/*
 * Holds one traceability category record: a category number and a device-string name that stays
 * null until it is set.
 */
using System;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Rekord kategorii (identyfikowalność).
    /// </summary>
    [Serializable]
    public class YapDigiTraceabilityCategoryFile : YapDigiAbstractFile
    {
        #region Konstruktory

        public YapDigiTraceabilityCategoryFile()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public int CategoryNumber { get; set; }

        public YapDigiDeviceString CategoryName { get; set; }

        #endregion
    }
}
