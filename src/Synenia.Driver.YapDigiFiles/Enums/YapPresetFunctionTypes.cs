namespace Synenia.Driver.YapDigiFiles.Enums
{
    /// <summary>
    /// Funkcja klawisza funkcyjnego (wartości przychodzą jako liczby).
    /// </summary>
    public enum YapPresetFunctionTypes
    {
    }
}
