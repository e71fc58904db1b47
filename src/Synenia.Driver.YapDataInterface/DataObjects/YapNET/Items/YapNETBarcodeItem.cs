/*
 * Implements one barcode format field. StatusField starts empty, while Code128Field has no
 * initializer and stays null until it is set, which the interface treats as no AI code.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items
{
    /// <summary>
    /// Pole formatu kodu kreskowego.
    /// </summary>
    public class YapNETBarcodeItem : IYapNETBarcodeItem
    {
        #region Konstruktory

        public YapNETBarcodeItem()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public int AiCodeLinkedNumber { get; set; }

        public string StatusField { get; set; } = "";

        public IYapNETAiCode Code128Field { get; set; }

        #endregion
    }
}
