namespace Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums
{
    /// <summary>
    /// Kąt obrotu pola etykiety.
    /// </summary>
    public enum YapAngleTypes
    {
        /// <summary>
        /// Values 0 to 3 match 0, 90, 180 and 270 degrees; keep this order.
        /// </summary>
        Angle0,
        Angle90,
        Angle180,
        Angle270
    }
}
