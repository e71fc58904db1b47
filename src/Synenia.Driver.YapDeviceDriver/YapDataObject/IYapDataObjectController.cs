using System.Collections;
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject
{
    /// <summary>
    /// Konwersja danych między plikiem danych a rekordami wagi według typu danych.
    /// </summary>
    internal interface IYapDataObjectController
    {
        /// <summary>
        /// Appends device records for Type to DataListOut. The result is nonzero only for PLU data.
        /// </summary>
        int WriteData(YapDataTypes Type, List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn, IYapDeviceTmp Device);

        /// <summary>
        /// DataListIn is keyed by YapDataTypes, and each reader takes only its own entry.
        /// </summary>
        void ReadData(YapDataTypes Type, Hashtable DataListIn, IYapDataObjectFile DataOut);
    }
}
