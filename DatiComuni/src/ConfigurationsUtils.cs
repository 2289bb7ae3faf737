/*
 * Wraps one System.Configuration Configuration object so callers can read and write key/value
 * settings, custom sections, section groups and connection strings at the user level chosen
 * through the level property. openConfiguration has to succeed first, since every other member
 * works on the object it opens. Each read or write first compares level with the level that object
 * was opened at, and reopens when they differ. Reopening replaces the in-memory object, so unsaved
 * edits are lost and must be saved with SaveConfiguration before the level changes. Writers return
 * 1 or -1 and leave details in lastErr, while readers fall back to a supplied default or null.
 */
using System;
using System.Configuration;
using System.Reflection;
using System.Collections;

namespace SymeNix.DatiComuni
{
    public class ConfigurationsUtils
    {
        /// <summary>
        /// Configuration that every other member works on; it is null until openConfiguration
        /// succeeds, so before that ConfigFilePath throws, writers return -1 and readers give their
        /// default.
        /// </summary>
        private Configuration _config;
        private string _lastErr;
        /// <summary>
        /// Optional file name; when it is non-empty, openConfiguration looks for it in the assembly
        /// directory and in the per-user SymeNix folder instead of opening the default exe
        /// configuration.
        /// </summary>
        private string _confFileName;
        /// <summary>
        /// Level requested by callers; _lastLevel below holds the level the current _config was
        /// opened with, and chkChangeLevel reopens whenever the two differ.
        /// </summary>
        ConfigurationUserLevel _level = ConfigurationUserLevel.PerUserRoamingAndLocal;
        ConfigurationUserLevel _lastLevel = ConfigurationUserLevel.PerUserRoamingAndLocal;

        /// <summary>
        /// Error text from the last failing open, save, section call or writer; each of those
        /// clears it on entry, while the key and connection-string readers neither clear nor set
        /// it.
        /// </summary>
        public string lastErr
        {
            get { return _lastErr; }
            set { _lastErr = value; }

        }

        public string confFileName
        {
            get { return _confFileName; }
            set { _confFileName = value; }

        }

        //Restituisce il percorso del config file
        public string ConfigFilePath
        {
            get
            {
                // Directory part of the opened file's path, so it throws while _config is still
                // null; with level None it is the folder of the exe-level configuration file.
                return System.IO.Path.GetDirectoryName(_config.FilePath);
            }
        }

        //imposta o restituisce il livello di utente
        public ConfigurationUserLevel level
        {
            get { return _level; }
            set { _level = value; }
        }


        //controlla se è cambiato il livello dei configfile
        //in caso di cambio apre la configurazione con il nuovo parametro
        private void chkChangeLevel()
        {
            // A successful reopen replaces _config, which drops edits not yet saved on the
            // previous object; a failed reopen leaves _lastLevel and the old _config as they were,
            // so the next call tries again.
            if (_level != _lastLevel)
                openConfiguration();
        }

