using System.Collections;
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.Enums;

namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito
{
    /// <summary>
    /// Plik danych Brarito (C4): DigiScales, DigiScales2 i InScales.
    /// </summary>
    public interface IYapLanvovo_File : IYapDataObjectFile
    {
        /// <summary>
        /// YapLanvovo_File starts every list here as empty rather than null, but a setter can still
        /// assign null.
        /// </summary>
        List<IYapLanvovo_Device> DeviceList { get; set; }

        /// <summary>Typ danych do skasowania (DeleteAll).</summary>
        YapDataTypes ClearDataType { get; set; }

        List<IYapLanvovo_Group> GroupsList { get; set; }

        List<IYapLanvovo_DigiScales_Plu> DigiScalesPluList { get; set; }

        List<IYapLanvovo_InScales> InScalesPluList { get; set; }

        List<IYapNETPresetKey> PresetKeyList { get; set; }

        List<IYapNETLabel> LabelList { get; set; }

        IYapNETConfigParams ConfigParams { get; set; }

        /// <summary>
        /// A single play list object. PlayListForPlu below is keyed by device for the per-PLU
        /// files.
        /// </summary>
        IYapLanvovo_PlayList PlayList { get; set; }

        /// <summary>DeviceID urządzenia -> Hashtable (numer PLU tekstem -> IYapLanvovo_PlayListPLUItem).</summary>
        Hashtable PlayListForPlu { get; set; }

        /// <summary>Raport odczytany z wagi.</summary>
        object ReportData { get; set; }
    }
}
