/*
 * Public report contract with a single Read from a Hashtable into an IYapDataObjectFile.
 */
using System.Collections;
using Synenia.Driver.YapDataInterface.DataObjects;

namespace Synenia.Driver.YapDeviceDriver.YapRaports.YapRTPlayList
{
    public interface IYapRTPlayListController
    {
        void Read(Hashtable DataListIn, IYapDataObjectFile DataOut);

    }
}
