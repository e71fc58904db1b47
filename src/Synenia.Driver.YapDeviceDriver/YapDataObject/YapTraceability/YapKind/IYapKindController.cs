using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDigiFiles;
using System.Collections;
using System.Collections.Generic;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapTraceability.YapKind
{
    /// <summary>
    /// Wypełnienie obiektu pcc
    /// </summary>
    internal interface IYapKindController
    {
        /// <summary>
        /// Pobranie listy obiektów pcc
        /// </summary>
        List<IYapDataTextAndFont> ListAll(IYapDataObjectFile DataIn);

        /// <summary>
        /// Wypełnienie obiektu pcc
        /// </summary>
        void Read(Hashtable DataListIn, IYapDataObjectFile DataOut);

        /// <summary>
        /// Unlike the Plu controller, Write here needs no device argument and returns nothing, so
        /// it cannot report a result value.
        /// </summary>
        void Write(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn);


    }
}
