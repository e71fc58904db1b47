namespace Synenia.Driver.YapDataInterface.DataObjects
{
    /// <summary>
    /// Rodzaje wspólnych obiektów danych tworzonych przez GenerujObiekt.
    /// </summary>
    public enum YapDataInterfaceObjectTypes
    {
        /// <summary>
        /// Members take implicit values from 0 in this order, so reordering changes their numbers.
        /// </summary>
        FontType,
        TextAndFont,
        YapDataTextAndFont,
        YAPDATATEXTANDFONTOBJECT,
        YapTraceabilityCategory,
        TextListAnd
    }
}
