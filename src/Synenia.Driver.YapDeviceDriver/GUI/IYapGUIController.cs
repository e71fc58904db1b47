/*
 * Defines the driver window contract: create the form and later close it, switch emphasis between
 * the info list and the device progress bars, and update the message line, info lines and bars.
 */
using System.Windows.Forms;
using Synenia.Driver.YapDeviceDriver.UserControls.YapProgressBarLabel;

namespace Synenia.Driver.YapDeviceDriver.GUI
{
    public interface IYapGUIController
    {
        Form CreateGUI(string Tytul);

        void CloseGUI(int Sekundy);

        void ShowDevices();

        void ShowUserInfo();

        void UserMessage(string Tekst);

        void UserInfoLineAdd(string Tekst);

        void UserInfoLineClear();

        void DeviceProgressBarAdd(YapProgressBarAndLabelUC ProgressBar);

        void DeviceProgressBarClear();
    }
}
