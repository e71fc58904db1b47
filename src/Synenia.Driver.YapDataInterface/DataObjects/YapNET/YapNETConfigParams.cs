/*
 * Carries scale configuration: two shop-name lines, a date-time flag and five password strings.
 * The shop-name lines are text-and-font values, which YapDaneRefleksja.Tekst writes as font:text,
 * and they start as empty objects rather than null.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    /// <summary>
    /// Parametry konfiguracji wag: nazwa sklepu, data i czas, hasła.
    /// </summary>
    public class YapNETConfigParams : IYapNETConfigParams
    {
        #region Konstruktory

        public YapNETConfigParams()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public IYapDataTextAndFont ShopNameLine1 { get; set; } = new YapDataTextAndFont();

        public IYapDataTextAndFont ShopNameLine2 { get; set; } = new YapDataTextAndFont();

        /// <summary>
        /// A flag, not a timestamp; file text for it is read as true, false, 1 or 0.
        /// </summary>
        public bool DateTime { get; set; }

        public string Password { get; set; } = "";

        public string SModePassword { get; set; } = "";

        public string XModePassword { get; set; } = "";

        public string ZModePassword { get; set; } = "";

        public string PModePassword { get; set; } = "";

        #endregion
    }
}
