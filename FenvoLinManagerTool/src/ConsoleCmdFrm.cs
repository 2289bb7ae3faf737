/*
 * Builds a small input dialog in code with one text box, plus a second box that stays hidden until
 * Wi-Fi mode. The caller sets the prompt, the masking or the Wi-Fi layout before showing it. After
 * OK, the caller reads the typed text through GetCommand and GettextBox2. OK and Annulla close the
 * dialog through their DialogResult values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FenvoLinManagerTool
{
    /// <summary>
    /// Asks for a shell command (or the password, or the Wi-Fi network and its password) to send
    /// to FenvoLin.
    /// </summary>
    public class ConsoleCmdFrm : Form
    {
        private readonly Label label1;
        private readonly Label label2;
        internal readonly TextBox textBox1;
        internal readonly TextBox textBox2;
        internal readonly Button btOk;

        public ConsoleCmdFrm()
        {
            label1 = new Label { Text = "Comando", Location = new Point(12, 12), Size = new Size(300, 18) };
            textBox1 = new TextBox { Location = new Point(12, 32), Size = new Size(300, 22) };
            // Hidden by default, so in command or password mode GettextBox2 returns the box's
            // untouched text, an empty string.
            label2 = new Label { Text = "SSID", Location = new Point(12, 60), Size = new Size(300, 18), Visible = false };
            textBox2 = new TextBox { Location = new Point(12, 80), Size = new Size(300, 22), Visible = false };
            btOk = new Button { Text = "OK", Location = new Point(136, 112), Size = new Size(84, 28), DialogResult = DialogResult.OK };
            Button btAnnulla = new Button { Text = "Annulla", Location = new Point(228, 112), Size = new Size(84, 28), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { label1, textBox1, label2, textBox2, btOk, btAnnulla });
            Text = "Comando FenvoLin";
            ClientSize = new Size(324, 152);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            AcceptButton = btOk;
            // Enter submits and Esc cancels without a click.
            CancelButton = btAnnulla;
        }

        public string SetLabelText
        {
            set { label1.Text = value; }
        }

        /// <summary>Hides what is typed, as for a password.</summary>
        public bool SetPwdChar
        {
            // Only the display is masked; GetCommand still returns the plain text.
            set { textBox1.UseSystemPasswordChar = value; }
        }

        /// <summary>Asks for the Wi-Fi network (second box) and its password (first box).</summary>
        public void SetWifiCfg()
        {
            Text = "Configurazione WiFi";
            label1.Text = "Password";
            textBox1.UseSystemPasswordChar = true;
            label2.Visible = true;
            textBox2.Visible = true;
            // Controls get tab indexes in the order they were added, so this moves the SSID box
            // ahead of the password box and the network name is typed first. The label that shares
            // index 0 takes no focus.
            textBox2.TabIndex = 0;
        }

        public string GetCommand
        {
            get { return textBox1.Text; }
        }

        public string GettextBox2
        {
            get { return textBox2.Text; }
        }
    }
}
