/*
 * Holds one traceability identification record: reference code, type and date, lot, ear tag, GTIN
 * and linked GTIN, weight and EatDate, plus country and site numbers along the product's path.
 * Places that occur once are single ints: born country, country of origin, slaughter country and
 * slaughterhouse. Places that can repeat are lists of ints that start empty: fattening and cutting
 * countries, cutting halls and breeds. Weight is a string, LinkedGTINNumber is a long, and both
 * DateTime fields hold DateTime.MinValue until set.
 */
using System;
using System.Collections.Generic;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Rekord danych identyfikacji (identyfikowalność).
    /// </summary>
    [Serializable]
    public class YapDigiTraceabilityFile : YapDigiAbstractFile
    {
        #region Konstruktory

        public YapDigiTraceabilityFile()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public int Number { get; set; }

        public int TraceLink { get; set; }

        public string ReferenceCode { get; set; } = "";

        public int ReferenceType { get; set; }

        public DateTime ReferenceDate { get; set; }

        public string LotNumber { get; set; } = "";

        public string EarTag { get; set; } = "";

        public string GTINNumber { get; set; } = "";

        public long LinkedGTINNumber { get; set; }

        public string Weight { get; set; } = "";

        public DateTime EatDate { get; set; }

        public int BornCountry { get; set; }

        public int CountryOfOrigin { get; set; }

        public List<int> FattenCountries { get; set; } = new List<int>();

        public int SlaughterCountry { get; set; }

        public int Slaughterhouse { get; set; }

        public List<int> CuttingCountries { get; set; } = new List<int>();

        public List<int> CuttingHalls { get; set; } = new List<int>();

        public List<int> Breeds { get; set; } = new List<int>();

        public int CategoryNumber { get; set; }

        public int KindNumber { get; set; }

        public int TypeNumber { get; set; }

        /// <summary>
        /// The contact and supplier fields are free text that starts empty.
        /// </summary>
        public string ContactReference { get; set; } = "";

        public string SupplierCode { get; set; } = "";

        public string SupplierName { get; set; } = "";

        public string SupplierAddress1 { get; set; } = "";

        public string SupplierAddress2 { get; set; } = "";

        #endregion
    }
}
