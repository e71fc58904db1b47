/*
 * Holds PLU discount data: two discount and limit pairs, a validity date range, and the discount
 * and markdown kinds. Nothing here relates the values to each other.
 */
using System;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;

namespace Synenia.Driver.YapDigiFiles.CustomDataTypes
{
    /// <summary>
    /// Rabat PLU.
    /// </summary>
    [Serializable]
    public class YapDigiDiscount
    {
        #region Konstruktory

        public YapDigiDiscount()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public double DiscountForFirstLimit { get; set; }

        public double FirstLimit { get; set; }

        public double DiscountForSecondLimit { get; set; }

        public double SecondLimit { get; set; }

        /// <summary>
        /// Unset dates stay at DateTime.MinValue.
        /// </summary>
        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public YapSmEth_RabatPrzekreslenieTypes MarkdownType { get; set; }

        /// <summary>
        /// Defaults to 0, Brak. MarkdownType likewise defaults to 0, None.
        /// </summary>
        public YapSmEth_RabatTypes DiscountType { get; set; }

        #endregion
    }
}
