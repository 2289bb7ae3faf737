using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ScaricoDatiFenvoLin;

namespace FenvoLin.Tests
{
    /// <summary>
    /// What ScaricoDatiFenvoLin needs to start, as a user places it: ETCS.ini in the profile folder, Dbserver.dat
    /// in ProgramPath, the SQL Server database (a SQLite file from the shipped schema, see TestDb)
    /// and a copy of the gateway sample, whose state a test may change.
    /// </summary>
    public sealed class ScaricoDatiFenvoLinSetup : IDisposable
    {
        public readonly TestDb Db;
        public readonly string Gateway;
        readonly string oldProfile = Environment.GetEnvironmentVariable("USERPROFILE");
        readonly string oldGateway = Environment.GetEnvironmentVariable("FENVOLIN_GATEWAY");

        public static string Bin
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        public ScaricoDatiFenvoLinSetup(int tipoDB = 0)
        {
            Db = new TestDb(tipoDB);
            File.WriteAllText(Path.Combine(Db.Dir, "ETCS.ini"), "[General]\nDbServer=" + new[] { ".", "ETWeb.mdb", "ORCL" }[tipoDB] +
                "\nDbNome=ETWeb\nProgramPath=" + Db.Dir + "/\nDataPath=" + Db.Dir + "/Dati/\nSQLSecurity=1\n");
            File.WriteAllText(Path.Combine(Db.Dir, "Dbserver.dat"), "FenvoLin\n" + tipoDB + "\n0\n" + DorsaLio.Generale.CodificaPassword("pwd") + "\n" +
                (tipoDB == 2 ? DorsaLio.Generale.CodificaPassword("utente") : "") + "\n");
            Gateway = Path.Combine(Db.Dir, "gateway.json");
            File.Copy(Path.Combine(Bin, "gateway-sample.json"), Gateway);
            Environment.SetEnvironmentVariable("USERPROFILE", Db.Dir);
            Environment.SetEnvironmentVariable("FENVOLIN_GATEWAY", Gateway);
        }

        /// <summary>Changes the gateway state file.</summary>
        public void Gtw(Action<Newtonsoft.Json.Linq.JObject> change)
        {
            var state = Newtonsoft.Json.Linq.JObject.Parse(File.ReadAllText(Gateway));
            change(state);
            File.WriteAllText(Gateway, state.ToString());
        }

        public void Dispose()
        {
            // Lets the windows of disposed forms go before another program starts on this display.
            Application.DoEvents();
            Environment.SetEnvironmentVariable("USERPROFILE", oldProfile);
            Environment.SetEnvironmentVariable("FENVOLIN_GATEWAY", oldGateway);
            Db.Dispose();
        }

