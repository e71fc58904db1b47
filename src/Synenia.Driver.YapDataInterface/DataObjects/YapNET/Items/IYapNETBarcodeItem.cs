namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items
{
    /// <summary>
    /// Pole formatu kodu kreskowego.
    /// </summary>
    public interface IYapNETBarcodeItem
    {
        /// <summary>
        /// Number of the linked AI code.
        /// </summary>
        int AiCodeLinkedNumber { get; set; }

        /// <summary>Nazwa YapBarcodeFieldStatusTypes.</summary>
        string StatusField { get; set; }

        /// <summary>Kod AI pola (Code128); null: brak.</summary>
        IYapNETAiCode Code128Field { get; set; }
    }
}
