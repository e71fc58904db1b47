/*
 * Holds one PLU record of an Sm_Eth data file as settable properties and implements IYapSmEth_Plu.
 * Two properties are integer views over typed ones: BarCodeTypAsInt casts to and from the
 * YapBarcodeFormatTypes value, and SprzedazDoGodzinyAsInt packs the nullable time into an HHMM
 * number. Lists and strings start empty and the ten picture numbers start at -1, so a new object
 * has no null lists or strings.
 */
using System;
using System.Collections.Generic;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDataInterface.DataObjects.SM_ETH
{
    /// <summary>
    /// PLU pliku Sm_Eth.
    /// </summary>
    public class YapSmEth_Plu : IYapSmEth_Plu
    {
        #region Konstruktory

        public YapSmEth_Plu()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public int NumerPlu { get; set; }

        public int Akcja { get; set; }

        public bool CzyWazony { get; set; }

        public int CenaJednostkowa { get; set; }

        public int GrupaNumer { get; set; }

        public int KlawiszFunkcyjnyNumer { get; set; }

        /// <summary>
        /// Both text lists start empty, so lines can be added without a null check unless the
        /// setter is given null.
        /// </summary>
        public List<IYapDataTextAndFont> NazwaLista { get; set; } = new List<IYapDataTextAndFont>();

        public List<IYapDataTextAndFont> SkladnikiLista { get; set; } = new List<IYapDataTextAndFont>();

        public int EtykietaTyp { get; set; }

        public YapBarcodeFormatTypes BarCodeTyp { get; set; }

        /// <summary>
        /// The casts do no range check: any int is stored, including one that names no member of
        /// the enum, and the getter returns it unchanged.
        /// </summary>
        public int BarCodeTypAsInt
        {
            get { return (int)BarCodeTyp; }
            set { BarCodeTyp = (YapBarcodeFormatTypes)value; }
        }

        public string BarCodeDane { get; set; } = "";

        public string SymbolJednostki { get; set; } = "";

        public decimal TaraIlosc { get; set; }

        public bool CzyDrukowacSprzedazDoDnia { get; set; }

        public int SprzedazDoDnia { get; set; }

        public DateTime? SprzedazDoGodziny { get; set; }

        /// <summary>
        /// Packs the time as hours * 100 + minutes, so 14:35 gives 1435, and a null time reads as
        /// 0. The setter splits the number the same way onto DateTime.MinValue, so 1435 becomes
        /// 14:35 on that date, and 0 becomes midnight rather than null.
        /// </summary>
        public int SprzedazDoGodzinyAsInt
        {
            get { return SprzedazDoGodziny.HasValue ? SprzedazDoGodziny.Value.Hour * 100 + SprzedazDoGodziny.Value.Minute : 0; }
            // Minutes above 59 or hours above 23 roll over. For example, 2575 adds 25 hours and 75
            // minutes, which lands on the next day at 02:15, and the getter then reads 215.
            set { SprzedazDoGodziny = DateTime.MinValue.AddHours(value / 100).AddMinutes(value % 100); }
        }

        public bool CzyDrukowacSpozycDoDnia { get; set; }

        public int SpozycDoDnia { get; set; }

        public bool CzyDrukowacPakowanoDnia { get; set; }

        public int PakowanoDnia { get; set; }

        public bool CzyDrukowacPakowanoOGodzinieCzasZWagi { get; set; }

        public DateTime PakowanoOGodzinie { get; set; }

        /// <summary>
        /// Each picture number starts at -1 rather than the int default of 0.
        /// </summary>
        public int NumerRysunku1 { get; set; } = -1;

        public int NumerRysunku2 { get; set; } = -1;

        public int NumerRysunku3 { get; set; } = -1;

        public int NumerRysunku4 { get; set; } = -1;

        public int NumerRysunku5 { get; set; } = -1;

        public int NumerRysunku6 { get; set; } = -1;

        public int NumerRysunku7 { get; set; } = -1;

        public int NumerRysunku8 { get; set; } = -1;

        public int NumerRysunku9 { get; set; } = -1;

        public int NumerRysunku10 { get; set; } = -1;

        public YapSmEth_RabatTypes RabatTyp { get; set; }

        public double Rabat1Prog { get; set; }

        public double Rabat1ProgWartosc { get; set; }

        public double Rabat2Prog { get; set; }

        public double Rabat2ProgWartosc { get; set; }

        public DateTime RabatDataRozpoczecia { get; set; }

        public DateTime RabatGodzinaRozpoczecia { get; set; }

        public DateTime RabatDataZakonczenia { get; set; }

        public DateTime RabatGodzinaZakonczenia { get; set; }

        public YapSmEth_RabatPrzekreslenieTypes RabatPrzekreslenieTyp { get; set; }

        #endregion
    }
}
