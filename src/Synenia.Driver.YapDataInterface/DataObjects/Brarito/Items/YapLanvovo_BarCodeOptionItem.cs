/*
 * Holds one per-prefix barcode override of a Brarito group. Every string starts empty rather than
 * null, so a new item has no prefix and no barcodes.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito.Items
{
    /// <summary>
    /// Wyjątek kodu kreskowego grupy dla prefiksu EAN.
    /// </summary>
    public class YapLanvovo_BarCodeOptionItem : IYapLanvovo_BarCodeOptionItem
    {
        #region Konstruktory

        public YapLanvovo_BarCodeOptionItem()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public string Prefix { get; set; } = "";

        public string BarCodeMain { get; set; } = "";

        public string BarCodeAdditional { get; set; } = "";

        #endregion
    }
}
