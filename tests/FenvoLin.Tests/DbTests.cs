/*
 * Runs the ScaricoDatiFenvoLin database layer against each of its three backends in turn. Every
 * theory builds a TestDb from that backend's schema script and calls the ScaricoDatiDbInterface
 * methods through Db. It then checks the rows those calls leave behind with plain SQLite queries
 * on the same file. Results are read as the methods return them: a count or 0 on success, -1 or
 * another negative value on failure with the provider's text in lastErr, and the data through out
 * or ref arguments.
 */
using System;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;
using ScaricoDatiFenvoLin;
using SymeNix.DatiComuni;
using Xunit;

namespace FenvoLin.Tests
{
    /// <summary>
    /// A database of one backend (TipoDB 0 SQL Server, 1 Access, 2 Oracle) made from the schema
    /// that ships with ScaricoDatiFenvoLin, reached through the connection string DatiComuni builds for that TipoDB.
    /// </summary>
    public sealed class TestDb : IDisposable
    {
        /// <summary>
        /// A fresh random directory under the temp path for each instance, so every test has its
        /// own files; Dispose deletes it with all it holds.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        /// <summary>
        /// The file the backend class opens for this TipoDB, as the error test shows by moving it
        /// away and seeing the next call fail; Exec, Num and Scalar open the same file directly
        /// with SQLite.
        /// </summary>
        public readonly string File;
        internal readonly ScaricoDatiDbInterface Db;
        /// <summary>
        /// Read when the instance is created, before the constructor points SYMENIX_DB_DIR at Dir,
        /// so Dispose can put the earlier value back; a null value removes the variable again.
        /// </summary>
        readonly string oldDir = Environment.GetEnvironmentVariable("SYMENIX_DB_DIR");

        public TestDb(int tipoDB)
        {
            // The Dati folder is created for every backend, since the connection string below is
            // always given Dir + "/Dati/", even where the file itself lies in Dir.
            Directory.CreateDirectory(Dir + "/Dati");
            Environment.SetEnvironmentVariable("SYMENIX_DB_DIR", Dir);
            // tipoDB indexes this array, so only 0, 1 and 2 are accepted; any other value throws
            // IndexOutOfRangeException here, before anything is written.
            string schema = new[] { "SqlServer", "Access", "Oracle" }[tipoDB];
            // Access uses Dir/Dati/ETWeb.mdb, SQL Server Dir/ETWeb.db and Oracle Dir/ORCL.db,
            // following the data source passed to CreaStringaConnessione below.
            File = tipoDB == 1 ? Dir + "/Dati/ETWeb.mdb" : Dir + "/" + (tipoDB == 0 ? "ETWeb" : "ORCL") + ".db";
            // The schema and the three patients go in as one command text. Patients 1 and 3 share
            // meter code SN100 but sit in different centres (1 and 2), and patient 2 has neither a
            // meter code nor a birth date; the search tests depend on this layout.
            Exec(System.IO.File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema", schema + ".sql")) +
                "INSERT INTO AnagDati VALUES (1, 1, 'SN100', 'C001', 'Mario', 'Rossi', 'M', '1970-05-01 00:00:00');" +
                "INSERT INTO AnagDati VALUES (2, 1, NULL, 'C002', 'Maria', 'Rossini', 'F', NULL);" +
                "INSERT INTO AnagDati VALUES (3, 2, 'SN100', 'C003', 'Marco', 'Bianchi', 'M', NULL);");
            // The data source differs per backend ("." for SQL Server, the .mdb name for Access,
            // ORCL for Oracle); the other arguments are the same for all three.
            string cs = DatiBaseImpostazioniAmbiente.CreaStringaConnessione(tipoDB, Dir + "/Dati/",
                tipoDB == 0 ? "." : tipoDB == 1 ? "ETWeb.mdb" : "ORCL", "ETWeb", true, "pwd", "utente");
            // The cast gives the conditional expression a single type, so any of the three classes
            // can be stored in Db.
            Db = tipoDB == 0 ? new ScaricoDatiDbSql(cs) : tipoDB == 1 ? (ScaricoDatiDbInterface)new ScaricoDatiDbMDB(cs) : new ScaricoDatiDbORA(cs);
        }

