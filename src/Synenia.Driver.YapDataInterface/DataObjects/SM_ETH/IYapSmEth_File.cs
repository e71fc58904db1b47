using System.Collections;
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;

namespace Synenia.Driver.YapDataInterface.DataObjects.SM_ETH
{
    /// <summary>
    /// Plik danych Sm_Eth.
    /// </summary>
    public interface IYapSmEth_File : IYapDataObjectFile
    {
        List<IYapSmEth_Device> DeviceList { get; set; }

        /// <summary>
        /// The store number is an int and zero by default.
        /// </summary>
        int SklepNumer { get; set; }

        int ParametrT { get; set; }

        /// <summary>Adres usługi YapNET (wagi z "YapNET" w nazwie).</summary>
        string YapNETWEBServiceAddress { get; set; }

        /// <summary>Numer obrazka PC Scale odczytać z wagi.</summary>
        bool OdczytObrazkaDlaPLU { get; set; }

        List<IYapSmEth_Plu> PluList { get; set; }

        List<IYapNETFlexiBarcode> FlexiBarcodeList { get; set; }

        /// <summary>
        /// One play list per file. Per-PLU HTML and video files live in PlayListForPlu, keyed first
        /// by device.
        /// </summary>
        IYapSmEth_PlayList PlayList { get; set; }

        /// <summary>DeviceID urządzenia -> Hashtable (numer PLU tekstem -> IYapSmEth_PlayListPLUItem).</summary>
        Hashtable PlayListForPlu { get; set; }
    }
}
