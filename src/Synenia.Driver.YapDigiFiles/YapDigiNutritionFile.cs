/*
 * Holds one nutrition table record: its number and a list of nutrition fields that starts empty. A
 * PLU record can carry this object in its Nutritions property, as well as the number in
 * LinkedNutritionNumber.
 */
using System;
using System.Collections.Generic;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Rekord tabeli wartości odżywczych.
    /// </summary>
    [Serializable]
    public class YapDigiNutritionFile : YapDigiAbstractFile
    {
        #region Konstruktory

        public YapDigiNutritionFile()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public int NutritionNumber { get; set; }

        public List<YapDigiNutritionField> Fields { get; set; } = new List<YapDigiNutritionField>();

        #endregion
    }
}
