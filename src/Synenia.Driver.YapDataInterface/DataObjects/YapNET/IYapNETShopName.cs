using System.Collections.Generic;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    /// <summary>
    /// Nazwa sklepu pliku YapNET.
    /// </summary>
    public interface IYapNETShopName
    {
        /// <summary>
        /// Shop name lines, each with its own font.
        /// </summary>
        int ShopNameNumber { get; set; }

        List<IYapDataTextAndFont> TextLineList { get; set; }
    }
}
