/*
 * Declares one row of a play-list playback report: the log and scale numbers, when it was logged,
 * the screen and file shown, a count, a duration, and a result number.
 */
using System;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Raporty.Items
{
    /// <summary>
    /// Pozycja raportu odtwarzania play listy.
    /// </summary>
    public interface IYapNetRTPlayListItemLogFileItem
    {
        int LogNumber { get; set; }

        int ScaleNumber { get; set; }

        DateTime LogDateTime { get; set; }

        int Screen { get; set; }

        string FileName { get; set; }

        int Count { get; set; }

        int Duration { get; set; }

        int Result { get; set; }
    }
}
