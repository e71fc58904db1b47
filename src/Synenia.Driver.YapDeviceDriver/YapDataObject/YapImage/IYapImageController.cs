/*
 * Contract for image conversion. ReadAll maps one Hashtable of device records to another, Read
 * fills a data file, and Write appends records built from a data file.
 */
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDigiFiles;
using System.Collections;
using System.Collections.Generic;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapImage
{
    /// <summary>
    /// Wypełnienie obiektu obrazków
    /// </summary>
    internal interface IYapImageController
    {
        Hashtable ReadAll(Hashtable DataListIn);
        void Read(Hashtable DataListIn, IYapDataObjectFile DataOut);
        void Write(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn);
    }
}
