/*
 * Reads and writes patient records, meter readings and data-exchange settings in an OLE DB
 * database through one connection, which the constructor creates and leaves closed. Each data
 * method opens that connection, runs its queries and closes it in finally or before rethrowing, so
 * calls must not nest or overlap on one instance. Most methods report through an int: a count or
 * 0/1 on success, -1 (or -99 for non-OleDb errors) on failure, usually with lastErr holding the
 * message. The two MscPazienti checks throw instead. SalvaGlicemie and UltimoScarico share one
 * convention: a row with IdDato 55 records the latest download for a patient and meter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.OleDb ;
using System.Data;
using SymeNix.DatiComuni;

namespace ScaricoDatiFenvoLin
{
    class ScaricoDatiDbMDB : ScaricoDatiDbInterface
    {
        /// <summary>
        /// Message of the latest failure. OpenConnection, which every data method calls first,
        /// empties it, so after a call it describes only that call's error or stays empty.
        /// CaricaDatiPaziente and CaricaAutocontrollo return -1 on query errors without filling it.
        /// </summary>
        string _lastErr;
        private string _connectionString;
        /// <summary>
        /// Single connection shared by all methods. It is created closed and held open only for the
        /// span of each call.
        /// </summary>
        private OleDbConnection _cnDB = null;

        public ScaricoDatiDbMDB(string ConnectionString)
        {
            this._connectionString = ConnectionString;

            ///crea la connessione a db, ma non la apre
            this._cnDB = new OleDbConnection(this._connectionString);
        }

        /// <summary>
        /// Returns 0 when the shared connection opens. It returns -1 when Open throws, for example
        /// on a bad connection string or an already open connection, and puts the exception details
        /// in lastErr.
        /// </summary>
        public int OpenConnection()
        {
            int retVal = 0;
            this._lastErr = "";
            try
            {
                this._cnDB.Open();
            }
            catch (Exception ex)
            {
                retVal = -1;
                this._lastErr = String.Format("Funzione: {0}\n Message: {1}\n numeroErrore: {2}\n Stack Trace:\n {3}", ex.TargetSite.Name, ex.Message, retVal.ToString(), ex.StackTrace);
            }
            return retVal;
        }

        /// <summary>
        /// Returns 0 or -1 like OpenConnection, but leaves lastErr unchanged on success, so an
        /// error stored earlier in a method survives the close in its finally block.
        /// </summary>
        public int CloseConnection()
        {
            int retVal = 0;
            try
            {
                this._cnDB.Close();
            }
            catch (Exception ex)
            {
                retVal = -1;
                this._lastErr = String.Format("Funzione: {0}\n Message: {1}\n numeroErrore: {2}\n Stack Trace:\n {3}", ex.TargetSite.Name, ex.Message, retVal.ToString(), ex.StackTrace);
            }
            return retVal;
        }

        public string lastErr
        {
            get { return _lastErr; }
        }

        public string ConnectionString
        {
            get
            {
                return this._connectionString;
            }
        }

        /// <summary>
        /// Inserts every reading, then one extra row with IdDato 55 dated at the latest reading,
        /// which UltimoScarico later reads as the last download date. Returns the number of
        /// inserted rows, e.g. 10 readings give 11, or -1 with lastErr set. No readings write
        /// nothing and give 0.
        /// </summary>
        public int SalvaGlicemie(int IdAna, string StrumentoSN, DatiStrumento[] DS, int idLogin)
        {
            int ret = 0;
            if (DS.Length == 0)
            {
                return ret;
            }
            // IDRec continues this patient's own sequence. With a current maximum of 41, ten
            // readings get 42 to 51 and the marker gets 52; a patient with no rows starts at 0.
            int IdRec = 0;
            // Starts at DateTime.MinValue, so the date of any real reading replaces it.
            DateTime maxCampionamento = new DateTime();
            try
            {
                // An open failure returns -1 from inside the try, so the finally block still runs
                // CloseConnection.
                ret = OpenConnection();
                if (ret < 0)
                {
                    return ret;
                }

                string strSQL = "SELECT MAX(IDRec) AS MAXID FROM AutoControlloDati WHERE IdAna=" + IdAna.ToString();
                using (OleDbCommand cmd = new OleDbCommand(strSQL, this._cnDB))
                {
                    OleDbDataReader rdr = cmd.ExecuteReader();
                    if (rdr.Read() && !(rdr.IsDBNull(0)))
                    {
                        IdRec = rdr.GetInt32(0) + 1;
                    }
                    rdr.Close();
                    rdr.Dispose();
                }
                // Creo oggetto comando
                strSQL = "INSERT INTO AutoControlloDati (IdAna,IDRec,IdMeter,Data,IDDato,Valore,IdEvento,IdLoginInput,DataInput,IdOrigine,Commento) VALUES (@IdAna,@IDRec,@IdMeter,@Data,@IDDato,@Valore,NULL,@IdLoginInput,NOW,0,@Commento) ";

                foreach (DatiStrumento ds in DS)
                {
                    using (OleDbCommand cmd = new OleDbCommand(strSQL, this._cnDB))
                    {
                        //salvo il maggior campionamento per xmemorizzareil riferimento dell'ultimo scarico
                        if (maxCampionamento < ds.Data)
                            maxCampionamento = ds.Data;
                        // OleDb binds parameters by position, so the Add order must match the
                        // order of the placeholders in strSQL. IdEvento, DataInput and IdOrigine
                        // are fixed in the SQL text itself.
                        cmd.Parameters.Add("@IdAna", OleDbType.Integer);
                        cmd.Parameters.Add("@IDRec", OleDbType.Integer);
                        cmd.Parameters.Add("@IdMeter", OleDbType.VarChar, 16);
                        cmd.Parameters.Add("@Data", OleDbType.Date);
                        cmd.Parameters.Add("@IDDato", OleDbType.SmallInt);
                        cmd.Parameters.Add("@Valore", OleDbType.Double);
                        cmd.Parameters.Add("@IdLoginInput", OleDbType.Integer);
                        cmd.Parameters.Add("@Commento", OleDbType.SmallInt);

                        cmd.Parameters["@IdAna"].Value = IdAna;
                        cmd.Parameters["@IDRec"].Value = IdRec;
                        cmd.Parameters["@IdMeter"].Value = StrumentoSN;
                        cmd.Parameters["@Data"].Value = ds.Data;
                        cmd.Parameters["@IDDato"].Value = ds.IdDato;
                        cmd.Parameters["@Valore"].Value = (double)ds.Valore;
                        cmd.Parameters["@IdLoginInput"].Value = idLogin;
                        cmd.Parameters["@Commento"].Value = ds.Commento;

                        // ExecuteNonQuery gives 1 per inserted row, so ret counts rows. IdRec
                        // advances on every pass, even though each reading gets a fresh command.
                        ret += cmd.ExecuteNonQuery();
                        IdRec++;
                    }
                }
                //salvo un record fittizio con il campionamento di maggior ora x memorizzare la data dell'ultimo scarico
                //
                using (OleDbCommand cmd = new OleDbCommand(strSQL, this._cnDB))
                {
                    // Creo oggetto comando
                    cmd.Parameters.Add("@IdAna", OleDbType.Integer);
                    cmd.Parameters.Add("@IDRec", OleDbType.Integer);
                    cmd.Parameters.Add("@IdMeter", OleDbType.VarChar, 16);
                    cmd.Parameters.Add("@Data", OleDbType.Date);
                    cmd.Parameters.Add("@IDDato", OleDbType.SmallInt);
                    cmd.Parameters.Add("@Valore", OleDbType.Double);
                    cmd.Parameters.Add("@IdLoginInput", OleDbType.Integer);
                    cmd.Parameters.Add("@Commento", OleDbType.SmallInt);

                    cmd.Parameters["@IdAna"].Value = IdAna;
                    // The marker takes the IdRec that follows the last reading, so it stays within
                    // the same patient's sequence.
                    cmd.Parameters["@IDRec"].Value = IdRec;
                    cmd.Parameters["@IdMeter"].Value = StrumentoSN;
                    cmd.Parameters["@Data"].Value = maxCampionamento;
                    cmd.Parameters["@IDDato"].Value = 55;
                    // Valore and Commento are 0 because this row carries only the date of the
                    // newest reading.
                    cmd.Parameters["@Valore"].Value = 0;
                    cmd.Parameters["@IdLoginInput"].Value = idLogin;
                    cmd.Parameters["@Commento"].Value = 0;

                    ret += cmd.ExecuteNonQuery();
                    IdRec++;
                }
            }
            catch (OleDbException ex)
            {
                // Each insert runs on its own, so rows written before the failure stay in the
                // table while the caller only receives -1.
                ret = -1;
                _lastErr = String.Format("Funzione: {0}\n Message: {1}\n numeroErrore: {2}\n Stack Trace:\n {3}", ex.TargetSite.Name, ex.Message, ret.ToString(), ex.StackTrace);
                
            }
            catch (Exception ex)
            {
                ret = -1;
                _lastErr = String.Format("Funzione: {0}\n Message: {1}\n numeroErrore: {2}\n Stack Trace:\n {3}", ex.TargetSite.Name, ex.Message, ret.ToString(), ex.StackTrace);
            }
            finally
            {
                CloseConnection();
            }
            return ret;
        }

        /// <summary>
        /// Looks for the newest IdDato 55 marker that SalvaGlicemie wrote for this patient and
        /// meter serial. It returns 1 and sets DataUltimoSCarico to that marker's date, returns 0
        /// and leaves the date untouched when there is none, or returns -1 with lastErr on error.
        /// </summary>
        public int UltimoScarico(int IdAna, string StrumentoSN, string NomeStrumento, ref DateTime DataUltimoSCarico)
        {
            int retVal = 0;

            try
            {
                retVal = OpenConnection();

                if (retVal < 0)
                {
                    return retVal;
                }

                //Ultimo record riferito all'ultimo scarico sarà di IdDato=55
                string strCmd = "SELECT TOP 1 IdDAto,Data FROM AutocontrolloDati WHERE IdAna =" + IdAna.ToString() + " AND (IdDato=55) AND IdMeter=@IdMeter ORDER BY Data DESC";
                // TOP 1 with ORDER BY Data DESC picks the latest marker when several downloads
                // have been saved.
                using (OleDbCommand cmd = new OleDbCommand(strCmd, this._cnDB))
                {
                    cmd.Parameters.AddWithValue("@IdMeter", StrumentoSN ?? "");
                    OleDbDataReader rdr = cmd.ExecuteReader();
                    if (rdr.Read())
                    {
                        // A marker whose Data is NULL leaves retVal at 0 and the caller's date
                        // unchanged.
                        if ((!rdr.IsDBNull(1)))
                        {
                            retVal = 1;
                            DataUltimoSCarico = rdr.GetDateTime(1);
                        }
                    }
                    rdr.Close();
                    rdr.Dispose();
                }
            }
            catch (OleDbException ex)
            {
                retVal = -1;
                this._lastErr = String.Format("Funzione: {0}\n Message: {1}\n numeroErrore: {2}\n Stack Trace:\n {3}", ex.TargetSite.Name, ex.Message, retVal.ToString(), ex.StackTrace);
            }
            catch (Exception ex)
            {
                retVal = -1;
                this._lastErr = String.Format("Funzione: {0}\n Message: {1}\n numeroErrore: {2}\n Stack Trace:\n {3}", ex.TargetSite.Name, ex.Message, retVal.ToString(), ex.StackTrace);
            }
            finally
            {
                CloseConnection();
            }
            return retVal;

        }

        /// <summary>
        /// Prefix search on one ANAGDATI column within a centre, ordered by surname and then name.
        /// For example, RicercaPerCognome with "Ros" matches Cognome LIKE "Ros%". Returns the
        /// number of patients with Paz filled, 0 with Paz null when none match, -1 for OleDb errors
        /// and -99 for others, including a null search text.
        /// </summary>
        public int CercaPaziente(TipoRicercaPaziente TipoRicerca, string DaRicercare, int IdCentro, out Paziente[] Paz)
        {
            int retVal = 0;
            Paz  = null;

            try
            {
                retVal = OpenConnection();
                if (retVal < 0)
                    return retVal;

                // The column holds 20 characters; the '%' added below takes the length to 21,
                // the parameter size.
                if (DaRicercare.Length > 20)
                    DaRicercare = DaRicercare.Substring(0, 20); //è un campo varchar 20 la stringa col *
                // Creo oggetto comando
                string strCmd = "SELECT IdAna,IDMeter,CodCart,Nome,Cognome,Sesso,DDN FROM ANAGDATI WHERE IdAna >0 AND IdCentro=@IdCentro AND ";
                // The chosen column gets the LIKE clause. The base query already limits results to
                // the centre and to IdAna values above 0.
                switch (TipoRicerca)
                {
                    case TipoRicercaPaziente.RicercaPerNome:
                        strCmd += "Nome like @daricercare ";
                        break;
                    case TipoRicercaPaziente.RicercaPerCognome:
                        strCmd += "Cognome like @daricercare ";
                        break;
                    case TipoRicercaPaziente.RicercaPerCodiceCartella:
                        strCmd += "CodCart like @daricercare ";
                        break;
                    case TipoRicercaPaziente.RicercaPerCodiceStrumento:
                        strCmd += "IDMeter like @daricercare ";
                        break;
                    default:
                        break;
                }
                strCmd += " ORDER BY Cognome, Nome";
                using (OleDbCommand cmd = new OleDbCommand(strCmd, this._cnDB))
                {
                    // Parameters bind by position, so IdCentro must be added before daricercare,
                    // matching their order in strCmd.
                    cmd.Parameters.Add("@IdCentro", OleDbType.Integer);
                    cmd.Parameters["@IdCentro"].Value = IdCentro;
                    cmd.Parameters.Add("@daricercare", OleDbType.VarChar, 21);
                    // The trailing % turns the text into a prefix pattern; an empty search text
                    // gives "%", which matches every patient of the centre.
                    cmd.Parameters["@daricercare"].Value = DaRicercare + "%";

                    using (OleDbDataReader rdr = cmd.ExecuteReader())
                    {
                        List<Paziente> listaPaz = new List<Paziente>();
                        while (rdr.Read())
                        {
                            Paziente pz = new Paziente();
                            // NULL columns keep the Paziente defaults, so callers see empty
                            // strings, 0 or DateTime.MinValue rather than null.
                            if (rdr["idana"] != DBNull.Value)
                                pz.IdAna = (int)rdr["idana"];

                            if (rdr["codcart"] != DBNull.Value)
                                pz.CodiceCartella = (string)rdr["codcart"];

                            if (rdr["idmeter"] != DBNull.Value)
                                pz.CodiceMeter = (string)rdr["idmeter"];

                            if (rdr["cognome"] != DBNull.Value)
                                pz.Cognome = (string)rdr["cognome"];

                            if (rdr["ddn"] != DBNull.Value)
                                pz.DataNascita = (DateTime)rdr["ddn"] ;

                            if (rdr["nome"] != DBNull.Value)
                                pz.Nome = (string)rdr["nome"];

                            if (rdr["sesso"] != DBNull.Value)
                                pz.Sesso = (string)rdr["sesso"];

                            listaPaz.Add(pz);
                        }
                        rdr.Close();
                        retVal = listaPaz.Count;
                        // Paz stays null when nothing matched, so callers should check the count
                        // before using the array.
                        if (retVal > 0)
                        {
                            Paz = listaPaz.ToArray();
                        }
                    }
                }
            }

            catch (OleDbException ex)
            {
                retVal = -1;
                this._lastErr = ex.Message + "; " + ex.Source + "; " + ex.StackTrace;
            }
            catch (Exception ex)
            {
                retVal =  -99;
                this._lastErr = ex.Message + "; " + ex.Source + "; " + ex.StackTrace;
            }
            finally
            {
                CloseConnection();
            }
            return retVal;
        }

        /// <summary>
        /// Loads one patient by IdAna. On success it returns 0 whether or not the row exists, so
        /// callers must test Paz for null to detect a missing patient. -1 and -99 mark OleDb and
        /// other errors, as in CercaPaziente.
        /// </summary>
        public int CaricaPaziente(int IdAna, out Paziente Paz)
        {
            int retVal = 0;
            Paz = null; 

            try
            {
                retVal = OpenConnection();
                if (retVal < 0)
                    return retVal;

                string strCmd = "SELECT IdAna,IDMeter,CodCart,Nome,Cognome,Sesso,DDN FROM ANAGDATI WHERE idana=" + IdAna.ToString();
                using (OleDbCommand cmd = new OleDbCommand(strCmd, this._cnDB))
                {                
                    using (OleDbDataReader rdr = cmd.ExecuteReader())
                    {
                        // Only the first row is read; the query filters on IdAna alone.
                        if (rdr.Read())
                        {
                            Paz = new Paziente();
                            if (rdr["idana"] != DBNull.Value)
                                Paz.IdAna = (int)rdr["idana"];

                            if (rdr["codcart"] != DBNull.Value)
                                Paz.CodiceCartella = (string)rdr["codcart"];

                            if (rdr["idmeter"] != DBNull.Value)
                                Paz.CodiceMeter = (string)rdr["idmeter"];

                            if (rdr["cognome"] != DBNull.Value)
                                Paz.Cognome = (string)rdr["cognome"];

                            if (rdr["ddn"] != DBNull.Value)
                                Paz.DataNascita = (DateTime)rdr["ddn"];

                            if (rdr["nome"] != DBNull.Value)
                                Paz.Nome = (string)rdr["nome"];

                            if (rdr["sesso"] != DBNull.Value)
                                Paz.Sesso = (string)rdr["sesso"];
                        }
                        rdr.Close();
                    }
                }
            }

            catch (OleDbException ex)
            {
                retVal = -1;
                this._lastErr = ex.Message + "; " + ex.Source + "; " + ex.StackTrace;
            }
            catch (Exception ex)
            {
                retVal = -99;
                this._lastErr = ex.Message + "; " + ex.Source + "; " + ex.StackTrace;
            }
            finally
            {
                CloseConnection();
            }
            return retVal;
        }


        /// <summary>
        /// Writes a new meter code on the patient's AnagDati row and returns the number of rows
        /// updated: 1 for an existing IdAna, 0 when none matches, or -1/-99 on error.
        /// </summary>
        public int SalvaCodMeter(int IdAna, string CodiceMeter)
        {
            int retVal = 0;
            try
            {
                string strSQL = "UPDATE AnagDati Set idmeter=@idmeter where IdAna=" + IdAna.ToString();
                retVal = OpenConnection();
                if (retVal < 0)
                {
                    return retVal;
                }
                
                using (OleDbCommand cmd = new OleDbCommand(strSQL, this._cnDB))
                {
                    // Creo oggetto comando
                    cmd.Parameters.Add("@idmeter", OleDbType.VarChar,16);
                    // The size 16 matches the IdMeter parameter used for the inserts in
                    // SalvaGlicemie.
                    cmd.Parameters["@idmeter"].Value = CodiceMeter;
                    retVal = cmd.ExecuteNonQuery();
                }
            }
            catch (OleDbException ex)
            {
                retVal = -1;
                _lastErr = ex.Message + "; " + ex.Source + "; " + ex.StackTrace;
            }
            catch (Exception ex)
            {
                retVal = -99;
                _lastErr = ex.Message + "; " + ex.Source + "; " + ex.StackTrace;
            }
            finally
            {
                CloseConnection();
            }
            return retVal;
        }

        /// <summary>
        /// Sets Attivo to true when the patient has at least one Telemedicina row with Tipo 3 and
        /// Stato 1 or below 0. Returns 0 on success and -1/-99 on errors; Attivo stays false on
        /// errors and when the count is 0.
        /// </summary>
        public int PazienteConTelemedicinaDID(int IdAna, ref bool Attivo)
        {
            int retVal = 0;
            Attivo = false;
            try
            {
                retVal = OpenConnection();
                if (retVal < 0)
                    return retVal;

                string strCmd = "SELECT COUNT(*) AS PazDid FROM Telemedicina WHERE IdAna=" + IdAna.ToString() + " AND Tipo=3 And (Stato=1 OR Stato <0)";
                using (OleDbCommand cmd = new OleDbCommand(strCmd, this._cnDB))
                {
                    using (OleDbDataReader rdr = cmd.ExecuteReader())
                    {
                        if (rdr.Read())
                        {
                            if (!rdr.IsDBNull(0))
                            {
                                Attivo = (rdr.GetInt32(0) > 0);
                            }
                        }
                        rdr.Close();
                    }
                }
            }

            catch (OleDbException ex)
            {
                retVal = -1;
                this._lastErr = ex.Message + "; " + ex.Source + "; " + ex.StackTrace;
            }
            catch (Exception ex)
            {
                retVal = -99;
                this._lastErr = ex.Message + "; " + ex.Source + "; " + ex.StackTrace;
            }
            finally
            {
                CloseConnection();
            }
            return retVal;
        }

        /// <summary>
        /// Returns the patient's readings whose Data lies between DataStart and DataFine, with both
        /// ends included by BETWEEN, each carrying its Autocontrollo description. DS receives the
        /// rows and the count is returned; with no rows, DS stays null and the result is 0.
        /// </summary>
        public int CaricaDatiPaziente(int idAna, DateTime DataStart, DateTime DataFine, ref DatiStrumento[] DS)
        {
            int retVal = 0;
            DS = null;

            try
            {
                int ret = 0;
                ret = OpenConnection();
                if (ret < 0)
                    return ret;
                           
                // The inner join leaves out any reading whose IdDato has no Autocontrollo row, so
                // IdDato 55 markers come back only if 55 is listed there.
                string cmdDati = "SELECT AD.Idana,AD.IdRec,AD.IdMeter,AD.Data,AD.IdDato,AD.Valore,AD.Commento,A.Descr FROM AutocontrolloDati AS AD INNER JOIN Autocontrollo AS A ON AD.IdDato=A.IdDato WHERE IdAna=" + idAna.ToString() + " AND Data Between @DataStart AND @DataFine";
                List<DatiStrumento> lst = new List<DatiStrumento>();

                using (OleDbCommand cmd = new OleDbCommand(cmdDati, this._cnDB))
                {
                    // Bound by position: DataStart must be added before DataFine to fill the
                    // BETWEEN bounds in the right order.
                    cmd.Parameters.Add("@DataStart", SqlDbType.DateTime);
                    cmd.Parameters.Add("@DataFine", SqlDbType.DateTime);
                    cmd.Parameters["@DataStart"].Value = DataStart;
                    cmd.Parameters["@DataFine"].Value = DataFine;

                    using (OleDbDataReader rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            DatiStrumento ds = new DatiStrumento();
                            if (rdr["Data"] != DBNull.Value)
                                ds.Data = (DateTime)rdr["Data"];

                            if (rdr["Commento"] != DBNull.Value)
                                ds.Commento = (int)rdr["Commento"];

                            if (rdr["IdDato"] != DBNull.Value)
                                ds.IdDato = (int)rdr["IdDato"];

                            if (rdr["Valore"] != DBNull.Value)
                                ds.Valore = (double)rdr["Valore"];

                             // The description is trimmed, the same way CaricaAutocontrollo trims
                             // it.
                             if (rdr["Descr"] != DBNull.Value)
                                ds.Descrizione = ((string)rdr["Descr"]).Trim();

                             lst.Add(ds);
                             retVal++;
                        }
                        rdr.Close();
                    }
                }

                if (retVal > 0)
                {
                   DS = lst.ToArray();
                }

            }
            catch (OleDbException)
            {
                // Errors give -1 without setting lastErr. DS is assigned only after every row is
                // read, so it stays null on failure.
                retVal =  -1;
            }
            catch (Exception)
            {
                retVal = -1;
            }
            finally
            {
                CloseConnection();
            }
            return retVal;
        }

        /// <summary>
        /// Builds a lookup by IdDato, so Autocontrollo[id] gives the description and unlisted ids
        /// give "". Any error returns -1.
        /// </summary>
        public int CaricaAutocontrollo(ref string[] Autocontrollo)
        {
            // Stays 0 on success; only the catch blocks and an open failure change it.
            int retVal = 0;
            try
            {
                int ret = OpenConnection();
                if (ret < 0)
                    return ret;

                string strCmd = "SELECT MAX(IdDato)AS MaxDato FROM Autocontrollo";
                // For example, ids 1, 2 and 55 give a 56-slot array whose other slots stay empty.
                // An empty table gives a NULL MAX, so maxIdDato stays 0 and the array has one
                // empty slot.
                int maxIdDato = 0;
                using (OleDbCommand cmd = new OleDbCommand(strCmd, this._cnDB))
                {
                    using (OleDbDataReader rdr = cmd.ExecuteReader())
                    {
                        if (rdr.Read())
                        {
                            if (!rdr.IsDBNull(0))
                            {
                                maxIdDato = rdr.GetInt32(0);
                            }
                        }
                        rdr.Close();
                    }
                }

                //getico dimensioniamo l'array con il massimo idato restituito 
                //in quanto non ho la certezza assoluta che i valori siano sequenziali
                // se ne mancasse uno l'array risulterebbe incompleto
                
                Autocontrollo = new string[maxIdDato + 1];

                // be pulisce lmemoria dell'array
                for (int i = 0; i < Autocontrollo.Length; i++)
                {
                    Autocontrollo[i] = "";
                }


                strCmd = "SELECT IdDato,Descr FROM Autocontrollo";
                using (OleDbCommand cmd = new OleDbCommand(strCmd, this._cnDB))
                {
                    using (OleDbDataReader rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            // Rows with a NULL id or description leave their slot as an empty
                            // string.
                            if (!rdr.IsDBNull(0) && !rdr.IsDBNull(1))
                            {
                                int idx = rdr.GetInt32(0);
                                Autocontrollo[idx] = rdr.GetString(1).Trim();
                            }
                        }
                        rdr.Close();
                    }
                }
            }
            catch (OleDbException)
            {
                // Errors give -1 without setting lastErr. The caller's array may already have been
                // replaced by the new, partly filled one.
                retVal = -1;
            }
            catch (Exception )
            {
                retVal = -1;
            }
            finally
            {
                CloseConnection();
            }
            return retVal;

        }
        #region  SCAMBIO DATI msc_PAZIENTI
        /// <summary>
        /// Unlike the other methods, this one throws on connection failure. Only the first matching
        /// row is read: the specific-centre row when there is one, else the centre-0 row.
        /// </summary>
        public bool IsAttivoScambioDatiMscPazienti(int IdCentro, out string IndirizzoServer)
        {
            // IndirizzoServer stays null unless the setting is enabled and has a non-empty Testo.
            IndirizzoServer = null;

            ///in caso di errore ritorno errore, blocca le operazioni
            if (this.OpenConnection() < 0)
                throw new Exception("Errore (IsAttivoScambioDatiMscPazienti): Errore nell'apertura della connessione con il database.");

            string apertura = "Select IdScelta,Testo from ImpostazioniModuli where IdFunzione=136 AND (IdCentro=0 OR IdCentro="+IdCentro.ToString()+") ORDER BY IdCentro DESC";
            bool attivo = false;
            string testo = null;
            ///la select controlla l'impostazione dell'abilitazione.
            ///l'indirizzo da usare è il primo dell'elenco in Testo
            try
            {
                using (OleDbCommand cmd = new OleDbCommand(apertura, this._cnDB))
                {
                    using (OleDbDataReader rdr = cmd.ExecuteReader())
                    {
                        if (rdr.Read())
                        {
                            // Only -1 counts as enabled; NULL or any other value leaves attivo
                            // false.
                            if (!rdr.IsDBNull(0) && rdr.GetInt16(0) == -1)
                            {
                                attivo = true;
                            }
                            if (!rdr.IsDBNull(1))
                            {
                                testo = rdr.GetString(1);
                            }
                        }
                        rdr.Close();
                    }
                }
            }
            catch
            {
                // A failed query closes the connection before its error goes on.
                CloseConnection();
                throw;
            }
            if (attivo && !string.IsNullOrEmpty(testo))
            {
                // For example, a Testo of "a|b" gives "a"; a text without '|' is used whole.
                string[] indirizzi = testo.Split(new char[] { '|' });
                if (indirizzi.Length > 0)
                {
                    IndirizzoServer = indirizzi[0];
                }
            }
            // A close failure throws even when the read succeeded, so the caller never receives
            // the result.
            if(this.CloseConnection()<0)
                throw new Exception("Errore (IsAttivoScambioDatiMscPazienti): Errore nella chiusura della connessione al database.");

            return attivo;

        }

        /// <summary>
        /// Throws on connection failure. An exception from a query closes the connection and goes
        /// on to the caller.
        /// </summary>
        public bool IsPazeinteAttivoScambioMscPazienti(int IdAna, out string SerialeScambioDatiMsc)
        {
            // The serial stays null unless the patient is enabled and the row holds a value.
            SerialeScambioDatiMsc = null;
            ///in caso di errore ritorno errore, blocca le operazioni

            if (OpenConnection() < 0)
                throw new Exception("Errore (IsPazeinteAttivoScambioMscPazienti): Errore nell'apertura della connessione con il database.");
            ///la select controlla l'impostazione dell'abilitazione.
            string apertura = "Select Count(*) Presenza from  AnagDatiExtra WHERE AbilitatoPazienti = 1 AND IdAna=" + IdAna.ToString();
            bool attivo = false;            
            try
            {
                using (OleDbCommand cmd = new OleDbCommand(apertura, this._cnDB))
                {
                    // One or more enabled AnagDatiExtra rows for the patient count as active.
                    object presenza = cmd.ExecuteScalar();
                    if (presenza != null && presenza != DBNull.Value)
                    {
                        attivo = Convert.ToInt32(presenza) >= 1;
                    }
                }
                if (attivo)
                {
                    // Reads SerialeMeter from the first enabled row. If that value is NULL, the
                    // serial stays null while the method still returns true.
                    using (OleDbCommand cmd = new OleDbCommand("Select SerialeMeter Presenza from  AnagDatiExtra WHERE AbilitatoPazienti = 1 AND IdAna=" + IdAna.ToString(), this._cnDB))
                    {
                        object presenza = cmd.ExecuteScalar();
                        if (presenza != null && presenza != DBNull.Value)
                        {
                            SerialeScambioDatiMsc = Convert.ToString(presenza);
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
            ///in caso di errore ritorno errore, blocca le operazioni
            if (this.CloseConnection() < 0)
                throw new Exception("Errore (IsPazeinteAttivoScambioMscPazienti): Errore nella chiusura della connessione al database.");
            
            return attivo;
        }

        /// <summary>
        /// aggiorna la base dati AnagDatiExtra, utilizzata per inviare i dati al portale e smartphone
        /// </summary>
        /// <param name="IdAna">idana paziente per individuare la riga su cui scrivere</param>
        /// <param name="PazienteAttivoMscPazienti">uno se paziente è attivo .. nel portale</param>
        /// <param name="NuovoSerialeMeter">da dove prenderlo</param>
        /// <returns>1 record aggiornato, -1 si è verificato un'errore di acquisizione, scrittura</returns>
        public int UpdAnagDatiExtra(int IdAna, bool PazienteAttivoMscPazienti, string NuovoSerialeMeter)
        {
            int retVal = 0;

            try
            {
                int ret = OpenConnection();
                if (ret < 0)
                {
                    return ret;
                }
                // The flag goes into the SQL text as a literal 1 or 0, while the serial travels as
                // a parameter.
                string AttDisatt = PazienteAttivoMscPazienti ? "1" : "0";
                // Creo oggetto comando
                string strCmd = "UPDATE AnagDatiExtra SET AbilitatoPazienti =" + AttDisatt + " ,SerialeMeter=@SerialeMeter WHERE IdAna=" + IdAna.ToString();
                using (OleDbCommand cmd = new OleDbCommand(strCmd, this._cnDB))
                {
                    // A null serial is written as NULL through DBNull.
                    cmd.Parameters.AddWithValue("@SerialeMeter", (object)NuovoSerialeMeter ?? DBNull.Value);
                    cmd.ExecuteNonQuery();
                    // Returns 1 once the UPDATE runs, even when no AnagDatiExtra row has this
                    // IdAna.
                    retVal = 1;
                }
            }
            catch (OleDbException ex)
            {
                this._lastErr = String.Format("Funzione: {0}\n Message: {1}\n numeroErrore: {2}\n Stack Trace:\n {3}", ex.TargetSite.Name, ex.Message, retVal.ToString(), ex.StackTrace);
                retVal = -1;
            }
            catch (Exception ex)
            {
                this._lastErr = String.Format("Funzione: {0}\n Message: {1}\n numeroErrore: {2}\n Stack Trace:\n {3}", ex.TargetSite.Name, ex.Message, retVal.ToString(), ex.StackTrace);
                retVal = -1;
            }
            finally
            {
                CloseConnection();
            }
            return retVal;
        }

        /// <summary>
        /// Stores a synchronisation state on the patient's AnagDatiExtra row. Returns 1 after the
        /// UPDATE runs, whether or not a row matched, or -1 with lastErr on error.
        /// </summary>
        public int UpdAnagDatiExtraStatoSincronizzazione(int IdAna, int StatoSincronizzazione)
        {
            int retVal = 0;

            try
            {
                int ret = OpenConnection();
                if (ret < 0)
                {
                    return ret;
                }
                
                // Creo oggetto comando
                string strCmd = "UPDATE AnagDatiExtra SET StatoSincronizzazione=" + StatoSincronizzazione.ToString() + " WHERE IdAna=" + IdAna.ToString();
                using (OleDbCommand cmd = new OleDbCommand(strCmd, this._cnDB))
                {
                    cmd.ExecuteNonQuery();
                    retVal = 1;
                }
            }
            catch (OleDbException ex)
            {
                this._lastErr = String.Format("Funzione: {0}\n Message: {1}\n numeroErrore: {2}\n Stack Trace:\n {3}", ex.TargetSite.Name, ex.Message, retVal.ToString(), ex.StackTrace);
                retVal = -1;
            }
            catch (Exception ex)
            {
                this._lastErr = String.Format("Funzione: {0}\n Message: {1}\n numeroErrore: {2}\n Stack Trace:\n {3}", ex.TargetSite.Name, ex.Message, retVal.ToString(), ex.StackTrace);
                retVal = -1;
            }
            finally
            {
                CloseConnection();
            }
            return retVal;
        }

        #endregion
    }
}
