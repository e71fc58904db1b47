/*
 * Internal traceability contract combining a ListAll of IYapDataTextAndFont with the shared Read
 * and Write signatures.
 */
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDigiFiles;
using System.Collections;
using System.Collections.Generic;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapTraceability.YapCountry
{
    /// <summary>
    /// Declares no members beyond ListAll, Read and Write.
    /// </summary>
    internal interface IYapCountryController
    {
        /// <summary>
        /// Wypełnienie obiektu pcu
        /// </summary>
        List<IYapDataTextAndFont> ListAll(IYapDataObjectFile DataIn);

        /// <summary>
        /// Read returns void, so its output can only go into DataOut or the Hashtable.
        /// </summary>
        void Read(Hashtable DataListIn, IYapDataObjectFile DataOut);

        void Write(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn);
    }
}
