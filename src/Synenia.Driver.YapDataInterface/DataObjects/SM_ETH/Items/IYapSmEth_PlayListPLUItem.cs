namespace Synenia.Driver.YapDataInterface.DataObjects.SM_ETH.Items
{
    /// <summary>
    /// Pliki PC Scale przypisane do PLU z play listy.
    /// </summary>
    public interface IYapSmEth_PlayListPLUItem
    {
        /// <summary>
        /// Unlike the Brarito item, this holds no PLU list, because the PLU is the key in
        /// PlayListForPlu.
        /// </summary>
        string HtmlFile { get; set; }

        string VideoFile { get; set; }
    }
}
