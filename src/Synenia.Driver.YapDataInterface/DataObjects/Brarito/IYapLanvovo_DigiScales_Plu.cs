/*
 * Declares one DigiScales PLU record as a plain set of properties.
 * IYapLanvovo_File.DigiScalesPluList holds these records, and YapLanvovo_DigiScales_Plu implements
 * the contract.
 */
using System.Collections.Generic;

namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito
{
    /// <summary>
    /// PLU Brarito DigiScales.
    /// </summary>
    public interface IYapLanvovo_DigiScales_Plu
    {
        string KodPlu { get; set; }

        string Grupa { get; set; }

        bool CzyWazony { get; set; }

        bool CzyKasowac { get; set; }

        /// <summary>
        /// Cena is an int and cannot hold a fractional value.
        /// </summary>
        int Cena { get; set; }

        string KodEAN { get; set; }

        int OkresPrzydatnosci { get; set; }

        string Nazwa { get; set; }

        List<string> Skladniki { get; set; }

        List<string> InformacjeDodatkowe { get; set; }

        bool Pochodzenie { get; set; }

        /// <summary>Wielkość rekordu w pliku (bajty).</summary>
        int RecordSize { get; set; }
    }
}
