using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace FenvoLinManagerTool
{
    /// <summary>
    /// Product, version and copyright of the tool, read from its assembly.
    /// </summary>
    public class AboutBox1 : Form
    {
        internal readonly Label labelProductName;
        internal readonly Label labelVersion;
        internal readonly Label labelCopyright;

        public AboutBox1()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            labelProductName = new Label { Text = ((AssemblyProductAttribute)assembly.GetCustomAttribute(typeof(AssemblyProductAttribute))).Product, Location = new Point(12, 12), Size = new Size(300, 18) };
            labelVersion = new Label { Text = "Versione " + assembly.GetName().Version, Location = new Point(12, 36), Size = new Size(300, 18) };
            labelCopyright = new Label { Text = ((AssemblyCopyrightAttribute)assembly.GetCustomAttribute(typeof(AssemblyCopyrightAttribute))).Copyright, Location = new Point(12, 60), Size = new Size(300, 18) };
            Button okButton = new Button { Text = "OK", Location = new Point(228, 88), Size = new Size(84, 28), DialogResult = DialogResult.OK };
            Controls.AddRange(new Control[] { labelProductName, labelVersion, labelCopyright, okButton });
            // The title reuses the product label's text, so it must be set after that label is
            // built.
            Text = "Informazioni su " + labelProductName.Text;
            ClientSize = new Size(324, 128);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            // Enter triggers OK, and OK's DialogResult ends a modal ShowDialog.
            AcceptButton = okButton;
        }
    }
}
