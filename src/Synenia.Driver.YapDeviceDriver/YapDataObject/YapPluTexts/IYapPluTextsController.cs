/*
 * Public contract that fills an IYapDataObjectFile from a Hashtable in Read, and takes a
 * YapDigiAbstractFile list with an IYapDataObjectFile in Write.
 */
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDigiFiles;
using System.Collections;
using System.Collections.Generic;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapPluTexts
{
    /// <summary>
    /// Wypełnienie obiektu pms
    /// </summary>
    public interface IYapPluTextsController
    {
        /// <summary>
        /// Returns void, so any result must reach the caller through the passed objects.
        /// </summary>
        void Read(Hashtable DataListIn, IYapDataObjectFile DataOut);
        void Write(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn);
    }
}
