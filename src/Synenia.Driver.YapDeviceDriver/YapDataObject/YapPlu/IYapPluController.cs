/*
 * Internal contract with a Read from a Hashtable into an IYapDataObjectFile, and a Write that also
 * takes an IYapDeviceTmp.
 */
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDigiFiles;
using System.Collections;
using System.Collections.Generic;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapPlu
{

    /// <summary>
    /// Wypełnienie obiektu pms
    /// </summary>
    internal interface IYapPluController
    {

        void Read(Hashtable DataListIn, IYapDataObjectFile DataOut);

        /// <summary>
        /// Unlike the other Write methods declared here, this one takes a device argument and
        /// returns an int rather than void.
        /// </summary>
        int Write(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn, IYapDeviceTmp Device);

    }
}
