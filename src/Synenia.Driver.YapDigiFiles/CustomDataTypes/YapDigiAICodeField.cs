/*
 * Holds the settings of one AI code field: digit count, source, data type, flag, preset text and
 * size. It is data only, with no logic.
 */
using System;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;

namespace Synenia.Driver.YapDigiFiles.CustomDataTypes
{
    /// <summary>
    /// Pole kodu AI.
    /// </summary>
    [Serializable]
    public class YapDigiAICodeField
    {
        #region Konstruktory

        public YapDigiAICodeField()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public int DataDigits { get; set; }

        /// <summary>
        /// DataSource, DataType and DataSize use enums that declare no names, so they carry raw
        /// numbers and print as numbers.
        /// </summary>
        public YapAICodeDataSourceTypes DataSource { get; set; }

        public YapAICodeDataTypes DataType { get; set; }

        public int DataFlag { get; set; }

        /// <summary>
        /// Starts as an empty string, not null.
        /// </summary>
        public string DataPreset { get; set; } = "";

        public YapAICodeDataSizeTypes DataSize { get; set; }

        #endregion
    }
}
