// Zastępnik (stand-in) modelu żądania z pakietu producenta Synenia.Net.Plugins.SmEth.Api
// (usługa sieciowa YapNET): numer sklepu i lista PLU wysyłane przez SmEthSyneniaNetClient.Send.
// Tylko składowe, których używa YapPluToYapNETController.
using System.Collections.Generic;

namespace Synenia.Net.Plugins.SmEth.Api.Models
{
    public class SmEthUpdateRequest
    {
        #region Publiczne składowe obiektu

        public int ShopNumber { get; set; }

        public List<SmEthPlu> Plus { get; set; }

        #endregion
    }
}
