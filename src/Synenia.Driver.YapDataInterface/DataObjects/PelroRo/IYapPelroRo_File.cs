/*
 * Declares a PelroRo data file as the common command fields plus lists of devices, PLUs and YapNET
 * flexi barcodes.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;

namespace Synenia.Driver.YapDataInterface.DataObjects.PelroRo
{
    /// <summary>
    /// Plik danych PelroRo.
    /// </summary>
    public interface IYapPelroRo_File : IYapDataObjectFile
    {
        List<IYapPelroRo_Device> DeviceList { get; set; }

        List<IYapPelroRo_PLU> PLUList { get; set; }

        List<IYapNETFlexiBarcode> FlexiBarcodeList { get; set; }
    }
}
