/*
 * Reads and writes patient records, self-monitoring readings and module settings in a SQL Server
 * database through one shared SqlConnection. Each data method opens that connection, runs its
 * commands and closes it again, mostly in a finally block, so calls have to run one after another
 * and cannot nest. Most methods answer with an int code: 0, 1 or a row count on success, -1 for
 * SQL errors, and -1 or -99 for other failures, with a formatted message left in lastErr. The two
 * boolean checks throw instead. Saving a batch of readings first looks up the patient's open
 * event, then numbers the new rows after the highest IDRec and ends with a marker row that
 * UltimoScarico later reads back as the last download date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;

namespace ScaricoDatiFenvoLin
{
    class ScaricoDatiDbSql:ScaricoDatiDbInterface
    {
        /// <summary>
        /// Message of the most recent failure. It is null until the first OpenConnection call,
        /// which resets it to an empty string; catch blocks and a failing CloseConnection overwrite
        /// it.
        /// </summary>
        private string _lastErr;
        private string _connectionString = "";
        /// <summary>
        /// The single connection used by every method. Each method opens it and closes it before
        /// returning, so a method must not be called while another one holds it open.
        /// </summary>
        private SqlConnection _cnDB;

        public ScaricoDatiDbSql(string ConnectionString)
        {
            _connectionString = ConnectionString;
            // The SqlConnection constructor only parses the connection string; the server is first
            // contacted when OpenConnection runs.
            _cnDB = new SqlConnection(_connectionString);
        }

        /// <summary>
        /// Returns the highest IdED among the patient's EventiDati rows that have no DataFine. It
        /// returns 1 and sets IdEvento when such a row exists, 0 with IdEvento 0 when there is
        /// none, and -1 when opening or the query fails. It opens and closes the connection itself,
        /// so it can only be called while the connection is closed.
        /// </summary>
        private int SelUltimoEventoAperto(int IdAna,out int IdEvento)
        {
            IdEvento = 0;
            int rit = OpenConnection();
            // An open failure returns -1 at once; lastErr already holds the message written by
            // OpenConnection.
            if(rit< 0)return rit;
            try
            {
                string StrSql = "SELECT MAX(IdED) as Evento FROM EventiDati WHERE DataFine is null AND IdAna=" + IdAna.ToString();
                using (SqlCommand cmd = new SqlCommand(StrSql, _cnDB))
                {
                    // MAX over no matching rows still returns one row holding NULL, which arrives
                    // as DBNull. The DBNull check is therefore what detects that the patient has
                    // no open event.
                    object res = cmd.ExecuteScalar();
                    if (res != null && res != DBNull.Value)
                    {
                        IdEvento = Convert.ToInt32(res);
                        rit = 1;
                    }
                }
            }
            catch (SqlException sqlEx)
            {
                rit = -1;
                _lastErr = string.Format("Funzione: {0}\n Message: {1}\n numeroErrore: {2}\n Stack Trace:\n {3}",
                           sqlEx.TargetSite.Name, sqlEx.Message, rit.ToString(), sqlEx.StackTrace);
            }
            catch (Exception e)
            {
                rit = -1;
                _lastErr = string.Format("Funzione: {0}\n Message: {1}\n numeroErrore: {2}\n Stack Trace:\n {3}",
                                 e.TargetSite.Name, e.Message, rit.ToString(), e.StackTrace);
            }
            // Both catches swallow the exception, so this close is reached on the success path and
            // on both error paths.
            CloseConnection();
            return rit;
        }

        /// <summary>
        /// Clears lastErr before each attempt, so lastErr only describes the latest failure.
        /// Opening a connection that is already open throws, and this method returns -1.
        /// </summary>
        public int OpenConnection()
        {
            int rit = 0;
            _lastErr = "";
            try
            {
                _cnDB.Open();
            }
            catch (Exception e)
            {
                rit = -1;
                _lastErr = string.Format("Funzione: {0}\n Message: {1}\n numeroErrore: {2}\n Stack Trace:\n {3}",
                                e.TargetSite.Name, e.Message, rit.ToString(), e.StackTrace);
            }
            return rit;
        }
        /// <summary>
        /// Closing leaves lastErr as it is, so a method that closes the connection after an error
        /// keeps the message its catch recorded.
        /// </summary>
        public int CloseConnection()
        {
            int rit = 0;
            try
            {
                _cnDB.Close();
            }
            catch (Exception e)
            {
                rit = -1;
                _lastErr = string.Format("Funzione: {0}\n Message: {1}\n numeroErrore: {2}\n Stack Trace:\n {3}",
                                e.TargetSite.Name, e.Message, rit.ToString(), e.StackTrace);
            }
            return rit;
        }

        public string lastErr
        {
            get { return _lastErr; }
        }

        public string ConnectionString
        {
            get { return _connectionString; }
        }

        /// <summary>
        /// Inserts one AutoControlloDati row per reading, an AutoControlloNote row for each reading
        /// that has a note, and a final row with IdDato 55 dated at the latest reading. It returns
        /// the rows affected by the reading and marker inserts, which leave out the notes, 0 for an
        /// empty batch, or -1 on error. Example: three readings for a patient whose highest IDRec
        /// is 41 get 42, 43 and 44, and the marker gets 45; the result is 4 when each insert
        /// reports one row. No transaction wraps the inserts, so rows written before a failure
        /// remain.
        /// </summary>
        public int SalvaGlicemie(int IdAna, string StrumentoSN, DatiStrumento[] DS,int idLogin)
        {
            int rit = 0;
            // With no readings there is nothing to save and no date for the marker row.
            if (DS.Length == 0) return rit;
            // Stays 0 when the patient has no rows yet; otherwise it becomes the current maximum
            // plus one.
            int myidRec = 0;
            DateTime DataUltimoScarico;
            // The default DateTime lies before any real reading date, so the first reading of the
            // batch always replaces it.
            DataUltimoScarico = new DateTime();
            // int.MinValue stands for "no open event" and is sent as DBNull in every IdEvento
            // parameter below.
            int idEvento = int.MinValue;
            // This must run before the connection is opened below, because the lookup opens and
            // closes the connection on its own. A result of 0 and an error are treated alike: the
            // batch is saved with a NULL IdEvento, and the error is not passed on.
            if (SelUltimoEventoAperto(IdAna, out idEvento) <= 0)
                idEvento = int.MinValue;
            try
            {
                rit = OpenConnection();
                // The return inside the try still goes through the finally, which closes the
                // connection.
                if (rit < 0) return rit;
                // IDRec numbering is per patient, so the maximum is taken only over this patient's
                // rows.
                string StrSql = "SELECT MAX(IDRec) AS MAXID FROM AutoControlloDati WHERE IdAna=" + IdAna.ToString();
                using (SqlCommand cmd = new SqlCommand(StrSql, _cnDB))
                {
                    // GetInt32 requires an int column. A NULL maximum, meaning the patient has no
                    // rows, leaves myidRec at 0.
                    SqlDataReader dr = cmd.ExecuteReader();
                    if (dr.Read() && (!dr.IsDBNull(0)))
                        myidRec = dr.GetInt32(0) + 1;
                    dr.Close(); dr.Dispose();
                }
                // GetDate() stamps DataInput with the server clock. IdOrigine is fixed at 0, which
                // passes the IdOrigine <> 5 filter in UltimoScarico.
                StrSql = "INSERT INTO AutoControlloDati (IdAna,IDRec,IdMeter,Data,IDDato,Valore,IdEvento,IdLoginInput,DataInput,IdOrigine,Commento2) VALUES (@IdAna,@IDRec,@IdMeter,@Data,@IDDato,@Valore,@IdEvento,@IdLoginInput,GetDate(),0,@Commento2) ";
                //trovo la data dell'ultino scarico importato
                foreach (DatiStrumento ds in DS)
                {
                    // Each reading gets its own command and parameter set; only the statement text
                    // is shared.
                    using (SqlCommand cmd = new SqlCommand(StrSql, _cnDB))
                    {
                        // The latest reading date is tracked across the whole batch. It becomes
                        // the date of the marker row written after the loop.
                        if (DataUltimoScarico < ds.Data)
                            DataUltimoScarico = ds.Data;
                        // The declared types drive conversion. A StrumentoSN longer than 16
                        // characters is cut to the parameter size, Data is sent as smalldatetime
                        // and so rounded to the minute, and Valore is sent as SQL real.
                        cmd.Parameters.Add("@IdAna", System.Data.SqlDbType.Int);
                        cmd.Parameters.Add("@IDRec", System.Data.SqlDbType.Int);
                        cmd.Parameters.Add("@IdMeter", System.Data.SqlDbType.VarChar, 16);
                        cmd.Parameters.Add("@Data", System.Data.SqlDbType.SmallDateTime);
                        cmd.Parameters.Add("@IDDato", System.Data.SqlDbType.SmallInt);
                        cmd.Parameters.Add("@Valore", System.Data.SqlDbType.Real);
                        cmd.Parameters.Add("@IdEvento", System.Data.SqlDbType.Int);
                        cmd.Parameters.Add("@IdLoginInput", System.Data.SqlDbType.Int);
                        // ds.Commento goes into the int column Commento2, which CaricaDatiPaziente
                        // reads back before Commento.
                        cmd.Parameters.Add("@Commento2", System.Data.SqlDbType.Int);

                        cmd.Parameters["@IdAna"].Value = IdAna;
                        cmd.Parameters["@IDRec"].Value = myidRec;
                        cmd.Parameters["@IdMeter"].Value = StrumentoSN;
                        cmd.Parameters["@Data"].Value = ds.Data;
                        cmd.Parameters["@IDDato"].Value = ds.IdDato;
                        cmd.Parameters["@Valore"].Value = Convert.ToDouble(ds.Valore);
                        // The same open-event id, or NULL, is written on every row of the batch,
                        // marker included.
                        if (idEvento == int.MinValue)
                            cmd.Parameters["@IdEvento"].Value = DBNull.Value;
                        else
                            cmd.Parameters["@IdEvento"].Value = idEvento;
                        cmd.Parameters["@IdLoginInput"].Value = idLogin;
                        cmd.Parameters["@Commento2"].Value = ds.Commento;
                        rit += cmd.ExecuteNonQuery();
                    }
                    // Nota must not be null: reading Length on null throws, and the whole call
                    // returns -1.
                    if (ds.Nota.Length > 0)//se l'osservazione ha una nota, memorizzala
                    {
                        // The note takes the same IDRec and Data as its reading, which links the
                        // two rows. Its DataInput comes from the local clock, unlike the
                        // server-side GetDate() of the reading row.
                        string StrSqlNota = "INSERT INTO AutoControlloNote (IdAna,Data,Testo,IdLoginInput,DataInput,IDRec)  values (@IdAna,@Data,@Testo,@IdLoginInput,@DataInput,@IDRec) ";
                        using (SqlCommand cmd = new SqlCommand(StrSqlNota, _cnDB))
                        {
                            cmd.Parameters.Add("@IdAna", System.Data.SqlDbType.Int);
                            cmd.Parameters.Add("@Data", System.Data.SqlDbType.SmallDateTime);
                            // Notes longer than 255 characters are cut to the parameter size.
                            cmd.Parameters.Add("@Testo", System.Data.SqlDbType.VarChar, 255);
                            cmd.Parameters.Add("@IdLoginInput", System.Data.SqlDbType.Int);
                            cmd.Parameters.Add("@DataInput", System.Data.SqlDbType.SmallDateTime);
                            cmd.Parameters.Add("@IDRec", System.Data.SqlDbType.Int);

                            cmd.Parameters["@IdAna"].Value = IdAna;
                            cmd.Parameters["@Data"].Value = ds.Data;
                            cmd.Parameters["@Testo"].Value = ds.Nota;
                            cmd.Parameters["@IdLoginInput"].Value = idLogin;
                            cmd.Parameters["@DataInput"].Value = DateTime.Now;
                            cmd.Parameters["@IDRec"].Value = myidRec;
                            cmd.ExecuteNonQuery();
                        }

                    }
                    // The counter advances only after the note insert, so a reading and its note
                    // share one IDRec.
                    myidRec += 1;
                }
                //Aggiorno la data di ultimo scarico
                using (SqlCommand cmd = new SqlCommand(StrSql, _cnDB))
                {
                    cmd.Parameters.Add("@IdAna", System.Data.SqlDbType.Int);
                    cmd.Parameters.Add("@IDRec", System.Data.SqlDbType.Int);
                    cmd.Parameters.Add("@IdMeter", System.Data.SqlDbType.VarChar, 16);
                    cmd.Parameters.Add("@Data", System.Data.SqlDbType.SmallDateTime);
                    cmd.Parameters.Add("@IDDato", System.Data.SqlDbType.SmallInt);
                    cmd.Parameters.Add("@Valore", System.Data.SqlDbType.Real);
                    cmd.Parameters.Add("@IdEvento", System.Data.SqlDbType.Int);
                    cmd.Parameters.Add("@IdLoginInput", System.Data.SqlDbType.Int);
                    cmd.Parameters.Add("@Commento2", System.Data.SqlDbType.Int);

                    cmd.Parameters["@IdAna"].Value = IdAna;
                    cmd.Parameters["@IDRec"].Value = myidRec;
                    cmd.Parameters["@IdMeter"].Value = StrumentoSN;
                    // Example: readings taken at 08:15, 12:30 and 10:00 give the marker the
                    // timestamp of the 12:30 reading.
                    cmd.Parameters["@Data"].Value = DataUltimoScarico;
                    cmd.Parameters["@IDDato"].Value = 55;
                    if (idEvento == int.MinValue)
                        cmd.Parameters["@IdEvento"].Value = DBNull.Value;
                    else
                        cmd.Parameters["@IdEvento"].Value = idEvento;
                    cmd.Parameters["@Valore"].Value = 0;
                    cmd.Parameters["@IdLoginInput"].Value = idLogin;
                    cmd.Parameters["@Commento2"].Value = 0;
                    rit += cmd.ExecuteNonQuery();
                    myidRec += 1;
                }
            }
            catch (SqlException sqlEx)
            {
                // Both catches set rit to -1 before formatting, so numeroErrore in the message
                // reads -1.
                rit = -1;
                _lastErr = string.Format("Funzione: {0}\n Message: {1}\n numeroErrore: {2}\n Stack Trace:\n {3}",
                           sqlEx.TargetSite.Name, sqlEx.Message, rit.ToString(), sqlEx.StackTrace);
            }
            catch (Exception e)
            {
                rit = -1;
                _lastErr = string.Format("Funzione: {0}\n Message: {1}\n numeroErrore: {2}\n Stack Trace:\n {3}",
                                 e.TargetSite.Name, e.Message, rit.ToString(), e.StackTrace);
            }
            finally { CloseConnection(); }
            return rit;
        }

        /// <summary>
        /// Finds the newest row with IdDato 55 for this patient and meter, skipping IdOrigine 5,
        /// and copies its Data into DataUltimoSCarico. It returns 1 when a row is found and -1 on
        /// error. When no row exists it returns 0 and leaves the ref argument as the caller passed
        /// it, so the caller's initial value acts as the fallback date.
        /// </summary>
        public int UltimoScarico(int IdAna, string StrumentoSN, string NomeStrumento, ref DateTime DataUltimoSCarico)
        {
            int rit = 0;
            try
            {
                rit = OpenConnection();
                if (rit < 0) return rit;
                string StrSql = "SELECT TOP 1 IdDAto,Data FROM AutocontrolloDati WHERE IdAna =" + IdAna.ToString() +
                    " AND IdOrigine <> 5 AND (IdDato=55) AND IdMeter=@IdMeter ORDER BY Data DESC";
                using (SqlCommand cmd = new SqlCommand(StrSql, _cnDB))
                {
                    // A null serial is sent as DBNull, so the parameter always carries a value.
                    cmd.Parameters.AddWithValue("@IdMeter", (object)StrumentoSN ?? DBNull.Value);
                    SqlDataReader dr = cmd.ExecuteReader();
                    // TOP 1 together with ORDER BY Data DESC means the one row read is the most
                    // recent marker.
                    if (dr.Read() && (!dr.IsDBNull(1)))
                    {
                        rit = 1;
                        DataUltimoSCarico = dr.GetDateTime(1);
                    }
                    dr.Close(); dr.Dispose();
                }
            }
            catch (SqlException sqlEx)
            {
                rit = -1;
                _lastErr = string.Format("Funzione: {0}\n Message: {1}\n numeroErrore: {2}\n Stack Trace:\n {3}",
                           sqlEx.TargetSite.Name, sqlEx.Message, rit.ToString(), sqlEx.StackTrace);
            }
            catch (Exception e)
            {
                rit = -1;
                _lastErr = string.Format("Funzione: {0}\n Message: {1}\n numeroErrore: {2}\n Stack Trace:\n {3}",
                                 e.TargetSite.Name, e.Message, rit.ToString(), e.StackTrace);
            }
            finally { CloseConnection(); }
            return rit;
        }

        /// <summary>
        /// Searches the patients of one center by prefix, on the field chosen by TipoRicerca,
        /// sorted by surname and then name. It returns the number of matches and fills Paz. With no
        /// match it returns 0 and leaves Paz null. SQL errors give -1 and other failures give -99,
        /// including a null DaRicercare, which throws at its Length check.
        /// </summary>
        public int CercaPaziente(TipoRicercaPaziente TipoRicerca, string DaRicercare,int IdCentro, out Paziente[] Paz)
        {
            int rit = 0;
            Paz = null;
            try
            {
                rit=OpenConnection();
                if (rit < 0) return rit;
                // The search text is cut to 20 characters; with the trailing % added below it fits
                // the 21 characters of @daricercare.
                if (DaRicercare.Length > 20) DaRicercare = DaRicercare.Substring(0, 20);
                //Seleziono i dati dalla tab AnagDati
                string StrSql = "SELECT IdAna,IDMeter,CodCart,Nome,Cognome,Sesso,DDN FROM ANAGDATI WHERE IdAna >0 AND IdCentro=@IdCentro AND ";
                switch (TipoRicerca)
                {
                    case TipoRicercaPaziente.RicercaPerNome: StrSql += "Nome like @daricercare";
                        break;
                    case TipoRicercaPaziente.RicercaPerCognome: StrSql += "Cognome like @daricercare";
                        break;
                    case TipoRicercaPaziente.RicercaPerCodiceCartella: StrSql += "CodCart like @daricercare";
                        break;
                    case TipoRicercaPaziente.RicercaPerCodiceStrumento: StrSql += "IDMeter like @daricercare";
                        break;
                } StrSql +=" ORDER BY Cognome, Nome";
                using (SqlCommand cmd = new SqlCommand(StrSql, _cnDB)) 
                {
                    cmd.Parameters.Add("@IdCentro", System.Data.SqlDbType.Int);cmd.Parameters["@IdCentro"].Value = IdCentro;
                    // Example: "Bia" is sent as "Bia%", which matches every value starting with
                    // "Bia". Any % or _ typed by the caller also acts as a LIKE wildcard.
                    cmd.Parameters.Add("@daricercare", System.Data.SqlDbType.VarChar, 21);cmd.Parameters["@daricercare"].Value = DaRicercare+'%';

                    using (SqlDataReader dr = cmd.ExecuteReader()) 
                    {
                        
                        List<Paziente> lstPaz = new List<Paziente>();
                        while (dr.Read()) 
                        {
                            Paziente p = new Paziente();
                            // Columns are read by name. SqlDataReader falls back to a
                            // case-insensitive lookup, so "idana" finds IdAna. The casts require
                            // IdAna to be int, DDN datetime and the text columns strings.
                            if(dr["idana"]!=DBNull.Value)
                                p.IdAna=(int)dr["idana"];
                            if(dr["codcart"]!=DBNull.Value)
                                p.CodiceCartella = (string)dr["codcart"];
                            if(dr["idmeter"]!=DBNull.Value)
                                p.CodiceMeter = (string)dr["idmeter"];
                            if(dr["cognome"]!=DBNull.Value)
                                p.Cognome = (string)dr["cognome"];
                            if(dr["ddn"]!=DBNull.Value)
                                p.DataNascita = (DateTime)dr["ddn"];
                            if(dr["nome"]!=DBNull.Value)
                                p.Nome = (string)dr["nome"];
                            if(dr["sesso"]!=DBNull.Value)
                                p.Sesso = (string)dr["sesso"];
                            lstPaz.Add(p);
                        }
                        dr.Close();
                        // The count of patients found, not a success flag, is the return value.
                        rit = lstPaz.Count;
                        if (rit > 0)
                            Paz = lstPaz.ToArray();
                    }
                }
                // The finally closes the connection again; closing an SqlConnection that is
                // already closed does nothing.
                CloseConnection();
            } 
            catch (SqlException ex) 
            {
                rit = -1;
                _lastErr = ex.Message + "; " + ex.Source + "; " + ex.StackTrace;
            } 
            catch (Exception ex) 
            {
                // -99 tells non-SQL failures apart from database errors, which return -1.
                rit = -99;
                _lastErr = ex.Message + "; " + ex.Source + "; " + ex.StackTrace;
            }
            finally { CloseConnection(); }
            return rit;
        }

        /// <summary>
        /// Loads one patient by IdAna. It returns 0 both when the patient exists and when it does
        /// not; only Paz tells the two apart, staying null when no row matches. Errors return -1
        /// for SQL and -99 otherwise, and Paz keeps whatever had been set before the failure.
        /// </summary>
        public int CaricaPaziente(int IdAna,out Paziente Paz)
        {
            int rit = 0;
            Paz = null;
            try 
            {
                rit = OpenConnection();
                if (rit < 0) return rit;
                //Seleziono i dati dalla tab AnagDati
                string StrSql = "SELECT IdAna,IDMeter,CodCart,Nome,Cognome,Sesso,DDN FROM ANAGDATI WHERE idana="+IdAna.ToString();
                using (SqlCommand cmd = new SqlCommand(StrSql, _cnDB)) 
                {
                    using (SqlDataReader dr = cmd.ExecuteReader()) 
                    {
                        // Only the first row is used if more than one matches.
                        if (dr.Read()) 
                        {
                            Paz = new Paziente();
                            if (dr["idana"] != DBNull.Value)
                                Paz.IdAna = (int)dr["idana"];
                            if (dr["codcart"] != DBNull.Value)
                                Paz.CodiceCartella = (string)dr["codcart"];
                            if (dr["idmeter"] != DBNull.Value)
                                Paz.CodiceMeter = (string)dr["idmeter"];
                            if (dr["cognome"] != DBNull.Value)
                                Paz.Cognome = (string)dr["cognome"];
                            if (dr["ddn"] != DBNull.Value)
                                Paz.DataNascita = (DateTime)dr["ddn"];
                            if (dr["nome"] != DBNull.Value)
                                Paz.Nome = (string)dr["nome"];
                            if (dr["sesso"] != DBNull.Value)
                                Paz.Sesso = (string)dr["sesso"];
                        }
                        dr.Close();
                    }
                }
            } 
            catch (SqlException ex) 
            {
                rit = -1;
                _lastErr = ex.Message + "; " + ex.Source + "; " + ex.StackTrace;
            } 
            catch (Exception ex) 
            {
                rit = -99;
                _lastErr = ex.Message + "; " + ex.Source + "; " + ex.StackTrace;
            }
            finally { CloseConnection(); }
            return rit;
        }

        /// <summary>
        /// Sets a patient's meter code and returns the number of AnagDati rows updated: 0 when no
        /// row has that IdAna, -1 for SQL errors, -99 otherwise. A code longer than 16 characters
        /// is cut to the parameter size.
        /// </summary>
        public int SalvaCodMeter(int IdAna, string CodiceMeter)
        {
            int rit = 0;
            try
            {
                string StrSql = "UPDATE AnagDati Set idmeter=@idmeter where IdAna=" + IdAna.ToString();
                 rit = OpenConnection();
                if (rit < 0) return rit;
                using (SqlCommand cmd = new SqlCommand(StrSql, _cnDB))
                {
                    cmd.Parameters.Add("@idmeter", System.Data.SqlDbType.VarChar, 16);
                    cmd.Parameters["@idmeter"].Value = CodiceMeter;
                    rit = cmd.ExecuteNonQuery();
                }
            }
            catch (SqlException sqlEx)
            {
                rit = -1;
                _lastErr = sqlEx.Message + "; " + sqlEx.Source + "; " + sqlEx.StackTrace;
            }
            catch (Exception ex)
            {
                rit = -99;
                _lastErr = ex.Message + "; " + ex.Source + "; " + ex.StackTrace;
            }
            finally { CloseConnection(); }
            return rit;
        }

        /// <summary>
        /// Returns 0 on success, with the answer in Attivo; -1 for SQL errors and -99 otherwise.
        /// The result code and the flag are separate, so a caller must check both.
        /// </summary>
        public int PazienteConTelemedicinaDID(int IdAna, ref bool Attivo)
        {
            int rit = 0;
            // Because Attivo starts as false, every failure path reports the patient as not
            // active.
            Attivo = false;
            try
            {
                rit = OpenConnection();
                if (rit < 0) return rit;
                string StrSql = "SELECT COUNT(*) AS PazDid FROM Telemedicina WHERE IdAna=" + IdAna.ToString() +
                                " AND Tipo=3 And (Stato=1 OR Stato <0)";//Stato=1-->Stato di attività, Stato <0-->Stato disattivazione in attesa di sincronizzazione
                using (SqlCommand cmd = new SqlCommand(StrSql, _cnDB))
                {
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read() && (!dr.IsDBNull(0)))
                            Attivo = dr.GetInt32(0) > 0;//restituisce true se il paziente è associato con un tipo telemedicina DID che è attivo o in fase di disattivazione con stato inferiore a zero
                             dr.Close();
                    }
                }
            }
            catch (SqlException sqlEx)
            {
                rit = -1;
                _lastErr = sqlEx.Message + "; " + sqlEx.Source + "; " + sqlEx.StackTrace;
            }
            catch (Exception ex)
            {
                rit = -99;
                _lastErr = ex.Message + "; " + ex.Source + "; " + ex.StackTrace;
            }
            finally { CloseConnection(); }
            return rit;
        }

        /// <summary>
        /// Loads every AutocontrolloDati row of the patient whose Data lies between DataStart and
        /// DataFine, both ends included. Marker rows are included, and each row takes the trimmed
        /// description of its IdDato. Rows whose IdDato has no Autocontrollo row drop out through
        /// the inner join. It returns the number loaded, with DS holding them, or -1 on failure.
        /// </summary>
        public int CaricaDatiPaziente(int idAna, DateTime DataStart, DateTime DataFine, ref DatiStrumento[] DS)
        {
            int rit = 0;
            // DS is never null afterwards: the empty array stands both for "no rows" and for
            // "error".
            DS = new DatiStrumento[0];
            try { 
                // An open failure returns -1 with its message in lastErr. Later failures also
                // return -1 but record no message, so lastErr stays empty as OpenConnection left
                // it.
                int r=OpenConnection();
                if (r< 0) return r;
                string StrSql = "SELECT AD.Idana,AD.IdRec,AD.IdMeter,AD.Data,AD.IdDato,AD.Valore,AD.Commento,AD.Commento2,A.Descr FROM AutocontrolloDati AS AD INNER JOIN Autocontrollo AS A ON AD.IdDato=A.IdDato WHERE IdAna=" +
                                 idAna.ToString() + " AND Data Between @DataStart AND @DataFine";
                List<DatiStrumento> lstDS = new List<DatiStrumento>(); 
                
                using (SqlCommand cmd = new SqlCommand(StrSql, _cnDB)) 
                {
                    cmd.Parameters.Add("@DataStart", System.Data.SqlDbType.DateTime);cmd.Parameters.Add("@DataFine", System.Data.SqlDbType.DateTime);
                    cmd.Parameters["@DataStart"].Value = DataStart; cmd.Parameters["@DataFine"].Value = DataFine;
                    using (SqlDataReader dr = cmd.ExecuteReader()) 
                    {
                        while (dr.Read()) 
                        {
                            DatiStrumento ds = new DatiStrumento();
                            if(dr["Data"]!=DBNull.Value)
                                ds.Data=(DateTime)dr["Data"];
                            // Commento2 takes priority over Commento. Commento goes through
                            // Convert.ToInt32 rather than a cast, so it is accepted in any
                            // convertible form. When both are NULL, 0 is used.
                            if(dr["Commento2"]!=DBNull.Value)
                                ds.Commento=(int)dr["Commento2"];
                            else if(dr["Commento"]!=DBNull.Value)
                                ds.Commento=Convert.ToInt32(dr["Commento"]);
                            else
                                ds.Commento=0;
                            // The direct casts need IdDato to be smallint and Valore real in the
                            // database. Any other type throws InvalidCastException, and the call
                            // returns -1.
                            if(dr["IdDato"]!=DBNull.Value)
                                ds.IdDato=(short)dr["IdDato"];
                            if(dr["Valore"]!=DBNull.Value)
                                ds.Valore=(float)dr["Valore"];
                            if (dr["Descr"] != DBNull.Value)
                                ds.Descrizione = ((string)dr["Descr"]).Trim();
                            lstDS.Add(ds);
                            // rit counts the rows read and decides below whether DS is replaced.
                            rit += 1;
                        }
                        dr.Close();
                    }
                }
                if (rit > 0)
                    DS = lstDS.ToArray();
            } 
            catch (SqlException) {
                rit = -1;
            } 
            catch (Exception) {
                rit = -1;
            }
            finally { CloseConnection(); }
            return rit;
        }

        /// <summary>
        /// Builds a lookup array indexed by IdDato, so Autocontrollo[id] gives that code's trimmed
        /// description. Ids with no row keep an empty string. Any error gives -1.
        /// </summary>
        public int CaricaAutocontrollo(ref string[] Autocontrollo) 
        {
            int rit = 0;
            try
            {
                int rit1 = OpenConnection();
                if (rit1 < 0) return rit1;
                string StrSql = "SELECT MAX(IdDato)AS MaxDato FROM Autocontrollo";
                // Stays 0 when the table is empty, which gives an array with a single empty slot.
                int maxidDato = 0;
                using (SqlCommand cmd = new SqlCommand(StrSql, _cnDB))
                {
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read() && (!dr.IsDBNull(0)))
                            maxidDato = dr.GetInt32(0);
                        dr.Close();
                    }
                }
                // Example: a largest IdDato of 12 gives 13 slots, indices 0 to 12. The caller's
                // array is replaced here, before any description is read, so a later failure
                // leaves it only partly filled.
                Autocontrollo = new string[maxidDato + 1];
                for (int i = 0; i < Autocontrollo.Length; i++) Autocontrollo[i] = "";
                StrSql = "SELECT IdDato,Descr FROM Autocontrollo";
               
                using (SqlCommand cmd = new SqlCommand(StrSql, _cnDB)) 
                {
                    using (SqlDataReader dr = cmd.ExecuteReader()) 
                    {
                        while (dr.Read()) 
                        {
                            if (!dr.IsDBNull(0) && (!dr.IsDBNull(1)))
                            {
                                // GetInt32 requires an int IdDato. The id is used directly as the
                                // array index, so it must lie between 0 and the maximum read
                                // above.
                                int idA = dr.GetInt32(0);
                                Autocontrollo[idA] = dr.GetString(1).Trim();
                            }
                        }
                        dr.Close();
                    }
                }

            } 
            catch (SqlException){
                rit = -1;
            } 
            catch (Exception){
                rit = -1;
            }
            finally { CloseConnection(); }
            return rit;
        }


        /// <summary>
        /// Verifica se lo scambio dei dati delr paziente via MSC (GlucoMenù) è abilitato per il centro
        /// </summary>
        /// <param name="IdCentro">Id del centro da verificare</param>
        /// <param name="IndirizzoServer">Indirizzo del Server memorizzato nel database</param>
        /// <returns>Se non attivo resituisce False</returns>
        public bool IsAttivoScambioDatiMscPazienti(int IdCentro,out string IndirizzoServer)
        {
            // This check throws instead of returning a code. IndirizzoServer stays null unless the
            // setting is enabled and has some text.
            IndirizzoServer = null;
            if (OpenConnection() < 0)
                throw new Exception("Errore (IsAttivoScambioDatiMscPazienti): Errore nell'apertura della connessione con il database.");
 
            // The filter can match both the center's own row and the row with IdCentro 0. Only the
            // first row the reader returns is used, and the center's own row comes first.
            string StrSql = "Select IdScelta,Testo from ImpostazioniModuli where IdFunzione=136 AND (IdCentro=0 OR IdCentro=" + IdCentro.ToString() +") ORDER BY IdCentro DESC" ;
            bool EsitoVerifica = false;
            string TestoImpostazione = null;
            try
            {
                using (SqlCommand cmd = new SqlCommand(StrSql, _cnDB))
                {
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            // GetInt16 requires a smallint IdScelta, and only -1 enables the
                            // function. Because the center's own row is read first, it decides
                            // even when the IdCentro 0 row says otherwise.
                            if (!dr.IsDBNull(0) && dr.GetInt16(0) == -1)
                                EsitoVerifica = true;
                            if (!dr.IsDBNull(1))
                                TestoImpostazione = dr.GetString(1);
                        }
                         dr.Close();
                    }
                }
            }
            catch
            {
                // A failed query closes the connection before its error goes on.
                CloseConnection();
                throw;
            }
            if (EsitoVerifica && !string.IsNullOrEmpty(TestoImpostazione))
            {
                // Example: the text "abc|x|y" gives IndirizzoServer "abc". Text without a '|' is
                // returned whole.
                string[] opzioni = TestoImpostazione.Split('|');
                if (opzioni.Length > 0)
                    IndirizzoServer = opzioni[0];
            }
            // A failed close throws even when the query itself succeeded.
            if (CloseConnection() < 0)
                throw new Exception("Errore (IsAttivoScambioDatiMscPazienti): Errore nella chiusura della connessione al database.");

            return EsitoVerifica;
        }

        /// <summary>
        /// Verifica se lo scambio dei dati delr paziente via MSC (GlucoMenù) è abilitato per il paziente e restituisce il seriale del meter associato 
        /// </summary>
        /// <param name="IdAna">Id del paziente da verificare</param>
        /// <param name="SerialeScambioDatiMsc">Seriale del meter associato con l'utenza di GlucoMenù</param>
        /// <returns>se non attivo restituisce false</returns>
        public bool IsPazeinteAttivoScambioMscPazienti(int IdAna, out string SerialeScambioDatiMsc)
        {
            // Follows the same pattern as the center check: it throws on connection failures, and
            // the serial stays null unless the patient is enabled.
            SerialeScambioDatiMsc = null;
            if (OpenConnection()<0)
                throw new Exception("Errore (IsPazeinteAttivoScambioMscPazienti): Errore nell'apertura della connessione con il database.");
 
            string StrSql = "Select Count(*) Presenza from  AnagDatiExtra WHERE AbilitatoPazienti = 1 AND IdAna="+IdAna.ToString();
            bool EsitoVerifica = false;
            try
            {
                using (SqlCommand cmd = new SqlCommand(StrSql, _cnDB))
                {
                    // COUNT(*) always yields one row. One or more enabled rows for the patient
                    // count as enabled.
                    object res = cmd.ExecuteScalar();
                    if (res != null && res != DBNull.Value)
                        EsitoVerifica = Convert.ToInt32(res)>=1?true:false;
                }
                if (EsitoVerifica){
                   StrSql = "Select SerialeMeter Presenza from  AnagDatiExtra WHERE AbilitatoPazienti = 1 AND IdAna=" + IdAna.ToString();
                    using (SqlCommand cmd = new SqlCommand(StrSql, _cnDB))
                    {
                        // ExecuteScalar returns the first column of the first row, so with several
                        // enabled rows the first one returned supplies the serial.
                        object res = cmd.ExecuteScalar();
                        if (res != null && res != DBNull.Value)
                            SerialeScambioDatiMsc=Convert.ToString( res);
                    }
                }
            }
            catch
            {
                // A failed query closes the connection before its error goes on.
                CloseConnection();
                throw;
            }
            if (CloseConnection()<0)
                throw new Exception("Errore (IsPazeinteAttivoScambioMscPazienti): Errore nella chiusura della connessione al database.");

            return EsitoVerifica;
        }


        /// <summary>
        /// Memorizzo le impostazioni della funzione scambio dati con GlucoMenù integrata con MicMscPAzienti
        /// </summary>
        /// <param name="IdAna">Id del paziente</param>
        /// <param name="PazienteAttivoMscPazienti">Indica se il paziente è attivo(true) o non lo è(false) per lo scambio dati attraverso MSC</param>
        /// <param name="NuovoSerialeMeter">Nuovo seriale del meter assocciato all'utenza di MScPazienits. Se passato null viene assunto il seriale vuoto</param>
        /// <returns>1 se l'aggiornamento è stato eseguito, <0 in caso di errore</returns>
        public int UpdAnagDatiExtra(int IdAna,bool PazienteAttivoMscPazienti,string NuovoSerialeMeter) 
        {
            int rit = 0;
            try
            {
                int rit1 = OpenConnection();
                if (rit1 < 0) return rit1;
                // The flag is written into the SQL text as 1 or 0, matching the AbilitatoPazienti
                // = 1 test in IsPazeinteAttivoScambioMscPazienti.
                string abilitazione = PazienteAttivoMscPazienti ? "1" : "0";
                string StrSql = "UPDATE AnagDatiExtra SET AbilitatoPazienti =" + abilitazione + " ,SerialeMeter=@SerialeMeter WHERE IdAna=" + IdAna.ToString();
                using (SqlCommand cmd = new SqlCommand(StrSql, _cnDB))
                {
                     // AddWithValue infers the parameter type from the string, so the serial is
                     // sent as nvarchar sized to its own length.
                     cmd.Parameters.AddWithValue("@SerialeMeter",NuovoSerialeMeter ?? "");
                    cmd.ExecuteNonQuery();
                    // 1 is set as soon as the statement runs, whatever the number of rows it
                    // changed. An IdAna with no AnagDatiExtra row still returns 1.
                    rit = 1;
                }

            }
            catch (SqlException sqlEx)
            {
                // Here the message is formatted before rit becomes -1, so numeroErrore shows the
                // earlier value, 0.
                _lastErr = string.Format("Funzione: {0}\n Message: {1}\n numeroErrore: {2}\n Stack Trace:\n {3}",
                               sqlEx.TargetSite.Name, sqlEx.Message, rit.ToString(), sqlEx.StackTrace);
                rit = -1;
            }
            catch (Exception ex)
            {
                _lastErr = string.Format("Funzione: {0}\n Message: {1}\n numeroErrore: {2}\n Stack Trace:\n {3}",
                                 ex.TargetSite.Name, ex.Message, rit.ToString(), ex.StackTrace);
                rit = -1;
            }
            finally { CloseConnection(); }
            return rit;
        }


        /// <summary>
        /// Aggiorna lo stato della sincronizzazione del paziente
        /// </summary>
        /// <param name="IdAna">Id del paziente</param>
        /// <param name="StatoSincronizzazione">Stato sincronizzazione del paziente</param>
        /// <returns>1 se l'aggiornamento è stato eseguito, <0 in caso di errore</returns>
        public int UpdAnagDatiExtraStatoSincronizzazione(int IdAna, int StatoSincronizzazione)
        {
            int rit = 0;
            try
            {
                int rit1 = OpenConnection();
                if (rit1 < 0) return rit1;
                string StrSql = "UPDATE AnagDatiExtra SET StatoSincronizzazione=" + StatoSincronizzazione.ToString()+" WHERE IdAna=" + IdAna.ToString();
                using (SqlCommand cmd = new SqlCommand(StrSql, _cnDB))
                {
                    cmd.ExecuteNonQuery();                    
                    // As in UpdAnagDatiExtra, 1 means the statement ran, not that a row matched
                    // IdAna.
                    rit = 1;
                }

            }
            catch (SqlException sqlEx)
            {
                _lastErr = string.Format("Funzione: {0}\n Message: {1}\n numeroErrore: {2}\n Stack Trace:\n {3}",
                               sqlEx.TargetSite.Name, sqlEx.Message, rit.ToString(), sqlEx.StackTrace);
                rit = -1;
            }
            catch (Exception ex)
            {
                _lastErr = string.Format("Funzione: {0}\n Message: {1}\n numeroErrore: {2}\n Stack Trace:\n {3}",
                                 ex.TargetSite.Name, ex.Message, rit.ToString(), ex.StackTrace);
                rit = -1;
            }
            finally { CloseConnection(); }
            return rit;
        }

        /// <summary>
        /// Verifica se è attivo per il centro la funzione di scambio dati automatica col portale diabete di Roche
        /// </summary>
        /// <param name="idCentro">id del centro</param>
        /// <param name="isAttiva">true se attiva la funzionalità, false se disabilitata</param>
        /// <param name="opzioniImpMod">se attiva, restituisce le impostazioni della funzionalità</param>
        /// <returns>0 in caso di elaborazione ok, <0 se errore</returns>
        public int VerificaImpModScaricoDatiPortaleRoche(int idCentro, out bool isAttiva, out string opzioniImpMod)
        {
            int rit = 0;
            isAttiva = false;
            opzioniImpMod = "";
            try
            {
                rit = OpenConnection();
                // This return comes before the inner try, so it skips the inner finally, which is
                // entered only after a successful open.
                if (rit < 0) return rit;
                // The inner finally closes the connection before the outer catches run. The error
                // message is therefore written after the close, and the close does not clear it.
                try
                {
                    // Only rows with IdScelta -1 match, so finding any row, for this center or for
                    // IdCentro 0, is what makes isAttiva true.
                    string strSql = "SELECT Testo FROM ImpostazioniModuli WHERE IdFunzione=159 AND IdScelta=-1 AND (IdCentro= " + idCentro.ToString() + " OR IdCentro=0)";
                    using (SqlCommand cmd = new SqlCommand(strSql, _cnDB))
                    {
                        using (SqlDataReader dr = cmd.ExecuteReader())
                        {
                            if (dr.Read())
                            {
                                isAttiva = true;
                                if(!dr.IsDBNull(0))
                                    opzioniImpMod = dr[0].ToString().Trim();
                            }
                        }
                    }
                }
                finally { CloseConnection(); }
            }
            catch (SqlException sqlEx)
            {
                rit = -1;
                _lastErr = sqlEx.Message + "; " + sqlEx.Source + "; " + sqlEx.StackTrace;
            }
            catch (Exception ex)
            {
                rit = -99;
                _lastErr = ex.Message + "; " + ex.Source + "; " + ex.StackTrace;
            }
            return rit;
        }
    }
}
