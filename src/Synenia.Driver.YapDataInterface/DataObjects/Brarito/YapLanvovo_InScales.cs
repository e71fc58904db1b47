/*
 * Concrete InScales PLU record with auto-properties only. Text fields, including numeric-looking
 * ones such as NumberDays, are strings that start empty, while UnitPrice and RecordSize start at
 * 0.
 */
using System.Collections.Generic;

namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito
{
    /// <summary>
    /// PLU Brarito InScales.
    /// </summary>
    public class YapLanvovo_InScales : IYapLanvovo_InScales
    {
        #region Konstruktory

        public YapLanvovo_InScales()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public string ItemCode { get; set; } = "";

        public string ItemGroup { get; set; } = "";

        public string ItemName { get; set; } = "";

        public string StdUnitMeasure { get; set; } = "";

        /// <summary>
        /// UpdateType starts empty, which is neither "0" nor "1". By the interface's rule, an unset
        /// record therefore falls into the delete case.
        /// </summary>
        public string UpdateType { get; set; } = "";

        public int UnitPrice { get; set; }

        public string EanCode { get; set; } = "";

        public string NumberDays { get; set; } = "";

        public string TypeLabel { get; set; } = "";

        public List<string> Skladniki { get; set; } = new List<string>();

        public bool Pochodzenie { get; set; }

        public int RecordSize { get; set; }

        #endregion
    }
}
