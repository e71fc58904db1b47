namespace Synenia.Driver.YapDataInterface.Enums
{
    /// <summary>
    /// Wielkość kodu kreskowego pola etykiety YapNET (wartości przychodzą jako liczby).
    /// </summary>
    public enum YapBarcodeSizesTypes
    {
    }
}
