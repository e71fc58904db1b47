/*
 * Holds one traceability slaughterhouse record: a number, a device-string name that stays null
 * until set, and LinkedSlaughterhouseCountry, kept as a plain int rather than an object.
 */
using System;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Rekord rzeźni (identyfikowalność).
    /// </summary>
    [Serializable]
    public class YapDigiSlaughterhouseFile : YapDigiAbstractFile
    {
        #region Konstruktory

        public YapDigiSlaughterhouseFile()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public int SlaughterhouseNumber { get; set; }

        public YapDigiDeviceString SlaughterhouseName { get; set; }

        public int LinkedSlaughterhouseCountry { get; set; }

        #endregion
    }
}
