using System.Collections.Generic;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items
{
    /// <summary>
    /// Kod AI pola kodu Code128: pole domyślne i pola kodu.
    /// </summary>
    public interface IYapNETAiCode
    {
        /// <summary>
        /// Default field settings, kept apart from the per-field list.
        /// </summary>
        IYapNETAiCodeItem FieldDefault { get; set; }

        List<IYapNETAiCodeItem> ItemList { get; set; }
    }
}
