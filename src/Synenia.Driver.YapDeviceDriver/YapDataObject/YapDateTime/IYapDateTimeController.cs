/*
 * Contract for date-and-time conversion. It has only Write, which appends device records built
 * from a data file; there is no read direction.
 */
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDigiFiles;
using System.Collections.Generic;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapDateTime
{
    /// <summary>
    /// Wypełnienie obiektu daty i czasu
    /// </summary>
    internal interface IYapDateTimeController
    {
        void Write(List<YapDigiAbstractFile> DataOut, IYapDataObjectFile DataIn);
    }
}
