/*
 * Concrete DigiScales PLU record with auto-properties only. Strings start empty, the two string
 * lists start empty rather than null, and numeric and flag fields start at zero or false.
 */
using System.Collections.Generic;

namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito
{
    /// <summary>
    /// PLU Brarito DigiScales.
    /// </summary>
    public class YapLanvovo_DigiScales_Plu : IYapLanvovo_DigiScales_Plu
    {
        #region Konstruktory

        public YapLanvovo_DigiScales_Plu()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public string KodPlu { get; set; } = "";

        public string Grupa { get; set; } = "";

        public bool CzyWazony { get; set; }

        public bool CzyKasowac { get; set; }

        /// <summary>
        /// Cena and OkresPrzydatnosci are ints with no range check, so negative values pass through
        /// unchanged.
        /// </summary>
        public int Cena { get; set; }

        public string KodEAN { get; set; } = "";

        public int OkresPrzydatnosci { get; set; }

        public string Nazwa { get; set; } = "";

        public List<string> Skladniki { get; set; } = new List<string>();

        public List<string> InformacjeDodatkowe { get; set; } = new List<string>();

        public bool Pochodzenie { get; set; }

        public int RecordSize { get; set; }

        #endregion
    }
}
