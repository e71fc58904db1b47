/*
 * Declares one PLU record of an Sm_Eth file. It covers the number and action, weighing flag, price
 * and group, name and ingredient text lines with fonts, label and barcode settings, date and time
 * options, ten picture numbers, and a two-threshold discount with its start, end and
 * strike-through style.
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
    public interface IYapSmEth_Plu
    {
        int NumerPlu { get; set; }

        /// <summary>1: kasowanie PLU.</summary>
        int Akcja { get; set; }

        bool CzyWazony { get; set; }

        int CenaJednostkowa { get; set; }

        int GrupaNumer { get; set; }

        /// <summary>Numer klawisza szybkiego wyboru; 0: brak.</summary>
        int KlawiszFunkcyjnyNumer { get; set; }

        List<IYapDataTextAndFont> NazwaLista { get; set; }

        List<IYapDataTextAndFont> SkladnikiLista { get; set; }

        /// <summary>Numer YapLabelTypes.</summary>
        int EtykietaTyp { get; set; }

        /// <summary>
        /// BarCodeTyp and BarCodeTypAsInt are separate settable properties that nothing here keeps
        /// in step, so a producer that changes one has to change the other itself.
        /// </summary>
        YapBarcodeFormatTypes BarCodeTyp { get; set; }

        /// <summary>BarCodeTyp jako liczba.</summary>
        int BarCodeTypAsInt { get; set; }

        /// <summary>Dane kodu; ostatni znak: numer YapBarcodeRightSideTypes.</summary>
        string BarCodeDane { get; set; }

        /// <summary>Nazwa YapQuantitySymbolTypes.</summary>
        string SymbolJednostki { get; set; }

        /// <summary>
        /// TaraIlosc is decimal while the discount thresholds are double, so C# needs an explicit
        /// conversion to combine them in arithmetic.
        /// </summary>
        decimal TaraIlosc { get; set; }

        bool CzyDrukowacSprzedazDoDnia { get; set; }

        int SprzedazDoDnia { get; set; }

        /// <summary>
        /// SprzedazDoGodziny is nullable while SprzedazDoGodzinyAsInt is a plain int, so the two
        /// can disagree. By the GGMM rule, a time of 14:05 is stored as 1405.
        /// </summary>
        DateTime? SprzedazDoGodziny { get; set; }

        /// <summary>SprzedazDoGodziny jako liczba GGMM.</summary>
        int SprzedazDoGodzinyAsInt { get; set; }

        bool CzyDrukowacSpozycDoDnia { get; set; }

        int SpozycDoDnia { get; set; }

        bool CzyDrukowacPakowanoDnia { get; set; }

        int PakowanoDnia { get; set; }

        /// <summary>Czas pakowania z wagi (PakowanoOGodzinie pomijane).</summary>
        bool CzyDrukowacPakowanoOGodzinieCzasZWagi { get; set; }

        DateTime PakowanoOGodzinie { get; set; }

        /// <summary>Numer obrazka; -1: brak.</summary>
        int NumerRysunku1 { get; set; }

        int NumerRysunku2 { get; set; }

        int NumerRysunku3 { get; set; }

        int NumerRysunku4 { get; set; }

        int NumerRysunku5 { get; set; }

        int NumerRysunku6 { get; set; }

        int NumerRysunku7 { get; set; }

        int NumerRysunku8 { get; set; }

        int NumerRysunku9 { get; set; }

        int NumerRysunku10 { get; set; }

        /// <summary>Brak: bez rabatu.</summary>
        YapSmEth_RabatTypes RabatTyp { get; set; }

        /// <summary>
        /// The two threshold-value pairs are independent, and nothing here requires the second
        /// threshold to be above the first.
        /// </summary>
        double Rabat1Prog { get; set; }

        double Rabat1ProgWartosc { get; set; }

        double Rabat2Prog { get; set; }

        double Rabat2ProgWartosc { get; set; }

        /// <summary>
        /// Start and end dates and times are four separate DateTime values, so nothing here
        /// constrains the time part of a date field or the date part of a time field.
        /// </summary>
        DateTime RabatDataRozpoczecia { get; set; }

        DateTime RabatGodzinaRozpoczecia { get; set; }

        DateTime RabatDataZakonczenia { get; set; }

        DateTime RabatGodzinaZakonczenia { get; set; }

        YapSmEth_RabatPrzekreslenieTypes RabatPrzekreslenieTyp { get; set; }
    }
}
