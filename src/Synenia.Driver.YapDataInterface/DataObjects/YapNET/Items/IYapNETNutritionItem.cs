/*
 * Declares one nutrition row of a PLU: a key, a custom name, an amount with its unit, and a
 * percentage.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items
{
    /// <summary>
    /// Pozycja wartości odżywczych PLU.
    /// </summary>
    public interface IYapNETNutritionItem
    {
        string Key { get; set; }

        string CustomName { get; set; }

        double Quantity { get; set; }

        string QuantityUnit { get; set; }

        double Percentage { get; set; }
    }
}
