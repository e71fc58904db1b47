/*
 * Holds one sales line read from the receipt buffer. It records where and when the item was sold:
 * store, scale, IP address, transaction time, clerks, department and main group. It records what
 * was sold: PLU, EAN data, status, receipt-or-label flag, quantity and weight. It also holds the
 * price at each stage, from unit price through discounts, overrides, tax and rounding to group
 * total and profit. All amounts are plain ints; no unit or scale is stated here.
 */
using System;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Rekord bufora paragonów (raport sprzedaży).
    /// </summary>
    [Serializable]
    public class YapDigiRTReceiptBufferFile : YapDigiAbstractFile
    {
        #region Konstruktory

        public YapDigiRTReceiptBufferFile()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public int StoreNumber { get; set; }

        public int ScaleNumber { get; set; }

        public string IpAddress { get; set; } = "";

        /// <summary>
        /// Nullable, so a line without a time holds null instead of DateTime.MinValue.
        /// </summary>
        public DateTime? TransactionDateTime { get; set; }

        public int ClerkNumber { get; set; }

        public int PrintingClerkNumber { get; set; }

        public int DepartmentNumber { get; set; }

        public int MainGroupNumber { get; set; }

        public int PluNumber { get; set; }

        public string EanData { get; set; } = "";

        public int ItemStatus { get; set; }

        public int ReceiptOrLabel { get; set; }

        public int Quantity { get; set; }

        public int Weight { get; set; }

        public int UnitPrice { get; set; }

        public int UnitPriceAfterDiscount { get; set; }

        public int UnitPriceDiscountAmount { get; set; }

        public int NominalPrice { get; set; }

        public int ActualPrice { get; set; }

        public int PriceAfterUpOverride { get; set; }

        public int PriceAfterDiscountAndTax { get; set; }

        public int PriceAfterSubtotalDiscount { get; set; }

        public int ItemPriceAfterTotalRounding { get; set; }

        public int GroupTotalAmount { get; set; }

        public int Profit { get; set; }

        #endregion
    }
}