        /// <summary>
        /// Opens a new connection for each call and closes it at the end, so no connection stays
        /// open alongside the backend's own; the text may hold several statements.
        /// </summary>
        public void Exec(string sql)
        {
            using (var cn = new SqliteConnection("Data Source=" + File))
            {
                cn.Open();
                using (var cmd = cn.CreateCommand()) { cmd.CommandText = sql; cmd.ExecuteNonQuery(); }
            }
        }

        /// <summary>
        /// ExecuteScalar yields null when the query returns no row, and Convert.ToInt64 turns that
        /// into 0; a NULL column arrives as DBNull and throws InvalidCastException instead.
        /// </summary>
        public long Num(string sql)
        {
            return Convert.ToInt64(Scalar(sql));
        }

        /// <summary>
        /// Returns the value as SQLite gives it: null when there is no row, DBNull.Value for a NULL
        /// column, and a string for the date columns compared in the tests.
        /// </summary>
        public object Scalar(string sql)
        {
            using (var cn = new SqliteConnection("Data Source=" + File))
            {
                cn.Open();
                using (var cmd = cn.CreateCommand()) { cmd.CommandText = sql; return cmd.ExecuteScalar(); }
            }
        }

        /// <summary>
        /// Pooled connections can keep the file open after Exec or Scalar has closed them, so the
        /// pools are cleared before Directory.Delete removes the folder.
        /// </summary>
        public void Dispose()
        {
            Environment.SetEnvironmentVariable("SYMENIX_DB_DIR", oldDir);
            SqliteConnection.ClearAllPools();
            Directory.Delete(Dir, true);
        }
    }

    public class DbTests
    {
        /// <summary>
        /// Reference instant for the readings; the other instants are built from it by adding hours
        /// or days.
        /// </summary>
        static readonly DateTime T0 = new DateTime(2024, 3, 1, 8, 30, 0);

        [Theory, InlineData(0), InlineData(1), InlineData(2)]
        public void SalvaGlicemie_ThenLastDownloadAndReadings(int tipoDB)
        {
            using (var t = new TestDb(tipoDB))
            {
                DateTime last = DateTime.MinValue;
                // With no rows for the meter the call returns 0 and leaves last at the value
                // passed in.
                Assert.Equal(0, t.Db.UltimoScarico(1, "SN100", "meter", ref last));
                Assert.Equal(DateTime.MinValue, last);

                var dati = new[]
                {
                    new DatiStrumento { Data = T0, Valore = 110, IdDato = 1, Commento = 2, Nota = "prima di colazione" },
                    new DatiStrumento { Data = T0.AddHours(4), Valore = 145.5, IdDato = 1 },
                };
                // Two readings give 3 rows: one per reading plus a marker row with IDDato 55, all
                // tagged with the login id 9 passed last.
                Assert.Equal(3, t.Db.SalvaGlicemie(1, "SN100", dati, 9));
                Assert.Equal(3L, t.Num("SELECT COUNT(*) FROM AutoControlloDati WHERE IdAna=1 AND IdLoginInput=9"));
                // The Access class stores no notes.
                Assert.Equal(tipoDB == 1 ? null : "prima di colazione", t.Scalar("SELECT Testo FROM AutoControlloNote WHERE IdAna=1 AND IDRec=0"));
                // The readings take IDRec 0 and 1 in order and the marker takes the next value, 2;
                // the first reading's note is found by its IDRec 0 on the line above.
                Assert.Equal(2L, t.Num("SELECT IDRec FROM AutoControlloDati WHERE IDDato=55"));

                // With a marker present the call returns 1 and sets last to the newest reading's
                // time, T0 plus 4 hours.
                Assert.Equal(1, t.Db.UltimoScarico(1, "SN100", "meter", ref last));
                Assert.Equal(T0.AddHours(4), last);

                DatiStrumento[] letti = null;
                // One day either side of T0 returns all three rows, marker included; only the
                // first reading falls exactly on T0, so Single finds it.
                Assert.Equal(3, t.Db.CaricaDatiPaziente(1, T0.AddDays(-1), T0.AddDays(1), ref letti));
                DatiStrumento prima = letti.Single(x => x.Data == T0);
                Assert.Equal(110, prima.Valore);
                Assert.Equal(2, prima.Commento);
                // Descrizione is filled from the Autocontrollo description of IdDato 1.
                Assert.Equal("Glicemia", prima.Descrizione);
                Assert.Equal(0, t.Db.CaricaDatiPaziente(1, T0.AddDays(1), T0.AddDays(2), ref letti));

                string[] descr = null;
                // Returns 0 and fills an array indexed by IdDato, 56 slots with this schema; an id
                // without a description, such as 2, holds an empty string rather than null.
                Assert.Equal(0, t.Db.CaricaAutocontrollo(ref descr));
                Assert.Equal(56, descr.Length);
                Assert.Equal("Glicemia", descr[1]);
                Assert.Equal("", descr[2]);

                // A second save goes on with the numbering: IDRec 3 for the reading and 4 for its
                // marker, so 2 rows are reported and MAX(IDRec) becomes 4.
                Assert.Equal(2, t.Db.SalvaGlicemie(1, "SN100", new[] { new DatiStrumento { Data = T0.AddDays(1), Valore = 90, IdDato = 1 } }, 9));
                Assert.Equal(4L, t.Num("SELECT MAX(IDRec) FROM AutoControlloDati WHERE IdAna=1"));
            }
        }

