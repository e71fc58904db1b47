/*
 * Public contract with the shared Read and Write pair, declared under the YapDeviceDriver
 * namespace rather than Synenia.Driver.YapDeviceDriver.
 */
using System.Collections;
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDigiFiles;

namespace YapDeviceDriver.YapDataObject.YapMultiBarcode
{
    public interface IYapMultiBarcodeController
    {
        void Read(Hashtable DataListIn, IYapDataObjectFile DataOut);

        void Write(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn);

    }
}
