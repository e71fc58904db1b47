/*
 * Implements one AI code field as plain properties. Every string starts empty and both numbers
 * start at 0, so a new field holds no null values.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items
{
    /// <summary>
    /// Pole kodu AI.
    /// </summary>
    public class YapNETAiCodeItem : IYapNETAiCodeItem
    {
        #region Konstruktory

        public YapNETAiCodeItem()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public int DataDigits { get; set; }

        public string DataSource { get; set; } = "";

        public string DataType { get; set; } = "";

        public int DataFlag { get; set; }

        public string DataPreset { get; set; } = "";

        public string DataSize { get; set; } = "";

        #endregion
    }
}
