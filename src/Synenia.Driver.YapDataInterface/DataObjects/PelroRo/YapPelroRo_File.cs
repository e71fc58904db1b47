/*
 * Concrete PelroRo data file that also implements IYapSyvadexMerlin_File, so one instance can be
 * passed wherever either contract is expected. DaneInterface defaults to YapDScalePelroRoCSV, and
 * the device, PLU and flexi barcode lists start empty rather than null.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects.SyvadexMerlin;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.Enums;

namespace Synenia.Driver.YapDataInterface.DataObjects.PelroRo
{
    /// <summary>
    /// Plik danych PelroRo.
    /// </summary>
    public class YapPelroRo_File : IYapPelroRo_File, IYapSyvadexMerlin_File
    {
        #region Konstruktory

        public YapPelroRo_File()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        /// <summary>
        /// Polecenie and Type have no initializer and start at their enums' zero value.
        /// </summary>
        public YapDataActionTypes Polecenie { get; set; }

        public YapDataTypes Type { get; set; }

        public YapDataFileTypes DaneInterface { get; set; } = YapDataFileTypes.YapDScalePelroRoCSV;

        public List<IYapPelroRo_Device> DeviceList { get; set; } = new List<IYapPelroRo_Device>();

        public List<IYapPelroRo_PLU> PLUList { get; set; } = new List<IYapPelroRo_PLU>();

        public List<IYapNETFlexiBarcode> FlexiBarcodeList { get; set; } = new List<IYapNETFlexiBarcode>();

        #endregion
    }
}
