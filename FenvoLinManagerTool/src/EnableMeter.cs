/*
 * Fills a checked list from the gateway's meter rows: one item for each row with a numeric id,
 * ticked when the row is enabled. It then returns each id with its tick state at the moment
 * GetEnabledMeters is read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace FenvoLinManagerTool
{
    /// <summary>
    /// Lists the meters of the gateway ("id|enabled|descr") with their enabled state; the user
    /// checks the ones to enable.
    /// </summary>
    public class EnableMeter : Form
    {
        /// <summary>
        /// Runs parallel to lstMeters.Items: entry i is the id of item i, because both are appended
        /// together and nothing removes from either.
        /// </summary>
        private readonly List<int> _ids = new List<int>();
        internal readonly CheckedListBox lstMeters;

        public EnableMeter()
        {
            lstMeters = new CheckedListBox { Location = new Point(12, 12), Size = new Size(360, 280), CheckOnClick = true };
            Button btOk = new Button { Text = "OK", Location = new Point(196, 302), Size = new Size(84, 28), DialogResult = DialogResult.OK };
            Button btAnnulla = new Button { Text = "Annulla", Location = new Point(288, 302), Size = new Size(84, 28), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { lstMeters, btOk, btAnnulla });
            Text = Properties.Resources.STRUMENTI_GESTITI;
            ClientSize = new Size(384, 342);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            AcceptButton = btOk;
            CancelButton = btAnnulla;
        }

        public void SetItemsEnabled(ref string[] meters)
        {
            foreach (string meter in meters)
            {
                // Empty fields are dropped, so a row with a blank field has fewer parts and its
                // later fields shift. Rows left shorter than MaxFwInfoFieldId are skipped.
                string[] fields = meter.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                int id;
                if (fields.Length < (int)MainForm.FwInfoFieldId.MaxFwInfoFieldId || !int.TryParse(fields[(int)MainForm.FwInfoFieldId.MeterId], out id))
                    continue;
                _ids.Add(id);
                // Ticked only when the enabled field is exactly "1". Repeated calls append rather
                // than replace.
                lstMeters.Items.Add(id + " - " + fields[(int)MainForm.FwInfoFieldId.DescrId], fields[(int)MainForm.FwInfoFieldId.EnabledId] == "1");
            }
        }

        /// <summary>Every listed meter with the state chosen for it.</summary>
        public IEnumerable<KeyValuePair<int, bool>> GetEnabledMeters
        {
            // ToList copies the states at this moment. With ids 12 and 30 and only the first
            // ticked, the result is (12, true), (30, false).
            get { return _ids.Select((id, i) => new KeyValuePair<int, bool>(id, lstMeters.GetItemChecked(i))).ToList(); }
        }
    }
}
