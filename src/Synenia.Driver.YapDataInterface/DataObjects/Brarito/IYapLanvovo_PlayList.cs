/*
 * Declares the play list of one Brarito scale, identified by DeviceID. Its entries are split into
 * a full-screen list and a context-screen list of the same item type.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects.Brarito.Items;

namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito
{
    /// <summary>
    /// Play lista Brarito jednej wagi.
    /// </summary>
    public interface IYapLanvovo_PlayList
    {
        string DeviceID { get; set; }

        List<IYapLanvovo_PlayListScreenItem> FullScreenPlayList { get; set; }

        List<IYapLanvovo_PlayListScreenItem> ContextScreenPlayList { get; set; }
    }
}
