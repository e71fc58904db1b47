/*
 * Contract for label print-format conversion: Read fills a data file from device records keyed in
 * a Hashtable, and Write appends records built from a data file.
 */
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDigiFiles;
using System.Collections;
using System.Collections.Generic;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapLabels
{
    /// <summary>
    /// Wypełnienie obiektu etykiet
    /// </summary>
    internal interface IYapPrintFormatController
    {
        void Read(Hashtable DataListIn, IYapDataObjectFile DataOut);
        void Write(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn);
    }
}
