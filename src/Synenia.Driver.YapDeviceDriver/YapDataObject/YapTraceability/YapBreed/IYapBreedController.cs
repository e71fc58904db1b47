/*
 * Internal traceability contract with a ListAll that yields IYapDataTextAndFont entries from an
 * IYapDataObjectFile, alongside the shared Read and Write pair.
 */
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDigiFiles;
using System.Collections;
using System.Collections.Generic;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapTraceability.YapBreed
{
    /// <summary>
    /// ListAll returns a typed list, whereas Read and Write return nothing.
    /// </summary>
    internal interface IYapBreedController
    {
        /// <summary>
        /// Wypełnienie obiektu pf0
        /// </summary>
        List<IYapDataTextAndFont> ListAll(IYapDataObjectFile DataIn);

        /// <summary>
        /// Wypełnienie obiektu pf0
        /// </summary>
        void Read(Hashtable DataListIn, IYapDataObjectFile DataOut);

        /// <summary>
        /// Same signature as the other traceability Write methods, with no device or return value.
        /// </summary>
        void Write(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn);

    }
}
