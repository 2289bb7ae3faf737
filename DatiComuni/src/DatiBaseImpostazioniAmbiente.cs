/*
 * Gathers the program's environment settings: folder paths, database type and connection string.
 * The constructor that takes a file name reads them through ConfigurationsUtils, first from the
 * exe-level configuration (section AppGeneral), then from the per-user one (section General), and
 * writes defaults when keys are missing. The parameterless constructor leaves everything empty
 * until CaricaImpostazioniDaIni fills the same fields from an INI file and a Dbserver.dat file.
 * CreaStringaConnessione builds the connection string for both paths from the database type and
 * server data.
 */
using System;
using System.IO;
using System.Configuration;


namespace SymeNix.DatiComuni
{
	/// <summary>
	/// Summary description for DatiBaseImpostazioniAmbiente.
	/// </summary>
	public sealed class DatiBaseImpostazioniAmbiente
	{
		private string _helpName;
		private string _helpPath;
		private string _programPath;
		private string _dataPath;
		private string _docPath;
		private string _configFileName;
		private string _imgPath;
		private int _tipoDB;
		private string _connectionString;
		private string _lastErr;

        
        
        
        #region "CARICA IMPOSTAZIONI"

        private void CaricaImpostazioni()
        {
            _lastErr = "";

            // ConfigFile below is read while the configuration is open at level None, so it holds
            // the folder of the exe-level file, which later becomes the default program path.
            ConfigurationsUtils ap = new ConfigurationsUtils();

            ap.confFileName = _configFileName;
            ap.level = ConfigurationUserLevel.None;
            ap.openConfiguration();
            string ConfigFile = ap.ConfigFilePath;


            // int.Parse throws on a non-numeric TipoDB, and nothing here catches it, so the
            // exception leaves the constructor.
            _tipoDB = int.Parse(ap.readCustomKey("AppGeneral", "TipoDB", "0"));
            string DbServer = ap.readCustomKey("AppGeneral", "DbServer", "");
            string DbName = ap.readCustomKey("AppGeneral", "DbName", "");
            string SQLSecurityServer = ap.readCustomKey("AppGeneral", "SQLSecurity", "");

            // An empty DbServer means the exe-level keys were never written. The defaults are
            // stored and saved before the level changes, because the next read at another level
            // reopens the configuration and would drop unsaved keys.
            if (DbServer.Length <= 0)
            {
                //Primo avvio
                _tipoDB = 0;
                DbServer = ".";
                DbName = "ETWeb";
                SQLSecurityServer = "1";
                ap.writeCustomKey("AppGeneral", "TipoDB", "0");
                ap.writeCustomKey("AppGeneral", "DbServer", DbServer);
                ap.writeCustomKey("AppGeneral", "DbName", DbName);
                ap.writeCustomKey("AppGeneral", "SQLSecurity", SQLSecurityServer);
                ap.SaveConfiguration();
            }

            // Nothing is reopened here; the next readCustomKey sees the level change and reopens
            // at the per-user level.
            ap.level = ConfigurationUserLevel.PerUserRoamingAndLocal;

            _helpPath = ap.readCustomKey("General", "HelpPath", "");
            _dataPath = ap.readCustomKey("General", "DataPath", "");
            _docPath = ap.readCustomKey("General", "DocPath", "");
            _imgPath = ap.readCustomKey("General", "ImgPath", "");
            _programPath = ap.readCustomKey("General", "ProgramPath", "");
            _connectionString = ap.readCustomKey("General", "ConnString", "");


            // -1 means the per-user file has no TipoDB, so the value read from AppGeneral is kept.
            int tipoDB = int.Parse(ap.readCustomKey("General", "TipoDB", "-1"));
            if (tipoDB != -1)
                _tipoDB = tipoDB;

            // An empty ProgramPath in the per-user file starts the writing of every per-user path
            // and the connection string, with the program path set to the exe configuration folder
            // plus a trailing backslash.
            if (_programPath.Length <= 0)
            {
                //VUOL DIRE CHE E' LA PRIMA VOLTA CHE VIENE LANCIATO IL PROGRAMMA IN QUESTO UTENTE
                _programPath = ConfigFile;

                if (_programPath.Substring(_programPath.Length - 1, 1) != @"\")
                    _programPath += @"\";

                ScriviImpostazioni(ap, DbServer, DbName, SQLSecurityServer);
            }

        }


        public void CaricaImpostazioniDaIni(string iniFile)
        {
            string utenteDB = "useretweb";
            string passwordDB = null;
            _configFileName = iniFile;
            // Missing INI keys fall back to these defaults, but LeggiIni returns an empty string,
            // not the default, when the API call throws.
            string DbName = cGenerale.LeggiIni("General", "DbNome", "ETWeb", iniFile);
            string DbServer = cGenerale.LeggiIni("General", "DbServer", ".", iniFile);
            _programPath = cGenerale.LeggiIni("General", "ProgramPath", "", iniFile);
            _dataPath = cGenerale.LeggiIni("General", "DataPath", "", iniFile);
            _docPath = cGenerale.LeggiIni("General", "DocPath", "", iniFile);
            _imgPath = cGenerale.LeggiIni("Graphics", "PathImgs", "", iniFile);



            StreamReader sr = new StreamReader(_programPath + "Dbserver.dat");
            int contatore = 0;
            while (sr.Peek() > 0)
            {
                string linea = sr.ReadLine();
                switch (contatore)
                {
                    case 1:
                        _tipoDB = Convert.ToInt32(linea);
                        break;
                    case 2:
                        Convert.ToInt32(linea);
                        break;
                    case 3:
                        passwordDB = linea.Trim();
                        if (passwordDB.Length > 0)
                        {
                            passwordDB = DorsaLio.Generale.DecodificaPassword(passwordDB);
                            // For every type except 2 the decoded password gets an ET_ prefix;
                            // type 2 uses it as decoded.
                            if (_tipoDB != 2)
                            {
                                passwordDB = "ET_" + passwordDB;
                            }
                        }
                        break;
                    case 4:
                        if (_tipoDB == 2)
                        {
                            utenteDB = linea.Trim();
                            if (utenteDB.Length > 0)
                            {
                                utenteDB = DorsaLio.Generale.DecodificaPassword(utenteDB);
                            }
                            else
                            {
                                utenteDB = "useretweb";
                            }
                        }
                        break;
                }
                contatore += 1;
                
            }
            sr.Close();

            // SQLSecurity 1 selects a SQL login and any other number selects integrated security;
            // a non-numeric value makes Convert.ToInt32 throw to the caller.
            int SQLSecurityServer = Convert.ToInt32(cGenerale.LeggiIni("General", "SQLSecurity", "1", iniFile));
            cGenerale.LeggiIni("LastUser", "User", "admin", iniFile);
            Convert.ToInt32(cGenerale.LeggiIni("LastUser", "Center", "1", iniFile));

            _connectionString = CreaStringaConnessione(_tipoDB, _dataPath, DbServer, DbName, SQLSecurityServer == 1, passwordDB, utenteDB);

        }
        private void ScriviImpostazioni(ConfigurationsUtils apps, string DbServer, string DbName, string SQLSecurityServer)
        {
            // A SQLSecurity key already present in the per-user file takes priority over the value
            // passed in from the exe-level settings.
            string SQLSecurityAppo = apps.readCustomKey("General", "SQLSecurity", "");

            // All paths come from ProgramPath: C:\App\ gives help C:\App\, data C:\App\Dati\,
            // documents C:\App\Dati\Doc\ and images C:\App\Dati\Img\.
            _helpPath = _programPath;
            _dataPath = _programPath + @"Dati\";
            _docPath = _dataPath + @"Doc\";
            _imgPath = _dataPath + @"Img\";

            apps.writeCustomKey("General", "HelpPath", _helpPath);
            apps.writeCustomKey("General", "DataPath", _dataPath);
            apps.writeCustomKey("General", "DocPath", _docPath);

            apps.writeCustomKey("General", "ImgPath", _imgPath);
            apps.writeCustomKey("General", "ProgramPath", _programPath);
            if (SQLSecurityAppo.Length <= 0)
            {
                SQLSecurityAppo = SQLSecurityServer;
            }

            //Integrata=0 sql server=1
            bool SQLSecurity = (Convert.ToInt32(SQLSecurityAppo) != 0);
            // Any non-zero value selects SQL authentication; the string is built with a null
            // password, so for type 0 with SQL authentication CreaStringaConnessione puts in its
            // built-in default.
            _connectionString = CreaStringaConnessione(_tipoDB, _dataPath, DbServer, DbName, SQLSecurity, null, "useretweb");
            apps.writeCustomKey("General", "ConnString", _connectionString);

            // Saving here writes the keys set above; without it they would exist only in this
            // ConfigurationsUtils instance.
            apps.SaveConfiguration();

        }
        public static string CreaStringaConnessione(int TipoDB, string DataPath, string DbServer, string DbName, bool SQLSecurity, string passwordDB, string userDB)
        {

            string strRet = "";
            // Type 0 builds a SQL Server string, type 1 a Jet OLE DB string and type 2 an Oracle
            // OLE DB string; any other type returns an empty string.
            switch (TipoDB)
            {
                case 0:
                    // With SQL authentication the user id is fixed and userDB is ignored; without
                    // it, server . and database ETWeb give server=.;database=ETWeb;Integrated
                    // Security=SSPI;.
                    if (SQLSecurity == true)
                    {
                        if (string.IsNullOrEmpty(passwordDB)) passwordDB = "DB_PASSWORD_PLACEHOLDER";

                        strRet = "server=" + DbServer + ";database=" + DbName + ";uid=UserEtWeb;pwd=" + passwordDB + "";
                    }
                    else
                    {
                        strRet = "server=" + DbServer + ";database=" + DbName + ";Integrated Security=SSPI;";
                    }
                    break;
                case 1:
                    // The Jet data source is DataPath followed by DbServer, so DbServer holds the
                    // file name and DataPath must end with a separator.
                    strRet = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + DataPath + DbServer + ";Persist Security Info=False;Jet OLEDB:Database Password=MDB_PASSWORD_PLACEHOLDER;";
                    break;
                case 2:
                    // Oracle takes userDB as the user and DbServer as the data source; a null or
                    // empty password is replaced by a default before it goes into the string.
                    if (string.IsNullOrEmpty(passwordDB)) passwordDB = "DB_PASSWORD_PLACEHOLDER";

                    strRet = "Provider=OraOLEDB.Oracle.1;User ID=" + userDB + ";Password=" + passwordDB + ";Persist Security Info=True;Data Source=" + DbServer + ";PLSQLRSet=1;";
                    break;
            }
            return strRet;


        }

        #endregion

        /// <summary>
        /// Loads at once, so parse errors from CaricaImpostazioni surface as exceptions from this
        /// constructor.
        /// </summary>
        public DatiBaseImpostazioniAmbiente(string ConfigFileName)
        {
            _configFileName = ConfigFileName;
            CaricaImpostazioni();
        }
        /// <summary>
        /// Leaves every field null or zero until CaricaImpostazioniDaIni is called.
        /// </summary>
        public DatiBaseImpostazioniAmbiente()
        {

        }
        public string HelpName
        {
            get { return _helpName; }
            set { _helpName = value; }
        }
        public string HelpPath
        {
            get { return _helpPath; }
            set { _helpPath = value; }
        }
        public string ProgramPath
        {
            get { return _programPath; }
        }


        public string DataPath
        {
            get { return _dataPath; }
        }
        public string DocPath
        {
            get { return _docPath; }
        }
        public string ConfigFileName
        {
            get { return _configFileName; }
        }
        public string ImgPath
        {
            get { return _imgPath; }
        }
        public int TipoDB
        {
            get { return _tipoDB; }
        }
        public string ConnectionString
        {
            get { return _connectionString; }
        }

        //legge/imposta il last error
        //l'ultimo errore in questa proprietà,
        //{la proprietà non va azzerata (perchè leggendola si vuole verificare se c'è qualche errore)}
        public string lastErr
        {
            get { return _lastErr; }
            set { _lastErr = value; }
        }


	}
}
