namespace Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums
{
    /// <summary>
    /// Czcionka linii tekstu wagi.
    /// </summary>
    public enum YapFontSizeTypes
    {
        /// <summary>
        /// No explicit values, so S1 is 0 and is the font of any unset field.
        /// </summary>
        S1,
        NazwaProduktu,
        Dwuwymiarowa
    }
}
