/*
 * Exercises FenvoLinManagerTool's MainForm and its dialogs against a copy of the gateway sample
 * for each test, reached through FENVOLIN_GATEWAY. Private handlers and checks are called by
 * reflection through Call, and Until pumps the message loop so that Load and Shown finish while
 * Dialogs answers their boxes from its queue. Each test then reads back the info list through
 * Lines, the captured box texts in Dialogs.Texts, and the gateway's JSON state through State.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FenvoLinManagerTool;
using Xunit;

namespace FenvoLin.Tests
{
    /// <summary>
    /// FenvoLinManagerTool (004): the main form as Program.Main runs it, over a copy of the gateway
    /// sample (firmware 3.2.1, admin password "fenvolin", attached meter 61, an Accu-Chek Guide).
    /// </summary>
    public sealed class ManagerToolTests : IDisposable
    {
        /// <summary>
        /// Folder for this test's gateway copy and any drive or source folders; Dispose deletes it.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        readonly string gateway;
        /// <summary>
        /// Captured before the constructor points the variable at the copy, and restored in
        /// Dispose.
        /// </summary>
        readonly string oldGateway = Environment.GetEnvironmentVariable("FENVOLIN_GATEWAY");

        public ManagerToolTests()
        {
            Directory.CreateDirectory(dir);
            gateway = Path.Combine(dir, "gateway.json");
            // Each test edits or deletes only its own copy; the sample beside the binaries stays
            // unchanged.
            File.Copy(Path.Combine(ScaricoDatiFenvoLinSetup.Bin, "gateway-sample.json"), gateway);
            Environment.SetEnvironmentVariable("FENVOLIN_GATEWAY", gateway);
            // One device object serves the process; each test starts without it, as a new run does.
            typeof(MainForm).GetField("m_selectedDevice", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            // Texts is static, so it is emptied here for Single and Last to see only the boxes of
            // this test.
            Dialogs.Texts.Clear();
        }

        public void Dispose()
        {
            // Lets the messages still queued for the disposed form run before the gateway file is
            // removed.
            Application.DoEvents();
            Environment.SetEnvironmentVariable("FENVOLIN_GATEWAY", oldGateway);
            Directory.Delete(dir, true);
        }

        Newtonsoft.Json.Linq.JObject State()
        {
            return Newtonsoft.Json.Linq.JObject.Parse(File.ReadAllText(gateway));
        }

        static void Until(Func<bool> done)
        {
            // Pumps for at most 30 seconds; the final assert turns a timeout into a failure rather
            // than a hang.
            DateTime limit = DateTime.Now.AddSeconds(30);
            while (!done() && DateTime.Now < limit)
                Application.DoEvents();
            Assert.True(done());
        }

        static object Call(MainForm form, string method, params object[] args)
        {
            // Finds a private instance method by name; an exception thrown inside it comes back
            // wrapped in TargetInvocationException.
            return typeof(MainForm).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        static string[] Lines(MainForm form)
        {
            // The list items as text, in the order they were added.
            return ScaricoDatiFenvoLinSetup.Get<ListBox>(form, "_listBoxInfo").Items.Cast<object>().Select(x => x.ToString()).ToArray();
        }

        /// <summary>A form that has passed Load (the connection dialog) and its update at Shown.</summary>
        static MainForm Started()
        {
            var form = new MainForm();
            using (var answers = new Dialogs(Dialogs.Box("OK")))
            {
                // Show raises Load and then Shown, and Until waits until the box raised by the
                // drive search has taken the single OK answer.
                form.Show();
                Until(() => answers.Pending == 0);
            }
            // Single also proves that no other box appeared during the start.
            Assert.Equal(FenvoLinManagerTool.Properties.Resources.FENVOLIN_NONTROVATO, Dialogs.Texts.Single());
            return form;
        }

        [Fact]
        public void Start_ConnectsThenUpdateStopsAtTheDriveSearch()
        {
            using (MainForm form = Started())
            {
                // Index 1 of the list, its second line, is the connection message written during
                // Load.
                Assert.Equal(FenvoLinManagerTool.Properties.Resources.CONNESSIONE_GM_INCORSO, Lines(form)[1]);
                Assert.Contains(FenvoLinManagerTool.Properties.Resources.FENVOLIN_NONTROVATO, Lines(form));
                Assert.Equal(FenvoLinManagerTool.Properties.Resources.AGGIORNA_GM_TITOLO, form.Text);
            }
        }

        [Fact]
        public void ConnectionDialog_OkWhenTheGatewayAnswersCancelWhenItDoesNot()
        {
            using (var form = new MainForm())
            {
                // The dialog closes with OK while the gateway file can be read, and with Cancel
                // once it is deleted.
                using (var dlg = new ConnessioneGM(form))
                    Assert.Equal(DialogResult.OK, dlg.ShowDialog());
                File.Delete(gateway);
                using (var dlg = new ConnessioneGM(form))
                    Assert.Equal(DialogResult.Cancel, dlg.ShowDialog());
            }
        }

        [Fact]
        public void FirmwareAndProgramFilesChecks()
        {
            using (var form = new MainForm())
            {
                // Of these three versions only the one below 3.3.0 passes.
                Assert.True((bool)Call(form, "CheckFwVersion", "3.2.9"));
                Assert.False((bool)Call(form, "CheckFwVersion", "3.3.0"));
                Assert.False((bool)Call(form, "CheckFwVersion", "4.0.0"));

                string source = Path.Combine(dir, "sorgente") + "/", drive = Path.Combine(dir, "drive") + "/";
                Directory.CreateDirectory(source);
                // SDGMMED on the drive is what makes the program copy on the drive count.
                Directory.CreateDirectory(drive + "SDGMMED");
                File.Copy(Path.Combine(ScaricoDatiFenvoLinSetup.Bin, "ScaricoDatiFenvoLin.exe"), source + "ScaricoDatiFenvoLin.exe");
                // No program on the drive yet gives true, and an identical copy gives true. A
                // different program gives false while SDGMMED exists, and true once it is gone.
                Assert.True((bool)Call(form, "CheckSwVersion", drive, source));
                File.Copy(Path.Combine(ScaricoDatiFenvoLinSetup.Bin, "ScaricoDatiFenvoLin.exe"), drive + "ScaricoDatiFenvoLin.exe");
                Assert.True((bool)Call(form, "CheckSwVersion", drive, source));
                File.Copy(Path.Combine(ScaricoDatiFenvoLinSetup.Bin, "FenvoLinManagerTool.exe"), drive + "ScaricoDatiFenvoLin.exe", true);
                Assert.False((bool)Call(form, "CheckSwVersion", drive, source));
                Directory.Delete(drive + "SDGMMED");
                Assert.True((bool)Call(form, "CheckSwVersion", drive, source));

                // A source from another maker is refused, whatever the drive holds.
                File.Copy(Path.Combine(ScaricoDatiFenvoLinSetup.Bin, "Newtonsoft.Json.dll"), source + "ScaricoDatiFenvoLin.exe", true);
                using (var answers = new Dialogs(Dialogs.Box("OK")))
                    Assert.False((bool)Call(form, "CheckSwVersion", drive, source));
                Assert.Contains("non è valido", Dialogs.Texts.Last());
            }
        }

        [Fact]
        public void About_ShowsProductAndVersion()
        {
            using (var about = new AboutBox1())
            {
                Assert.Equal("FenvoLin Manager Tool", about.labelProductName.Text);
                Assert.Equal("Versione 3.3.0.0", about.labelVersion.Text);
            }
        }

        [Fact]
        public void List_CopyAndClear()
        {
            using (MainForm form = Started())
            {
                var list = ScaricoDatiFenvoLinSetup.Get<ListBox>(form, "_listBoxInfo");
                // Index 1 holds the connection message, so that text, minus its line end, is what
                // the copy must put on the clipboard.
                list.SelectedIndex = 1;
                Call(form, "copiaToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal(FenvoLinManagerTool.Properties.Resources.CONNESSIONE_GM_INCORSO, Clipboard.GetText().TrimEnd('\r', '\n'));
                Call(form, "pulisciToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Empty(list.Items);
            }
        }

        [Fact]
        public void MeterEnabling_ThroughTheDialogAndTheMenu()
        {
            using (MainForm form = Started())
            {
                using (var answers = new Dialogs(Dialogs.Form<EnableMeter>(f =>
                {
                    // Item 4 is unchecked and item 5 checked. The gateway stores each meter as
                    // id|flag|name, and the saved list shows one meter switched to 0 and another
                    // to 1.
                    f.lstMeters.SetItemChecked(4, false);
                    f.lstMeters.SetItemChecked(5, true);
                    f.DialogResult = DialogResult.OK;
                }), Dialogs.Box("OK")))
                {
                    Call(form, "selezionaToolStripMenuItem_Click", null, EventArgs.Empty);
                    Assert.Equal(0, answers.Pending);
                }
                var meters = State()["meters"].Select(m => (string)m).ToList();
                Assert.Contains("30|0|LifeScan OneTouch Verio", meters);
                Assert.Contains("200|1|Abbott FreeStyle Optium", meters);
                Assert.Contains("meter list saved", ((string)State()["log"].Last()));

                // Wellion: meter 80 is not on this gateway, so the change stops with an error naming the meters.
                using (var answers = new Dialogs(Dialogs.Box("OK")))
                {
                    // The handler reads the sender's Tag, here "1"; after the failure the meter
                    // that is present keeps flag 1.
                    Call(form, "abilitaToolStripMenuItemWellion_Click", new ToolStripMenuItem { Tag = "1" }, EventArgs.Empty);
                    Assert.Equal(0, answers.Pending);
                }
                Assert.Equal("Errore nell'abilitazione/disabilitazione degli strumenti Wellion", Dialogs.Texts.Last());
                Assert.Contains("81|1|Wellion LUNA Duo", State()["meters"].Select(m => (string)m));
            }
        }

        [Fact]
        public void Authentication_WithTheAdminPassword()
        {
            using (MainForm form = Started())
            {
                // The wrong password goes first and the admin one second, each typed into the
                // console dialog and confirmed with OK.
                foreach (string password in new[] { "sbagliata", "fenvolin" })
                    using (var answers = new Dialogs(Dialogs.Form<ConsoleCmdFrm>(f =>
                    {
                        f.textBox1.Text = password;
                        f.DialogResult = DialogResult.OK;
                    })))
                    {
                        Call(form, "autenticazioneToolStripMenuItem_Click", null, EventArgs.Empty);
                        Assert.Equal(0, answers.Pending);
                    }
                string[] lines = Lines(form);
                // The failed attempt's line sits two lines before the success line at the end, and
                // the gateway state ends up authenticated.
                Assert.Equal(FenvoLinManagerTool.Properties.Resources.AUTENTICAZIONE_KO, lines[lines.Length - 3]);
                Assert.Equal(FenvoLinManagerTool.Properties.Resources.AUTENTICAZIONE_OK, lines.Last());
                Assert.True((bool)State()["authenticated"]);
            }
        }

        [Fact]
        public void TestDownload_ListsTheAttachedMeter()
        {
            using (MainForm form = Started())
            {
                // 61 is the meter attached in the sample, so its name, serial and 7 records are
                // listed.
                Call(form, "ScaricaStrumento", 61);
                string[] lines = Lines(form);
                Assert.Contains("NOME STRUMENTO: Accu-Chek Guide", lines);
                Assert.Contains("SERIAL NUMBER: SN100", lines);
                Assert.Contains("TOTALE RECORD: 7", lines);
                using (var answers = new Dialogs(Dialogs.Box("OK")))
                {
                    // A meter that is not attached raises one box, and the list ends with the
                    // not-connected line.
                    Call(form, "ScaricaStrumento", (int)Utility.MeterID.LIFESCAN_ONETOUCH);
                    Assert.Equal(0, answers.Pending);
                }
                Assert.Equal("Strumento non collegato a FenvoLin.", Lines(form).Last());
            }
        }

        [Fact]
        public void SerialNumber_ShownOrItsError()
        {
            using (MainForm form = Started())
            {
                Call(form, "serialNumberToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Contains("SERIAL NUMBER: FL2024-00042", Lines(form));
                var state = State();
                // Without serial in the gateway state the serial number cannot be read.
                state.Remove("serial");
                File.WriteAllText(gateway, state.ToString());
                using (var answers = new Dialogs(Dialogs.Box("OK")))
                {
                    Call(form, "serialNumberToolStripMenuItem_Click", null, EventArgs.Empty);
                    // Pumps messages so that any box would have appeared before Pending is read.
                    for (int i = 0; i < 10; i++)
                        Application.DoEvents();
                    // No error box: the list tells why there is no serial.
                    Assert.Equal(1, answers.Pending);
                }
                Assert.Equal("Numero di serie non disponibile.", Lines(form).Last());
            }
        }
    }
}
