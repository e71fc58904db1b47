using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Synenia.Driver.YapDeviceDriver.UserControls.YapProgressBarLabel;

namespace Synenia.Driver.YapDeviceDriver.GUI
{
    // Okno sterownika: linia komunikatu u góry oraz dwa widoki - lista informacji dla użytkownika
    // i paski postępu urządzeń, oba widoczne; wybrany widok dostaje większą część okna.
    // Sterownik nie uruchamia Application.Run, tylko wywołuje
    // Application.DoEvents(), dlatego po każdej zmianie w wątku okna komunikaty okna są obsługiwane od razu.
    public class YapGUIController : IYapGUIController
    {
        #region Prywatne pola

        Form _Form;
        Label _UserMessageLabel;
        ListBox _UserInfoListBox;
        Panel _DevicesPanel;

        #endregion

        #region Publiczne składowe obiektu

        /// <summary>
        /// Must run before any other method; every other method dereferences _Form and these
        /// controls.
        /// </summary>
        public Form CreateGUI(string Tytul)
        {
            _Form = new Form();
            _Form.Text = Tytul;
            _Form.StartPosition = FormStartPosition.CenterScreen;
            _Form.ClientSize = new Size(560, 360);

            _UserMessageLabel = new Label();
            _UserMessageLabel.Dock = DockStyle.Top;
            _UserMessageLabel.Height = 28;
            _UserMessageLabel.TextAlign = ContentAlignment.MiddleLeft;
            _UserMessageLabel.Padding = new Padding(4, 0, 4, 0);

            _UserInfoListBox = new ListBox();
            _UserInfoListBox.Dock = DockStyle.Fill;
            _UserInfoListBox.IntegralHeight = false;

            _DevicesPanel = new Panel();
            _DevicesPanel.Dock = DockStyle.Bottom;
            _DevicesPanel.AutoScroll = true;
            _DevicesPanel.BorderStyle = BorderStyle.FixedSingle;
            // Starts in the user-info layout, the same as ShowUserInfo, e.g. 360 / 3 = 120 pixels.
            _DevicesPanel.Height = _Form.ClientSize.Height / 3;

            // Lista (Dock = Fill) dodawana pierwsza, aby zajmowała miejsce pozostałe po linii komunikatu i paskach.
            _Form.Controls.Add(_UserInfoListBox);
            // Controls added later are docked first: the label takes the top, the panel the
            // bottom, and the list fills what remains.
            _Form.Controls.Add(_DevicesPanel);
            _Form.Controls.Add(_UserMessageLabel);

            return _Form;
        }

        public void CloseGUI(int Sekundy)
        {
            // Brak pętli komunikatów (Application.Run): czekam, obsługując komunikaty okna, i zamykam okno.
            DateTime Koniec = DateTime.Now.AddSeconds(Sekundy);
            // Zero or negative seconds skip the wait and close at once.
            while (DateTime.Now < Koniec)
            {
                Application.DoEvents();
                // The 50 ms pause keeps the loop from spinning at full CPU.
                Thread.Sleep(50);
            }
            Wykonaj(delegate { _Form.Close(); });
        }

        public void ShowDevices()
        {
            // Devices view gives the panel two thirds of the current client height, e.g. 240 of
            // 360 pixels.
            Wykonaj(delegate { _DevicesPanel.Height = _Form.ClientSize.Height * 2 / 3; });
        }

        public void ShowUserInfo()
        {
            Wykonaj(delegate { _DevicesPanel.Height = _Form.ClientSize.Height / 3; });
        }

        public void UserMessage(string Tekst)
        {
            Wykonaj(delegate { _UserMessageLabel.Text = Tekst; });
        }

        public void UserInfoLineAdd(string Tekst)
        {
            Wykonaj(delegate
            {
                _UserInfoListBox.Items.Add(Tekst);
                // Scrolls so the newest line is visible.
                _UserInfoListBox.TopIndex = _UserInfoListBox.Items.Count - 1;
            });
        }

        public void UserInfoLineClear()
        {
            Wykonaj(delegate { _UserInfoListBox.Items.Clear(); });
        }

        public void DeviceProgressBarAdd(YapProgressBarAndLabelUC ProgressBar)
        {
            Wykonaj(delegate
            {
                _DevicesPanel.Controls.Add(ProgressBar);
                // Dock = Top: nowy pasek na koniec listy (pod wcześniej dodanymi).
                ProgressBar.BringToFront();
            });
        }

        public void DeviceProgressBarClear()
        {
            Wykonaj(delegate
            {
                // Copied first, because disposing a control removes it from its parent while the
                // collection would still be in use. Each bar is disposed after Clear to free its
                // resources.
                Control[] Paski = new Control[_DevicesPanel.Controls.Count];
                _DevicesPanel.Controls.CopyTo(Paski, 0);
                _DevicesPanel.Controls.Clear();
                foreach (Control Pasek in Paski)
                {
                    Pasek.Dispose();
                }
            });
        }

        #endregion

        #region Prywatne metody

        // Wykonanie zmiany w wątku okna: z innego wątku przez BeginInvoke (bez blokowania wątku
        // wywołującego), w wątku okna bezpośrednio, po czym obsługa komunikatów okna, aby zmiana
        // była widoczna także wtedy, gdy sterownik sam nie wywołuje Application.DoEvents().
        void Wykonaj(MethodInvoker Akcja)
        {
            // Before the handle exists, InvokeRequired is false and BeginInvoke would throw, so
            // the action runs directly.
            if (_Form.IsHandleCreated && _Form.InvokeRequired)
            {
                // The caller returns before the change is applied.
                _Form.BeginInvoke(Akcja);
            }
            else
            {
                Akcja();
                if (_Form.IsHandleCreated)
                {
                    Application.DoEvents();
                }
            }
        }

        #endregion
    }
}
