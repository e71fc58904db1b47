/*
 * Defines the layout of one flexi barcode. It holds the flag type, the digit counts of the item
 * code and of two program-data fields, their values and shifts, the total digit count and the
 * check digit.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    /// <summary>
    /// Kod kreskowy flexi.
    /// </summary>
    public class YapNETFlexiBarcode : IYapNETFlexiBarcode
    {
        #region Konstruktory

        public YapNETFlexiBarcode()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public int BarcodeNumber { get; set; }

        public string FlagType { get; set; } = "";

        /// <summary>
        /// The digit counts are integers, while the data and shift fields are strings that nothing
        /// here checks against those counts.
        /// </summary>
        public int ItemCodeDigitNumber { get; set; }

        public int ProgramData1DigitNumber { get; set; }

        public int ProgramData2DigitNumber { get; set; }

        public string ProgramData1 { get; set; } = "";

        public string ProgramData2 { get; set; } = "";

        public int FlexiBarcodeDigitNumber { get; set; }

        public string CheckDigit { get; set; } = "";

        public string ProgramData1Shift { get; set; } = "";

        public string ProgramData2Shift { get; set; } = "";

        #endregion
    }
}
