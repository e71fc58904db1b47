/*
 * Concrete per-scale Brarito play list. DeviceID starts empty, and the two screen lists start as
 * separate empty instances, so adding an entry to one does not touch the other.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects.Brarito.Items;

namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito
{
    /// <summary>
    /// Play lista Brarito jednej wagi.
    /// </summary>
    public class YapLanvovo_PlayList : IYapLanvovo_PlayList
    {
        #region Konstruktory

        public YapLanvovo_PlayList()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public string DeviceID { get; set; } = "";

        public List<IYapLanvovo_PlayListScreenItem> FullScreenPlayList { get; set; } = new List<IYapLanvovo_PlayListScreenItem>();

        public List<IYapLanvovo_PlayListScreenItem> ContextScreenPlayList { get; set; } = new List<IYapLanvovo_PlayListScreenItem>();

        #endregion
    }
}
