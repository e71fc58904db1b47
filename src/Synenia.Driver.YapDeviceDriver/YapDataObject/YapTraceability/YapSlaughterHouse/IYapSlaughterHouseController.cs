/*
 * Internal traceability contract with a ListAll returning IYapDataTextAndFont entries, plus the
 * shared Read and Write signatures.
 */
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDigiFiles;
using System.Collections;
using System.Collections.Generic;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapTraceability.YapSlaughterHouse
{
    /// <summary>
    /// Its member set matches the breed and cutting hall controllers.
    /// </summary>
    internal interface IYapSlaughterHouseController
    {
        /// <summary>
        /// Wypełnienie obiektu pcr
        /// </summary>
        List<IYapDataTextAndFont> ListAll(IYapDataObjectFile DataIn);

        /// <summary>
        /// Wypełnienie obiektu pcr
        /// </summary>
        void Read(Hashtable DataListIn, IYapDataObjectFile DataOut);

        /// <summary>
        /// Write returns void, so it reports nothing back directly.
        /// </summary>
        void Write(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn);
    }
}
