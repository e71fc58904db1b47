using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDigiFiles;
using System.Collections;
using System.Collections.Generic;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapTraceability.YapCategory
{
    /// <summary>
    /// Wypełnienie obiektu pca
    /// </summary>
    internal interface IYapCategoryController
    {
        /// <summary>
        /// Wypełnienie obiektu pca
        /// </summary>
        List<IYapDataTextAndFont> ListAll(IYapDataObjectFile DataIn);

        /// <summary>
        /// Wypełnienie obiektu pca
        /// </summary>
        void Read(Hashtable DataListIn, IYapDataObjectFile DataOut);

        /// <summary>
        /// In Read the list is the input and the object the output; Write swaps these roles, so the
        /// list receives output.
        /// </summary>
        void Write(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn);

    }
}
