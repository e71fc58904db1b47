namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    /// <summary>
    /// Rodzaje obiektów danych YapNET tworzonych przez GenerujObiekt.
    /// </summary>
    public enum YapNETObjectTypes
    {
        /// <summary>
        /// There are no explicit values, so numbers follow declaration order. Inserting a member
        /// renumbers every later one.
        /// </summary>
        Device,
        YapNETPlu,
        YapNETAdditionalBarcodeFormatsItem,
        PluText,
        PresetKey,
        Image,
        YapNETLabelNeu,
        LabelItem,
        YapNetObjBarcode,
        YapNetObjBarcodeItem
    }
}
