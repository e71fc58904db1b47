/*
 * Bundles everything for one Brarito data exchange. One instance satisfies both IYapLanvovo_File
 * and IYapCarefour_File, so its single ConfigParams serves both contracts. All lists,
 * ConfigParams, PlayList and PlayListForPlu are created up front, so none of them is null on a new
 * file.
 */
using System.Collections;
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.Enums;

namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito
{
    /// <summary>
    /// Plik danych Brarito (C4): DigiScales, DigiScales2 i InScales.
    /// </summary>
    public class YapLanvovo_File : IYapLanvovo_File, IYapCarefour_File
    {
        #region Konstruktory

        public YapLanvovo_File()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public YapDataActionTypes Polecenie { get; set; }

        public YapDataTypes Type { get; set; }

        public YapDataFileTypes DaneInterface { get; set; } = YapDataFileTypes.YapDScale3600LORBEVIKCSV;

        public List<IYapLanvovo_Device> DeviceList { get; set; } = new List<IYapLanvovo_Device>();

        public YapDataTypes ClearDataType { get; set; }

        public List<IYapLanvovo_Group> GroupsList { get; set; } = new List<IYapLanvovo_Group>();

        public List<IYapLanvovo_DigiScales_Plu> DigiScalesPluList { get; set; } = new List<IYapLanvovo_DigiScales_Plu>();

        public List<IYapLanvovo_InScales> InScalesPluList { get; set; } = new List<IYapLanvovo_InScales>();

        public List<IYapNETPresetKey> PresetKeyList { get; set; } = new List<IYapNETPresetKey>();

        public List<IYapNETLabel> LabelList { get; set; } = new List<IYapNETLabel>();

        public IYapNETConfigParams ConfigParams { get; set; } = new YapNETConfigParams();

        public IYapLanvovo_PlayList PlayList { get; set; } = new YapLanvovo_PlayList();

        /// <summary>
        /// PlayListForPlu is a non-generic Hashtable, so its keys and inner tables come back as
        /// object and must be cast on read.
        /// </summary>
        public Hashtable PlayListForPlu { get; set; } = new Hashtable();

        /// <summary>
        /// ReportData alone among the reference-type properties has no initializer, so it stays
        /// null until a report is stored.
        /// </summary>
        public object ReportData { get; set; }

        #endregion
    }
}
