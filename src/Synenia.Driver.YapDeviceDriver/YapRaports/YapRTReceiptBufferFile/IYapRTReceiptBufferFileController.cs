/*
 * Internal report contract declaring only Read, with no Write or ListAll.
 */
using System.Collections;
using Synenia.Driver.YapDataInterface.DataObjects;

namespace Synenia.Driver.YapDeviceDriver.YapRaports.YapRTReceiptBufferFile
{
    internal interface IYapRTReceiptBufferFileController
    {
        void Read(Hashtable DataListIn, IYapDataObjectFile DataOut);

    }
}
