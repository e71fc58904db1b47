using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDigiFiles;
using System.Collections;
using System.Collections.Generic;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapTraceability.YapType
{
    /// <summary>
    /// Wypełnienie obiektu pct
    /// </summary>
    internal interface IYapTypeController
    {
        /// <summary>
        /// Wypełnienie obiektu pct
        /// </summary>
        List<IYapDataTextAndFont> ListAll(IYapDataObjectFile DataIn);

        /// <summary>
        /// Wypełnienie obiektu pct
        /// </summary>
        void Read(Hashtable DataListIn, IYapDataObjectFile DataOut);

        /// <summary>
        /// The DataListIn hashtable in Read is untyped, so its keys and values reach
        /// implementations as object and need casting.
        /// </summary>
        void Write(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn);

    }
}
