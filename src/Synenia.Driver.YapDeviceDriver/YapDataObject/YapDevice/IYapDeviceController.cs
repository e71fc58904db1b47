using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapDevice
{
    /// <summary>
    /// Lista urządzeń sterownika: budowa z pliku danych (zapis) i opis urządzenia w odpowiedzi (odczyt).
    /// </summary>
    internal interface IYapDeviceController
    {
        /// <summary>
        /// Write fills DeviceList from the data file. Read writes the description of one device
        /// from that list back into the file.
        /// </summary>
        void Write(IYapDeviceTmp Device, IYapDataObjectFile Data, List<IYapDeviceTmp> DeviceList);

        void Read(IYapDeviceTmp Device, IYapDataObjectFile Data, List<IYapDeviceTmp> DeviceList);

        /// <summary>
        /// Converts raw device records from DataIn and appends them to DataOut, which is not
        /// cleared first.
        /// </summary>
        void ReadAll(List<object> DataIn, List<IYapDeviceTmp> DataOut);
    }
}
