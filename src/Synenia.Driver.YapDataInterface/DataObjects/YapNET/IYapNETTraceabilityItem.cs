/*
 * Declares the origin record of a meat lot: reference, lot, ear tag and GTIN numbers, weight,
 * dates kept as pl-PL text, the birth, origin, fattening and slaughter countries, cutting halls,
 * breed, category, and supplier details.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    /// <summary>
    /// Dane identyfikacji (pochodzenia) mięsa.
    /// </summary>
    public interface IYapNETTraceabilityItem
    {
        string ReferenceCode { get; set; }

        /// <summary>Data (pl-PL).</summary>
        string ReferenceDate { get; set; }

        string LotNumber { get; set; }

        string EarTag { get; set; }

        string GtinNumber { get; set; }

        string LinkedGTINNumber { get; set; }

        string Weight { get; set; }

        /// <summary>Data (pl-PL).</summary>
        string EatDate { get; set; }

        /// <summary>
        /// Each country appears twice: once as a text with a font and once, separately, as an
        /// integer ID.
        /// </summary>
        IYapDataTextAndFont BornCountry { get; set; }

        int BornCountryID { get; set; }

        IYapDataTextAndFont CountryOfOrigin { get; set; }

        int CountryOfOriginID { get; set; }

        /// <summary>
        /// Fattening countries come as two separate lists, one of texts and one of IDs, because a
        /// lot can pass through several countries.
        /// </summary>
        List<IYapDataTextAndFont> FattenCountries { get; set; }

        List<int> FattenCountriesListID { get; set; }

        IYapDataTextAndFont SlaughterHouse { get; set; }

        IYapDataTextAndFont SlaughterHouseCountry { get; set; }

        int SlaughterHouseCountryID { get; set; }

        /// <summary>
        /// Each cutting hall item pairs the hall text with its own country text and ID.
        /// </summary>
        List<IYapNETCuttingHallsItem> CuttingHallsList { get; set; }

        IYapDataTextAndFont Breed { get; set; }

        string Category { get; set; }

        string Kind { get; set; }

        string Type { get; set; }

        string ContactReference { get; set; }

        string SupplierCode { get; set; }

        string SupplierName { get; set; }

        string SupplierAddress1 { get; set; }

        string SupplierAddress2 { get; set; }
    }
}