        [Theory, InlineData(0), InlineData(1), InlineData(2)]
        public void Pazienti_LoadSearchAndMeterCode(int tipoDB)
        {
            using (var t = new TestDb(tipoDB))
            {
                Paziente p;
                // 0 means no error; the seed row's date text is parsed into DataNascita.
                Assert.Equal(0, t.Db.CaricaPaziente(1, out p));
                Assert.Equal("Rossi", p.Cognome);
                Assert.Equal("SN100", p.CodiceMeter);
                Assert.Equal(new DateTime(1970, 5, 1), p.DataNascita);
                // An unknown id is not an error: the call still returns 0 and p comes back null.
                Assert.Equal(0, t.Db.CaricaPaziente(99, out p));
                Assert.Null(p);

                Paziente[] trovati;
                // Surname search matches by prefix within the centre given third, and both matches
                // come back in this order; the second one has no birth date, which shows as
                // DateTime.MinValue.
                Assert.Equal(2, t.Db.CercaPaziente(TipoRicercaPaziente.RicercaPerCognome, "Ross", 1, out trovati));
                Assert.Equal(new[] { "Rossi", "Rossini" }, trovati.Select(x => x.Cognome));
                Assert.Equal(DateTime.MinValue, trovati[1].DataNascita);
                // Passes only when the call returns 0: the sole patient of centre 2 has a first
                // name that does not start with this text.
                Assert.Equal(1, t.Db.CercaPaziente(TipoRicercaPaziente.RicercaPerNome, "Mari", 2, out trovati) == 0 ? 1 : 0);
                // The longer prefix leaves out the other centre-1 first name that shares the first
                // four letters.
                Assert.Equal(1, t.Db.CercaPaziente(TipoRicercaPaziente.RicercaPerNome, "Mario", 1, out trovati));
                Assert.Equal(1, t.Db.CercaPaziente(TipoRicercaPaziente.RicercaPerCodiceCartella, "C002", 1, out trovati));
                Assert.Equal(2, trovati[0].IdAna);
                // Patient 3 also has a meter code starting with SN1 but belongs to centre 2, so
                // there is one match.
                Assert.Equal(1, t.Db.CercaPaziente(TipoRicercaPaziente.RicercaPerCodiceStrumento, "SN1", 1, out trovati));
                // No match returns 0 and sets the array to null, not to an empty array.
                Assert.Equal(0, t.Db.CercaPaziente(TipoRicercaPaziente.RicercaPerCognome, "Verdi", 1, out trovati));
                Assert.Null(trovati);

                // Returns the number of rows changed: 1 for an existing patient, 0 for id 42,
                // which does not exist.
                Assert.Equal(1, t.Db.SalvaCodMeter(2, "SN200"));
                Assert.Equal("SN200", t.Scalar("SELECT IDMeter FROM AnagDati WHERE IdAna=2"));
                Assert.Equal(0, t.Db.SalvaCodMeter(42, "SN200"));
            }
        }

