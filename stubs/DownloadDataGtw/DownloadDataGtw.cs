/*
 * Stand-in for the FenvoLin gateway, a USB-HID device, and its driver library DownloadDataGtw.dll
 * (see README). The simulated gateway keeps its whole state in the JSON file named by the
 * environment variable FENVOLIN_GATEWAY: no variable or no file means no device is connected.
 * Every call reads that state and writes back what it changes, so the answers come from the file.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Symenix.DownloadDataGtw
{
    /// <summary>One reading of the meter attached to the gateway.</summary>
    public class DatiStrumento
    {
        public DateTime Data { get; set; }
        public double Valore { get; set; }
        public int IdDato { get; set; }
        public int Commento { get; set; }
        public string Descrizione { get; set; }
        public string Nota { get; set; }
    }

    public class DownloadDataGtw
    {
        /// <summary>Result of a firmware query while the gateway runs its boot loader.</summary>
        public const int DEVICE_STATUS_BOOT = -2;

        /// <summary>Answer line of a shell or Wi-Fi command: done, refused without authentication.</summary>
        private const string SC_NO_ERROR = "0", SC_NOT_AUTHENTICATED = "1";

        public string LastError { get; private set; } = "";

        private static string StatePath
        {
            get { return Environment.GetEnvironmentVariable("FENVOLIN_GATEWAY"); }
        }

        /// <summary>The state when the gateway is connected, switched on and not restarting; else null.</summary>
        private JObject Device()
        {
            LastError = "";
            string path = StatePath;
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                LastError = "FenvoLin non collegato.";
                return null;
            }
            JObject state = JObject.Parse(File.ReadAllText(path));
            if (!(bool)state["powered"])
            {
                LastError = "FenvoLin spento.";
                return null;
            }
            DateTime? restart = (DateTime?)state["restartUntil"];
            if (restart != null && restart > DateTime.Now)
            {
                LastError = "FenvoLin in riavvio.";
                return null;
            }
            return state;
        }

        private static void Save(JObject state)
        {
            File.WriteAllText(StatePath, state.ToString());
        }

        private static void Log(JObject state, string line)
        {
            ((JArray)state["log"]).Add(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + " " + line);
        }

        /// <summary>1 when the gateway answers, 0 when it does not.</summary>
        public int GtwHidSearch()
        {
            return Device() == null ? 0 : 1;
        }

        /// <summary>
        /// Firmware version "maj.min.build", hardware type and meter list ("id|enabled|descr").
        /// 1 ready, DEVICE_STATUS_BOOT in the boot loader (version and type still given), 0 no gateway.
        /// </summary>
        public int GtwHidFWGetFwInfo(out string fwinfostr, out string[] meters, out byte hwType)
        {
            fwinfostr = "";
            meters = new string[0];
            hwType = 0;
            JObject state = Device();
            if (state == null)
                return 0;
            fwinfostr = (string)state["firmware"];
            hwType = (byte)state["hardwareType"];
            if ((bool)state["bootMode"])
                return DEVICE_STATUS_BOOT;
            meters = state["meters"].Select(m => (string)m).ToArray();
            return 1;
        }

        public void GtwHidPowerOff()
        {
            JObject state = Device();
            if (state == null)
                return;
            state["powered"] = false;
            Save(state);
        }

        /// <summary>The gateway stops answering for a few seconds, then starts with its firmware.</summary>
        public void GtwHidReboot()
        {
            JObject state = Device();
            if (state == null)
                return;
            state["restartUntil"] = DateTime.Now.AddSeconds((int?)state["restartSeconds"] ?? 3);
            state["bootMode"] = false;
            state["authenticated"] = false;
            Log(state, "reboot");
            Save(state);
        }

        /// <summary>Sets the enabled flag of one meter of the list: 1 done, 0 no gateway, -1 unknown meter.</summary>
        public int SetMeterEnabledState(int meterId, bool enabled)
        {
            JObject state = Device();
            if (state == null)
                return 0;
            JArray meters = (JArray)state["meters"];
            for (int i = 0; i < meters.Count; i++)
            {
                if (int.Parse(((string)meters[i]).Split('|')[0]) == meterId)
                {
                    Enable(meters, i, enabled);
                    Save(state);
                    return 1;
                }
            }
            if (meterId == (int?)state["commitMeterId"])
            {
                Log(state, "meter list saved");
                Save(state);
                return 1;
            }
            LastError = "Strumento " + meterId + " non gestito.";
            return -1;
        }

        public int EnableAllMeter(bool enabled)
        {
            JObject state = Device();
            if (state == null)
                return 0;
            JArray meters = (JArray)state["meters"];
            for (int i = 0; i < meters.Count; i++)
                Enable(meters, i, enabled);
            Save(state);
            return 1;
        }

        /// <summary>Sets the enabled flag of entry i of the meter list ("id|enabled|descr").</summary>
        private static void Enable(JArray meters, int i, bool enabled)
        {
            string[] f = ((string)meters[i]).Split('|');
            meters[i] = f[0] + "|" + (enabled ? "1" : "0") + "|" + f[2];
        }

        public int SetTimeoutShutdown(int minutes)
        {
            JObject state = Device();
            if (state == null)
                return 0;
            if (minutes < 0)
            {
                LastError = "Timeout non valido.";
                return -1;
            }
            state["timeoutShutdown"] = minutes;
            Save(state);
            return 1;
        }

        public int GtwHidLogFileCommand(out string[] lines)
        {
            lines = new string[0];
            JObject state = Device();
            if (state == null)
                return 0;
            lines = state["log"].Select(l => (string)l).ToArray();
            return 1;
        }

        public int FenvoLinSerialNumber(out string[] sn)
        {
            sn = new string[0];
            JObject state = Device();
            if (state == null)
                return 0;
            if (string.IsNullOrEmpty((string)state["serial"]))
            {
                LastError = "Numero di serie non disponibile.";
                return -1;
            }
            sn = new[] { (string)state["serial"] };
            return 1;
        }

        /// <summary>Stores the firmware image; the gateway takes it at the next restart.</summary>
        public int GtwHidUpgradeFW(byte[] image)
        {
            JObject state = Device();
            if (state == null)
                return 0;
            if (image == null || image.Length == 0)
            {
                LastError = "Immagine firmware vuota.";
                return -1;
            }
            state["firmwareImage"] = Convert.ToBase64String(image);
            Log(state, "firmware received, " + image.Length + " bytes");
            Save(state);
            return 1;
        }

        /// <summary>
        /// A shell command on the gateway. The admin password authenticates (answer "0"); other
        /// commands need authentication (else "1") and answer the lines the state keeps for them.
        /// </summary>
        public int GtwHidShellCommand(string cmd, out string[] result)
        {
            result = new string[0];
            JObject state = Device();
            if (state == null)
                return 0;
            if (cmd == (string)state["adminPassword"])
            {
                state["authenticated"] = true;
                result = new[] { SC_NO_ERROR };
            }
            else if (!(bool)state["authenticated"])
                result = new[] { SC_NOT_AUTHENTICATED };
            else
            {
                JToken output = state["shell"][cmd];
                result = output == null ? new[] { "sh: " + cmd.Split(' ')[0] + ": not found" } : output.Select(l => (string)l).ToArray();
                Log(state, "shell: " + cmd);
            }
            Save(state);
            return 1;
        }

        /// <summary>"SSID\rpassword" sets the Wi-Fi network; it needs authentication and a known SSID.</summary>
        public int GtwHidWifiCommand(string cmd, out string[] result)
        {
            result = new string[0];
            JObject state = Device();
            if (state == null)
                return 0;
            string[] f = cmd.Split('\r');
            if (!(bool)state["authenticated"] || f.Length != 2 || !state["ssidList"].Any(s => (string)s == f[0]))
                result = new[] { SC_NOT_AUTHENTICATED };
            else
            {
                state["wifi"] = new JObject { ["ssid"] = f[0], ["password"] = f[1] };
                Log(state, "wifi: " + f[0]);
                Save(state);
                result = new[] { "WiFi " + f[0] };
            }
            return 1;
        }

        public int GtwHidGetSSIDList(out string[] ssid)
        {
            ssid = new string[0];
            JObject state = Device();
            if (state == null)
                return 0;
            ssid = state["ssidList"].Select(s => (string)s).ToArray();
            return 1;
        }

        /// <summary>
        /// The meter attached now, when its type ("brand" + "option", case ignored) or, with no
        /// type, its meter id is the one asked for; else null.
        /// </summary>
        private JObject Meter(JObject state, string deviceType, int meterId = 0)
        {
            if (state == null)
                return null;
            JObject meter = state["attached"] as JObject;
            if (meter == null || !(deviceType != null
                ? string.Equals((string)meter["deviceType"], deviceType, StringComparison.OrdinalIgnoreCase)
                : (int)meter["meterId"] == meterId))
            {
                LastError = "Strumento non collegato a FenvoLin.";
                return null;
            }
            return meter;
        }

        /// <summary>
        /// Reads the attached meter of the given type ("brand" + "option", case ignored) or meter
        /// id: 1 read, 0 no gateway or no such meter attached.
        /// </summary>
        public int MeterRead(string deviceType, int meterId, out MeterData data)
        {
            data = null;
            JObject state = Device();
            JObject meter = Meter(state, deviceType, meterId);
            if (meter == null)
                return 0;
            data = new MeterData
            {
                Nome = (string)meter["name"],
                Seriale = (string)meter["serial"],
                Unita = (string)meter["unit"],
                DataOra = DateTime.Now.AddMinutes((double)meter["clockOffsetMinutes"]),
                Dati = meter["readings"].Select(r => new DatiStrumento
                {
                    Data = (DateTime)r["data"],
                    Valore = (double)r["valore"],
                    IdDato = (int)r["idDato"],
                    Commento = (int?)r["commento"] ?? 0,
                    Descrizione = (string)r["descrizione"] ?? "",
                    Nota = (string)r["nota"] ?? ""
                }).ToList()
            };
            Log(state, "download " + data.Nome + " " + data.Seriale);
            Save(state);
            return 1;
        }

        /// <summary>Sets the clock of the attached meter of that type: 1 done, 0 not attached.</summary>
        public int MeterSetClock(string deviceType, DateTime clock)
        {
            JObject state = Device();
            JObject meter = Meter(state, deviceType);
            if (meter == null)
                return 0;
            meter["clockOffsetMinutes"] = Math.Round((clock - DateTime.Now).TotalMinutes, 2);
            Save(state);
            return 1;
        }

        /// <summary>Clears the readings of the attached meter of that type: 1 done, 0 not attached.</summary>
        public int MeterClear(string deviceType)
        {
            JObject state = Device();
            JObject meter = Meter(state, deviceType);
            if (meter == null)
                return 0;
            meter["readings"] = new JArray();
            Save(state);
            return 1;
        }
    }

    /// <summary>What a meter read gives: name, serial, unit, clock and readings.</summary>
    public class MeterData
    {
        public string Nome { get; set; }
        public string Seriale { get; set; }
        public string Unita { get; set; }
        public DateTime DataOra { get; set; }
        public List<DatiStrumento> Dati { get; set; }
    }
}
