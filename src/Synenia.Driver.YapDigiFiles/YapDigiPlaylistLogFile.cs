/*
 * Holds one play list playback report line: a log number, the scale number, the time, the screen,
 * the name of the file played, and the count, duration and result ints reported for it.
 */
using System;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Rekord raportu odtwarzania play listy.
    /// </summary>
    [Serializable]
    public class YapDigiPlaylistLogFile : YapDigiAbstractFile
    {
        #region Konstruktory

        public YapDigiPlaylistLogFile()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public int LogNumber { get; set; }

        public int ScaleNumber { get; set; }

        public DateTime LogDateTime { get; set; }

        public int Screen { get; set; }

        public string FileName { get; set; } = "";

        public int Count { get; set; }

        public int Duration { get; set; }

        public int Result { get; set; }

        #endregion
    }
}
