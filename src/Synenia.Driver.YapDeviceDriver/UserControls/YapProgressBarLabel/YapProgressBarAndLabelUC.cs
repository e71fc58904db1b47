using System;
using System.Windows.Forms;

namespace Synenia.Driver.YapDeviceDriver.UserControls.YapProgressBarLabel
{
    // Opis i pasek postępu jednego urządzenia. Aktualizowany z wątków komunikacji z urządzeniami;
    // kontrolka bywa tworzona także przy wyłączonym oknie (bez uchwytu okna).
    public class YapProgressBarAndLabelUC : UserControl
    {
        #region Prywatne pola

        Label _Label;
        ProgressBar _ProgressBar;
        string _LabelInfo = string.Empty;

        #endregion

        #region Konstruktory

        public YapProgressBarAndLabelUC()
        {
            _Label = new Label();
            _Label.Dock = DockStyle.Top;
            _Label.Height = 20;

            _ProgressBar = new ProgressBar();
            _ProgressBar.Dock = DockStyle.Top;
            _ProgressBar.Height = 18;

            Padding = new Padding(4);
            Height = 50;
            // Docked controls are laid out from the last one added, so the label, added after the
            // bar, takes the top edge and the bar sits under it.
            Controls.Add(_ProgressBar);
            Controls.Add(_Label);
        }

        #endregion

        #region Publiczne składowe obiektu

        public string LabelInfo
        {
            get { return _LabelInfo; }
            set
            {
                // The field is set at once, so the getter returns the new text even before the
                // queued UI update runs.
                _LabelInfo = value;
                Wykonaj(delegate { _Label.Text = value; });
            }
        }

        public void ProgressSet(int Value, int Maximum)
        {
            Wykonaj(delegate
            {
                _ProgressBar.Maximum = Maximum;
                // ProgressBar.Value throws outside Minimum..Maximum. Maximum is set first and
                // Value is clamped to it, so (12, 10) shows a full bar instead of throwing.
                _ProgressBar.Value = Math.Min(Value, Maximum);
            });
        }

        #endregion

        #region Prywatne metody

        // Z innego wątku przez BeginInvoke (bez blokowania wątku komunikacji), a gdy uchwyt okna
        // nie istnieje (okno wyłączone) lub to wątek okna - bezpośrednio.
        void Wykonaj(MethodInvoker Akcja)
        {
            if (IsHandleCreated && InvokeRequired)
            {
                BeginInvoke(Akcja);
            }
            else
            {
                Akcja();
            }
        }

        #endregion
    }
}
