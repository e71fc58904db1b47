/*
 * Concrete Sm_Eth play list entry with auto-properties only. Strings start empty, and FileNumber
 * and Delay start at 0, so an unset item has a zero-second delay.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.SM_ETH.Items
{
    /// <summary>
    /// Pozycja play listy ekranu Sm_Eth.
    /// </summary>
    public class YapSmEth_PlayListScreenItem : IYapSmEth_PlayListScreenItem
    {
        #region Konstruktory

        public YapSmEth_PlayListScreenItem()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public int FileNumber { get; set; }

        public string HtmlFile { get; set; } = "";

        public string VideoFile { get; set; } = "";

        public string StartDateTime { get; set; } = "";

        public string EndDateTime { get; set; } = "";

        public int Delay { get; set; }

        #endregion
    }
}
