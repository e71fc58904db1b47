/*
 * Implements a nutrition row with no logic. Key, CustomName and QuantityUnit start empty, while
 * Quantity and Percentage start at 0.0 until a value is assigned.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items
{
    /// <summary>
    /// Pozycja wartości odżywczych PLU.
    /// </summary>
    public class YapNETNutritionItem : IYapNETNutritionItem
    {
        #region Konstruktory

        public YapNETNutritionItem()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public string Key { get; set; } = "";

        public string CustomName { get; set; } = "";

        public double Quantity { get; set; }

        public string QuantityUnit { get; set; } = "";

        public double Percentage { get; set; }

        #endregion
    }
}
