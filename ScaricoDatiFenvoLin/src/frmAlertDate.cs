/*
 * Reports the meter clock against the PC clock, together with the span of the downloaded readings,
 * and collects the user's answer. The constructor fills the message and seeds the date picker. OK
 * copies the check boxes and the radio choice into the public properties and closes. Annulla only
 * sets Esito false and closes. The caller reads those properties after the dialog closes, and
 * closing it any other way leaves every flag false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using SymeNix.DatiComuni;

namespace ScaricoDatiFenvoLin
{
    /// <summary>
    /// Shown when the meter clock and the PC clock differ by more than five minutes. The user may
    /// set the meter clock, shift the readings (all of them, or from a date) or cancel.
    /// </summary>
    public class frmAlertDate : Form
    {
        private readonly DateTime _dataOraStrumento;

        /// <summary>False when the user cancels the download.</summary>
        public bool Esito { get; private set; }
        public bool CambiaOrarioStrumento { get; private set; }
        public bool CorreggiOrari { get; private set; }
        public bool CorreggiDatiDallaData { get; private set; }
        public DateTime DataCorrezione { get; private set; }

        internal CheckBox chkCambiaOrario;
        internal CheckBox chkCorreggiOrari;
        internal RadioButton rdTutti;
        internal RadioButton rdDallaData;
        internal DateTimePicker dtpDallaData;
        internal Button btOk;
        internal Button btAnnulla;

        public frmAlertDate(DateTime DataOraStrumento, DateTime PrimoDato, DateTime UltimoDato, DatiBaseImpostazioniAmbiente ImpAmb)
        {
            _dataOraStrumento = DataOraStrumento;
            InitializeComponent();
            lblMessaggio.Text = "L'orario dello strumento (" + DataOraStrumento.ToString("dd/MM/yyyy HH:mm") +
                ") è diverso da quello del PC (" + DateTime.Now.ToString("dd/MM/yyyy HH:mm") + ").\r\n" +
                "Dati dello strumento dal " + PrimoDato.ToString("dd/MM/yyyy HH:mm") + " al " + UltimoDato.ToString("dd/MM/yyyy HH:mm") + ".";
            // Value must lie within MinDate and MaxDate or the picker throws, so the lower bound
            // is widened to the lowest the control allows.
            dtpDallaData.MinDate = DateTimePicker.MinimumDateTime;
            // A PrimoDato at or below that bound, such as the DateTime.MinValue an empty download
            // gives, is replaced by today.
            dtpDallaData.Value = PrimoDato > DateTimePicker.MinimumDateTime ? PrimoDato : DateTime.Today;
        }

        private Label lblMessaggio;

        private void InitializeComponent()
        {
            lblMessaggio = new Label { Location = new Point(12, 12), Size = new Size(420, 48) };
            chkCambiaOrario = new CheckBox { Text = "Imposta l'orario dello strumento uguale a quello del PC", Location = new Point(12, 66), Size = new Size(420, 22), Checked = true };
            chkCorreggiOrari = new CheckBox { Text = "Correggi gli orari dei dati scaricati", Location = new Point(12, 92), Size = new Size(420, 22) };
            rdTutti = new RadioButton { Text = "Tutti i dati", Location = new Point(32, 118), Size = new Size(140, 22), Checked = true };
            rdDallaData = new RadioButton { Text = "Dalla data", Location = new Point(180, 118), Size = new Size(100, 22) };
            dtpDallaData = new DateTimePicker { Location = new Point(284, 118), Size = new Size(148, 22), Format = DateTimePickerFormat.Custom, CustomFormat = "dd/MM/yyyy HH:mm" };
            btOk = new Button { Text = "OK", Location = new Point(256, 156), Size = new Size(84, 28) };
            btAnnulla = new Button { Text = "Annulla", Location = new Point(348, 156), Size = new Size(84, 28) };
            btOk.Click += new EventHandler(btOk_Click);
            btAnnulla.Click += new EventHandler(btAnnulla_Click);
            Controls.AddRange(new Control[] { lblMessaggio, chkCambiaOrario, chkCorreggiOrari, rdTutti, rdDallaData, dtpDallaData, btOk, btAnnulla });
            Text = "Orario dello strumento";
            ClientSize = new Size(444, 196);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            AcceptButton = btOk;
            CancelButton = btAnnulla;
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            Esito = true;
            CambiaOrarioStrumento = chkCambiaOrario.Checked;
            CorreggiOrari = chkCorreggiOrari.Checked;
            // The radio buttons stay active while the correction box is clear, so a chosen "Dalla
            // data" counts only together with that box.
            CorreggiDatiDallaData = chkCorreggiOrari.Checked && rdDallaData.Checked;
            DataCorrezione = dtpDallaData.Value;
            Close();
        }

        private void btAnnulla_Click(object sender, EventArgs e)
        {
            Esito = false;
            Close();
        }
    }
}
