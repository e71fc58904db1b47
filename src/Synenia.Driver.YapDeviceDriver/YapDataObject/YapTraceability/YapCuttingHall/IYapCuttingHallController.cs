/*
 * Internal traceability contract that lists IYapDataTextAndFont entries from an IYapDataObjectFile
 * and offers the shared Read and Write pair.
 */
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDigiFiles;
using System.Collections;
using System.Collections.Generic;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapTraceability.YapCuttingHall
{
    /// <summary>
    /// Members match those of the country and slaughterhouse controllers.
    /// </summary>
    internal interface IYapCuttingHallController
    {
        /// <summary>
        /// Wypełnienie obiektu pcx
        /// </summary>
        List<IYapDataTextAndFont> ListAll(IYapDataObjectFile DataIn);

        /// <summary>
        /// Ustawienie danych na urządzeniu
        /// </summary>
        void Read(Hashtable DataListIn, IYapDataObjectFile DataOut);

        /// <summary>
        /// Write takes a YapDigiAbstractFile list and an IYapDataObjectFile and returns void.
        /// </summary>
        void Write(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn);

    }
}
