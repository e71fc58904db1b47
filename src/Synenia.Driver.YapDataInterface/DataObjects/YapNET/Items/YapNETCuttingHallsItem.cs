/*
 * Implements a cutting hall entry whose two texts each start as a new YapDataTextAndFont with
 * empty text and font, so a new item can be filled without null checks. CountryID starts at 0.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items
{
    /// <summary>
    /// Miejsce rozbioru z krajem.
    /// </summary>
    public class YapNETCuttingHallsItem : IYapNETCuttingHallsItem
    {
        #region Konstruktory

        public YapNETCuttingHallsItem()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public IYapDataTextAndFont CuttingHall { get; set; } = new YapDataTextAndFont();

        public IYapDataTextAndFont Country { get; set; } = new YapDataTextAndFont();

        public int CountryID { get; set; }

        #endregion
    }
}
