namespace Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums
{
    /// <summary>
    /// Status pola kodu kreskowego (wartości przychodzą jako liczby).
    /// </summary>
    public enum YapBarcodeFieldStatusTypes
    {
    }
}
