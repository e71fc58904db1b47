// Zastępnik (stand-in) biblioteki komunikacyjnej wag DIGI.
// Interfejs urządzenia zwracanego przez DeviceFactory.GetDevice: nazwa i wersja oprogramowania wagi.

namespace Synenia.Driver.YapDevice
{
    public interface IDevice
    {
        string DeviceName { get; set; }

        string Firmware { get; set; }
    }
}
