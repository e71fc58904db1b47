/*
 * Carries meat traceability data: reference code and date, lot, ear tag, GTINs, weight, eat date,
 * birth, origin, fattening and slaughter countries, cutting halls, breed, category and supplier
 * details. Countries appear twice, as text-and-font values and as integer IDs, and the class
 * itself does not keep the two in step. Dates and weight are strings, so no date or number parsing
 * applies to them.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    /// <summary>
    /// Dane identyfikacji (pochodzenia) mięsa.
    /// </summary>
    public class YapNETTraceabilityItem : IYapNETTraceabilityItem
    {
        #region Konstruktory

        public YapNETTraceabilityItem()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public string ReferenceCode { get; set; } = "";

        public string ReferenceDate { get; set; } = "";

        public string LotNumber { get; set; } = "";

        public string EarTag { get; set; } = "";

        public string GtinNumber { get; set; } = "";

        public string LinkedGTINNumber { get; set; } = "";

        public string Weight { get; set; } = "";

        public string EatDate { get; set; } = "";

        public IYapDataTextAndFont BornCountry { get; set; } = new YapDataTextAndFont();

        public int BornCountryID { get; set; }

        public IYapDataTextAndFont CountryOfOrigin { get; set; } = new YapDataTextAndFont();

        public int CountryOfOriginID { get; set; }

        public List<IYapDataTextAndFont> FattenCountries { get; set; } = new List<IYapDataTextAndFont>();

        /// <summary>
        /// A value list of integers, read and written as numbers joined by '|', for example 12|40.
        /// Nothing here ties its length to FattenCountries.
        /// </summary>
        public List<int> FattenCountriesListID { get; set; } = new List<int>();

        public IYapDataTextAndFont SlaughterHouse { get; set; } = new YapDataTextAndFont();

        public IYapDataTextAndFont SlaughterHouseCountry { get; set; } = new YapDataTextAndFont();

        public int SlaughterHouseCountryID { get; set; }

        public List<IYapNETCuttingHallsItem> CuttingHallsList { get; set; } = new List<IYapNETCuttingHallsItem>();

        public IYapDataTextAndFont Breed { get; set; } = new YapDataTextAndFont();

        public string Category { get; set; } = "";

        public string Kind { get; set; } = "";

        public string Type { get; set; } = "";

        public string ContactReference { get; set; } = "";

        public string SupplierCode { get; set; } = "";

        public string SupplierName { get; set; } = "";

        public string SupplierAddress1 { get; set; } = "";

        public string SupplierAddress2 { get; set; } = "";

        #endregion
    }
}