        [Theory, InlineData(0), InlineData(1), InlineData(2)]
        public void DidAndMscExchange_QueriesAndUpdates(int tipoDB)
        {
            using (var t = new TestDb(tipoDB))
            {
                bool did = true;
                // Without a Telemedicina row the call returns 0 and sets did to false, overwriting
                // the true passed in.
                Assert.Equal(0, t.Db.PazienteConTelemedicinaDID(1, ref did));
                Assert.False(did);
                // The third column decides did for each patient: -1 gives true for patient 1 and 0
                // gives false for patient 2.
                t.Exec("INSERT INTO Telemedicina VALUES (1, 3, -1); INSERT INTO Telemedicina VALUES (2, 3, 0);");
                Assert.Equal(0, t.Db.PazienteConTelemedicinaDID(1, ref did));
                Assert.True(did);
                Assert.Equal(0, t.Db.PazienteConTelemedicinaDID(2, ref did));
                Assert.False(did);

                string server;
                // False while ImpostazioniModuli has no matching row; once it has one, server
                // receives the text before '|'.
                Assert.False(t.Db.IsAttivoScambioDatiMscPazienti(1, out server));
                t.Exec("INSERT INTO ImpostazioniModuli VALUES (136, -1, 1, 'msc.local|opzione')");
                Assert.True(t.Db.IsAttivoScambioDatiMscPazienti(1, out server));
                Assert.Equal("msc.local", server);

                string seriale;
                // Needs the patient's AnagDatiExtra row; seriale then receives the serial stored
                // in it.
                Assert.False(t.Db.IsPazeinteAttivoScambioMscPazienti(1, out seriale));
                t.Exec("INSERT INTO AnagDatiExtra VALUES (1, 1, 'SN100', 0)");
                Assert.True(t.Db.IsPazeinteAttivoScambioMscPazienti(1, out seriale));
                Assert.Equal("SN100", seriale);

                // Passing false switches the patient off for the exchange and stores the new
                // serial; 1 is the row count.
                Assert.Equal(1, t.Db.UpdAnagDatiExtra(1, false, "SN300"));
                Assert.False(t.Db.IsPazeinteAttivoScambioMscPazienti(1, out seriale));
                Assert.Equal("SN300", t.Scalar("SELECT SerialeMeter FROM AnagDatiExtra WHERE IdAna=1"));
                // A null serial clears it: "" on SQL Server, NULL through OLE DB.
                Assert.Equal(1, t.Db.UpdAnagDatiExtra(1, true, null));
                Assert.Equal(tipoDB == 0 ? (object)"" : DBNull.Value, t.Scalar("SELECT SerialeMeter FROM AnagDatiExtra WHERE IdAna=1"));
                // Writes only the sync state column, read back here as 3.
                Assert.Equal(1, t.Db.UpdAnagDatiExtraStatoSincronizzazione(1, 3));
                Assert.Equal(3L, t.Num("SELECT StatoSincronizzazione FROM AnagDatiExtra WHERE IdAna=1"));
            }
        }

