/*
 * Describes one play-list entry: playlist and file numbers, a name, the HTML and video files to
 * show, start and end date-times, and a delay. The date-times are plain strings, so no date
 * parsing applies to them.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    /// <summary>
    /// Pozycja play listy pliku YapNET.
    /// </summary>
    public class YapNETPlayList : IYapNETPlayList
    {
        #region Konstruktory

        public YapNETPlayList()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public int PlaylistNumber { get; set; }

        public string Name { get; set; } = "";

        public int FileNumber { get; set; }

        public string HtmlFile { get; set; } = "";

        public string VideoFile { get; set; } = "";

        public string StartDateTime { get; set; } = "";

        public string EndDateTime { get; set; } = "";

        public int Delay { get; set; }

        #endregion
    }
}
