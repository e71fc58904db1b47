using System.Collections.Generic;

namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito
{
    /// <summary>
    /// PLU Brarito InScales.
    /// </summary>
    public interface IYapLanvovo_InScales
    {
        string ItemCode { get; set; }

        string ItemGroup { get; set; }

        string ItemName { get; set; }

        /// <summary>"1": towar ważony.</summary>
        string StdUnitMeasure { get; set; }

        /// <summary>"0", "1": zapis; inne: kasowanie.</summary>
        string UpdateType { get; set; }

        /// <summary>
        /// Price is a whole number, unlike the text fields around it.
        /// </summary>
        int UnitPrice { get; set; }

        string EanCode { get; set; }

        /// <summary>
        /// Kept as text and empty by default in YapLanvovo_InScales.
        /// </summary>
        string NumberDays { get; set; }

        string TypeLabel { get; set; }

        List<string> Skladniki { get; set; }

        bool Pochodzenie { get; set; }

        /// <summary>Wielkość rekordu w pliku (bajty).</summary>
        int RecordSize { get; set; }
    }
}
