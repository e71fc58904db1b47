/*
 * Holds the shop-name text lines stored under one number. Each line is a text-and-font value, and
 * the list starts empty rather than null.
 */
using System.Collections.Generic;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    /// <summary>
    /// Nazwa sklepu pliku YapNET.
    /// </summary>
    public class YapNETShopName : IYapNETShopName
    {
        #region Konstruktory

        public YapNETShopName()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public int ShopNameNumber { get; set; }

        public List<IYapDataTextAndFont> TextLineList { get; set; } = new List<IYapDataTextAndFont>();

        #endregion
    }
}
