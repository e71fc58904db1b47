namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items
{
    /// <summary>
    /// Pole kodu AI.
    /// </summary>
    public interface IYapNETAiCodeItem
    {
        /// <summary>
        /// Digit count and flag are ints, and the other settings are enum names as text.
        /// </summary>
        int DataDigits { get; set; }

        /// <summary>Nazwa YapAICodeDataSourceTypes.</summary>
        string DataSource { get; set; }

        /// <summary>Nazwa YapAICodeDataTypes.</summary>
        string DataType { get; set; }

        int DataFlag { get; set; }

        string DataPreset { get; set; }

        /// <summary>Nazwa YapAICodeDataSizeTypes.</summary>
        string DataSize { get; set; }
    }
}
