/*
 * Downloads readings from a device reached through a USB-HID gateway, decides which patient they
 * belong to, and stores them through a database backend chosen by the environment's database type.
 * The constructor picks the backend and refreshes the patient's details. RicercaStrumentoGtwHid
 * then creates the device object, configures it and subscribes to its events. ScaricoStrumento
 * goes on to read the data, check the device clock, confirm the patient, keep only readings newer
 * than the last download, run the data-exchange checks, and then sort and save. Every later call
 * goes through m_selectedDevice, so a search must come first. The public events report progress
 * and messages to the UI.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

using SymeNix.DatiComuni;
using SymeNix.ScaricoDati.Utilities;

namespace ScaricoDatiFenvoLin
{
    /// <summary>
    /// Gestione Scarico dati FenvoLin per TT 2016
    /// </summary>
    public class ScaricoDatiGM
    {
        /// <summary>
        /// Carries a completion percentage. This class raises 10 when a search starts, 100 after
        /// the device clock is read, and 0 to reset after a failure; device progress is forwarded
        /// through ST_OnStatoScarico.
        /// </summary>
        public event System.EventHandler<CustomEventArgs<int>> DownloadStatus;
        /// <summary>
        /// Raised through the internal relay ST_OnProgressBarMarqueStart; the Stop event below
        /// pairs with ST_OnProgressBarMarqueStop.
        /// </summary>
        public event System.EventHandler ProgressBarMarqueStart;
        public event System.EventHandler ProgressBarMarqueStop;
        /// <summary>
        /// Raised once a device has been found and configured. The port text is either "USB" or a
        /// Bluetooth connection message, depending on the device string.
        /// </summary>
        public event System.EventHandler<CustomEventArgs<DeviceInfo>> DeviceFound;
        /// <summary>
        /// Free-text status and warning messages for the UI, raised by this class and relayed from
        /// the device's OnUpdateMessage.
        /// </summary>
        public event System.EventHandler<CustomEventArgs<string>> AvvisiStatoScarico;

        /// <summary>
        /// The handler gets the device clock and the first and last reading times, and answers
        /// through the ref flags. Cancel ends the download with 0. CambiaOraStrumento sets the
        /// device clock to local time. CorreggiDati shifts readings by the measured drift.
        /// CorreggiDatiDallaData limits that shift to readings at or after CorreggiDallaData.
        /// </summary>
        public delegate void DisallineamentoOra(DateTime DataOraStrumento, DateTime PrimoDato, DateTime UltimoDato, ref bool Cancel, ref bool CambiaOraStrumento, ref bool CorreggiDati, ref bool CorreggiDatiDallaData, ref DateTime CorreggiDallaData);
        /// <summary>
        /// Raised by ScaricoStrumento only when the device clock differs from the local clock by
        /// more than 5 minutes in either direction.
        /// </summary>
        public event DisallineamentoOra OnDisallineamentoOra;

        /// <summary>
        /// Raised when the device's first reading is older than the last stored download. The
        /// handler sets ScaricaTuttiDati to import every reading regardless of that date, or sets
        /// Cancel to stop with 0.
        /// </summary>
        public delegate void VerificaDati(ref bool ScaricaTuttiDati, DateTime UltimoValoreDB, DateTime PrimoValoreStrumento, DateTime UltimoValoreStrumento, ref bool Cancel);
        public event VerificaDati OnVerificaDati;

        public delegate void DatiPresenti();
        /// <summary>
        /// Raised when the device's first reading, truncated to the minute, equals the last
        /// download time; ScaricoStrumento then returns 0 without saving.
        /// </summary>
        public event DatiPresenti OnDatiPresenti;

        /// <summary>
        /// ID anagrafica dopo che viene scelta in fase di scarico
        /// </summary>
        public int NewIdAna
        {
            // Set by ScaricoStrumento once a patient is confirmed. It is reset to 0 when saving
            // the readings or the meter code fails; otherwise it keeps the last assigned id.
            get { return _newIdAna; }
        }

        /// <summary>
        /// Set to true by ScaricoStrumento when a reading lies more than one day ahead of the
        /// current time; this class never sets it back to false.
        /// </summary>
        public bool DateFutureScartate
        {
            get { return _dateFutureScartate; }
            set { _dateFutureScartate = value; }
        }

        /// <summary>
        /// After filtering, ScaricoStrumento sets this from the last element of the device's
        /// reading array, not from the kept readings: true if that element is later than now.
        /// </summary>
        public bool PresenzaDatiFuturi
        {
            get { return _presenzaDatiFuturi; }
            set { _presenzaDatiFuturi = value; }
        }

        /// <summary>
        /// Restituisce l'ultimo errore registrato in comunicazione con strumento e database
        /// </summary>
        public string LastError
        {
            // Delegates to the selected device, so it stays empty until RicercaStrumentoGtwHid has
            // created one.
            get
            {
                if (m_selectedDevice != null)
                    return m_selectedDevice.LastError;
                return "";
            }
            set
            {
                if (m_selectedDevice != null)
                    m_selectedDevice.LastError = value;
            }
        }

        /// <summary>
        /// Serial first read through GetSeriale, then replaced by the device's SN when that is not
        /// empty. It is the key for the last-download lookup, for saving, and for the data-exchange
        /// serial comparison.
        /// </summary>
        string m_serial = string.Empty;

        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="Imp">Impostazioni di ambiente, database ecc.</param>
        public ScaricoDatiGM(DatiBaseImpostazioni Imp, DatiBaseImpostazioniAmbiente ImpAmb, ref DatiBasePaziente Paz)
        {
            _imp = Imp;
            _impAmb = ImpAmb;

            //connessione al database
            switch (_impAmb.TipoDB)
            {
                // TipoDB picks the backend class: 0 ScaricoDatiDbSql, 1 ScaricoDatiDbMDB, 2
                // ScaricoDatiDbORA, each built from the same connection string.
                case 0:
                    _cnDB = new ScaricoDatiDbSql(_impAmb.ConnectionString);
                    break;
                case 1:
                    _cnDB = new ScaricoDatiDbMDB(_impAmb.ConnectionString);
                    break;
                case 2:
                    _cnDB = new ScaricoDatiDbORA(_impAmb.ConnectionString);
                    break;
            }

            //recupero dati paziente dal database centrale
            Paziente _pazDatiCentrali = null;
            // A negative result shows the backend's error and ends the process with exit code 1.
            // Otherwise name, surname, birth date and sex are copied from the central record into
            // Paz, which is kept in _paz for later lookups by IdAnagrafica.
            if (_cnDB.CaricaPaziente(Paz.IdAnagrafica, out _pazDatiCentrali) < 0)
            {
                MessageBox.Show("Errore: " + _cnDB.lastErr, "Scarico dati FenvoLin", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(1);
            }
            Paz.Cognome = _pazDatiCentrali.Cognome;
            Paz.Nome = _pazDatiCentrali.Nome;
            Paz.DataNascita = _pazDatiCentrali.DataNascita;
            Paz.Sesso = _pazDatiCentrali.Sesso;
            _paz = Paz;
        }

        private DatiBasePaziente _paz;
        private DatiBaseImpostazioni _imp;
        private DatiBaseImpostazioniAmbiente _impAmb;
        /// <summary>
        /// Database backend chosen in the constructor; every patient, last-download and save query
        /// goes through it, and its lastErr text is shown on failures.
        /// </summary>
        private ScaricoDatiDbInterface _cnDB;
        
        /// <summary>
        /// Created by RicercaStrumentoGtwHid and replaced on every search; it is null before the
        /// first search.
        /// </summary>
        private Strumento m_selectedDevice;
        private int _newIdAna;
        /// <summary>
        /// Cleared at the start of ScaricoStrumento and set by StopScarico. It is checked before
        /// the reading loop and again just before saving, and either check returns 0.
        /// </summary>
        private bool _stopScarico = false;
        /// <summary>
        /// Cleared at the start of each search and set by StopRicerca.
        /// </summary>
        private bool _stopRicerca = false;

        private bool _presenzaDatiFuturi = false;
        public bool _dateFutureScartate = false;

        /// <summary>
        /// Subscribed to the device's OnStatoScarico in RicercaStrumentoGtwHid, so device progress
        /// reaches DownloadStatus.
        /// </summary>
        internal void ST_OnStatoScarico(int PercFine)
        {
            if (DownloadStatus != null)
                DownloadStatus(this, new CustomEventArgs<int>(PercFine));
        }

        /// <summary>
        /// Subscribed to the device's OnUpdateMessage, so device messages reach AvvisiStatoScarico.
        /// </summary>
        internal void ST_OnUpdateMessage(string message)
        {
            RaiseAvvisiStatoScarico(message);
        }

        internal void ST_OnProgressBarMarqueStart()
        {
            if (ProgressBarMarqueStart != null)
                ProgressBarMarqueStart(this, EventArgs.Empty);
        }

        internal void ST_OnProgressBarMarqueStop()
        {
            if (ProgressBarMarqueStop != null)
                ProgressBarMarqueStop(this, EventArgs.Empty);
        }

        /// <summary>
        /// Handler for the device's OnSDGetUltimoScarico request. It fills the date with the last
        /// download for the startup patient, the given serial and the device name, and shows the
        /// backend error when the lookup returns a negative value.
        /// </summary>
        private void GetUltimoScarico(ref System.DateTime dataUltimoScarico, string serial)
        {
            if (_cnDB.UltimoScarico(_paz.IdAnagrafica, serial, m_selectedDevice.NomeStrumento, ref dataUltimoScarico) < 0)
            {
                MessageBox.Show(_cnDB.lastErr, "Errore", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region Scarico Strumenti con consegna Dati FenvoLin (tecnologia USB-HID)

        /// <summary>
        /// Ricerca e azioni ai dispositivi FenvoLin
        /// </summary>
        /// <param name="MarcaDispositivo">Se valorizzata parametro Options con Proprietà con la stessa marca</param>
        /// <param name="Options">parametro opzionale per la ricerca di dispositiv<param>
        /// <param name="result">lista informativa delle marche</param>
        /// <params name="fwinfostr">lista informativa su firmware dispositivo</params>
        /// <returns>1 OK, criteri soddisfatti correttamente
        ///0 non trovato l'Hardware
        ///-1 errore in ricerca
        /// </returns>
        public int RicercaStrumentoGtwHid(string MarcaDispositivo,string Options
            , out string[] result, out string fwinfostr)
        {
            // Both outputs get a value up front, so the caller receives defined values on every
            // return path, including early ones.
            fwinfostr = "";result = new string[0];
            _stopRicerca = false;
            int Res = 0;
            try
            {
                RaiseStatoScarico(10);
                // A fresh device object is made for each search and becomes the shared
                // m_selectedDevice for all later calls.
                m_selectedDevice = new FenvoLinStrumento();
                // The code treats 1 as found. A result of 0 gets a not-ready message below, and
                // negative values fall through to the progress reset.
                Res = m_selectedDevice.Cerca(MarcaDispositivo);

                if (Res == 1)
                {
                    // Two modes. With a brand, the device type is set from brand plus Options and
                    // the events are hooked. With an empty brand and non-empty Options, a gateway
                    // command runs instead. Example: brand "X" with Options "Y" gives devicestr
                    // "XY".
                    if (MarcaDispositivo.Length > 0)
                    {
                        string devicestr = MarcaDispositivo + Options;
                        // A negative result returns -1 at once, before any device events are
                        // subscribed.
                        if (((FenvoLinStrumento)m_selectedDevice).SetDeviceType(devicestr) < 0)
                        {
                            return -1;
                        }

                        // Subscribing only after the type is accepted means a rejected
                        // configuration never forwards progress or messages.
                        m_selectedDevice.OnStatoScarico += new Strumento.StatoScarico(ST_OnStatoScarico);
                        m_selectedDevice.OnUpdateMessage += new Strumento.UpdateMessage(ST_OnUpdateMessage);

                        ((FenvoLinStrumento)m_selectedDevice).OnSDGetUltimoScarico += new FenvoLinStrumento.GetSDUltimoScarico(GetUltimoScarico);

                        // The first three names are compared after upper-casing and the rest
                        // exactly. Any match is announced with a Bluetooth connection message as
                        // its port text, and anything else as "USB".
                        if (devicestr.ToUpper() == "FORACARE"
                            || devicestr.ToUpper() == "SANOFIMYSTARPLUS"
                            || devicestr.ToUpper() == "DANA"
                            || devicestr == "Biochemical Systems InternationalVTRUST"
                            || devicestr == "Pic SolutionBLE"
                            || devicestr == "Pic SolutionBLEGOGLIC"
                            || devicestr == "Pic SolutionBLEBEGLIC")
                        {
                            RaiseAvvisaStrumentoTrovato(m_selectedDevice.NomeStrumento, "Connessione al dispositivo bluetooth...");
                        }
                        else
                        {
                            RaiseAvvisaStrumentoTrovato(m_selectedDevice.NomeStrumento, "USB");
                        }
                    }
                    else if (Options.Length > 0)
                    {
                        // "poweroff" switches the gateway off and leaves Res at 1 from Cerca. Any
                        // Options value other than "poweroff" or "cerca" also returns 1.
                        if (Options == "poweroff")
                        {
                            ((FenvoLinStrumento)m_selectedDevice).GtwHidPowerOff();
                        }
                        else if (Options == "cerca")
                        {//cerca
                            // The initial value is overwritten, because the firmware call fills it
                            // as an out argument.
                            byte hwrevchk = 1;
                            Res = ((FenvoLinStrumento)m_selectedDevice).GtwHidFWGetFwInfo(
                                out fwinfostr,out result, out hwrevchk);
                            // A non-positive result from the firmware query is reported. For -99
                            // the reported version is shown with the not-compatible text; any
                            // other non-positive value gets the not-ready text.
                            if (Res <= 0)
                            {
                                if (Res == -99)
                                {
                                    RaiseAvvisiStatoScarico("Versione FenvoLin: " + fwinfostr);
                                    RaiseAvvisiStatoScarico(StringResources.FenvoLin_NotCompatible);
                                }
                                else
                                {
                                    RaiseAvvisiStatoScarico(StringResources.FenvoLin_NotReady);
                                }
                            }                            
                        }
                        // Progress is reset after any gateway command, whatever its outcome.
                        RaiseStatoScarico(0);                        
                    }
                    // Returns 1 after configuring a brand or running a non-"cerca" option, and the
                    // firmware call's own result for "cerca".
                    return Res;
                }
                else
                {
                    // Only a result of 0 from Cerca gets a message; negative results just reach
                    // the reset below.
                    if (Res == 0)
                    {
                        RaiseAvvisiStatoScarico(StringResources.FenvoLin_NotReady);
                    }
                }
            }
            catch (Exception)
            {
                // Any exception during search or configuration is reported to the caller as -1.
                Res = -1;
            }
            // Every non-positive result ends with the progress bar back at 0.
            if (Res <= 0)
            {
                RaiseStatoScarico(0);
            }
            return Res;
        }

        

        /// <summary>
        /// Delegates to the selected device with the given port. Any exception is mapped to -99,
        /// including the one thrown when no search has created a device yet.
        /// </summary>
        public int AzzeraStrumento(string sPorta)
        {
            int Res = 0;
            try
            {
                Res = m_selectedDevice.AzzeraStrumento(sPorta);
            }
            catch (Exception)
            {
                Res = -99;
            }
            return Res;
        }              

        /// <summary>
        /// Verifica/associazione scarico dati
        /// </summary>
        /// <returns></returns>
        private int ConfermaAssegnazionePaziente(Paziente Paziente)
        {
            // The label is the trimmed first name, a space, then the trimmed surname. Yes returns
            // the patient's IdAna; No returns 0, which ScaricoStrumento treats as a cancelled
            // download.
            string NomeMisuratore = Paziente.Nome.Trim() + " " + Paziente.Cognome.Trim();
            string Message = "Vuoi assegnare i dati scaricati a " + NomeMisuratore + "?";
            if (MessageBox.Show(Message, "Scarico Dati", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                return Paziente.IdAna;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns the patient id to store readings under, 0 to cancel, or -99 when an exception
        /// occurs. Every path that reaches a user prompt goes through ConfermaAssegnazionePaziente;
        /// only one path assigns without asking.
        /// </summary>
        private int ControllaPaziente()
        {
            int result = 0;

            try
            {

                int ScaricaPaziente = 0;
                
               
                Paziente[] Paziente = null;
                int Tot = 0;
                // When the device reports a serial, Tot counts the centre's patients linked to
                // that device code; without a serial Tot stays 0.
                if (!String.IsNullOrEmpty(m_selectedDevice.SN))
                {
                    Paziente = null;
                    Tot = _cnDB.CercaPaziente(TipoRicercaPaziente.RicercaPerCodiceStrumento, m_selectedDevice.SN ?? "", _imp.Centro.IdCentro, out Paziente);
                }


                Paziente pazCorrente = null;
                // The field's IdAnagrafica is the patient chosen at startup and is used only to
                // reload the current record.
                result = _cnDB.CaricaPaziente(_paz.IdAnagrafica, out pazCorrente);
                // On failure an error box is shown and the checks below run with whatever patient
                // the load returned. If no patient came back, none of the branches match and 0 is
                // returned.
                if (result < 0)
                {
                    MessageBox.Show("Errore: " + _cnDB.lastErr, "Scarico dati", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // Without a device serial, the user is always asked to confirm the current
                // patient. The same happens when the patient has no stored meter code.
                if (String.IsNullOrEmpty(m_selectedDevice.SN) && pazCorrente != null)
                {
                    //mi e' stato comunicato che bisogna usare questa strada
                    //perche' eliminando l'assegnazione noi assegnamo il seriale dello strumento se strada alternativa
                    //non mettere come abbiamo in altri dispositivi 999999999999
                    ScaricaPaziente = ConfermaAssegnazionePaziente(pazCorrente);
                }
                else if (pazCorrente != null && String.IsNullOrEmpty(pazCorrente.CodiceMeter))
                {
                    ScaricaPaziente = ConfermaAssegnazionePaziente(pazCorrente);
                }
                else if(pazCorrente != null && !String.IsNullOrEmpty(pazCorrente.CodiceMeter) )
                {
                    // Both codes are trimmed and upper-cased before comparing, so a serial " ab12
                    // " matches a stored code "AB12".
                    string SN = "";
                    if (!String.IsNullOrEmpty(m_selectedDevice.SN))
                    {
                        SN = m_selectedDevice.SN.Trim().ToUpper();
                    }
                    string CodiceMeter = "";
                    if (!String.IsNullOrEmpty(pazCorrente.CodiceMeter))
                    {
                        CodiceMeter = pazCorrente.CodiceMeter.Trim().ToUpper();
                    }

                    if (SN == CodiceMeter)
                    {
                        // Matching codes with at most one linked patient assign the readings
                        // without a prompt. If several patients share the code, the user must
                        // confirm.
                        if (Tot <= 1)
                        {
                            ScaricaPaziente = pazCorrente.IdAna;
                        }
                        else
                        {
                             ScaricaPaziente = ConfermaAssegnazionePaziente(pazCorrente);
                        }

                    }
                    else
                    {
                        // A different stored code still allows the download, but only after the
                        // user confirms the current patient.
                        ScaricaPaziente = ConfermaAssegnazionePaziente(pazCorrente);
                    }
                }

                return ScaricaPaziente;
            }
            catch (Exception)
            {
                // The error box shows the device's last error, not the exception text.
                result = -99;
                MessageBox.Show(LastError, "Errore", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return result;
        }

        /// <summary>
        /// Stop ricerca in corso
        /// </summary>
        public void StopRicerca()
        {
            // Sets the device's own Stop flag so a running device operation can see the request,
            // as well as the local flag. StopScarico below sets the same device flag.
            if (m_selectedDevice != null)
            {
                m_selectedDevice.Stop = true;
            }
            _stopRicerca = true;
        }

        /// <summary>
        /// Stop scarico in corso
        /// </summary>
        public void StopScarico()
        {
            if (m_selectedDevice != null)
            {
                m_selectedDevice.Stop = true;
            }
            _stopScarico = true;
        }

        private void RaiseAvvisiStatoScarico(string message)
        {
            if (AvvisiStatoScarico != null)
                AvvisiStatoScarico.Invoke(this, new CustomEventArgs<string>(message));
        }

        private void RaiseAvvisaStrumentoTrovato(string nomeStrumento, string porta)
        {
            if (DeviceFound != null)
            {
                // The found device's name and port text travel to subscribers as a single
                // DeviceInfo payload.
                DeviceInfo di = new DeviceInfo()
                {
                    DeviceName = nomeStrumento,
                    PortName = porta
                };
                DeviceFound(this, new CustomEventArgs<DeviceInfo>(di));
            }
        }

        /// <summary>
        /// Same payload as ST_OnStatoScarico; this private copy is used by the search and download
        /// steps of this class.
        /// </summary>
        private void RaiseStatoScarico(int percFine)
        {
            if (DownloadStatus != null)
            {
                DownloadStatus(this, new SymeNix.ScaricoDati.Utilities.CustomEventArgs<int>(percFine));
            }
        }

        private int CallMethodDeactivateUser(string Parameters)
        {
            // Starts at -1, but every path either assigns the invoked method's result or lets an
            // exception escape to the caller.
            int Result = -1;
            string Method = "DeactivateUser";

            // Loads the sync library from the directory of the executing assembly, creates the
            // named type by reflection and calls its DeactivateUser(string). Load, lookup and
            // invoke failures propagate to the caller's catch. The caller passes
            // "address|patientId", for example "indirizzo|42".
            object classObject = Assembly
                .LoadFile(Path.Combine(
                new FileInfo(Assembly.GetExecutingAssembly().Location).Directory.FullName, "MSCSync.dll"))
                .CreateInstance("SymeNix.MSCSync.SyncInterface");
            Result = Convert.ToInt32(
                classObject.GetType().GetMethod(Method)
                .Invoke(classObject, new Object[] { Parameters }));
            return Result;
        }

        /// <summary>
        /// Scarico strumento singolo
        /// </summary>
        public int ScaricoStrumento()
        {
            // Cleared first, so a stop requested during an earlier download does not end this one.
            _stopScarico = false;
            int Res = 0;
            try
            {
                bool _cancel = false;
                bool _cambiaOra = false;
                bool _correggiDati = false;
                bool _correggiDatiDallaData = false;
                DateTime _correggiDallaData = new DateTime();
                DateTime DataOraStrumento = DateTime.Now;
                DatiStrumento[] Dati = null;

                //1) carico i dati dallo strumento
                Res = ((FenvoLinStrumento)m_selectedDevice).ScaricaStrumento();

                if (Res < 0)
                {
                    RaiseStatoScarico(0);
                    return Res;
                }

                Res = m_selectedDevice.GetSeriale(ref m_serial);
                if (Res < 0)
                {
                    return Res;
                }

                // A positive result means readings are available. The filtering below reads them
                // from m_selectedDevice.DatiStrumento.
                Res = m_selectedDevice.ScaricaStrumento(ref Dati);
                if (Res < 0)
                {
                    return Res;
                }
                // Zero readings end the download with 0. The device's own "no new data" text is
                // passed through as is; any other cause stores and reports the empty-meter
                // resource text.
                if (Res == 0)
                {
                    if (m_selectedDevice.LastError == "Lo strumento non contiene dati nuovi.")
                    {
                        RaiseAvvisiStatoScarico("Lo strumento non contiene dati nuovi.");
                    }
                    else
                    {
                        m_selectedDevice.LastError = StringResources.FenvoLin_EmptyMeter;
                        RaiseAvvisiStatoScarico(StringResources.FenvoLin_EmptyMeter);                        
                    }
                    return Res;
                }

                // A non-empty device SN takes precedence over the serial from GetSeriale for every
                // later lookup and save.
                if (!string.IsNullOrEmpty(m_selectedDevice.SN))
                {
                    m_serial = m_selectedDevice.SN;
                }

                //2) controllo disallineamento tra data ora strumento e MSC
                Res = m_selectedDevice.GetDataOra(ref DataOraStrumento);
                RaiseStatoScarico(100);
                // ts is the local time minus the device time, so it is positive when the device
                // lags. Example: local 10:00 and device 09:52 give +8 minutes, which is outside ±5
                // and triggers the handler. Drift within ±5 minutes inclusive skips the handler
                // and leaves every correction flag false.
                TimeSpan ts = DateTime.Now - DataOraStrumento;
                if (!(ts.TotalMinutes >= -5 && ts.TotalMinutes <= 5))
                {
                    DateTime PrimoDato = m_selectedDevice.PrimoDato();
                    DateTime UltimoDato = m_selectedDevice.UltimoDato();
                    OnDisallineamentoOra(DataOraStrumento, PrimoDato, UltimoDato, ref _cancel, ref _cambiaOra, ref _correggiDati, ref _correggiDatiDallaData, ref _correggiDallaData);
                    if (_cancel)
                    {
                        return 0;
                    }
                    // Only the device clock changes here; correcting the readings themselves
                    // depends on _correggiDati in the loop below.
                    if (_cambiaOra)
                    {
                        RaiseAvvisiStatoScarico("Correggo Data Ora strumento");
                        Res = m_selectedDevice.SetDataOra(DateTime.Now);
                    }
                }

                //3) controllo se devo scaricare il paziente
                int ScaricaPaziente = 0;
                // A negative result means an error and returns -1; 0 means the user declined and
                // returns 0. A positive value is the patient id used for every later query and
                // save.
                ScaricaPaziente = ControllaPaziente();
                if (ScaricaPaziente < 0)
                {
                    RaiseAvvisiStatoScarico("Errore nello scarico dati");
                    return -1;
                }
                else if (ScaricaPaziente == 0)
                {
                    m_selectedDevice.LastError = "Scarico dati annullato";
                    RaiseAvvisiStatoScarico("Scarico dati annullato");
                    return 0;
                }
                else
                {
                    _newIdAna = ScaricaPaziente;
                    //5) scarico dati da db e strumento
                    DateTime UltimoScarico = new System.DateTime();
                    //leggo la data dell'ultimo scarico strumento relativo a questo paziente
                    RaiseAvvisiStatoScarico("Controllo ultimo scarico Strumento");
                    // The last download for this patient, serial and device name is the lower
                    // bound for new readings. A lookup failure shows the backend error and returns
                    // its code.
                    Res = _cnDB.UltimoScarico(_newIdAna, m_serial, m_selectedDevice.NomeStrumento, ref UltimoScarico);
                    if (Res < 0)
                    {
                        System.Windows.Forms.MessageBox.Show(_cnDB.lastErr, "Errore", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                        return Res;
                    }

                    List<DatiStrumento> LDati = new List<DatiStrumento>();

                    //controllo se devo scaricare tutti i dati o solo quelli nuovi
                    RaiseAvvisiStatoScarico("Verifica dati scaricati");
                    bool ScaricaTuttiDati = false;

                    bool Check = true;
                    // Only the first reading is checked here. Seconds are dropped so it compares
                    // with the stored download time at minute precision.
                    DateTime DataStrumento = new DateTime(m_selectedDevice.DatiStrumento[0].Data.Year, m_selectedDevice.DatiStrumento[0].Data.Month, m_selectedDevice.DatiStrumento[0].Data.Day, m_selectedDevice.DatiStrumento[0].Data.Hour, m_selectedDevice.DatiStrumento[0].Data.Minute, 0);
                    
                    // An exact match means this download was already stored, so OnDatiPresenti is
                    // raised and nothing is saved.
                    if (DataStrumento == UltimoScarico)
                    {
                        RaiseAvvisiStatoScarico("Dati gia presenti.");
                        OnDatiPresenti();
                        return 0;
                    }

                    // A first reading older than the last download lets the handler choose to
                    // re-import everything. Without a handler, only readings newer than the last
                    // download are kept.
                    if (m_selectedDevice.DatiStrumento[0].Data < UltimoScarico && Check)
                    {
                        Check = false;
                        if (OnVerificaDati != null)
                        {
                            OnVerificaDati(ref ScaricaTuttiDati, UltimoScarico, m_selectedDevice.PrimoDato(), m_selectedDevice.UltimoDato(), ref _cancel);
                            if (_cancel)
                            {
                                return 0;
                            }
                        }
                        else
                        {
                            ScaricaTuttiDati = false;
                        }
                    }

                    if (_stopScarico)
                    {
                        return 0;
                    }
                    // Each reading is truncated to the minute. Readings more than one day in the
                    // future are dropped and flagged. The rest are kept if they are strictly later
                    // than the last download, or unconditionally when ScaricaTuttiDati is set.
                    // Example: with a last download at 12:44:00, a reading at 12:45:02 becomes
                    // 12:45:00 and is kept, while 12:44:30 becomes 12:44:00 and is skipped.
                    for (int i = 0; i <= m_selectedDevice.DatiStrumento.GetUpperBound(0); i++)
                    {
                        DatiStrumento DatiStrumento = m_selectedDevice.DatiStrumento[i];
                        DataStrumento = new DateTime(DatiStrumento.Data.Year, DatiStrumento.Data.Month, DatiStrumento.Data.Day, DatiStrumento.Data.Hour, DatiStrumento.Data.Minute, 0);
                        //Attenzione il confronto tra date non deve essere maggiore di 0 perchè così facendo andiamo a scartare dati importanti, lo strumento arrotonda ai minuti i dai e aggiunge i secondi in automatico del valore che scarichiamo
                        //Es: LUN 15/06/15 21:52:02
                        //    MAR 16/06/15 09:01:04
                        //    CRE 16/06/15 12:45:02
                        //    GIO 16/06/15 13:01:00
                        //    VEN 17/06/15 16:53:00
                        //    SAB 18/06/15 09:53:00
                        //    SAB 18/06/15 10:00:00
                        //    SAB 18/06/15 10:49:00
                        //    DOM 19/06/15 10:17:00
                        //    DOM 19/06/15 13:11:00
                        //Vediamo in questo caso che i secondi sono variati e quindi se la confrontiamo con un UltimoScarico del 16/06/2015 12:44:00
                        //andremmo a scartare i dati fino al 16/06/15 12:45:02 che è nel range di validità, quindi sopprimamo i valori sotto i minuti

                        DateTime DataRange = DateTime.Now.AddDays(1);
                        // The limit is recomputed for every reading as the current time plus one
                        // day.
                        if (DataStrumento <= DataRange)
                        { 
                            if (DataStrumento > UltimoScarico || ScaricaTuttiDati)
                            {                                               
                                DatiStrumento _dati = new DatiStrumento();
                                // The clock correction adds the whole drift in minutes, for
                                // example +8 minutes in the case above, either to every kept
                                // reading or only to those at or after _correggiDallaData. The
                                // new-reading test above still uses the uncorrected, truncated
                                // time.
                                if (_correggiDati)
                                {
                                    if (_correggiDatiDallaData)
                                    {
                                        if (DatiStrumento.Data >= _correggiDallaData)
                                        {
                                            DatiStrumento.Data = DatiStrumento.Data.AddMinutes(ts.TotalMinutes);
                                        }
                                    }
                                    else
                                    {
                                        DatiStrumento.Data = DatiStrumento.Data.AddMinutes(ts.TotalMinutes);
                                    }
                                }
                                // The copy carries the possibly corrected time together with the
                                // comment, id, value and note of the source reading.
                                _dati.Data = DatiStrumento.Data;
                                _dati.Commento = DatiStrumento.Commento;
                                _dati.IdDato = DatiStrumento.IdDato;
                                _dati.Valore = DatiStrumento.Valore;
                                _dati.Nota = DatiStrumento.Nota;
                                LDati.Add(_dati);
                            }
                        }
                        else
                        {
                            _dateFutureScartate = true;
                        }
                    }


                    // When nothing survives the filters, the download ends with 0 and the
                    // no-new-data message. An extra warning is added when future-dated readings
                    // were dropped.
                    if (LDati.Count <= 0)
                    {
                        m_selectedDevice.LastError = "Lo strumento non contiene dati nuovi";
                        RaiseAvvisiStatoScarico("Lo strumento non contiene dati nuovi");
                        if (_dateFutureScartate) { RaiseAvvisiStatoScarico("ATTENZIONE: Sono state rilevate delle date fuori range. Tali dati non verranno salvati."); }
                        return 0;
                    }

                    if (m_selectedDevice.DatiStrumento[m_selectedDevice.DatiStrumento.GetUpperBound(0)].Data > DateTime.Now)
                    {
                        _presenzaDatiFuturi = true;
                    }
                    else
                    {
                        _presenzaDatiFuturi = false;
                    }

                    bool PresenzaDatiDid = false;
                    // For patients flagged for DID telemedicine, a dialog shows the kept readings.
                    // Saving replaces the list with the dialog's selection; closing without saving
                    // cancels with 0. The Res from this query is overwritten by the later saves.
                    Res = _cnDB.PazienteConTelemedicinaDID(ScaricaPaziente, ref PresenzaDatiDid);
                    if (PresenzaDatiDid)
                    {
                        using (frmDatiDid DatiDid = new frmDatiDid(_cnDB, LDati.ToArray(), ScaricaPaziente))
                        {
                            DatiDid.ShowDialog();
                            if (DatiDid.SalvaDati)
                            {
                                LDati = DatiDid.DatiDaSalvare;
                            }
                            else
                            {
                                RaiseAvvisiStatoScarico("Scarico dati annullato.");
                                return 0;
                            }
                        }
                    }

                    //NUOVO 28/10/2015 evento cambio strumento obbliga riabilitazione pazienti sincronizzaioneMSC pazienti
                    bool IsActiveSyncPazienteWeb = false;
                    string indirizzoActiveSyncPazienteWeb = "";
                    try
                    {
                        // The centre-level data-exchange setting and its address are read here. An
                        // exception is only reported, and the flag stays false, so the download
                        // continues without these checks.
                        IsActiveSyncPazienteWeb = _cnDB.IsAttivoScambioDatiMscPazienti(_imp.Centro.IdCentro,
                             out indirizzoActiveSyncPazienteWeb);
                    }
                    catch (Exception ex)
                    {
                        RaiseAvvisiStatoScarico("ERRORE: " + ex.Message);
                    }
                    if ( IsActiveSyncPazienteWeb)                    
                    {
                                                
                        bool IsActivePazienteSyncPazienteWeb = false;
                        string SnEnabledWebPazienteAttivo = "";
                        try
                        {
                            // The patient-level check returns whether the patient is enabled and
                            // which device serial was used when enabling.
                            IsActivePazienteSyncPazienteWeb = _cnDB.IsPazeinteAttivoScambioMscPazienti(ScaricaPaziente,out SnEnabledWebPazienteAttivo);
                        }
                        catch(Exception ex)
                        {
                            RaiseAvvisiStatoScarico("ERRORE: " + ex.Message);
                        }
                        
                        if(IsActivePazienteSyncPazienteWeb)
                        {                            
                            // Serials are compared ignoring case, with a missing enabled serial
                            // treated as empty. A mismatch needs user approval. Cancelling returns
                            // 0 without saving, and approving deactivates the patient remotely
                            // first.
                            if( !(SnEnabledWebPazienteAttivo??"").Equals(m_serial, StringComparison.InvariantCultureIgnoreCase))
                            {
                                if (MessageBox.Show(@"Attenzione il paziente risulta abilitato allo scambio dati con MSC Pazienti e lo strumento appena scaricato non è lo stesso utilizzato in fase di abilitazione al servizio." 
                                    + Environment.NewLine + Environment.NewLine +
                                    "Salvando i dati appena scaricati il paziente sarà disabilitato al servizio di scambio dati e alla sua riabilitazione verrà utilizzato il seriale dello strumento appena scaricato."
                                    + Environment.NewLine + Environment.NewLine +
                                    "Si vuole procedere al salvataggio dei dati?"
                                    , "ScaricoDati"
                                    , MessageBoxButtons.OKCancel
                                    , MessageBoxIcon.Warning) == DialogResult.OK)
                                {
                                    try
                                    {
                                        
                                        Int32 result = CallMethodDeactivateUser(indirizzoActiveSyncPazienteWeb + "|"
                                            + ScaricaPaziente.ToString());
                                        // Remote results 1 and 0 lead to the local record being
                                        // updated with the disabled flag and the new serial. A
                                        // negative local update stops the save with 0. Any other
                                        // remote result only shows a warning, and the readings are
                                        // still saved.
                                        if (result == 1 || result == 0)
                                        {
                                            result = _cnDB.UpdAnagDatiExtra( ScaricaPaziente,false,m_serial);
                                            if (result < 0)
                                            {
                                                MessageBox.Show(String.Format(@"Attenzione si è verificato un errore in fase di disabilitazione del paziente per lo scambio dati tra MSC ed Msc Pazienti," +
                                                    Environment.NewLine + "i dati non potranno essere salvati." +
                                                Environment.NewLine + Environment.NewLine + "ERRORE: {0}"
                                                , _cnDB.lastErr), "Errore", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                RaiseAvvisiStatoScarico("ERRORE (UpdAnagDatiExtra): " + _cnDB.lastErr);
                                                return 0;
                                            }
                                        }
                                        else
                                        {
                                            MessageBox.Show("Attenzione la funzione (CallMethodDeactivateUser) ha ritornato l'errore:" + result.ToString() 
                                                + " Per il paziente: " + ScaricaPaziente.ToString() + " Per l'indirizzo: " + indirizzoActiveSyncPazienteWeb, "ScaricoDati"
                                                , MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        MessageBox.Show("Attenzione si è verificato un errore in fase di disabilitazione del paziente per lo scambio dati tra MSC ed Msc Pazienti," + 
                                            Environment.NewLine + "i dati non potranno essere salvati." +
                                                Environment.NewLine + Environment.NewLine + "ERRORE: " + ex.Message, "Errore", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        RaiseAvvisiStatoScarico("ERRORE (Disabilita paziente Scambio MSC): " + ex.Message);
                                        return 0;
                                    }
                                }
                                else
                                {
                                    MessageBox.Show("I dati non saranno salvati in cartella.", "ScaricoDati", 
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return 0;
                                }                                
                            }
                            else
                            {
                                // With the same serial, the patient's synchronisation state is set
                                // to 1. A failure here is only reported and does not block the
                                // save.
                                Int32 result = _cnDB.UpdAnagDatiExtraStatoSincronizzazione(
                                    ScaricaPaziente, 1);
                                if (result < 0)
                                {
                                    RaiseAvvisiStatoScarico("ERRORE (UpdAnagDatiExtraStatoSincronizzazione): " + _cnDB.lastErr);
                                }
                            }
                        }
                    }
                    

                    ComparaDatiStrumentoCre OrdinaData = new ComparaDatiStrumentoCre();

                    // The kept readings are ordered with the ComparaDatiStrumentoCre comparer
                    // before being written.
                    LDati.Sort(OrdinaData);

                    //6) salvo dati su db
                    RaiseAvvisiStatoScarico("Salvo i dati");
                    // A stop requested during the dialogs or checks still prevents any write.
                    if (_stopScarico)
                    {
                        return 0;
                    }

                    // Readings are saved under the confirmed patient, the serial and the logged-in
                    // user. On failure NewIdAna is reset to 0 so the caller sees no assigned
                    // patient.
                    Res = _cnDB.SalvaGlicemie(ScaricaPaziente, m_serial, LDati.ToArray(), _imp.User.IdLogin);
                    if (Res < 0)
                    {
                        _newIdAna = 0;
                        MessageBox.Show(_cnDB.lastErr, "Errore", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return Res;
                    }

                        // After the readings, the serial is stored as the patient's meter code,
                        // which ControllaPaziente uses on later downloads to assign without a
                        // prompt.
                        Res = _cnDB.SalvaCodMeter(ScaricaPaziente, m_serial);
                        if (Res < 0)
                        {
                            _newIdAna = 0;
                            MessageBox.Show(_cnDB.lastErr, "Errore", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return Res;
                        }
                    RaiseAvvisiStatoScarico("Fine scarico");
                }
            }
            catch (Exception)
            {
                // Any exception during the download gives -1 and shows the device's last error
                // text.
                Res = -1;
                MessageBox.Show(LastError, "Errore", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // On a full success this is SalvaCodMeter's result; earlier exits return 0 for
            // cancellations or the failing step's negative code.
            return Res;
        }
        #endregion
    }
}
