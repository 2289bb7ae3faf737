/*
 * Tests the download program in two ways. Run starts the executable as a separate Mono process,
 * and a callback answers its windows by title through xdotool. Open builds the main form inside
 * the test process, so its private controls can be read by reflection. Each test wraps a
 * ScaricoDatiFenvoLinSetup in using, so the environment variables it redirects are restored and
 * its database is disposed at the end. Gateway state is edited between runs through Gtw, and
 * results are checked from exit codes, control state or row counts in the test database.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using ScaricoDatiFenvoLin;
using Xunit;

namespace FenvoLin.Tests
{
    public class ScaricoDatiFenvoLinTests
    {
        [Fact]
        public void Arguments_MissingNonNumericOrOutOfRange_MessageAndExit1()
        {
            using (var p = new ScaricoDatiFenvoLinSetup())
            {
                // The four argument strings cover a missing third argument, a non-numeric one, a
                // leading 0 and a trailing -1. Each must raise a message box that Return
                // dismisses, and then the process exits with 1.
                foreach (string args in new[] { "1 1", "1 x 1", "0 1 1", "1 1 -1" })
                    Assert.Equal(1, p.Run(args, pid => ScaricoDatiFenvoLinSetup.Answer(pid, "ScaricoDati FenvoLin", "Return")));
            }
        }

        [Fact]
        public void Start_WithoutUsableGateway_MessageAndExit1()
        {
            using (var p = new ScaricoDatiFenvoLinSetup())
            {
                // The same Setup is reused, so each Gtw edit builds on the one before. The three
                // states are firmware 2.9.0, then firmware 3.2.1 with a changed meter list, then
                // no gateway file.
                p.Gtw(s => s["firmware"] = "2.9.0");
                Assert.Equal(1, p.Run("1 1 1", pid => ScaricoDatiFenvoLinSetup.Answer(pid, "Ricerca FenvoLin", "Return")));
                p.Gtw(s => { s["firmware"] = "3.2.1"; s["meters"] = new JArray("20|0|ROCHE Accu-Chek Mobile", "90|1|Acme Gluco X1"); });
                Assert.Equal(1, p.Run("1 1 1", pid => ScaricoDatiFenvoLinSetup.Answer(pid, "Ricerca FenvoLin", "Return")));
                // FENVOLIN_GATEWAY still points at the deleted path, and the run must end with 1
                // after the same dialog.
                System.IO.File.Delete(p.Gateway);
                Assert.Equal(1, p.Run("1 1 1", pid => ScaricoDatiFenvoLinSetup.Answer(pid, "Ricerca FenvoLin", "Return")));
            }
        }

        [Fact]
        public void Start_GatewaySearchFillsBrandCombo()
        {
            using (var p = new ScaricoDatiFenvoLinSetup())
            using (MainScaricoGM form = p.Open())
            {
                // cmbMarca is private, so Get reads it by reflection; the expected brands are in
                // alphabetical order, and Roche is preselected.
                var cmb = ScaricoDatiFenvoLinSetup.Get<ComboBox>(form, "cmbMarca");
                Assert.Equal(new[] { "AgaMatrix", "Biochemical Systems International", "ForaCare", "Lifescan", "Roche Diabetes Care", "Sanofi", "Wellion" },
                    cmb.Items.Cast<string>());
                Assert.Equal("Roche Diabetes Care", cmb.Text);
                // The label carries the firmware of the unchanged gateway sample.
                Assert.Equal("versione 3.2.1", ScaricoDatiFenvoLinSetup.Get<Label>(form, "lblVersioneFenvoLin").Text);
                Assert.True(ScaricoDatiFenvoLinSetup.Get<Button>(form, "bScarica").Enabled);
            }
        }

        [Fact]
        public void BrandAndVariant_SetInstructionText()
        {
            using (var p = new ScaricoDatiFenvoLinSetup())
            using (MainScaricoGM form = p.Open())
            {
                var cmb = ScaricoDatiFenvoLinSetup.Get<ComboBox>(form, "cmbMarca");
                var multi = ScaricoDatiFenvoLinSetup.Get<Label>(form, "LabMultiMarca");
                var single = ScaricoDatiFenvoLinSetup.Get<Label>(form, "LabMultiMarcaNoScelta");
                var group = ScaricoDatiFenvoLinSetup.Get<GroupBox>(form, "gbMultiScelta");

                // Roche starts with gbMultiScelta shown. Checking rdAltro1 and then rdSingleMeter
                // changes the text of the same LabMultiMarca label each time.
                Assert.True(group.Visible);
                Assert.Equal(StringResources.MultiSelect_Roche, multi.Text);
                ScaricoDatiFenvoLinSetup.Get<RadioButton>(form, "rdAltro1").Checked = true;
                Assert.Equal(StringResources.MultiSelect_RocheBLE, multi.Text);
                ScaricoDatiFenvoLinSetup.Get<RadioButton>(form, "rdSingleMeter").Checked = true;
                Assert.Equal(StringResources.SingleSelect_Roche, multi.Text);

                // Setting Text on the combo selects the brand as a user would. ForaCare hides the
                // variant group and uses LabMultiMarcaNoScelta instead.
                cmb.Text = "ForaCare";
                Assert.False(group.Visible);
                Assert.True(single.Visible);
                Assert.Equal(StringResources.SingleSelect_Foracare6Connect, single.Text);

                cmb.Text = "Sanofi";
                Assert.True(group.Visible);
                // For Sanofi, the variant also decides which picture is visible, not only the
                // text.
                Assert.True(ScaricoDatiFenvoLinSetup.Get<PictureBox>(form, "pictureBox2").Visible);
                ScaricoDatiFenvoLinSetup.Get<RadioButton>(form, "rdSingleMeter").Checked = true;
                Assert.True(ScaricoDatiFenvoLinSetup.Get<PictureBox>(form, "picBoxPlus").Visible);
                Assert.False(ScaricoDatiFenvoLinSetup.Get<PictureBox>(form, "pictureBox2").Visible);

                // The BSI text goes to LabMultiMarca, even though it is a single-select text.
                cmb.Text = "Biochemical Systems International";
                Assert.Equal(StringResources.SingleSelect_BSI, multi.Text);
            }
        }

        [Fact]
        public void Variant_ChoosesTheMeterTypeToDownload()
        {
            using (var p = new ScaricoDatiFenvoLinSetup())
            {
                // Places must run before Run, because it opens and measures an in-process form.
                // Its points are relative to the window, so Click can apply them to the other
                // process's window with the same title.
                Point[] at = p.Places("rdSingleMeter", "bScarica");
                Point single = at[0], scarica = at[1];
                // The gateway reports an attached meter of type Roche, and both runs below see
                // this same state.
                p.Gtw(s => s["attached"]["deviceType"] = "Roche");
                // The default Roche variant asks for a Guide (RocheContinua): that meter is not attached.
                Assert.Equal(1, p.Run("1 1 1", pid =>
                {
                    ScaricoDatiFenvoLinSetup.Click(pid, "Scarico dati FenvoLin", scarica);
                    ScaricoDatiFenvoLinSetup.Answer(pid, "Errore", "Return");
                }));
                // No row may reach AutoControlloDati after the error.
                Assert.Equal(0L, p.Db.Num("SELECT COUNT(*) FROM AutoControlloDati"));
                // "Accu-Chek Mobile USB / Aviva Connect" asks for "Roche": downloaded and stored.
                Assert.Equal(0, p.Run("1 1 1", pid =>
                {
                    // The variant radio button is clicked before Scarica so the download asks for
                    // the other meter type. The closing box has the main window's title, and
                    // Answer picks it as the newest window.
                    ScaricoDatiFenvoLinSetup.Click(pid, "Scarico dati FenvoLin", single);
                    ScaricoDatiFenvoLinSetup.Click(pid, "Scarico dati FenvoLin", scarica);
                    ScaricoDatiFenvoLinSetup.Answer(pid, "Scarico dati FenvoLin", "Return");
                }));
                // Rows are counted by meter id SN100, so only the readings of this download count.
                Assert.Equal(8L, p.Db.Num("SELECT COUNT(*) FROM AutoControlloDati WHERE IdMeter='SN100'"));
            }
        }
    }
}
