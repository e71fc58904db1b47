/*
 * Concrete Brarito PLU group with auto-properties only. All strings start empty and
 * BarCodeOptionList starts as an empty list, so a new group has no ID, labels, barcodes or fonts.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects.Brarito.Items;

namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito
{
    /// <summary>
    /// Grupa PLU Brarito: etykiety, kody kreskowe i czcionki.
    /// </summary>
    public class YapLanvovo_Group : IYapLanvovo_Group
    {
        #region Konstruktory

        public YapLanvovo_Group()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public string ID { get; set; } = "";

        public string Etykieta1 { get; set; } = "";

        public string Etykieta2 { get; set; } = "";

        public string BarCodeMain { get; set; } = "";

        public string BarCodeAdditional { get; set; } = "";

        /// <summary>
        /// BarCodeOptionList is a plain List that keeps insertion order, and nothing here stops two
        /// options from sharing one Prefix.
        /// </summary>
        public List<IYapLanvovo_BarCodeOptionItem> BarCodeOptionList { get; set; } = new List<IYapLanvovo_BarCodeOptionItem>();

        public string NazwaFont { get; set; } = "";

        public string SkladnikiFont { get; set; } = "";

        public string InformacjeDodatkoweFont { get; set; } = "";

        #endregion
    }
}
