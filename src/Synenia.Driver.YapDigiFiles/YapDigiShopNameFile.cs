/*
 * Holds one shop name record: a shop number and an ordered list of device-string name lines. The
 * list starts empty, so lines can be added without creating it.
 */
using System;
using System.Collections.Generic;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Rekord nazwy sklepu.
    /// </summary>
    [Serializable]
    public class YapDigiShopNameFile : YapDigiAbstractFile
    {
        #region Konstruktory

        public YapDigiShopNameFile()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public int ShopNumber { get; set; }

        public List<YapDigiDeviceString> Names { get; set; } = new List<YapDigiDeviceString>();

        #endregion
    }
}
