using System;
using System.Drawing;
using System.Windows.Forms;

namespace FenvoLinManagerTool
{
    /// <summary>
    /// Shown while the tool connects to FenvoLin: it asks the main form for the firmware
    /// information once a second and closes with OK as soon as the gateway answers (also in its
    /// boot state). Annulla, or no answer within TENTATIVI attempts, closes it with Cancel.
    /// </summary>
    public class ConnessioneGM : Form
    {
        private const int TENTATIVI = 5;

        private readonly MainForm _main;
        private readonly Timer _timer = new Timer { Interval = 1000 };
        private int _tentativi;
        internal Button btAnnulla;

        public ConnessioneGM(MainForm main)
        {
            _main = main;
            Label lbl = new Label { Text = Properties.Resources.CONNESSIONE_GM_INCORSO, Location = new Point(12, 16), Size = new Size(300, 40) };
            btAnnulla = new Button { Text = "Annulla", Location = new Point(228, 62), Size = new Size(84, 28), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { lbl, btAnnulla });
            Text = "FenvoLin";
            ClientSize = new Size(324, 102);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            CancelButton = btAnnulla;
            TopMost = true;
            _timer.Tick += new EventHandler(Prova);
            Shown += delegate { _timer.Start(); };
            FormClosed += delegate { _timer.Stop(); };
        }

        private void Prova(object sender, EventArgs e)
        {
            string fwinfostr;
            string[] meters;
            byte hw_type;
            int retval = _main.GetFwInfo(out fwinfostr, out meters, out hw_type, false);
            _tentativi++;
            if (retval > 0 || retval == Symenix.DownloadDataGtw.DownloadDataGtw.DEVICE_STATUS_BOOT)
                DialogResult = DialogResult.OK;
            else if (_tentativi >= TENTATIVI)
                DialogResult = DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
