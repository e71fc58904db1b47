namespace Synenia.Driver.YapDataInterface.DataObjects
{
    /// <summary>
    /// Tekst z czcionką (nazwa czcionki YapFontSizeTypes albo numer).
    /// </summary>
    public class YapDataTextAndFont : IYapDataTextAndFont
    {
        #region Konstruktory

        public YapDataTextAndFont()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        /// <summary>
        /// The font is held as text and starts empty. Per the summary, it holds either a
        /// YapFontSizeTypes name or a number.
        /// </summary>
        public string Font { get; set; } = "";

        public string Text { get; set; } = "";

        #endregion
    }
}
