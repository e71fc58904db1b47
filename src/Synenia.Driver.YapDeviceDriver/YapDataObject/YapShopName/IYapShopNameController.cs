/*
 * Internal contract with the shared Read and Write signatures, mapping between a Hashtable, an
 * IYapDataObjectFile and a YapDigiAbstractFile list.
 */
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDigiFiles;
using System.Collections;
using System.Collections.Generic;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapShopName
{
    /// <summary>
    /// Wypełnienie obiektu  shn
    /// </summary>
    internal interface IYapShopNameController
    {
        void Read(Hashtable DataListIn, IYapDataObjectFile DataOut);
        /// <summary>
        /// No device argument is taken here, unlike the PLU Write.
        /// </summary>
        void Write(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn);

    }
}
