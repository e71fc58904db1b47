/*
 * Implements a play-list report row with no logic. FileName starts empty, the numbers start at 0,
 * and LogDateTime starts at DateTime.MinValue until it is set.
 */
using System;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Raporty.Items
{
    /// <summary>
    /// Pozycja raportu odtwarzania play listy.
    /// </summary>
    public class YapNetRTPlayListItemLogFileItem : IYapNetRTPlayListItemLogFileItem
    {
        #region Konstruktory

        public YapNetRTPlayListItemLogFileItem()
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
