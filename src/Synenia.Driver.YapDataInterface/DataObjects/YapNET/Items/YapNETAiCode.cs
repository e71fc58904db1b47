using System.Collections.Generic;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items
{
    /// <summary>
    /// Kod AI pola kodu Code128: pole domyślne i pola kodu.
    /// </summary>
    public class YapNETAiCode : IYapNETAiCode
    {
        #region Konstruktory

        public YapNETAiCode()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        /// <summary>
        /// A new object starts with a default field and an empty list, never null.
        /// </summary>
        public IYapNETAiCodeItem FieldDefault { get; set; } = new YapNETAiCodeItem();

        public List<IYapNETAiCodeItem> ItemList { get; set; } = new List<IYapNETAiCodeItem>();

        #endregion
    }
}
