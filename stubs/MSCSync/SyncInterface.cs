/*
 * Stand-in for MSCSync.dll, the client of the MSC Pazienti exchange service, which cannot be had
 * here (see README). ScaricoDatiFenvoLin loads it from its own folder through reflection and calls DeactivateUser.
 * The deactivation is recorded as a line "time address IdAna" in the file named by the environment
 * variable MSCSYNC_LOG (else MSCSync.log in the current folder).
 */
using System;
using System.IO;

namespace SymeNix.MSCSync
{
    public class SyncInterface
    {
        /// <summary>Error code for an argument that is not "address|IdAna".</summary>
        public const int ERR_ARGUMENT = -1;

        /// <summary>Deactivates the patient on the exchange server: 1 done, ERR_ARGUMENT for a malformed argument.</summary>
        public int DeactivateUser(string parameters)
        {
            string[] f = (parameters ?? "").Split('|');
            int idAna;
            if (f.Length != 2 || f[0].Trim().Length == 0 || !int.TryParse(f[1], out idAna) || idAna <= 0)
                return ERR_ARGUMENT;
            string log = Environment.GetEnvironmentVariable("MSCSYNC_LOG");
            File.AppendAllText(string.IsNullOrEmpty(log) ? "MSCSync.log" : log,
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + f[0].Trim() + " " + idAna + Environment.NewLine);
            return 1;
        }
    }
}