        //apre la configurazione.
        //questa interface DEVE essere chiamata prima di tutte le altre
        public int openConfiguration()
        {
            int ritorno = -1;
            _lastErr = "";
            try
            {
                // A null name is turned into an empty one, so the check below falls through to the
                // default exe configuration.
                if (_confFileName == null)
                {
                    _confFileName = "";
                }
                if (_confFileName != "")
                {
                    // Maps the exe-level file to the assembly directory and both user-level files
                    // to one file in the local SymeNix folder; for a name of app.config that gives
                    // <assembly dir>\app.config and <LocalApplicationData>\SymeNix\app.config,
                    // with the roaming level sharing the local copy.
                    ExeConfigurationFileMap configFile = new ExeConfigurationFileMap();
                    configFile.ExeConfigFilename = getAppPath() + _confFileName;
                    configFile.LocalUserConfigFilename = getLocalPath() + _confFileName;
                    configFile.RoamingUserConfigFilename = configFile.LocalUserConfigFilename;
                    _config = ConfigurationManager.OpenMappedExeConfiguration(configFile, _level);
                }
                else
                {
                    // Without a file name, the framework's default configuration for the running
                    // executable is opened at the requested level.
                    _config = ConfigurationManager.OpenExeConfiguration(_level);
                }
                // Recorded only after a successful open, so a failed open is retried by
                // chkChangeLevel on the next call.
                _lastLevel = _level;
                ritorno = 1;
            }
            catch (Exception ex)
            {
                ritorno = -1;
                // Every catch that fills lastErr builds this same text: the failing method, the
                // message, the number -1 and the stack trace.
                _lastErr = String.Format("Funzione: {0}\n" +
                        " Message: {1}\n" +
                        " numeroErrore: {2}\n" +
                        " Stack Trace:\n {3}",
                            ex.TargetSite.Name, ex.Message, ritorno.ToString(), ex.StackTrace);

            }
            return ritorno;
        }
        private string getLocalPath()
        {
            // Builds LocalApplicationData plus SymeNix with a trailing backslash, adding a
            // separator only when the base path lacks one, then creates the folder if it does not
            // exist yet.
            string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
            string sep;
            if (path.Substring(path.Length - 1, 1) == @"\")
                sep = "";
            else
                sep = @"\";
            path = path + sep + @"SymeNix\";

            if (!System.IO.Directory.Exists(path))
            {
                System.IO.Directory.CreateDirectory(path);
            }

            return path;
        }
        private string getAppPath()
        {
            // GetExecutingAssembly is the assembly that contains this class, so the exe-level file
            // is looked for next to this library, which need not be the folder of the host
            // program.
            string path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            //Il risultato deve finire con il backslash.
            if (path.Substring(path.Length - 1, 1) != @"\")
                path += @"\";
            return path;
        }

        //salva la configurazione di default; un cambio di livello vale dopo il salvataggio
        public int SaveConfiguration()
        {
            int ritorno = -1;
            _lastErr = "";
            try
            {
                // Writes all pending changes of the current _config first; only then does a
                // pending level change reopen the configuration, so the edits just written are
                // kept.
                _config.Save();
                chkChangeLevel();
                ritorno = 1;
            }
            catch (Exception ex)
            {
                ritorno = -1;
                _lastErr = String.Format("Funzione: {0}\n" +
                        " Message: {1}\n" +
                        " numeroErrore: {2}\n" +
                        " Stack Trace:\n {3}",
                            ex.TargetSite.Name, ex.Message, ritorno.ToString(), ex.StackTrace);

            }
            return ritorno;
        }


        #region "Sections"

        //scrive una sezione in struttura NON gerarchica
        public int WriteCustomSection(string sectionName, ConfigurationSection configData)
        {
            int ritorno = -1;
            _lastErr = "";
            try
            {
                // A pending level change is applied before the write, so the section goes into the
                // configuration for the current level.
                chkChangeLevel();

                // For the two per-user levels the section is marked as definable down to that user
                // level; at level None it keeps whatever setting the caller gave it.
                if (_level == ConfigurationUserLevel.PerUserRoamingAndLocal)
                    configData.SectionInformation.AllowExeDefinition = ConfigurationAllowExeDefinition.MachineToLocalUser;
                else if (_level == ConfigurationUserLevel.PerUserRoaming)
                    configData.SectionInformation.AllowExeDefinition = ConfigurationAllowExeDefinition.MachineToRoamingUser;

                // Removing before adding replaces any earlier section of that name; the change
                // stays in memory until SaveConfiguration.
                _config.Sections.Remove(sectionName);
                _config.Sections.Add(sectionName, configData);

                ritorno = 1;
            }
            catch (Exception ex)
            {
                ritorno = -1;
                _lastErr = String.Format("Funzione: {0}\n" +
                        " Message: {1}\n" +
                        " numeroErrore: {2}\n" +
                        " Stack Trace:\n {3}",
                            ex.TargetSite.Name, ex.Message, ritorno.ToString(), ex.StackTrace);
            }
            return ritorno;
        }

        //scrive una sezione in struttura gerarchica
        public int WriteCustomSection(string sectionGroup, string sectionName, ConfigurationSection configData)
        {
            int ritorno = -1;
            _lastErr = "";
            try
            {
                chkChangeLevel();

                if (_level == ConfigurationUserLevel.PerUserRoamingAndLocal)
                    configData.SectionInformation.AllowExeDefinition = ConfigurationAllowExeDefinition.MachineToLocalUser;
                else if (_level == ConfigurationUserLevel.PerUserRoaming)
                    configData.SectionInformation.AllowExeDefinition = ConfigurationAllowExeDefinition.MachineToRoamingUser;

                //controllo se il gruppo di sezioni esiste...
                ConfigurationSectionGroup confSectionGroup = _config.SectionGroups[sectionGroup];
                // A missing group is created empty and added under the given name before the
                // section is put into it.
                if (confSectionGroup == null)
                {
                    //...non esiste, allora lo creo
                    confSectionGroup = new ConfigurationSectionGroup();
                    _config.SectionGroups.Add(sectionGroup, confSectionGroup);
                }
                ConfigurationSectionCollection confSections = confSectionGroup.Sections;
                // Same replace-by-name step as the flat overload, applied to the group's own
                // section collection.
                confSections.Remove(sectionName);
                confSections.Add(sectionName, configData);

                ritorno = 1;
            }
            catch (Exception ex)
            {
                ritorno = -1;
                _lastErr = String.Format("Funzione: {0}\n" +
                        " Message: {1}\n" +
                        " numeroErrore: {2}\n" +
                        " Stack Trace:\n {3}",
                            ex.TargetSite.Name, ex.Message, ritorno.ToString(), ex.StackTrace);
            }
            return ritorno;
        }


        public ConfigurationSection GetCustomSection(string sectionName)
        {
            _lastErr = "";
            ConfigurationSection section = null;
            try
            {
                chkChangeLevel();
                // GetSection gives null for an unknown name, and an exception also returns null
                // after filling lastErr, so callers read lastErr to tell the two apart.
                section = _config.GetSection(sectionName);
            }
            catch (Exception ex)
            {
                _lastErr = String.Format("Funzione: {0}\n" +
                        " Message: {1}\n" +
                        " numeroErrore: {2}\n" +
                        " Stack Trace:\n {3}",
                            ex.TargetSite.Name, ex.Message, "-1", ex.StackTrace);

                section = null;
            }
            return section;

        }

        public ConfigurationSection GetCustomSection(string sectionGroup, string sectionName)
        {
            _lastErr = "";
            ConfigurationSection sectionRet = null;
            try
            {
                chkChangeLevel();
                ConfigurationSectionGroup section = _config.SectionGroups[sectionGroup];
                // A missing group returns null and leaves lastErr empty.
                if (section != null)
                {
                    sectionRet = section.Sections[sectionName];
                }
            }
            catch (Exception ex)
            {
                _lastErr = String.Format("Funzione: {0}\n" +
                        " Message: {1}\n" +
                        " numeroErrore: {2}\n" +
                        " Stack Trace:\n {3}",
                            ex.TargetSite.Name, ex.Message, "-1", ex.StackTrace);

                sectionRet = null;
            }
            return sectionRet;
        }

        #endregion

        #region "CustomKeys"

        //scrive il valore della chiave di configurazione specificata per l'applicazione corrente
        public int writeCustomKey(string sectionName, string keyName, string keyValue)
        {
            int ritorno = -1;
            _lastErr = "";
            try
            {
                chkChangeLevel();

                AppSettingsSection appSettingsSection;

                // The as cast gives null both when the section is absent and when a section of
                // another type has this name; in either case the code builds a new
                // AppSettingsSection and adds it under that name.
                appSettingsSection = _config.Sections[sectionName] as AppSettingsSection;

                if (appSettingsSection == null)
                {
                    appSettingsSection = new AppSettingsSection();
                    if (level == ConfigurationUserLevel.PerUserRoamingAndLocal)
                        appSettingsSection.SectionInformation.AllowExeDefinition = ConfigurationAllowExeDefinition.MachineToLocalUser;
                    else if (level == ConfigurationUserLevel.PerUserRoaming)
                        appSettingsSection.SectionInformation.AllowExeDefinition = ConfigurationAllowExeDefinition.MachineToRoamingUser;
                    appSettingsSection.SectionInformation.AllowExeDefinition = ConfigurationAllowExeDefinition.MachineToLocalUser;

                    _config.Sections.Add(sectionName, appSettingsSection);
                }

                //load the thing from the section we've just got.
                KeyValueConfigurationElement element = null;
                // A lookup that throws is handled like a missing key, so the value is then added
                // as a new key.
                try
                {
                    element = appSettingsSection.Settings[keyName];
                }
                catch
                {
                    element = null;	//now it's null.
                }

                if (element != null)
                {
                    element.Value = keyValue;
                }
                else
                {
                    appSettingsSection.Settings.Add(keyName, keyValue);
                }


                ritorno = 1;
            }
            catch (Exception ex)
            {
                ritorno = -1;

                _lastErr = String.Format("Funzione: {0}\n" +
                        " Message: {1}\n" +
                        " numeroErrore: {2}\n" +
                        " Stack Trace:\n {3}",
                            ex.TargetSite.Name, ex.Message, ritorno.ToString(), ex.StackTrace);
            }

            return ritorno;
        }

        //ritorna il valore della chiave di configurazione specificata per l'applicazione corrente
        //se la chiave è nulla, viene ritornata la stringa specificata in input
        public string readCustomKey(string sectionName, string keyName, string defaultkeyValue)
        {
            // The default comes back when the section is missing or is not an AppSettingsSection,
            // when the key is absent, or on any exception; lastErr is left untouched.
            string ritorno = defaultkeyValue;
            try
            {
                chkChangeLevel();

                AppSettingsSection appSettingsSection;
                appSettingsSection = _config.Sections[sectionName] as AppSettingsSection;

                if (appSettingsSection == null)
                    return ritorno;

                KeyValueConfigurationElement element = null;
                try
                {
                    element = appSettingsSection.Settings[keyName];
                }
                catch
                {
                    element = null;	//now it's null.
                }

                if (element != null)
                    ritorno = element.Value;
            }
            catch (Exception)
            {

            }
            return ritorno;
        }

        #endregion

        #region "AppSettings"

        //scrive il valore della chiave di configurazione specificata per l'applicazione corrente
        public int writeAppSettingsKey(string keyName, string keyValue)
        {
            int ritorno = -1;
            _lastErr = "";
            try
            {
                chkChangeLevel();

                AppSettingsSection appSettingsSection;
                // Uses the standard appSettings section of the opened configuration as it is, so
                // unlike writeCustomKey no section is created here.
                appSettingsSection = _config.AppSettings;

                //load the thing from the section we've just got.
                KeyValueConfigurationElement element = null;
                try
                {
                    element = appSettingsSection.Settings[keyName];
                }
                catch
                {
                    element = null;	//now it's null.
                }

                if (element != null)
                {
                    element.Value = keyValue;
                }
                else
                {
                    // Missing keys are added here and existing ones were updated just above;
                    // either way the change reaches disk only through SaveConfiguration.
                    appSettingsSection.Settings.Add(keyName, keyValue);
                }

                ritorno = 1;
            }
            catch (Exception ex)
            {
                ritorno = -1;

                _lastErr = String.Format("Funzione: {0}\n" +
                        " Message: {1}\n" +
                        " numeroErrore: {2}\n" +
                        " Stack Trace:\n {3}",
                            ex.TargetSite.Name, ex.Message, ritorno.ToString(), ex.StackTrace);
            }

            return ritorno;
        }

        #endregion

        #region "ConnString"

        //ritorna il valore della chiave di configurazione specificata per l'applicazione corrente
        //se la chiave è nulla, viene ritornata la stringa specificata in input
        public string readConnString(string keyName, string defaultkeyValue)
        {
            string ritorno = defaultkeyValue;
            try
            {
                chkChangeLevel();

                // Reads from the connectionStrings section; an unknown name or any exception
                // returns the supplied default, and lastErr is left untouched.
                ConnectionStringSettingsCollection conn = _config.ConnectionStrings.ConnectionStrings;
                ConnectionStringSettings connSet = null;
                try
                {
                    connSet = conn[keyName];
                }
                catch
                {
                    connSet = null;	//now it's null.
                }

                if (connSet != null)
                    ritorno = connSet.ConnectionString;
            }
            catch (Exception)
            {

            }
            return ritorno;
        }

        //scrive il valore della chiave di configurazione specificata per l'applicazione corrente
        public int writeConnString(string keyName, string keyValue)
        {
            int ritorno = -1;
            _lastErr = "";
            try
            {
                chkChangeLevel();

                ConnectionStringSettingsCollection conn = _config.ConnectionStrings.ConnectionStrings;
                ConnectionStringSettings connSet = null;
                try
                {
                    connSet = conn[keyName];
                }
                catch
                {
                    connSet = null;	//now it's null.
                }

                // An existing entry only has its connection string replaced and keeps its other
                // settings, while a new entry gets just a name and a connection string, with no
                // provider name.
                if (connSet != null)
                {
                    connSet.ConnectionString = keyValue;
                }
                else
                {
                    connSet = new ConnectionStringSettings(keyName, keyValue);
                    conn.Add(connSet);
                }

                ritorno = 1;
            }
            catch (Exception ex)
            {
                ritorno = -1;

                _lastErr = String.Format("Funzione: {0}\n" +
                        " Message: {1}\n" +
                        " numeroErrore: {2}\n" +
                        " Stack Trace:\n {3}",
                            ex.TargetSite.Name, ex.Message, ritorno.ToString(), ex.StackTrace);
            }

            return ritorno;
        }

        #endregion

        #region "readAppSettingsKey"

        //ritorna il valore della chiave di configurazione specificata per l'applicazione corrente
        //se la chiave è nulla, viene ritornata la stringa specificata in input
        public string readAppSettingsKey(string keyName, string defaultkeyValue)
        {
            string ritorno = defaultkeyValue;
            try
            {
                chkChangeLevel();

                AppSettingsSection appSettingsSection;
                // Same lookup as readCustomKey but on the standard appSettings section, so there
                // is no missing-section case.
                appSettingsSection = _config.AppSettings;

                KeyValueConfigurationElement element = null;
                try
                {
                    element = appSettingsSection.Settings[keyName];
                }
                catch
                {
                    element = null;	//now it's null.
                }

                if (element != null)
                    ritorno = element.Value;
            }
            catch (Exception)
            {

            }
            return ritorno;
        }

        #endregion

    
    }
}
