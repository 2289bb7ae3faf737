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
    /// What 005 needs to start, as a user places it: ETCS.ini in the profile folder, Dbserver.dat
    /// in ProgramPath, the SQL Server database (a SQLite file from the shipped schema, see TestDb)
    /// and a copy of the gateway sample, whose state a test may change.
    /// </summary>
    public sealed class Program005 : IDisposable
    {
        public readonly TestDb Db = new TestDb(0);
        public readonly string Gateway;
        readonly string oldProfile = Environment.GetEnvironmentVariable("USERPROFILE");
        readonly string oldGateway = Environment.GetEnvironmentVariable("FENVOLIN_GATEWAY");

        public static string Bin
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        public Program005()
        {
            File.WriteAllText(Path.Combine(Db.Dir, "ETCS.ini"), "[General]\nDbServer=.\nDbNome=ETWeb\nProgramPath=" + Db.Dir + "/\nDataPath=" + Db.Dir + "/\nSQLSecurity=1\n");
            File.WriteAllText(Path.Combine(Db.Dir, "Dbserver.dat"), "FenvoLin\n0\n0\n\n");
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
            Environment.SetEnvironmentVariable("USERPROFILE", oldProfile);
            Environment.SetEnvironmentVariable("FENVOLIN_GATEWAY", oldGateway);
            Db.Dispose();
        }

        /// <summary>
        /// Runs ScaricoDatiFenvoLin.exe under Mono with this environment; interact drives its windows
        /// (through xdotool) while it runs. Returns the exit code.
        /// </summary>
        public int Run(string args, Action interact)
        {
            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(Bin, "ScaricoDatiFenvoLin.exe") + "\" " + args) { UseShellExecute = false };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(psi))
            {
                try
                {
                    interact();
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

        /// <summary>Waits for a window with this exact title, focuses it and types the keys (such as "Return").</summary>
        public static void Answer(string title, string keys)
        {
            DateTime limit = DateTime.Now.AddSeconds(20);
            string window = "";
            while (window == "" && DateTime.Now < limit)
            {
                string[] found = Xdotool("search --onlyvisible --name \"^" + title + "$\"").Split('\n');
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

        /// <summary>Clicks at a point of the main window (coordinates inside the window).</summary>
        public static void Click(string title, System.Drawing.Point at)
        {
            string window = Xdotool("search --sync --onlyvisible --name \"^" + title + "$\"").Split('\n')[0];
            Thread.Sleep(500);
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

        public static T Get<T>(object o, string field)
        {
            return (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }
    }
}
