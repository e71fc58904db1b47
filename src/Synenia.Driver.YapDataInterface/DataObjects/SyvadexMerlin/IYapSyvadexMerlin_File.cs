using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;

namespace Synenia.Driver.YapDataInterface.DataObjects.SyvadexMerlin
{
    /// <summary>
    /// Plik danych SyvadexMerlin (obsługiwany przez YapPelroRo_File).
    /// </summary>
    public interface IYapSyvadexMerlin_File : IYapDataObjectFile
    {
        /// <summary>
        /// This uses the same flexi barcode type as the YapNET file.
        /// </summary>
        List<IYapNETFlexiBarcode> FlexiBarcodeList { get; set; }
    }
}
