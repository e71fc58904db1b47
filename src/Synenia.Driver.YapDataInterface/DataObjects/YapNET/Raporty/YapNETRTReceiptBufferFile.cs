/*
 * Holds a receipt-buffer report read from a scale as a list of YapNETRTReceiptBufferFileItem
 * entries. The list starts empty rather than null, so entries can be appended directly.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Raporty.Items;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Raporty
{
    /// <summary>
    /// Raport bufora paragonów odczytany z wagi.
    /// </summary>
    public class YapNETRTReceiptBufferFile
    {
        #region Konstruktory

        public YapNETRTReceiptBufferFile()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public List<YapNETRTReceiptBufferFileItem> Items { get; set; } = new List<YapNETRTReceiptBufferFileItem>();

        #endregion
    }
}
