/*
 * Internal contract adding ReadAll to the usual Read and Write pair over Hashtable,
 * IYapDataObjectFile and YapDigiAbstractFile list.
 */
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDigiFiles;
using System.Collections;
using System.Collections.Generic;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapText
{
    /// <summary>
    /// Wypełnienie obiektu pst
    /// </summary>
    internal interface IYapTextController
    {
        void Read(Hashtable DataListIn, IYapDataObjectFile DataOut);
        /// <summary>
        /// The only member in these files that takes a Hashtable and returns another Hashtable.
        /// </summary>
        Hashtable ReadAll(Hashtable DaneIn);
        void Write(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn);

    }
}
