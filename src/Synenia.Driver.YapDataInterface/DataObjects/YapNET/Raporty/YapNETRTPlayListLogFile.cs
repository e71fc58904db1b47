/*
 * Holds a play-list playback report read from a scale as a list of log entries. The list starts
 * empty rather than null, so entries can be appended without creating it first.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Raporty.Items;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Raporty
{
    /// <summary>
    /// Raport odtwarzania play listy odczytany z wagi.
    /// </summary>
    public class YapNETRTPlayListLogFile
    {
        #region Konstruktory

        public YapNETRTPlayListLogFile()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public List<IYapNetRTPlayListItemLogFileItem> Items { get; set; } = new List<IYapNetRTPlayListItemLogFileItem>();

        #endregion
    }
}
