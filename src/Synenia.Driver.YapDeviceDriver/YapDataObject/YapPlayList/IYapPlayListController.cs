/*
 * Contract for play-list conversion. Read fills a data file, and Write appends records built from
 * a data file. Write also takes the target device, unlike most sibling contracts.
 */
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDigiFiles;
using System.Collections;
using System.Collections.Generic;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapPlayList
{
    /// <summary>
    /// Wypełnienie obiektu playlist
    /// </summary>
    internal interface IYapPlayListController
    {
        void Read(Hashtable DataListIn, IYapDataObjectFile DataOut);
        void Write(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn, IYapDeviceTmp Device);
    }
}
