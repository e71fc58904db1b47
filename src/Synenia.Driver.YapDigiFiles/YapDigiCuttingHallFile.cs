/*
 * Holds one traceability cutting-hall record: a number, a device-string name that stays null until
 * set, and LinkedCuttingHallCountry, kept as a plain int rather than as an object reference.
 */
using System;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Rekord miejsca rozbioru (identyfikowalność).
    /// </summary>
    [Serializable]
    public class YapDigiCuttingHallFile : YapDigiAbstractFile
    {
        #region Konstruktory

        public YapDigiCuttingHallFile()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public int CuttingHallNumber { get; set; }

        public YapDigiDeviceString CuttingHallName { get; set; }

        public int LinkedCuttingHallCountry { get; set; }

        #endregion
    }
}
