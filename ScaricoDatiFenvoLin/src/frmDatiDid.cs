/*
 * Lists the downloaded readings, checks them against what the database already stores for the
 * patient, and returns the ones left checked. The constructor asks cnDB for the description table
 * and for the patient's readings between the earliest and latest downloaded date, then adds one
 * item per reading. btSalva_Click maps the checked item indices back to the array, while Annulla
 * just closes and leaves SalvaDati false.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ScaricoDatiFenvoLin
{
    /// <summary>
    /// For DID telemedicine patients: lists the downloaded readings, marking those already stored
    /// for the patient, and saves only the ones the user leaves checked.
    /// </summary>
    class frmDatiDid : Form
    {
        private readonly DatiStrumento[] _dati;

        /// <summary>True when the user confirms; closing the window otherwise cancels the download.</summary>
        public bool SalvaDati { get; private set; }
        public List<DatiStrumento> DatiDaSalvare { get; private set; } = new List<DatiStrumento>();

        internal CheckedListBox lstDati;
        internal Button btSalva;
        internal Button btAnnulla;

        public frmDatiDid(ScaricoDatiDbInterface cnDB, DatiStrumento[] dati, int idAna)
        {
            _dati = dati;
            string[] descrizioni = new string[0];
            cnDB.CaricaAutocontrollo(ref descrizioni);
            DatiStrumento[] presenti = null;
            // This query is skipped for an empty download, where Min and Max would throw, and
            // presenti then falls back to an empty array.
            if (dati.Length > 0)
                cnDB.CaricaDatiPaziente(idAna, dati.Min(d => d.Data), dati.Max(d => d.Data), ref presenti);
            presenti = presenti ?? new DatiStrumento[0];

            lstDati = new CheckedListBox { Location = new Point(12, 12), Size = new Size(420, 260), CheckOnClick = true };
            foreach (DatiStrumento d in dati)
            {
                // A reading counts as stored only when its date, IdDato and value all match
                // exactly. Stored readings start unchecked and new ones start checked.
                bool presente = presenti.Any(p => p.Data == d.Data && p.IdDato == d.IdDato && p.Valore == d.Valore);
                // IdDato indexes the description table, and any IdDato outside the table gets an
                // empty description.
                string descr = d.IdDato >= 0 && d.IdDato < descrizioni.Length ? descrizioni[d.IdDato] : "";
                lstDati.Items.Add(d.Data.ToString("dd/MM/yyyy HH:mm") + "  " + descr + " " + d.Valore + (presente ? "  (già presente)" : ""), !presente);
            }
            btSalva = new Button { Text = "Salva", Location = new Point(256, 282), Size = new Size(84, 28) };
            btAnnulla = new Button { Text = "Annulla", Location = new Point(348, 282), Size = new Size(84, 28) };
            btSalva.Click += new EventHandler(btSalva_Click);
            btAnnulla.Click += delegate { Close(); };
            Controls.AddRange(new Control[] { lstDati, btSalva, btAnnulla });
            Text = "Dati da salvare";
            ClientSize = new Size(444, 322);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
        }

        private void btSalva_Click(object sender, EventArgs e)
        {
            // Item i is reading i because items were added in array order and the list is not
            // sorted. For example, checked items 0 and 2 give _dati[0] and _dati[2].
            DatiDaSalvare = lstDati.CheckedIndices.Cast<int>().Select(i => _dati[i]).ToList();
            SalvaDati = true;
            Close();
        }
    }
}
