/*
 * Carries one Brarito play list entry exactly as its caller sets it. Strings start empty, and
 * FileNumber and Delay start at 0.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito.Items
{
    /// <summary>
    /// Pozycja play listy ekranu Brarito.
    /// </summary>
    public class YapLanvovo_PlayListScreenItem : IYapLanvovo_PlayListScreenItem
    {
        #region Konstruktory

        public YapLanvovo_PlayListScreenItem()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public int FileNumber { get; set; }

        public string HtmlFile { get; set; } = "";

        public string VideoFile { get; set; } = "";

        /// <summary>
        /// Start and end times are plain strings kept as given: nothing here parses or checks them.
        /// </summary>
        public string StartDateTime { get; set; } = "";

        public string EndDateTime { get; set; } = "";

        public int Delay { get; set; }

        #endregion
    }
}
