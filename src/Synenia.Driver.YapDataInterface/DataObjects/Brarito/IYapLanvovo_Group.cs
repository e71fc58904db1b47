using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects.Brarito.Items;

namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito
{
    /// <summary>
    /// Grupa PLU Brarito: etykiety, kody kreskowe i czcionki.
    /// </summary>
    public interface IYapLanvovo_Group
    {
        /// <summary>"-1": grupa domyślna.</summary>
        string ID { get; set; }

        string Etykieta1 { get; set; }

        string Etykieta2 { get; set; }

        string BarCodeMain { get; set; }

        /// <summary>Pusty: brak.</summary>
        string BarCodeAdditional { get; set; }

        /// <summary>
        /// Per-prefix overrides of BarCodeMain and BarCodeAdditional. Each item carries its own
        /// pair for EAN codes starting with its Prefix.
        /// </summary>
        List<IYapLanvovo_BarCodeOptionItem> BarCodeOptionList { get; set; }

        string NazwaFont { get; set; }

        string SkladnikiFont { get; set; }

        string InformacjeDodatkoweFont { get; set; }
    }
}
