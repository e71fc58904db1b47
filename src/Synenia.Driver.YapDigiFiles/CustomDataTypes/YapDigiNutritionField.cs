/*
 * Holds one row of a nutrition table: a field name, a custom name, a numeric value with its unit
 * symbol, and a percentage.
 */
using System;

namespace Synenia.Driver.YapDigiFiles.CustomDataTypes
{
    /// <summary>
    /// Pole tabeli wartości odżywczych.
    /// </summary>
    [Serializable]
    public class YapDigiNutritionField
    {
        #region Konstruktory

        public YapDigiNutritionField()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public string CustomFieldName { get; set; } = "";

        public string FieldName { get; set; } = "";

        /// <summary>
        /// Numbers default to 0 and strings to empty, so an unset row has empty names and zero
        /// values.
        /// </summary>
        public double NumericValue { get; set; }

        public string NumericValueUnitSymbol { get; set; } = "";

        public double PercentageValue { get; set; }

        #endregion
    }
}
