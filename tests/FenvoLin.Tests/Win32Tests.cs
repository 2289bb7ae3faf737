/*
 * Tests Generale's INI helpers and folders, and DatiBaseImpostazioniAmbiente loading settings from
 * real files. Each test gets its own random folder under the temp path: the constructor creates it
 * and Dispose removes it with its contents, since xUnit builds a new instance per test. Settings
 * writes an ETCS.ini and a Dbserver.dat there, and the connection-string test loads several of
 * them one after another into the same object.
 */
using System;
using System.IO;
using DorsaLio;
using SymeNix.DatiComuni;
using Xunit;

namespace FenvoLin.Tests
{
    public class Win32Tests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public Win32Tests() { Directory.CreateDirectory(dir); }

        public void Dispose() { Directory.Delete(dir, true); }

        [Fact]
        public void Generale_IniRoundTripAndFolders()
        {
            string ini = Path.Combine(dir, "prova.ini");
            File.WriteAllText(ini, "; commento\n[General]\nDbServer = srv \n[Other]\nKey=1\n");
            // Section and key match regardless of case, the comment line is skipped, and the
            // spaces around "srv" are trimmed. A missing key or a missing file returns the
            // default.
            Assert.Equal("srv", Generale.LeggiIni("general", "DBSERVER", "x", ini));
            Assert.Equal("def", Generale.LeggiIni("General", "Manca", "def", ini));
            Assert.Equal("def", Generale.LeggiIni("General", "DbServer", "def", Path.Combine(dir, "manca.ini")));

            // ScriviIni returns nonzero on success. These calls update a key, add a key to a
            // section and create a new section, and the non-ASCII value must read back intact.
            Assert.NotEqual(0, Generale.ScriviIni("General", "DbServer", "nuovo", ini));
            Assert.NotEqual(0, Generale.ScriviIni("General", "DbNome", "ETWeb", ini));
            Assert.NotEqual(0, Generale.ScriviIni("Nuova", "Chiave", "àè", ini));
            Assert.Equal("nuovo", Generale.LeggiIni("General", "DbServer", "", ini));
            Assert.Equal("ETWeb", Generale.LeggiIni("General", "DbNome", "", ini));
            // The untouched section keeps its key after the writes.
            Assert.Equal("1", Generale.LeggiIni("Other", "Key", "", ini));
            Assert.Equal("àè", Generale.LeggiIni("Nuova", "Chiave", "", ini));
            // Writing null removes the key, so the default comes back.
            Assert.NotEqual(0, Generale.ScriviIni("Other", "Key", null, ini));
            Assert.Equal("gone", Generale.LeggiIni("Other", "Key", "gone", ini));

            // The profile folder falls back to HOME when USERPROFILE is unset, and the Windows
            // folder falls back to "/" without WINDIR.
            string home = Environment.GetEnvironmentVariable("USERPROFILE") ?? Environment.GetEnvironmentVariable("HOME");
            Assert.Equal(home, Generale.GetUserProfileDir());
            Assert.Equal(Environment.GetEnvironmentVariable("WINDIR") ?? "/", Generale.GetWindowsDir());
        }

        /// <summary>
        /// Writes both files in dir, which ProgramPath names, and returns the ini path. The
        /// Dbserver.dat lines are a name, the database type, 0, the encoded password, and the
        /// encoded user or an empty line.
        /// </summary>
        string Settings(string tipoDb, string password, string user, bool withDbName = true)
        {
            string ini = Path.Combine(dir, "ETCS.ini");
            File.WriteAllText(ini, "[General]\nDbServer=SRV\n" + (withDbName ? "DbNome=DBN\n" : "") +
                "ProgramPath=" + dir + "/\nDataPath=" + dir + "/Dati/\nSQLSecurity=1\n");
            File.WriteAllText(Path.Combine(dir, "Dbserver.dat"), "x\n" + tipoDb + "\n0\n" +
                Generale.CodificaPassword(password) + "\n" + (user == null ? "" : Generale.CodificaPassword(user)) + "\n");
            return ini;
        }

        [Fact]
        public void CaricaImpostazioniDaIni_ConnectionStringForEachTipoDB()
        {
            var amb = new DatiBaseImpostazioniAmbiente();
            // For SQL Server, the string uses DbServer, DbNome and a fixed uid, and the password
            // gets an ET_ prefix, so abc becomes ET_abc.
            amb.CaricaImpostazioniDaIni(Settings("0", "abc", null));
            Assert.Equal(0, amb.TipoDB);
            Assert.Equal(dir + "/", amb.ProgramPath);
            Assert.Equal("server=SRV;database=DBN;uid=UserEtWeb;pwd=ET_abc", amb.ConnectionString);

            amb.CaricaImpostazioniDaIni(Settings("1", "abc", null));
            Assert.Equal(1, amb.TipoDB);
            // Access opens the DbServer file inside DataPath; only the start of the string is
            // checked.
            Assert.StartsWith("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dir + "/Dati/SRV;", amb.ConnectionString);

            amb.CaricaImpostazioniDaIni(Settings("2", "pwd", "utente"));
            Assert.Equal(2, amb.TipoDB);
            // For Oracle, the user and password appear in the string as they were before encoding.
            Assert.Equal("Provider=OraOLEDB.Oracle.1;User ID=utente;Password=pwd;Persist Security Info=True;Data Source=SRV;PLSQLRSet=1;", amb.ConnectionString);

            // Without DbNome, the database name defaults to ETWeb; each load on the reused object
            // replaces the earlier values.
            amb.CaricaImpostazioniDaIni(Settings("0", "abc", null, withDbName: false));
            Assert.Equal("server=SRV;database=ETWeb;uid=UserEtWeb;pwd=ET_abc", amb.ConnectionString);
        }
    }
}
