/*
 * Tells the user that the meter holds readings older than the last stored download, and records
 * which of three buttons closed the form. Each button goes through Scegli, which sets Esito and
 * ScaricaTutto and then closes the form, and Escape acts as Annulla. The three date properties
 * must be set before the form is shown, because the message is built from them at Load.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using SymeNix.DatiComuni;

namespace ScaricoDatiFenvoLin
{
    /// <summary>
    /// Shown when the meter holds readings older than the last download: the user downloads them
    /// all, only the new ones, or cancels (Esito true).
    /// </summary>
    public class frmAlertValori : Form
    {
        public DateTime UltimoValoreDB { get; set; }
        public DateTime PrimoValoreStrumento { get; set; }
        public DateTime UltimoValoreStrumento { get; set; }

        /// <summary>True when the download is cancelled, which is also the answer of a closed window.</summary>
        public bool Esito { get; private set; } = true;
        public bool ScaricaTutto { get; private set; }

        internal Button btTutti;
        internal Button btNuovi;
        internal Button btAnnulla;
        private Label lblMessaggio;

        public frmAlertValori(DatiBaseImpostazioniAmbiente ImpAmb)
        {
            lblMessaggio = new Label { Location = new Point(12, 12), Size = new Size(420, 64) };
            btTutti = new Button { Text = "Scarica tutti i dati", Location = new Point(12, 86), Size = new Size(136, 28) };
            btNuovi = new Button { Text = "Scarica solo i nuovi", Location = new Point(154, 86), Size = new Size(136, 28) };
            btAnnulla = new Button { Text = "Annulla", Location = new Point(296, 86), Size = new Size(136, 28) };
            btTutti.Click += delegate { Scegli(false, true); };
            btNuovi.Click += delegate { Scegli(false, false); };
            btAnnulla.Click += delegate { Scegli(true, false); };
            Controls.AddRange(new Control[] { lblMessaggio, btTutti, btNuovi, btAnnulla });
            Text = "Verifica dati";
            ClientSize = new Size(444, 126);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            CancelButton = btAnnulla;
            // The message is built at Load rather than in the constructor because the dates are
            // assigned after construction, and any date left unset prints as DateTime.MinValue.
            Load += delegate
            {
                lblMessaggio.Text = "Lo strumento contiene dati precedenti all'ultimo scarico del " + UltimoValoreDB.ToString("dd/MM/yyyy HH:mm") +
                    ".\r\nDati dello strumento dal " + PrimoValoreStrumento.ToString("dd/MM/yyyy HH:mm") + " al " + UltimoValoreStrumento.ToString("dd/MM/yyyy HH:mm") + ".";
            };
        }

        /// <summary>
        /// The annulla argument becomes Esito, so true means cancel: Tutti passes (false, true),
        /// Nuovi (false, false) and Annulla (true, false). A window closed by its frame keeps the
        /// defaults, Esito true and ScaricaTutto false.
        /// </summary>
        private void Scegli(bool annulla, bool tutti)
        {
            Esito = annulla;
            ScaricaTutto = tutti;
            Close();
        }
    }
}
