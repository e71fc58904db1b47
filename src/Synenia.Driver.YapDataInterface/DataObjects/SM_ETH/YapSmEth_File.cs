/*
 * Concrete Sm_Eth data file whose DaneInterface defaults to YAPCSV_Sm_Eth. The device, PLU and
 * flexi barcode lists start empty, and a play list and a per-device PLU play list table are
 * created up front, so none of them is null on a new file.
 */
using System.Collections;
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.Enums;

namespace Synenia.Driver.YapDataInterface.DataObjects.SM_ETH
{
    /// <summary>
    /// Plik danych Sm_Eth.
    /// </summary>
    public class YapSmEth_File : IYapSmEth_File
    {
        #region Konstruktory

        public YapSmEth_File()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public YapDataActionTypes Polecenie { get; set; }

        public YapDataTypes Type { get; set; }

        public YapDataFileTypes DaneInterface { get; set; } = YapDataFileTypes.YAPCSV_Sm_Eth;

        public List<IYapSmEth_Device> DeviceList { get; set; } = new List<IYapSmEth_Device>();

        public int SklepNumer { get; set; }

        public int ParametrT { get; set; }

        public string YapNETWEBServiceAddress { get; set; } = "";

        public bool OdczytObrazkaDlaPLU { get; set; }

        public List<IYapSmEth_Plu> PluList { get; set; } = new List<IYapSmEth_Plu>();

        public List<IYapNETFlexiBarcode> FlexiBarcodeList { get; set; } = new List<IYapNETFlexiBarcode>();

        public IYapSmEth_PlayList PlayList { get; set; } = new YapSmEth_PlayList();

        /// <summary>
        /// PlayListForPlu is a non-generic Hashtable, so its keys and inner tables come back as
        /// object and need casting on read.
        /// </summary>
        public Hashtable PlayListForPlu { get; set; } = new Hashtable();

        #endregion
    }
}