        /// <summary>
        /// Runs ScaricoDatiFenvoLin.exe under Mono with this environment; interact drives its windows
        /// (through xdotool, given the process id) while it runs. Returns the exit code.
        /// </summary>
        public int Run(string args, Action<int> interact)
        {
            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(Bin, "ScaricoDatiFenvoLin.exe") + "\" " + args) { UseShellExecute = false };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(psi))
            {
                try
                {
                    interact(p.Id);
                    if (!p.WaitForExit(30000))
                        throw new TimeoutException("ScaricoDatiFenvoLin did not exit");
                    return p.ExitCode;
                }
                finally
                {
                    if (!p.HasExited)
                        p.Kill();
                }
            }
        }

        static string Xdotool(string args)
        {
            var psi = new ProcessStartInfo("xdotool", args) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process p = Process.Start(psi))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output.Trim();
            }
        }

        /// <summary>Waits for a window of that process with this exact title, focuses it and types the keys (such as "Return").</summary>
        public static void Answer(int pid, string title, string keys)
        {
            DateTime limit = DateTime.Now.AddSeconds(60);
            string window = "";
            while (window == "" && DateTime.Now < limit)
            {
                string[] found = Xdotool("search --onlyvisible --pid " + pid + " --name \"^" + title + "$\"").Split('\n');
                // A message box may carry the main window's title: the newest window is the box.
                window = found[found.Length - 1];
                Thread.Sleep(300);
            }
            if (window == "")
                throw new TimeoutException("No window " + title);
            Thread.Sleep(500);
            Xdotool("windowfocus " + window);
            Xdotool("key " + keys);
        }

        /// <summary>Clicks at a point of the process's window with this title (coordinates inside the window).</summary>
        public static void Click(int pid, string title, System.Drawing.Point at)
        {
            string window = Xdotool("search --sync --onlyvisible --pid " + pid + " --name \"^" + title + "$\"").Split('\n')[0];
            // A window that has just appeared does not take input yet.
            Thread.Sleep(2000);
            // Windows the test host left at the same place must not take the click.
            Xdotool("windowraise " + window);
            Xdotool("mousemove --window " + window + " " + at.X + " " + at.Y + " click 1");
        }

        /// <summary>The main form started as Program.Main starts it, shown so that Load has run.</summary>
        internal MainScaricoGM Open()
        {
            var form = new MainScaricoGM(1, 1, 1);
            // Closing the form ends the process (exit code 2): the test host must not close it.
            form.FormClosed -= (FormClosedEventHandler)Delegate.CreateDelegate(typeof(FormClosedEventHandler), form, "MainScaricoGM_FormClosed");
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// What pressing "Scarica Meter" runs for Roche's default variant, without the process exit
        /// that follows it: the search, then the download, with the form's handlers attached.
        /// </summary>
        internal static int Scarica(MainScaricoGM form)
        {
            var sd = Get<ScaricoDatiGM>(form, "SD");
            string[] result;
            string fw;
            if (sd.RicercaStrumentoGtwHid("Roche", "Continua", out result, out fw) <= 0)
                throw new InvalidOperationException("search failed: " + sd.LastError);
            return sd.ScaricoStrumento();
        }

        /// <summary>
        /// Where the named controls of the main window are, inside the window, for Click. The form
        /// measured here is hidden again, so that its window does not cover the program's.
        /// </summary>
        internal System.Drawing.Point[] Places(params string[] controls)
        {
            using (MainScaricoGM form = Open())
            {
                var places = Array.ConvertAll(controls, name =>
                {
                    Control c = Get<Control>(form, name);
                    return form.PointToClient(c.PointToScreen(new System.Drawing.Point(Math.Min(8, c.Width / 2), c.Height / 2)));
                });
                form.Hide();
                Application.DoEvents();
                return places;
            }
        }

        public static T Get<T>(object o, string field)
        {
            return (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }
    }

    /// <summary>
    /// Answers the dialogs a download opens, in order, through their own controls: a WinForms
    /// timer keeps running while a dialog is modal and hands each new dialog to the next answer.
    /// </summary>
    public sealed class Dialogs : IDisposable
    {
        readonly System.Collections.Generic.Queue<Func<Form, bool>> answers;
        readonly System.Collections.Generic.List<Form> seen = new System.Collections.Generic.List<Form>();
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };

        public Dialogs(params Func<Form, bool>[] answers)
        {
            this.answers = new System.Collections.Generic.Queue<Func<Form, bool>>(answers);
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                    if (f.Visible && f.Modal && !seen.Contains(f) && answers.Length > 0 && this.answers.Count > 0 && this.answers.Peek()(f))
                    {
                        seen.Add(f);
                        this.answers.Dequeue();
                        break;
                    }
            };
            timer.Start();
        }

        /// <summary>Answers still waiting for their dialog.</summary>
        public int Pending
        {
            get { return answers.Count; }
        }

        /// <summary>Texts of the message boxes answered so far.</summary>
        public static readonly System.Collections.Generic.List<string> Texts = new System.Collections.Generic.List<string>();

        /// <summary>Presses the button with this text on a message box.</summary>
        public static Func<Form, bool> Box(string button)
        {
            return f =>
            {
                if (f.GetType().Name != "MessageBoxForm")
                    return false;
                Texts.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                System.Linq.Enumerable.First(System.Linq.Enumerable.OfType<Button>(f.Controls), b => b.Text == button).PerformClick();
                return true;
            };
        }

        public static Func<Form, bool> Form<T>(Action<T> answer) where T : Form
        {
            return f =>
            {
                if (!(f is T))
                    return false;
                answer((T)f);
                return true;
            };
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
