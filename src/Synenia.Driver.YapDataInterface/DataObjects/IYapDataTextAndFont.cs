namespace Synenia.Driver.YapDataInterface.DataObjects
{
    /// <summary>
    /// Tekst z czcionką (nazwa czcionki YapFontSizeTypes albo numer).
    /// </summary>
    public interface IYapDataTextAndFont
    {
        /// <summary>
        /// Held as text, so it can carry either a font name or a number.
        /// </summary>
        string Font { get; set; }

        string Text { get; set; }
    }
}
