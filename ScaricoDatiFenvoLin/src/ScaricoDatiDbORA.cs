/*
 * Reads and writes patient records, glucose readings, notes and module settings through one
 * OleDbConnection that the constructor builds and every method opens and closes again. Each public
 * method follows the same sequence: OpenConnection, run its commands on _cnDB, then
 * CloseConnection in a finally block or before returning. Because they share that one connection
 * object, calls on the same instance must not overlap. Most methods report failure as a negative
 * int and leave the text in _lastErr, while the two Is... methods throw instead. SalvaGlicemie
 * writes a marker row with IDDato 55, and UltimoScarico reads the newest such row back.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.OleDb;
using System.Windows.Forms;

namespace ScaricoDatiFenvoLin
{
    /// <summary>
    /// Return codes follow one convention: 0 or a positive count means success, and -1 means
    /// failure. CercaPaziente, CaricaPaziente, SalvaCodMeter, PazienteConTelemedicinaDID and
    /// VerificaImpModScaricoDatiPortaleRoche return -99 instead when the exception is not an
    /// OleDbException.
    /// </summary>
    class ScaricoDatiDbORA:ScaricoDatiDbInterface
    {
        /// <summary>
        /// Holds the text of the latest failure. OpenConnection resets it to empty, so
        /// read it right after the failing call.
        /// </summary>
        string _lastErr;
        /// <summary>
        /// Kept only so the ConnectionString property can return it; the connection itself is built
        /// from it once in the constructor.
        /// </summary>
        string _connectionString;

        /// <summary>
        /// Shared by every method and expected to be closed between calls, because
        /// OleDbConnection.Open on an already open connection throws InvalidOperationException,
        /// which OpenConnection turns into -1.
        /// </summary>
        OleDbConnection _cnDB;

        public ScaricoDatiDbORA(string ConnectionString)
        {
            _connectionString = ConnectionString;
            // No server contact happens here; the first real connection attempt is OpenConnection.
            _cnDB = new OleDbConnection(_connectionString);
        }

        /// <summary>
        /// Finds the highest IdED among the patient's EventiDati rows whose DataFine is null. It
        /// returns 1 with IdEvento set when such a row exists, 0 with IdEvento 0 when none exists,
        /// and a negative value on failure. It opens and closes the connection itself, so it must
        /// be called while the connection is closed, which is why SalvaGlicemie calls it before its
        /// own OpenConnection.
        /// </summary>
        private int SelUltimoEventoAperto(int IdAna, out int IdEvento)
        {
            IdEvento = 0;
            int retValue = OpenConnection();
            if (retValue < 0)
            {
                return retValue;
            }

            try
            {
                // MAX over zero matching rows still yields one row holding NULL rather than no
                // row, so the "no open event" case arrives as DBNull.Value, not as null.
                string strSQLCommand = "SELECT MAX(IdED) as Evento FROM EventiDati WHERE DataFine is null AND IdAna=" + IdAna.ToString();
                using (OleDbCommand cmd = new OleDbCommand(strSQLCommand, _cnDB))
                {
                    object objResult = cmd.ExecuteScalar();
                    // For example, rows with IdED 7 and 12 and no DataFine give IdEvento 12 and a
                    // return of 1. If every row has a DataFine, the result is DBNull and the
                    // return stays 0.
                    if ((objResult != null) && (objResult!=DBNull.Value))
                    {
                        IdEvento = Convert.ToInt32(objResult);
                        retValue = 1;
                    }
                }

            }
            catch (OleDbException oleexp)
            {
                // Both catch blocks swallow the exception, so execution always reaches
                // CloseConnection below.
                retValue = -1;
                _lastErr = string.Format("Funzione: {0}\n Message: {1}\n numeroErrore: {2}\n Stack Trace:\n {3}",
                oleexp.TargetSite.Name, oleexp.Message,
                retValue.ToString(), oleexp.StackTrace);
            }
            catch (Exception exp)
            {
                retValue = -1;
                _lastErr = string.Format("Funzione: {0}\n Message: {1}\n numeroErrore: {2}\n Stack Trace:\n {3}",
                exp.TargetSite.Name, exp.Message,
                retValue.ToString(), exp.StackTrace);
            }

            CloseConnection();

            return retValue;
        }


        /// <summary>
        /// Returns 0 when the connection opens and -1 otherwise. Clearing _lastErr first means a
        /// successful open erases the text left by any earlier failure.
        /// </summary>
        public int OpenConnection()
        {
            int retValue = 0;
            _lastErr = "";

            try
            {
                _cnDB.Open();                                                           
            }
            catch (Exception ex)
            {
                retValue = -1;
                // Every message built in this format shows numeroErrore as -1, because retValue is
                // set just before the format call.
                _lastErr = string.Format("Funzione: {0}\n Message: {1}\n numeroErrore: {2}\n Stack Trace:\n {3}",
                                                                                            ex.TargetSite.Name, ex.Message,
                                                                                            retValue.ToString(), ex.StackTrace);
            }
            return retValue;
        }

        /// <summary>
        /// OleDbConnection.Close does nothing on a connection that is already closed, so callers
        /// can run this from a finally block even when OpenConnection failed.
        /// </summary>
        public int CloseConnection()
        {
            int retValue = 0;

            try
            {
                _cnDB.Close();
            }
            catch (Exception ex)
            {
                retValue = -1;
                _lastErr = string.Format("Funzione: {0}\n Message: {1}\n numeroErrore: {2}\n Stack Trace:\n {3}",
                                                                                            ex.TargetSite.Name, ex.Message,
                                                                                            retValue.ToString(), ex.StackTrace);
            }
            return retValue;
        }

        /// <summary>
        /// A read-only view of _lastErr. Read it right after a call that returned a negative value,
        /// because the next OpenConnection resets it.
        /// </summary>
        public string lastErr
        {
            get { return _lastErr; }
        }

        public string ConnectionString
        {
            get { return _connectionString; }
        }


        /// <summary>
        /// Writes one AutoControlloDati row per reading, plus a note row for every reading whose
        /// Nota is non-empty. After those it adds one more row with IDDato 55 that records the
        /// download. Returns the number of AutoControlloDati rows inserted, counting that marker
        /// row but not the notes, or -1 on failure. With three readings the result is 4; with
        /// none nothing is written and the result is 0.
        /// </summary>
        public int SalvaGlicemie(int IdAna, string StrumentoSN, DatiStrumento[] DS, int idLogin)
        {
            int retValue = 0;      //Ritorna il numero dei dati inseriti
            if (DS.Length == 0)
            {
                return retValue;
            }

            // When the patient has no AutoControlloDati rows yet, the first reading gets IDRec 0.
            int Progressivo = 0;                
            // Starts at DateTime.MinValue and ends up as the latest reading date.
            DateTime DataLetturaMax = new DateTime();
            DataLetturaMax = default(DateTime);
            int IdEvento;
            // A 0 result (no open event) and a negative result (failure) are both mapped to the
            // Int32.MinValue sentinel, which later becomes a NULL IdEvento on every inserted row.
            if (SelUltimoEventoAperto(IdAna, out IdEvento) <= 0)
            {
                IdEvento = Int32.MinValue;
            }

            try
            {
                // The connection has to be opened again here because SelUltimoEventoAperto closed
                // it on its way out.
                retValue = OpenConnection();
                if (retValue < 0)
                {
                    // This return runs inside the try block, so the finally block still calls
                    // CloseConnection.
                    return retValue;
                }

                //Calcola l'IDRec
                string strSQLCommand = "SELECT MAX(IDRec) AS MAXID FROM AutoControlloDati WHERE IdAna=" + IdAna.ToString();
                // The next IDRec continues one past the patient's current maximum. For example, an
                // existing MAX(IDRec) of 41 gives the first reading 42, the second 43, and so on.
                using (OleDbCommand command = new OleDbCommand(strSQLCommand, _cnDB))
                {
                    OleDbDataReader rd = command.ExecuteReader();
                    if (rd.Read() && !rd.IsDBNull(0))
                    {
                        // The MAX value is read as decimal and truncated to int. A NULL maximum,
                        // meaning no rows for the patient, leaves Progressivo at 0.
                        Progressivo = (int)(rd.GetDecimal(0)) + 1;
                    }
                    rd.Close();
                    rd.Dispose();
                }

                // The same INSERT text serves every reading and the final marker row. DataInput
                // comes from the server's SYSDATE, and IdOrigine is always 0.
                strSQLCommand = "INSERT INTO AutoControlloDati (IdAna,IDRec,IdMeter,Data,IDDato,Valore,IdEvento,IdLoginInput,DataInput,IdOrigine,Commento2) " +
                                "VALUES (:IdAna,:IDRec,:IdMeter,:Data,:IDDato,:Valore,:IdEvento,:IdLoginInput,SYSDATE,0,:Commento2) ";


                // Each reading gets a fresh command, and its IDRec is taken from Progressivo
                // before that value is incremented at the end of the loop body.
                foreach (DatiStrumento ds in DS)
                {
                    using (OleDbCommand command = new OleDbCommand(strSQLCommand, _cnDB))
                    {
                        // Only strictly later dates replace the running maximum, and the result
                        // becomes the Data of the marker row.
                        if (DataLetturaMax < (ds.Data))
                        {
                            DataLetturaMax = ds.Data;
                        }

                        // OleDb binds parameters by the order in which they are added, not by
                        // name. That order must match the placeholders in the SQL text, so keep
                        // the two in step when editing either one.
                        command.Parameters.Add(":IdAna", OleDbType.Integer);
                        command.Parameters.Add(":IDRec", OleDbType.Integer);
                        command.Parameters.Add(":IdMeter", OleDbType.VarChar, 16);
                        command.Parameters.Add(":Data", OleDbType.Date);
                        command.Parameters.Add(":IDDato", OleDbType.SmallInt);
                        command.Parameters.Add(":Valore", OleDbType.Double);
                        command.Parameters.Add(":IdEvento", OleDbType.Integer);
                        command.Parameters.Add(":IdLoginInput", OleDbType.Integer);
                        // Commento2 receives the reading's integer Commento code.
                        command.Parameters.Add(":Commento2", OleDbType.Integer);
                        command.Parameters[":IdAna"].Value = IdAna;
                        command.Parameters[":IDRec"].Value = Progressivo;
                        command.Parameters[":IdMeter"].Value = StrumentoSN;
                        command.Parameters[":Data"].Value = ds.Data;
                        command.Parameters[":IDDato"].Value = ds.IdDato;
                        command.Parameters[":Valore"].Value = (double)(ds.Valore);
                        // The sentinel from SelUltimoEventoAperto is written as NULL; any real
                        // event id is stored as it is.
                        if (IdEvento == Int32.MinValue)
                        {
                            command.Parameters[":IdEvento"].Value = DBNull.Value;
                        }
                        else
                        {
                            command.Parameters[":IdEvento"].Value = IdEvento;
                        }

                        command.Parameters[":IdLoginInput"].Value = idLogin;
                        command.Parameters[":Commento2"].Value = ds.Commento;
                        // Each INSERT affects one row, so this adds 1 per reading to retValue,
                        // which started at 0 from OpenConnection.
                        retValue += command.ExecuteNonQuery();
                    }

                    // The note row uses the same IDRec as its reading, which ties the two
                    // together. Its DataInput comes from the local clock, unlike the SYSDATE used
                    // for the reading row.
                    if (ds.Nota.Length > 0)
                    {
                        string sqlComm = "INSERT INTO AutoControlloNote (IdAna,Data,Testo,IdLoginInput,DataInput,IDRec)  "+
                                         "values (:IdAna,:Data,:Testo,:IdLoginInput,:DataInput,:IDRec) ";

                        using (OleDbCommand command = new OleDbCommand(sqlComm, _cnDB))
                        {
                            command.Parameters.Add(":IdAna", OleDbType.Integer);
                            command.Parameters.Add(":Data", OleDbType.Date);
                            command.Parameters.Add(":Testo", OleDbType.VarChar, 255);
                            command.Parameters.Add(":IdLoginInput", OleDbType.Integer);
                            command.Parameters.Add(":DataInput", OleDbType.Date);
                            command.Parameters.Add(":IDRec", OleDbType.Integer);

                            command.Parameters[":IdAna"].Value = IdAna;
                            command.Parameters[":Data"].Value = ds.Data;
                            command.Parameters[":Testo"].Value = ds.Nota;
                            command.Parameters[":IdLoginInput"].Value = idLogin;
                            command.Parameters[":DataInput"].Value = DateTime.Now;
                            command.Parameters[":IDRec"].Value = Progressivo;
                            // The count of note rows is not added to retValue, which is why the
                            // summary excludes notes from the result.
                            command.ExecuteNonQuery();
                        }
                    }

                    // The increment comes after both inserts, so a reading and its note share one
                    // IDRec before the next reading moves on.
                    Progressivo++;
                }

                // The marker row takes the IDRec just after the last reading. Its Data is the
                // newest reading date, not the time of the download, and that date is what
                // UltimoScarico later returns.
                using (OleDbCommand command = new OleDbCommand(strSQLCommand, _cnDB))
                {
                    //Aggiunge la riga con la data di scaricamento dei dati
                    command.Parameters.Add(":IdAna", OleDbType.Decimal);
                    command.Parameters.Add(":IDRec", OleDbType.Decimal);
                    command.Parameters.Add(":IdMeter", OleDbType.VarChar, 16);
                    command.Parameters.Add(":Data", OleDbType.Date);
                    command.Parameters.Add(":IDDato", OleDbType.Decimal);
                    command.Parameters.Add(":Valore", OleDbType.Double);
                    command.Parameters.Add(":IdEvento", OleDbType.Integer);
                    command.Parameters.Add(":IdLoginInput", OleDbType.Decimal);
                    command.Parameters.Add(":Commento2", OleDbType.Decimal);
                    command.Parameters[":IdAna"].Value = (decimal)IdAna;
                    command.Parameters[":IDRec"].Value = (decimal)Progressivo;
                    command.Parameters[":IdMeter"].Value = StrumentoSN;
                    command.Parameters[":Data"].Value = DataLetturaMax;
                    command.Parameters[":IDDato"].Value = (decimal)55;      //55: IdDato su ImpostazioniModuli -> Memorizzare l'ora di scaricamento
                    // The marker row carries no measurement, so Valore and Commento2 are both 0.
                    command.Parameters[":Valore"].Value = (decimal)0;
                    if (IdEvento == Int32.MinValue)
                    {
                        command.Parameters[":IdEvento"].Value = DBNull.Value;
                    }
                    else
                    {
                        command.Parameters[":IdEvento"].Value = IdEvento;
                    }
                    command.Parameters[":IdLoginInput"].Value = (decimal)idLogin;
                    command.Parameters[":Commento2"].Value = (decimal)0;

                    retValue += command.ExecuteNonQuery();
                    Progressivo++;
                }
            }


            catch (OleDbException oleexp)
            {
                // No transaction wraps these inserts. If an exception occurs midway, the rows
                // already written remain in the table while the method returns -1.
                retValue = -1;
                _lastErr = string.Format("Funzione: {0}\n Message: {1}\n numeroErrore: {2}\n Stack Trace:\n {3}", oleexp.TargetSite.Name, oleexp.Message, retValue.ToString(), oleexp.StackTrace);
            }
            catch (Exception exp)
            {
                retValue = -1;
                _lastErr = string.Format("Funzione: {0}\n Message: {1}\n numeroErrore: {2}\n Stack Trace:\n {3}", exp.TargetSite.Name, exp.Message, retValue.ToString(), exp.StackTrace);
            }
            finally
            {
                CloseConnection();
            }
 

            return retValue;
        }

        /// <summary>
        /// Returns 1 and sets DataUltimoSCarico to the Data of the patient's newest IDDato 55 row
        /// for this meter. When no such row exists, it returns 0 and leaves the ref value
        /// untouched, so the caller's initial value acts as the default.
        /// </summary>
        public int UltimoScarico(int IdAna, string StrumentoSN, string NomeStrumento, ref DateTime DataUltimoSCarico)
        {
            int retValue = 0;      //Ritorna 1 se lo restituisce
            try
            {
                retValue = OpenConnection();
                if (retValue < 0)
                {
                    return retValue;
                }

                // The meter serial is compared in upper case on both sides, the column through
                // UPPER and the value through ToUpper, so the match ignores letter case.
                string strSQLCommand = "SELECT IdDAto,Data FROM AutocontrolloDati " +
                                       "WHERE IdAna =" + IdAna.ToString() + " " +
                                       "AND (IdDato=55) AND UPPER(IdMeter)=:IdMeter ORDER BY Data DESC";

                using (OleDbCommand command = new OleDbCommand(strSQLCommand, _cnDB))
                {
                    command.Parameters.Add(":IdMeter", OleDbType.VarChar);
                    command.Parameters[":IdMeter"].Value = StrumentoSN.ToUpper();
                    OleDbDataReader rd;
                    rd = command.ExecuteReader();
                    // Because the rows are sorted by Data descending, reading only the first row
                    // gives the latest download; column 1 is Data.
                    if (rd.Read() && !rd.IsDBNull(1))
                    {
                        retValue = 1;
                        DataUltimoSCarico = rd.GetDateTime(1);
                    }
                    rd.Close();
                    rd.Dispose();
                }
            }
            catch (OleDbException oleexp)
            {
                retValue = -1;
                _lastErr = string.Format("Funzione: {0}\n Message: {1}\n numeroErrore: {2}\n Stack Trace:\n {3}", oleexp.TargetSite.Name, oleexp.Message, retValue.ToString(), oleexp.StackTrace);
            }
            catch (Exception exp)
            {
                retValue = -1;
                _lastErr = string.Format("Funzione: {0}\n Message: {1}\n numeroErrore: {2}\n Stack Trace:\n {3}", exp.TargetSite.Name, exp.Message, retValue.ToString(), exp.StackTrace);
            }
            finally
            {
                CloseConnection();
            }

            return retValue;
        }


        /// <summary>
        /// Finds patients of one centre whose chosen field starts with the given text. It returns
        /// the number found with Paz filled, 0 with Paz null when nothing matches or DaRicercare is
        /// null, -1 on OleDbException and -99 on any other error.
        /// </summary>
        public int CercaPaziente(TipoRicercaPaziente TipoRicerca, string DaRicercare,int IdCentro, out Paziente[] Paz)
        {
            int retValue = 0;
            Paz = null;

            try
            {
                // A null search text returns 0 before any open; the finally block's
                // CloseConnection then runs on a closed connection, which has no effect.
                if (DaRicercare == null)
                {
                    return 0;
                }     
                retValue = OpenConnection();
                if (retValue < 0)
                {
                    CloseConnection();
                    return retValue;
                }

                // The text is capped at 20 characters so that, with the "%" added below, it fits
                // the 21-character :daricercare parameter.
                if (DaRicercare.Length > 20)
                {
                    DaRicercare = DaRicercare.Substring(0, 20);
                }
                
                // Rows with IdAna of 0 or less are excluded, and the search is limited to the
                // given centre.
                string strSQLCommand = "SELECT IdAna,IDMeter,CodCart,Nome,Cognome,Sesso,DDN FROM ANAGDATI WHERE IdAna >0 AND IdCentro=:IdCentro AND ";
                // The search type only chooses which column the LIKE applies to; all four cases
                // share the single :daricercare parameter.
                switch (TipoRicerca)
                {
                    case TipoRicercaPaziente.RicercaPerNome:
                        strSQLCommand = strSQLCommand + "Nome like :daricercare ";
                        break;
                    case TipoRicercaPaziente.RicercaPerCognome:
                        strSQLCommand = strSQLCommand + "Cognome like :daricercare ";
                        break;
                    case TipoRicercaPaziente.RicercaPerCodiceCartella:
                        strSQLCommand = strSQLCommand + "CodCart like :daricercare ";
                        break;
                    case TipoRicercaPaziente.RicercaPerCodiceStrumento:
                        strSQLCommand = strSQLCommand +"IDMeter like :daricercare ";
                        break;
                }
                strSQLCommand = strSQLCommand + " ORDER BY Cognome, Nome";

                using (OleDbCommand cmd = new OleDbCommand(strSQLCommand, _cnDB))
                {
                    cmd.Parameters.Add(":IdCentro", OleDbType.Integer);
                    cmd.Parameters[":IdCentro"].Value = IdCentro;
                    cmd.Parameters.Add(":daricercare", OleDbType.VarChar, 21);
                    // The text becomes a prefix pattern. For example, "Ros" becomes "Ros%" and
                    // matches every value starting with "Ros". A "%" or "_" typed by the user also
                    // acts as a LIKE wildcard.
                    cmd.Parameters[":daricercare"].Value = DaRicercare + "%";
                    using (OleDbDataReader oleRD = cmd.ExecuteReader())
                    {
                        List<Paziente> lp = new List<Paziente>();
                        while (oleRD.Read())
                        {
                            Paziente p = new Paziente();

                            if (oleRD["idana"] != DBNull.Value)
                            {
                                // The id arrives as a boxed decimal. Unboxing straight to int
                                // would throw InvalidCastException, so it is unboxed to decimal
                                // first and then converted.
                                p.IdAna = (int)(decimal)oleRD["idana"];
                            }
                            if (oleRD["codcart"] != DBNull.Value)
                            {
                                p.CodiceCartella = (string)oleRD["codcart"];
                            }
                            if (oleRD["idmeter"] != DBNull.Value)
                            {
                                p.CodiceMeter = (string)oleRD["idmeter"];
                            }
                            if (oleRD["cognome"] != DBNull.Value)
                            {
                                p.Cognome = (string)oleRD["cognome"];
                            }
                            if (oleRD["ddn"] != DBNull.Value)
                            {
                                p.DataNascita = (DateTime)oleRD["ddn"];
                            }
                            if (oleRD["nome"] != DBNull.Value)
                            {
                                p.Nome = (string)oleRD["nome"];
                            }
                            if (oleRD["sesso"] != DBNull.Value)
                            {
                                p.Sesso = (string)oleRD["sesso"];
                            }

                            lp.Add(p);
                        }
                        oleRD.Close();

                        retValue = lp.Count;
                        // With no matches Paz stays null rather than becoming an empty array, so
                        // callers must check the count or test for null.
                        if (retValue > 0)
                        {
                            Paz = lp.ToArray();
                        }
                    }
                }
            }
            catch (OleDbException oleExp)
            {
                retValue = -1;
                _lastErr = oleExp.Message + "; " + oleExp.Source + "; " + oleExp.StackTrace;
                return retValue;
            }
            catch (Exception exp)
            {
                retValue = -99;
                _lastErr = exp.Message + "; " + exp.Source + "; " + exp.StackTrace;
                return retValue;
            }
            finally
            {
                CloseConnection();
            }

            return retValue;
        }

        /// <summary>
        /// Loads one patient by IdAna. A successful call returns 0 whether or not the row exists,
        /// so Paz being null is the only sign that the patient was not found. Errors return -1 or
        /// -99.
        /// </summary>
        public int CaricaPaziente(int IdAna, out Paziente Paz)
        {
            int retValue = 0;
            Paz = null;

            try
            {

                retValue = OpenConnection();
                if (retValue < 0)
                {
                    return retValue;
                }

                string strSQLCommand = "SELECT IdAna,IDMeter,CodCart,Nome,Cognome,Sesso,DDN FROM ANAGDATI WHERE idana=" + IdAna.ToString();

                using (OleDbCommand cmd = new OleDbCommand(strSQLCommand, _cnDB))
                {
                    using (OleDbDataReader oleRD = cmd.ExecuteReader())
                    {
                        // Only the first row is used, and the fields are mapped the same way as in
                        // CercaPaziente, with NULL columns left at their defaults.
                        if (oleRD.Read())
                        {
                            Paz = new Paziente();

                            if (oleRD["idana"] != DBNull.Value)
                            {
                                Paz.IdAna = (int)(decimal)oleRD["idana"];
                            }
                            if (oleRD["codcart"] != DBNull.Value)
                            {
                                Paz.CodiceCartella = (string)oleRD["codcart"];
                            }
                            if (oleRD["idmeter"] != DBNull.Value)
                            {
                                Paz.CodiceMeter = (string)oleRD["idmeter"];
                            }
                            if (oleRD["cognome"] != DBNull.Value)
                            {
                                Paz.Cognome = (string)oleRD["cognome"];
                            }
                            if (oleRD["ddn"] != DBNull.Value)
                            {
                                Paz.DataNascita = (DateTime)oleRD["ddn"];
                            }
                            if (oleRD["nome"] != DBNull.Value)
                            {
                                Paz.Nome = (string)oleRD["nome"];
                            }
                            if (oleRD["sesso"] != DBNull.Value)
                            {
                                Paz.Sesso = (string)oleRD["sesso"];
                            }
                        }
                        oleRD.Close();
                    }
                }
            }
            catch (OleDbException oleExp)
            {
                retValue = -1;
                _lastErr = oleExp.Message + "; " + oleExp.Source + "; " + oleExp.StackTrace;
                return retValue;
            }
            catch (Exception exp)
            {
                retValue = -99;
                _lastErr = exp.Message + "; " + exp.Source + "; " + exp.StackTrace;
                return retValue;
            }
            finally
            {
                CloseConnection();
            }

            return retValue;
        }


        /// <summary>
        /// Stores a meter code on the patient's AnagDati row. It returns the number of rows
        /// updated, so 0 means no patient had that IdAna.
        /// </summary>
        public int SalvaCodMeter(int IdAna, string CodiceMeter)
        {
            int retValue = 0;

            try
            {
                string strSQLCommand = "UPDATE AnagDati Set idmeter=:idmeter where IdAna=" + IdAna.ToString();

                retValue = OpenConnection();
                if (retValue < 0)
                {
                    return retValue;
                }

                using (OleDbCommand cmd = new OleDbCommand(strSQLCommand, _cnDB))
                {
                    cmd.Parameters.Add(":idmeter", OleDbType.VarChar, 16);
                    cmd.Parameters[":idmeter"].Value = CodiceMeter;

                    // The row count from ExecuteNonQuery replaces the 0 from OpenConnection as the
                    // result.
                    retValue = cmd.ExecuteNonQuery();
                }
            }
            catch (OleDbException oleExp)
            {
                retValue = -1;
                _lastErr = oleExp.Message + "; " + oleExp.Source + "; " + oleExp.StackTrace;
                return retValue;
            }
            catch (Exception exp)
            {
                retValue = -99;
                _lastErr = exp.Message + "; " + exp.Source + "; " + exp.StackTrace;
                return retValue;
            }
            finally
            {
                CloseConnection();
            }

            return retValue;
        }


        /// <summary>
        /// Sets Attivo when the patient has at least one Telemedicina row with Tipo 3 and a Stato
        /// of 1 or below 0. The return value is 0 on success, and Attivo stays false after any
        /// failure.
        /// </summary>
        public int PazienteConTelemedicinaDID(int IdAna,ref Boolean Attivo)
        {
            int retValue = 0;
            Attivo = false;
            try
            {
                retValue = OpenConnection();
                if (retValue < 0)
                {
                    return retValue;
                }

                string strSQLCommand = "SELECT COUNT(*) AS PazDid FROM Telemedicina WHERE IdAna=" + IdAna.ToString() + " AND Tipo=3 And (Stato=1 OR Stato <0)";

                using (OleDbCommand cmd = new OleDbCommand(strSQLCommand, _cnDB))
                {
                    using (OleDbDataReader oleRD = cmd.ExecuteReader())
                    {
                        if (oleRD.Read() && !oleRD.IsDBNull(0))
                        {
                            // COUNT may come back as a decimal from the provider, so
                            // Convert.ToInt32 is used instead of a direct cast. For example, a
                            // count of 2 makes Attivo true.
                            Attivo = (Convert.ToInt32(oleRD.GetValue(0)) > 0);
                        }
                        oleRD.Close();
                    }
                }
            }
            catch (OleDbException oleExp)
            {
                retValue = -1;
                _lastErr = oleExp.Message + "; " + oleExp.Source + "; " + oleExp.StackTrace;
                return retValue;
            }
            catch (Exception exp)
            {
                retValue = -99;
                _lastErr = exp.Message + "; " + exp.Source + "; " + exp.StackTrace;
                return retValue;
            }
            finally
            {
                CloseConnection();
            }

            return retValue;
        }

        /// <summary>
        /// Loads the patient's readings dated from DataStart to DataFine, both ends included
        /// because of BETWEEN. Each reading carries its description from Autocontrollo, and the
        /// inner join drops readings whose IdDato has no Autocontrollo row. It returns the count
        /// with DS filled, 0 with DS null, or -1 on error without setting _lastErr.
        /// </summary>
        public int CaricaDatiPaziente(int idAna, DateTime DataStart, DateTime DataFine, ref DatiStrumento[] DS)
        {
            int retValue = 0;
            DS = null;
            try
            {

                int ret = OpenConnection();
                if (ret < 0)
                {
                    return ret;
                }

                string strSQLCommand = "SELECT AD.Idana,AD.IdRec,AD.IdMeter,AD.Data,AD.IdDato,AD.Valore,AD.Commento,AD.Commento2,A.Descr FROM AutocontrolloDati AS AD " +
                                       "INNER JOIN Autocontrollo AS A ON AD.IdDato=A.IdDato WHERE IdAna=" + idAna.ToString() + " AND Data Between :DataStart AND :DataFine";

                List<DatiStrumento> lds = new List<DatiStrumento>();

                using (OleDbCommand cmd = new OleDbCommand(strSQLCommand, _cnDB))
                {
                    cmd.Parameters.Add(":DataStart", System.Data.SqlDbType.DateTime);
                    cmd.Parameters.Add(":DataFine", System.Data.SqlDbType.DateTime);
                    cmd.Parameters[":DataStart"].Value = DataStart;
                    cmd.Parameters[":DataFine"].Value = DataFine;

                    using (OleDbDataReader oleRD = cmd.ExecuteReader())
                    {
                        while (oleRD.Read())
                        {
                            DatiStrumento ds = new DatiStrumento();

                            if (oleRD["Data"] != DBNull.Value)
                            {
                                ds.Data = (DateTime)oleRD["Data"];
                            }

                            // The code prefers Commento2, falls back to Commento converted to int,
                            // and uses 0 when both are NULL.
                            if (oleRD["Commento2"] != DBNull.Value)
                            {
                                ds.Commento = (int)(decimal)oleRD["Commento2"];
                            }
                            else if (oleRD["Commento"] != DBNull.Value)
                            {
                                ds.Commento = Convert.ToInt32(oleRD["Commento"]);
                            }
                            else
                            {
                                ds.Commento = 0;
                            }

                            if (oleRD["IdDato"] != DBNull.Value)
                            {
                                ds.IdDato = (int)(decimal)oleRD["IdDato"];
                            }

                            if (oleRD["Valore"] != DBNull.Value)
                            {
                                ds.Valore = (double)oleRD["Valore"];
                            }

                            if (oleRD["Descr"] != DBNull.Value)
                            {
                                ds.Descrizione = ((string)oleRD["Descr"]).Trim();
                            }
                            
                            lds.Add(ds);
                            // retValue counts the rows added, so it always equals lds.Count at the
                            // end.
                            retValue++;
                        }
                        oleRD.Close();
                    }
                }

                if (retValue > 0)
                {
                    DS = lds.ToArray();
                }
            }
            catch (OleDbException)
            {
                retValue = -1;
                return retValue;
            }
            catch (Exception)
            {
                retValue = -1;
                return retValue;
            }
            finally
            {
                CloseConnection();
            }

            return retValue;
        }

        /// <summary>
        /// Builds a lookup array indexed directly by IdDato, so that Autocontrollo[id] gives its
        /// description. Returns 0 on success and -1 on any error.
        /// </summary>
        public int CaricaAutocontrollo(ref string[] Autocontrollo)
        {
            int retValue = 0;
            try
            {

                int ret = OpenConnection();
                if (ret < 0)
                {
                    return ret;
                }

                // The first query only sizes the array; the second query fills it.
                string sqlCommand = "SELECT MAX(IdDato)AS MaxDato FROM Autocontrollo";
                int massimoDatoAutocontrollo = 0;
                using (OleDbCommand cmd = new OleDbCommand(sqlCommand, _cnDB))
                {
                    using (OleDbDataReader oleRD = cmd.ExecuteReader())
                    {
                        if (oleRD.Read() && !oleRD.IsDBNull(0))
                        {
                            massimoDatoAutocontrollo = Convert.ToInt32(oleRD.GetValue(0));
                        }
                        oleRD.Close();
                    }
                }
                //dimenisiona il vettore sul massimo del valore ottenuto
                Autocontrollo = new string[massimoDatoAutocontrollo + 1];
                // Every slot starts as an empty string, so an id with no Autocontrollo row reads
                // as "" rather than null. For example, a MAX(IdDato) of 12 gives an array of
                // length 13 with indices 0 to 12.
                for (int i = 0; i < Autocontrollo.Length; i++)
                {
                    Autocontrollo[i] = "";
                }
                sqlCommand = "SELECT IdDato,Descr FROM Autocontrollo";

                using (OleDbCommand cmd = new OleDbCommand(sqlCommand, _cnDB))
                {
                    using (OleDbDataReader oleRD = cmd.ExecuteReader())
                    {
                        while (oleRD.Read())
                        {

                            // Rows with a NULL id or a NULL description are skipped, and their
                            // slots stay "".
                            if (!oleRD.IsDBNull(0) && !oleRD.IsDBNull(1))
                            {
                                int idDato = Convert.ToInt32(oleRD.GetValue(0));
                                // A negative IdDato would raise IndexOutOfRangeException, which
                                // the catch turns into -1. By that point the caller's array has
                                // already been replaced with the partly filled one.
                                Autocontrollo[idDato] = oleRD.GetString(1).Trim();                         
                            }
                        }
                        oleRD.Close();
                    }
                }              
            }
            catch (OleDbException)
            {
                retValue = -1;
                return retValue;
            }
            catch (Exception)
            {
                retValue = -1;
                return retValue;
            }
            finally
            {
                CloseConnection();
            }

            return retValue;
        }

        /// <summary>
        /// Returns true when the first ImpostazioniModuli row for IdFunzione 136 has IdScelta -1.
        /// In that case IndirizzoServer is the part of its Testo before the first '|'. Unlike most
        /// methods here, it throws on open, query or close failure instead of returning a code.
        /// </summary>
        public bool IsAttivoScambioDatiMscPazienti(Int32 IdCentro, out string IndirizzoServer)
        {
            IndirizzoServer = null;
            int ret = OpenConnection();
            if(ret<0)
            {
                throw new Exception("Errore (IsAttivoScambioDatiMscPazienti): Errore nell'apertura della connessione con il database.");
            }

            string controllaVersio = "Select IdScelta,Testo from ImpostazioniModuli where IdFunzione=136 AND (IdCentro=0 OR IdCentro=" + IdCentro.ToString() + ") ORDER BY IdCentro DESC";

            Boolean attiva = false;
            string ipServerScambioDati = null;
            try
            {
                using (OleDbCommand cmdImpMod = new OleDbCommand(controllaVersio, _cnDB))
                {
                    using (OleDbDataReader rd = cmdImpMod.ExecuteReader())
                    {
                        // Only the first row is read. When both a global row and a centre row exist,
                        // the centre row comes first.
                        if (rd.Read())
                        {
                            // IdScelta is read as decimal and then converted; any value other than
                            // -1, or NULL, leaves the result false.
                            if (!rd.IsDBNull(0) && Convert.ToInt32(rd.GetDecimal(0)) == -1)
                            {
                                attiva = true;
                            }
                            if (!rd.IsDBNull(1))
                            {
                                ipServerScambioDati = rd.GetString(1);
                            }
                        }
                        rd.Close();
                    }
                }
            }
            catch
            {
                // A failed query closes the connection before its error goes on.
                CloseConnection();
                throw;
            }
            if (attiva && !String.IsNullOrEmpty(ipServerScambioDati))
            {
                // For example, a Testo of "srv01|x|y" gives IndirizzoServer "srv01", and a Testo
                // with no '|' is returned whole. An inactive setting or an empty Testo leaves
                // IndirizzoServer null.
                string[] campi =ipServerScambioDati.Split('|');
                if (campi.Length != 0)
                {
                    IndirizzoServer = campi[0];
                }
                  
                    
            }

            // The result is only returned after the connection closes cleanly; a close failure
            // becomes an exception even though the query succeeded.
            if (CloseConnection() < 0)
            {
                throw new Exception("Errore (IsAttivoScambioDatiMscPazienti): Errore nella chiusura della connessione al database.");
            }
            return attiva;
        }

        /// <summary>
        /// Returns true when the patient has at least one AnagDatiExtra row with AbilitatoPazienti
        /// 1. Only then is SerialeScambioDatiMsc filled from SerialeMeter. It throws on open, query
        /// or close failure.
        /// </summary>
        public bool IsPazeinteAttivoScambioMscPazienti(int IdAna, out string SerialeScambioDatiMsc)
        {
            SerialeScambioDatiMsc = null;
            int ret = OpenConnection();
            if (ret < 0)
            {
                throw new Exception("Errore (IsPazeinteAttivoScambioMscPazienti): Errore nell'apertura della connessione con il database.");
            }
            string controllaPresenza = "Select Count(*) Presenza from  AnagDatiExtra WHERE AbilitatoPazienti = 1 AND IdAna=" + IdAna.ToString() ;
            Boolean attivo = false;
            try
            {
                using (OleDbCommand cmdImpMod = new OleDbCommand(controllaPresenza, _cnDB))
                {
                    Object risultato = cmdImpMod.ExecuteScalar();
                    if ((risultato != null) && (risultato != DBNull.Value))
                    {
                        // COUNT is converted with Convert.ToInt32 because its boxed type depends
                        // on the provider; any count of 1 or more counts as active.
                        attivo = (Convert.ToInt32(risultato) >= 1);
                    }
                }

                if (attivo)
                {
                    // ExecuteScalar returns the first column of the first returned row, so with
                    // several enabled rows only one serial is taken. A NULL SerialeMeter leaves
                    // the serial null.
                    using (OleDbCommand cmdImpMod = new OleDbCommand("Select SerialeMeter Presenza from  AnagDatiExtra WHERE AbilitatoPazienti = 1 AND IdAna=" +IdAna.ToString(), _cnDB))
                    {
                        Object risultato = cmdImpMod.ExecuteScalar();
                        if ((risultato != null) && (risultato != DBNull.Value))
                        {
                            SerialeScambioDatiMsc = Convert.ToString(risultato);
                        }
                    }
                }
            }
            catch
            {
                // A failed query closes the connection before its error goes on.
                CloseConnection();
                throw;
            }

            if (CloseConnection() < 0)
            {
                throw new Exception("Errore (IsPazeinteAttivoScambioMscPazienti): Errore nella chiusura della connessione al database.");
            }

            return attivo;
        }

        /// <summary>
        /// Sets the patient's AbilitatoPazienti flag and SerialeMeter in AnagDatiExtra. It returns
        /// 1 once the UPDATE runs, even if no row matched, because the row count is ignored, and -1
        /// on error.
        /// </summary>
        public int UpdAnagDatiExtra(int IdAna, bool PazienteAttivoMscPazienti, string NuovoSerialeMeter)
        {
            int retValue = 0;
            try
            {
                int ret = OpenConnection();
                if (ret < 0)
                {
                    return ret;
                }
                // The bool is written into the SQL text as the literal 1 or 0, the same values
                // IsPazeinteAttivoScambioMscPazienti tests for.
                string valPazienteAttivoMscPazienti = PazienteAttivoMscPazienti ? "1" : "0";
                using (OleDbCommand cmd = new OleDbCommand("UPDATE AnagDatiExtra SET AbilitatoPazienti =" + valPazienteAttivoMscPazienti + " ,SerialeMeter=:SerialeMeter WHERE IdAna=" + IdAna.ToString(), _cnDB))
                {
                    // A null serial is written as NULL through DBNull.
                    cmd.Parameters.AddWithValue(":SerialeMeter", (object)NuovoSerialeMeter ?? DBNull.Value);
                    cmd.ExecuteNonQuery();
                    retValue = 1;
                }
            }
            catch (OleDbException oleexp)
            {
                _lastErr = string.Format("Funzione: {0}\n Message: {1}\n numeroErrore: {2}\n Stack Trace:\n {3}", oleexp.TargetSite.Name, oleexp.Message, retValue.ToString(), oleexp.StackTrace);
                retValue = -1;
            }
            catch (Exception exp)
            {
                _lastErr = string.Format("Funzione: {0}\n Message: {1}\n numeroErrore: {2}\n Stack Trace:\n {3}", exp.TargetSite.Name, exp.Message, retValue.ToString(), exp.StackTrace);
                retValue = -1;
            }
            finally
            {
                CloseConnection();
            }

            return retValue;
        }

        /// <summary>
        /// Writes StatoSincronizzazione for the patient's AnagDatiExtra row. Like UpdAnagDatiExtra,
        /// it returns 1 whether or not a row matched, and -1 on error.
        /// </summary>
        public int UpdAnagDatiExtraStatoSincronizzazione(int IdAna, int StatoSincronizzazione)
        {
            int retValue = 0;
            try
            {
                int ret = OpenConnection();
                if (ret < 0)
                {
                    return ret;
                }
                using (OleDbCommand cmd = new OleDbCommand("UPDATE AnagDatiExtra SET StatoSincronizzazione=" + StatoSincronizzazione.ToString() + " WHERE IdAna=" + IdAna.ToString(), _cnDB))
                {
                    cmd.ExecuteNonQuery();
                    retValue = 1;
                }
            }
            catch (OleDbException oleexp)
            {
                _lastErr = string.Format("Funzione: {0}\n Message: {1}\n numeroErrore: {2}\n Stack Trace:\n {3}", oleexp.TargetSite.Name, oleexp.Message, retValue.ToString(), oleexp.StackTrace);
                retValue = -1;
            }
            catch (Exception exp)
            {
                _lastErr = string.Format("Funzione: {0}\n Message: {1}\n numeroErrore: {2}\n Stack Trace:\n {3}", exp.TargetSite.Name, exp.Message, retValue.ToString(), exp.StackTrace);
                retValue = -1;
            }
            finally
            {
                CloseConnection();
            }
            return retValue;

        }

        /// <summary>
        /// Reports whether a ImpostazioniModuli row with IdFunzione 159 and IdScelta -1 exists for
        /// this centre or globally (IdCentro 0). When one does, isAttiva is true and opzioniImpMod
        /// holds its trimmed Testo. The return is 0 on success, -1 on OleDbException and -99
        /// otherwise.
        /// </summary>
        public int VerificaImpModScaricoDatiPortaleRoche(int idCentro, out bool isAttiva,out string opzioniImpMod)
        {
            int risultato = 0;
            isAttiva = false;
            opzioniImpMod = "";
            try
            {
                risultato = OpenConnection();
                // This return comes before the inner try, so it skips CloseConnection, which is
                // not needed because the open failed.
                if (risultato < 0)
                    return risultato;
                try
                {
                    string strSQLQueryImpMod = "SELECT Testo FROM ImpostazioniModuli WHERE IdFunzione=159 AND IdScelta=-1 AND (IdCentro= " + idCentro.ToString() + " OR IdCentro=0)";
                    using (OleDbCommand cmdImpMod = new OleDbCommand(strSQLQueryImpMod, _cnDB))
                    {
                        using (OleDbDataReader rd = cmdImpMod.ExecuteReader())
                        {
                            // The query has no ORDER BY, so when both a centre row and a global
                            // row exist, it does not determine which one's Testo is returned.
                            if (rd.Read())
                            {
                                isAttiva = true;
                                if (!rd.IsDBNull(0))
                                {
                                    opzioniImpMod = rd[0].ToString().Trim();
                                }

                            }
                            rd.Close();
                        }
                    }
                }
                finally
                {
                    // The inner finally closes the connection even when the query throws; the
                    // outer catch then records the error.
                    CloseConnection();
                }
            }
            catch (OleDbException oleexp)
            {
                risultato = -1;
                _lastErr = oleexp.Message + "; " + oleexp.Source + "; " + oleexp.StackTrace;
            }
            catch (Exception exp)
            {
                risultato = -99;
                _lastErr = exp.Message + "; " + exp.Source + "; " + exp.StackTrace;
            }
            return risultato;
        }

    }
}
