/*
 * Declares one cutting hall of a traceability record: the hall text, its country text, and the
 * country as an integer ID.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items
{
    /// <summary>
    /// Miejsce rozbioru z krajem.
    /// </summary>
    public interface IYapNETCuttingHallsItem
    {
        IYapDataTextAndFont CuttingHall { get; set; }

        IYapDataTextAndFont Country { get; set; }

        int CountryID { get; set; }
    }
}
