using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects.SM_ETH.Items;

namespace Synenia.Driver.YapDataInterface.DataObjects.SM_ETH
{
    /// <summary>
    /// Play lista Sm_Eth: ekran pełny i okno kontekstowe.
    /// </summary>
    public interface IYapSmEth_PlayList
    {
        /// <summary>
        /// No DeviceID is held here, unlike IYapLanvovo_PlayList.
        /// </summary>
        List<IYapSmEth_PlayListScreenItem> FullScreenPlayList { get; set; }

        List<IYapSmEth_PlayListScreenItem> ContextScreenPlayList { get; set; }
    }
}
