/*
 * Holds one traceability country record: a number, a country code string that starts empty, and a
 * device-string name that stays null until it is set.
 */
using System;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Rekord kraju (identyfikowalność).
    /// </summary>
    [Serializable]
    public class YapDigiCountryFile : YapDigiAbstractFile
    {
        #region Konstruktory

        public YapDigiCountryFile()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public int CountryNumber { get; set; }

        public string CountryCode { get; set; } = "";

        public YapDigiDeviceString CountryName { get; set; }

        #endregion
    }
}
