namespace Synenia.Driver.YapDataInterface.DataObjects.SM_ETH.Items
{
    /// <summary>
    /// Pliki PC Scale przypisane do PLU z play listy.
    /// </summary>
    public class YapSmEth_PlayListPLUItem : IYapSmEth_PlayListPLUItem
    {
        #region Konstruktory

        public YapSmEth_PlayListPLUItem()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        /// <summary>
        /// Both file names start empty rather than null.
        /// </summary>
        public string HtmlFile { get; set; } = "";

        public string VideoFile { get; set; } = "";

        #endregion
    }
}
