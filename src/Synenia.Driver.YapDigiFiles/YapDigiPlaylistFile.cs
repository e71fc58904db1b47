/*
 * Holds one play list entry: the list number and name, the entry's file number, HTML and video
 * file names that start empty, start and end times, and a delay. Start and end hold
 * DateTime.MinValue until set.
 */
using System;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Rekord pozycji play listy.
    /// </summary>
    [Serializable]
    public class YapDigiPlaylistFile : YapDigiAbstractFile
    {
        #region Konstruktory

        public YapDigiPlaylistFile()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public int PlaylistNumber { get; set; }

        public string PlaylistName { get; set; } = "";

        public int FileNumber { get; set; }

        public string HtmlFile { get; set; } = "";

        public string VideoFile { get; set; } = "";

        public DateTime StartDateTime { get; set; }

        public DateTime EndDateTime { get; set; }

        public int Delay { get; set; }

        #endregion
    }
}