        [Theory, InlineData(0), InlineData(1), InlineData(2)]
        public void Errors_KeepTheirTextInLastErr(int tipoDB)
        {
            using (var t = new TestDb(tipoDB))
            {
                // With the file moved away the connection fails, so CaricaPaziente returns -1 and
                // lastErr keeps the provider's message; the file is moved back for the rest of the
                // test.
                System.IO.File.Move(t.File, t.File + ".away");
                Paziente p;
                Assert.Equal(-1, t.Db.CaricaPaziente(1, out p));
                Assert.Contains("does not exist", t.Db.lastErr);
                System.IO.File.Move(t.File + ".away", t.File);

                // Dropping the readings table makes both the read and the save return -1, each
                // leaving a message that names the table.
                t.Exec("DROP TABLE AutoControlloDati");
                DateTime last = DateTime.MinValue;
                Assert.Equal(-1, t.Db.UltimoScarico(1, "SN100", "meter", ref last));
                Assert.Contains("AutoControlloDati", t.Db.lastErr, StringComparison.OrdinalIgnoreCase);
                Assert.Equal(-1, t.Db.SalvaGlicemie(1, "SN100", new[] { new DatiStrumento { Data = T0, Valore = 90, IdDato = 1 } }, 1));
                Assert.Contains("AutoControlloDati", t.Db.lastErr, StringComparison.OrdinalIgnoreCase);
            }
        }

        [Theory, InlineData(0), InlineData(1), InlineData(2)]
        public void Errors_CloseTheConnectionForTheNextCall(int tipoDB)
        {
            using (var t = new TestDb(tipoDB))
            {
                // After each failure the next call must open the shared connection again.
                bool did = false;
                // A birth date that cannot be read makes loading patient 1 fail, and also any
                // surname search that finds that patient.
                t.Exec("UPDATE AnagDati SET DDN='?' WHERE IdAna=1");
                Paziente p;
                Assert.True(t.Db.CaricaPaziente(1, out p) < 0);
                Assert.Equal(0, t.Db.PazienteConTelemedicinaDID(1, ref did));
                Paziente[] trovati;
                Assert.True(t.Db.CercaPaziente(TipoRicercaPaziente.RicercaPerCognome, "Rossi", 1, out trovati) < 0);
                Assert.Equal(0, t.Db.PazienteConTelemedicinaDID(1, ref did));

                t.Exec("DROP TABLE ImpostazioniModuli; DROP TABLE AnagDatiExtra;");
                string testo;
                // Without their tables these two methods throw rather than return an error code;
                // the call after each one must still work.
                Assert.ThrowsAny<Exception>(() => t.Db.IsAttivoScambioDatiMscPazienti(1, out testo));
                Assert.Equal(0, t.Db.PazienteConTelemedicinaDID(1, ref did));
                Assert.ThrowsAny<Exception>(() => t.Db.IsPazeinteAttivoScambioMscPazienti(1, out testo));
                Assert.Equal(0, t.Db.PazienteConTelemedicinaDID(1, ref did));

                // The trigger aborts every insert into the readings table, so SalvaGlicemie
                // returns -1 and lastErr carries the trigger's text.
                t.Exec("CREATE TRIGGER pieno BEFORE INSERT ON AutoControlloDati BEGIN SELECT RAISE(ABORT, 'disco pieno'); END;");
                Assert.Equal(-1, t.Db.SalvaGlicemie(1, "SN100", new[] { new DatiStrumento { Data = T0, Valore = 110, IdDato = 1 } }, 9));
                Assert.Contains("disco pieno", t.Db.lastErr);
                Assert.Equal(0, t.Db.PazienteConTelemedicinaDID(1, ref did));

                // No readings: nothing to save, and no marker row with an empty date.
                t.Exec("DROP TRIGGER pieno");
                Assert.Equal(0, t.Db.SalvaGlicemie(1, "SN100", new DatiStrumento[0], 9));
                Assert.Equal(0L, t.Num("SELECT COUNT(*) FROM AutoControlloDati"));

                // An error while filling the descriptions is an error, not an empty success.
                t.Exec("INSERT INTO Autocontrollo VALUES (-1, 'fuori scala')");
                string[] descr = null;
                Assert.Equal(-1, t.Db.CaricaAutocontrollo(ref descr));
            }
        }
    }
}
