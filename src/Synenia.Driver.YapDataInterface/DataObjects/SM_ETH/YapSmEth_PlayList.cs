/*
 * Concrete Sm_Eth play list holding full-screen and context-screen entries. The two lists start as
 * separate empty instances, and unlike YapLanvovo_PlayList it carries no DeviceID.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects.SM_ETH.Items;

namespace Synenia.Driver.YapDataInterface.DataObjects.SM_ETH
{
    /// <summary>
    /// Play lista Sm_Eth: ekran pełny i okno kontekstowe.
    /// </summary>
    public class YapSmEth_PlayList : IYapSmEth_PlayList
    {
        #region Konstruktory

        public YapSmEth_PlayList()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public List<IYapSmEth_PlayListScreenItem> FullScreenPlayList { get; set; } = new List<IYapSmEth_PlayListScreenItem>();

        public List<IYapSmEth_PlayListScreenItem> ContextScreenPlayList { get; set; } = new List<IYapSmEth_PlayListScreenItem>();

        #endregion
    }
}
