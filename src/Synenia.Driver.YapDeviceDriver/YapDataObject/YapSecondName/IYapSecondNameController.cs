/*
 * Public contract that fills an IYapDataObjectFile from a Hashtable in Read and takes a
 * YapDigiAbstractFile list plus an IYapDataObjectFile in Write.
 */
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDigiFiles;
using System.Collections;
using System.Collections.Generic;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapSecondName
{
    /// <summary>
    /// Wypełnienie obiektu pln
    /// </summary>
    public interface IYapSecondNameController
    {
        void Read(Hashtable DataListIn, IYapDataObjectFile DataOut);
        /// <summary>
        /// Write returns void, unlike the int-returning Write in the PLU controller.
        /// </summary>
        void Write(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn);
    }
}
