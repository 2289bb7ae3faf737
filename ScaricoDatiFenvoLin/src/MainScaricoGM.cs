/*
 * Runs a Windows Forms window that downloads meter readings through the ScaricoDatiGM object SD.
 * The constructor builds the settings, the patient and SD. Load then asks SD which meters are
 * available, keeps the enabled ones whose description matches a known manufacturer name, fills
 * cmbMarca and only then attaches the handlers for SD's events. Choosing a manufacturer reshapes
 * the choice panel and its instruction text. The download button turns the manufacturer and the
 * checked radio button into one search call, runs SD.ScaricoStrumento and answers SD's callbacks
 * through modal dialogs. Every outcome ends the process with Environment.Exit: 0 after a
 * successful download, 1 for errors, unsupported or unready states, and 2 for a close or a zero
 * download result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using DorsaLio;
using SymeNix.DatiComuni;
using SymeNix.ScaricoDati.Utilities;

namespace ScaricoDatiFenvoLin
{
    /// <summary>
    /// One instance serves a single session: every path through bScarica_Click ends the process, so
    /// the form never has to reset itself for a second download.
    /// </summary>
    public class MainScaricoGM : Form
    {
        #region  CAMPI E COSTANTI
        /// <summary>
        /// Settings built from the login and centre ids; they are handed to SD when it is
        /// constructed.
        /// </summary>
        private DatiBaseImpostazioni _Imp;
        /// <summary>
        /// Environment settings loaded from ETCS.ini; Load reads HelpName and HelpPath from them,
        /// and both alert dialogs receive them.
        /// </summary>
        private DatiBaseImpostazioniAmbiente _ImpAmb;
        /// <summary>
        /// Patient record that carries only the id passed in; it is given to SD by reference, so
        /// SD's constructor may replace the instance this field points to.
        /// </summary>
        private DatiBasePaziente _Paz;
        /// <summary>
        /// Receives every search and download call from the form and raises the progress, log and
        /// decision events that Load subscribes to.
        /// </summary>
        private ScaricoDatiGM SD;
        /// <summary>
        /// Path of ETCS.ini rebuilt in Load, with a check for the trailing separator.
        /// </summary>
        private String _iniFile;
        /// <summary>
        /// Copied from SD.NewIdAna after a successful download, just before the process exits with
        /// code 0.
        /// </summary>
        private Int32 _newIdAna;
        /// <summary>
        /// Manufacturer names in match order: Load tests each meter description against them in
        /// this order and keeps the first hit.
        /// </summary>
        private List<string> cmbMarcaItems;

        /// <summary>
        /// Display names shown in cmbMarca; the switch in bScarica_Click and the branches of the
        /// other handlers compare cmbMarca.Text with these strings, so an edited value must still
        /// match at every comparison.
        /// </summary>
        private const string MANUF_SANOFI = "Sanofi";
        private const string MANUF_ABBOTT = "Abbott";
        private const string MANUF_BAYER = "Bayer";
        private const string MANUF_BEURER = "Beurer";
        private const string MANUF_BSI = "Biochemical Systems International";
        private const string MANUF_BIOSEVEN = "Bioseven";
        private const string MANUF_BRUNOFARM = "Bruno Farmaceutici";
        private const string MANUF_DANA = "Dana";
        private const string MANUF_FARSUD = "Farsud";
        private const string MANUF_FORA = "ForaCare";
        private const string MANUF_ISENS = "i-SENS";
        private const string MANUF_INFOPIA = "Infopia";
        private const string MANUF_IRIS = "_Iris";
        private const string MANUF_LIFESCAN = "Lifescan";
        private const string MANUF_MENARINI = "Menarini";
        private const string MANUF_PHARMEXIT = "Pharmex Italia";
        private const string MANUF_PICSOL = "Pic Solution";
        private const string MANUF_ROCHE = "Roche Diabetes Care";
        private const string MANUF_TERUMO = "Terumo";
        private const string MANUF_WELLION = "Wellion";
        private const string MANUF_ASCENSIA = "Ascensia Diabetes Care";
        private const string MANUF_AGAMATRIX = "AgaMatrix";
        private const string MANUF_MICROTECH = "MicroTech";
        private const string MANUF_ARKRAY = "ARKRAY";
        private const string MANUF_GIMA = "GIMA";
        private const string MANUF_ALPHA_PHARMA = "ALPHA PHARMA";

        // Unico modo che ho per denominare il campo
        //  eliminando il più possibile la costante se vengono aggiunti campi non sparsi nel codice...
        private enum FwInfoFieldId : byte { MeterId = 0, EnabledId, DescrId, MaxFwInfoFieldId };
        #endregion

        #region  METODI E FUNZIONI
        // Constructor
        public MainScaricoGM(Int32 idCentro, Int32 idLogin, Int32 idAnagrafica)
        {
            // The login and centre records are used only to build _Imp.
            DatiBaseUser Us = new DatiBaseUser(idLogin);
            Us.IdLogin = idLogin;

            DatiBaseCentro Ce = new DatiBaseCentro();
            Ce.IdCentro = idCentro;

            _Imp = new DatiBaseImpostazioni(Us, Ce);

            _ImpAmb = new DatiBaseImpostazioniAmbiente();

            // Reperisco accessibilità alla Directory Documents and Settings del Profilo Utente
            String UserProfile = Generale.GetUserProfileDir();
            String WindowsDir = Generale.GetWindowsDir();
            String IniFilePath;

            if (UserProfile == "")
            {
                IniFilePath = WindowsDir;
            }
            else
            {
                IniFilePath = UserProfile;
            }
            IniFilePath = Path.Combine(IniFilePath, "ETCS.ini");

            _ImpAmb.CaricaImpostazioniDaIni(IniFilePath);

            // Assigned after the ini load, so this fixed name replaces whatever HelpName the load
            // produced.
            _ImpAmb.HelpName = "ETHome.chm";

            _Paz = new DatiBasePaziente();
            _Paz.IdAnagrafica = idAnagrafica;

            // Creates the controls; the visibility changes at the end of the constructor touch
            // controls, so they must follow this call.
            InitializeComponent();

            // InitDataBase
            SD = new ScaricoDatiGM(_Imp, _ImpAmb, ref _Paz);

            // Built here, before Load runs, because Load reads it to decide which manufacturers
            // the device reports.
            cmbMarcaItems = new List<string>(new string[] { MANUF_SANOFI, MANUF_ABBOTT, MANUF_BAYER, MANUF_BEURER, MANUF_BSI, MANUF_BIOSEVEN, MANUF_BRUNOFARM, MANUF_DANA,
                                                            MANUF_FARSUD, MANUF_FORA, MANUF_ISENS, MANUF_INFOPIA, MANUF_IRIS, MANUF_LIFESCAN, MANUF_MENARINI, MANUF_PHARMEXIT,
                                                            MANUF_PICSOL, MANUF_ROCHE, MANUF_TERUMO, MANUF_WELLION, MANUF_ASCENSIA, MANUF_AGAMATRIX, MANUF_MICROTECH, MANUF_ARKRAY,
                                                            MANUF_GIMA, MANUF_ALPHA_PHARMA});

            // These three controls are hidden even though the designer leaves them visible, so the
            // reset button and the power-off icon are not offered.
            bAzzera.Visible = false;
            labelGtwHidPowerOff.Visible = false;
            picBoxGtwHid.Visible = false;
         }

        // Evento di variazione Stato del download
        private void OnDownloadStatus(object sender, CustomEventArgs<Int32> e)
        {
            // Value must lie between the bar's Minimum and Maximum, which stay at the defaults 0
            // and 100 because the designer sets neither, or the assignment throws
            // ArgumentOutOfRangeException. DoEvents then processes pending window messages, so the
            // new value is painted while the calling code still holds the UI thread.
            _progressBarScarico.Value = e.Value;
            Application.DoEvents();
        }

        // Evento in caso di avvisi di stato
        private void SD_OnAvvisiStatoScarico(object sender, CustomEventArgs<string> e)
        {
            // Each status text becomes a new line of the log list, and DoEvents repaints it at
            // once.
            _listBoxScarico.Items.Add(e.Value);
            Application.DoEvents();
        }

        // Evento di dispositivo compatibile trovato
        private void OnDeviceFound(object sender, CustomEventArgs<DeviceInfo> e)
        {
            // Refresh repaints only the list, whereas the other two handlers call DoEvents and
            // also process every other pending message.
            _listBoxScarico.Items.Add("Strumento Trovato: " + e.Value.DeviceName + " - " + e.Value.PortName);
            _listBoxScarico.Refresh();
        }

        // conferma di disallineamento di ora fra PC e Strumento
        // conferme se cambiare l'ora dello strumento
        // conferma di correggere o meno i dati
        // data dalla quale correggere i dati
        private void SD_OnDisallineamentoOra(DateTime DataOraStrumento, DateTime PrimoDato, DateTime UltimoDato, ref Boolean Cancel, ref Boolean CambiaOraStrumento, ref Boolean CorreggiDati, ref Boolean CorreggiDatiDallaData, ref DateTime CorreggiDallaData)
        {
            // The using block disposes the dialog once its choices have been copied into the ref
            // arguments.
            using (frmAlertDate frmA = new frmAlertDate(DataOraStrumento, PrimoDato, UltimoDato, this._ImpAmb))
            {
                frmA.ShowDialog();
                // When Esito is false only Cancel is set; the other four ref arguments keep the
                // values the caller passed in.
                if (!frmA.Esito)
                {
                    Cancel = true;
                }
                else
                {
                    CambiaOraStrumento = frmA.CambiaOrarioStrumento;
                    CorreggiDati = frmA.CorreggiOrari;
                    CorreggiDallaData = frmA.DataCorrezione;
                    CorreggiDatiDallaData = frmA.CorreggiDatiDallaData;
                }
            }
        }

        // dati già presenti
        private void SD_OnDatiPresenti()
        {
            // Setting DialogResult closes a form that was shown with ShowDialog; FormClosed then
            // ends the process with code 2.
            MessageBox.Show("Dati già presenti.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            this.DialogResult = DialogResult.OK;
        }

        // evento eseguito sulla richiesta di alert valori
        private void SD_OnVerificaDati(ref Boolean ScaricaTuttiDati, DateTime UltimoValoreDB, DateTime PrimoValoreStrumento, DateTime UltimoValoreStrumento, ref Boolean Cancel)
        {
            using (frmAlertValori frmA = new frmAlertValori(this._ImpAmb))
            {
                frmA.UltimoValoreDB = UltimoValoreDB;
                frmA.PrimoValoreStrumento = PrimoValoreStrumento;
                frmA.UltimoValoreStrumento = UltimoValoreStrumento;
                // The dialog opens owned by this form, after it has received the last stored date
                // and the first and last dates read from the meter.
                frmA.ShowDialog(this);

                // Cancel takes Esito unchanged and ScaricaTuttiDati takes ScaricaTutto; both go
                // back to the caller through the ref parameters.
                Cancel = frmA.Esito;
                ScaricaTuttiDati = frmA.ScaricaTutto;
            }
        }

        /// <summary>
        /// Runs once when the form first shows. It lists the device's meters, fills and preselects
        /// cmbMarca, builds _iniFile, sets the help file and attaches SD's events, in that order.
        /// </summary>
        private void MainScaricoGM_Load(object sender, EventArgs e)
        {
            #region Caricamento combobox marche

            String[] ret;
            String retVersioneFenvoLin = "";
            // An empty brand and the "cerca" argument are used here; ret is then read as one
            // '|'-separated entry per meter, and the second out value is shown as the version
            // text.
            Int32 stato = SD.RicercaStrumentoGtwHid("", "cerca", out ret, out retVersioneFenvoLin);
            lblVersioneFenvoLin.Text = "versione " + retVersioneFenvoLin;

            // A result of zero or less ends the process with code 1: -99 selects the
            // incompatibility message and every other such value selects the not-ready message.
            // Environment.Exit does not return, so the rest of Load never runs in this case.
            if (stato <= 0)
            {
                if (stato == -99)
                {
                    MessageBox.Show(StringResources.FenvoLin_NotCompatible, "Ricerca FenvoLin", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show(StringResources.FenvoLin_NotReady, "Ricerca FenvoLin", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

                Environment.Exit(1);
            }
            else
            {
                List<string> cmbItems = new List<string>();
                foreach (string r in ret)
                {
                    string[] FwInfoEncoding = { "|" };
                    // Empty parts are dropped by the split, so an empty field shifts the later
                    // ones left. Field 0 is the meter id, field 1 the enabled flag and field 2 the
                    // description.
                    string[] retStrings = r.Split(FwInfoEncoding, StringSplitOptions.RemoveEmptyEntries);

                    // Any entry with fewer than MaxFwInfoFieldId (3) fields ends the process with
                    // code 1, so one short entry discards the whole list.
                    if (retStrings.Length < (int)FwInfoFieldId.MaxFwInfoFieldId)
                    {
                        MessageBox.Show("Errore nella verifica degli strumenti gestiti", "Ricerca FenvoLin", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Environment.Exit(1);
                    }
                    else if (int.Parse(retStrings[(int)FwInfoFieldId.EnabledId]) == 1)
                    {
                        // The enabled flag must parse as an integer or int.Parse throws, and only
                        // entries whose flag is 1 reach this point. Short prefixes are widened to
                        // the full constant names so the contains test below can match, e.g. "FORA
                        // 6" becomes "ForaCare 6". Replace changes every occurrence of the prefix,
                        // not only the leading one.
                        if (retStrings[(int)FwInfoFieldId.DescrId].StartsWith("FORA"))
                        { retStrings[(int)FwInfoFieldId.DescrId] = retStrings[(int)FwInfoFieldId.DescrId].Replace("FORA", MANUF_FORA); }
                        else if (retStrings[(int)FwInfoFieldId.DescrId].StartsWith("BSI"))
                        { retStrings[(int)FwInfoFieldId.DescrId] = retStrings[(int)FwInfoFieldId.DescrId].Replace("BSI", MANUF_BSI); }
                        else if (retStrings[(int)FwInfoFieldId.DescrId].StartsWith("ROCHE"))
                        { retStrings[(int)FwInfoFieldId.DescrId] = retStrings[(int)FwInfoFieldId.DescrId].Replace("ROCHE", MANUF_ROCHE); }

                        // The test is an upper-cased Contains. The first name in cmbMarcaItems
                        // found in the description wins and break stops the search, and a
                        // manufacturer matched by several meters is listed once.
                        foreach (string m in this.cmbMarcaItems)
                        {
                            //Confronto case-insensitive
                            if (retStrings[(int)FwInfoFieldId.DescrId].ToUpper().Contains(m.ToUpper()))
                            {
                                if (!cmbItems.Contains(m)) cmbItems.Add(m);
                                break;
                            }
                        }
                    }
                }

                // MANUF_AGAMATRIX is offered whenever MANUF_SANOFI was matched.
                if (cmbItems.Contains(MANUF_SANOFI)) cmbItems.Add(MANUF_AGAMATRIX);

                // The default string sort orders the names alphabetically before they are copied
                // into the combo box.
                cmbItems.Sort();
                for (int i = 0; i < cmbItems.Count; i++)
                {
                    this.cmbMarca.Items.Add(cmbItems[i]);
                }
            }

            // Also reached when every entry was disabled or matched no known name; the process
            // ends with code 1.
            if (cmbMarca.Items.Count == 0)
            {
                MessageBox.Show("Non risultano strumenti gestiti, contattare l'assistenza", "Ricerca FenvoLin", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                Environment.Exit(1);
            }

            // cmbMarca is a DropDownList, so setting Text selects the MANUF_ROCHE item only when
            // it is present. That selection raises cmbMarca_SelectedIndexChanged, which lays out
            // the panel before the check below.
            if (cmbMarca.Items.Contains(MANUF_ROCHE)) cmbMarca.Text = MANUF_ROCHE;

            //Al caricamento del form controlliamo che non ci sia alcuno strumento selezionato
            if (cmbMarca.SelectedItem == null)
            {
                // With nothing preselected, the prompt label is moved into the empty panel area
                // and download stays disabled until a manufacturer is chosen, when
                // cmbMarca_SelectedIndexChanged enables it.
                LabMultiMarcaNoScelta.Visible = true;
                LabMultiMarcaNoScelta.Left = 53;
                LabMultiMarcaNoScelta.Top = 160;
                LabMultiMarcaNoScelta.Text = "NESSUN PRODUTTORE SELEZIONATO";
                bScarica.Enabled = false;
            }
            #endregion
            // Reperisco accessibilità alla Directory Documents and Settings del Profilo Utente
            String UserProfile = Generale.GetUserProfileDir();
            String WindowsDir = Generale.GetWindowsDir();
            _iniFile = "";

            if (UserProfile == "")
                _iniFile = WindowsDir;
            else
                _iniFile = UserProfile;

            // A separator is added only when missing, e.g. C:\Windows becomes C:\Windows\ETCS.ini.
            // An empty directory string would make Substring throw, because the start index would
            // be -1.
            if (_iniFile.Substring(_iniFile.Length - 1, 1) != "\\")
            {
                _iniFile += "\\";
            }

            _iniFile += "ETCS.ini";

            // The help path is a plain concatenation, so HelpPath needs its own trailing separator
            // for the result to be a valid path.
            if (_ImpAmb.HelpName.Length > 0)
                helpProviderEtHome.HelpNamespace = _ImpAmb.HelpPath + _ImpAmb.HelpName;

            // The handlers are attached only now, after the listing call above, so they are in
            // place for the search and download calls that bScarica_Click makes.
            SD.DownloadStatus += new EventHandler<CustomEventArgs<Int32>>(OnDownloadStatus);
            SD.AvvisiStatoScarico += new EventHandler<CustomEventArgs<String>>(SD_OnAvvisiStatoScarico);
            SD.DeviceFound += new EventHandler<CustomEventArgs<DeviceInfo>>(OnDeviceFound);
            SD.OnDisallineamentoOra += new ScaricoDatiGM.DisallineamentoOra(SD_OnDisallineamentoOra);
            SD.OnVerificaDati += new ScaricoDatiGM.VerificaDati(SD_OnVerificaDati);
            SD.OnDatiPresenti += new ScaricoDatiGM.DatiPresenti(SD_OnDatiPresenti);
        }

        /// <summary>
        /// Runs one download attempt and always ends the process. A search call chosen from the
        /// manufacturer and the checked button comes first, then SD.ScaricoStrumento, then a result
        /// message.
        /// </summary>
        private void bScarica_Click(object sender, EventArgs e)
        {
            Int32 stato = 0;
            String retMessage = "";

            // The controls are disabled because the event handlers call DoEvents, which would
            // otherwise let a click start a second run or change the manufacturer mid-download.
            _listBoxScarico.Items.Clear();
            bAzzera.Enabled = false;
            bScarica.Enabled = false;
            btChiudi.Enabled = false;
            cmbMarca.Enabled = false;

            // Read once here. The later messages still use cmbMarca.Text, which cannot change now
            // because the combo box was disabled above.
            string SelectedMarca = cmbMarca.Text;
            // The switch compares exact, case-sensitive strings. Names in cmbMarcaItems without a
            // case here, namely MANUF_BRUNOFARM, MANUF_INFOPIA, MANUF_PHARMEXIT and MANUF_IRIS,
            // reach default and end the process with code 1.
            switch (SelectedMarca)
            {
                case MANUF_SANOFI:
                    // The first argument is the manufacturer text and the second selects the meter
                    // family; an empty second argument is passed when no specific family is
                    // chosen.
                    if (rdSingleMeter.Checked)
                    {
                        stato = SD.RicercaStrumentoGtwHid(cmbMarca.Text, "MyStarPlus", out _, out retMessage);
                    }
                    else
                    {
                        stato = SD.RicercaStrumentoGtwHid(cmbMarca.Text, "", out _, out retMessage);
                    }
                    break;
                case MANUF_FORA:
                    stato = SD.RicercaStrumentoGtwHid(cmbMarca.Text, "", out _, out retMessage);
                    break;
                case MANUF_DANA:
                    stato = SD.RicercaStrumentoGtwHid(cmbMarca.Text, "", out _, out retMessage);
                    break;
                case MANUF_ROCHE:
                    // This case passes a short literal instead of cmbMarca.Text. Any choice other
                    // than rdSingleMeter or rdMultiMeter, rdAltro1 included, sends "BLE".
                    if (rdSingleMeter.Checked)
                        stato = SD.RicercaStrumentoGtwHid("Roche", "", out _, out retMessage);
                    else
                        if (rdMultiMeter.Checked)
                        stato = SD.RicercaStrumentoGtwHid("Roche", "Continua", out _, out retMessage);
                    else
                        stato = SD.RicercaStrumentoGtwHid("Roche", "BLE", out _, out retMessage);
                    break;
                case MANUF_WELLION:
                    if (rdSingleMeter.Checked)
                        stato = SD.RicercaStrumentoGtwHid(cmbMarca.Text, "LunaDuo", out _, out retMessage);
                    else
                        stato = SD.RicercaStrumentoGtwHid(cmbMarca.Text, "", out _, out retMessage);
                    break;
                case MANUF_BSI:
                    // The three choices map to three arguments; rdAltro1, the only extra button
                    // shown for this manufacturer, takes the last branch.
                    if (rdSingleMeter.Checked)
                        stato = SD.RicercaStrumentoGtwHid(cmbMarca.Text, "VTRUST", out _, out retMessage);
                    else
                        if (rdMultiMeter.Checked)
                        stato = SD.RicercaStrumentoGtwHid(cmbMarca.Text, "", out _, out retMessage);
                    else
                        stato = SD.RicercaStrumentoGtwHid(cmbMarca.Text, "ARIA", out _, out retMessage);
                    break;
                case MANUF_BAYER:
                    if (rdSingleMeter.Checked)
                        stato = SD.RicercaStrumentoGtwHid(cmbMarca.Text, "", out _, out retMessage);
                    else
                        stato = SD.RicercaStrumentoGtwHid(cmbMarca.Text, "Hid", out _, out retMessage);
                    break;
                case MANUF_LIFESCAN:
                case MANUF_MENARINI:
                case MANUF_FARSUD:
                case MANUF_ISENS:
                case MANUF_ASCENSIA:
                case MANUF_ABBOTT:
                    stato = SD.RicercaStrumentoGtwHid(cmbMarca.Text, "", out _, out retMessage);
                    break;
                case MANUF_PICSOL:
                    // Each of the five other buttons has its own argument, and rdMultiMeter, or no
                    // checked button, falls through to the empty argument.
                    if (rdSingleMeter.Checked)
                        stato = SD.RicercaStrumentoGtwHid(cmbMarca.Text, "BLE", out _, out retMessage);
                    else if (rdAltro.Checked)
                        stato = SD.RicercaStrumentoGtwHid(cmbMarca.Text, "SGM", out _, out retMessage); // Safe Gluco Monitor
                    else if (rdAltro1.Checked)
                        stato = SD.RicercaStrumentoGtwHid(cmbMarca.Text, "USBGLIC", out _, out retMessage); // BeGlic, Goglic USB
                    else if (rdAltro2.Checked)
                        stato = SD.RicercaStrumentoGtwHid(cmbMarca.Text, "BLEGOGLIC", out _, out retMessage); // Goglic Bluetooth
                    else if (rdAltro3.Checked)
                        stato = SD.RicercaStrumentoGtwHid(cmbMarca.Text, "BLEBEGLIC", out _, out retMessage); // BeGlic Bluetooth
                    else
                        stato = SD.RicercaStrumentoGtwHid(cmbMarca.Text, "", out _, out retMessage); // Gluco Test o Gluco Test Diary
                    break;
                case MANUF_BEURER:
                    // The constant is passed instead of cmbMarca.Text; the two are equal here
                    // because the combo box only holds the constants.
                    if (rdSingleMeter.Checked)
                        stato = SD.RicercaStrumentoGtwHid(MANUF_BEURER, "GL44", out _, out retMessage);
                    else if (rdMultiMeter.Checked)
                        stato = SD.RicercaStrumentoGtwHid(MANUF_BEURER, "GL50_EVO", out _, out retMessage);
                    else
                        stato = SD.RicercaStrumentoGtwHid(MANUF_BEURER, "GL48_49_USB", out _, out retMessage);
                    break;
                case MANUF_AGAMATRIX:
                    stato = SD.RicercaStrumentoGtwHid(cmbMarca.Text, "", out _, out retMessage);
                    break;
                case MANUF_MICROTECH:
                    stato = SD.RicercaStrumentoGtwHid(cmbMarca.Text, "Equil", out _, out retMessage);
                    break;
                case MANUF_TERUMO:
                    if (rdSingleMeter.Checked)
                        stato = SD.RicercaStrumentoGtwHid(cmbMarca.Text, "MedWith", out _, out retMessage);
                    else
                        stato = SD.RicercaStrumentoGtwHid(cmbMarca.Text, "MedFitSmile", out _, out retMessage);
                    break;
                case MANUF_ARKRAY:
                    stato = SD.RicercaStrumentoGtwHid(cmbMarca.Text, "GLUCOCARD", out _, out retMessage);
                    break;
                case MANUF_GIMA:
                    stato = SD.RicercaStrumentoGtwHid(cmbMarca.Text, "GlucometroGIMA", out _, out retMessage);
                    break;
                case MANUF_ALPHA_PHARMA:
                    stato = SD.RicercaStrumentoGtwHid(cmbMarca.Text, "IRIS", out _, out retMessage);
                    break;
                case MANUF_BIOSEVEN:
                    stato = SD.RicercaStrumentoGtwHid(cmbMarca.Text, "COM", out _, out retMessage);
                    break;
                default:
                    MessageBox.Show(SelectedMarca + " non gestito da FenvoLin", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Environment.Exit(1);
                    break;
            }

            // Search result: a negative value ends with SD.LastError, or a generic text when that
            // is empty, and code 1. Zero ends with the not-ready message and code 1. A positive
            // value continues to the download.
            if (stato < 0)
            {
                string strmessage = SD.LastError;
                if (String.IsNullOrEmpty(strmessage))
                {
                    strmessage = "Errore nella ricerca dello strumento " + cmbMarca.Text;
                }
                MessageBox.Show(strmessage, "Errore", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(1);
            }
            if (stato == 0)
            {
                bAzzera.Enabled = true;
                bScarica.Enabled = true;
                btChiudi.Enabled = true;
                cmbMarca.Enabled = true;
                MessageBox.Show("FenvoLin non è collegato o non è pronto", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Environment.Exit(1);
            }

            // PROCEDURA DI SCARICO
            stato = SD.ScaricoStrumento();

            // valori di ritorno per la procedura di scarico
            // (retVal = 0) inizialiazzione non eseguita o annullata
            // (retVal < 0) errore scarico dati
            // (retVal > 0) scarico dati corretto

            if (stato < 0)
            {
                bAzzera.Enabled = true;
                bScarica.Enabled = true;
                btChiudi.Enabled = true;

                // A download failure shows SD.LastError, or a generic text when that is empty, and
                // ends with code 1. The value -2000 is shown with a warning icon, every other
                // negative value with an error icon.
                string strmessage = SD.LastError;
                if (String.IsNullOrEmpty(strmessage))
                {
                    strmessage = "Errore nello scarico dati dallo strumento " + cmbMarca.Text;
                }

                /* Gestione uscita errore da uso simultaneo procedure GM e Accu-Chek Guide */
                if (stato == -2000)
                {
                    MessageBox.Show(strmessage, "Attenzione", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    MessageBox.Show(strmessage, "Errore", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                Environment.Exit(1);
                return;
            }
            else if (stato == 0)
            {
                // Zero ends with code 2, showing LastError only when SD has set one.
                string strmessage = SD.LastError;
                if (!string.IsNullOrEmpty(strmessage))
                {
                    MessageBox.Show(strmessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                Environment.Exit(2);
                return;
            }

            string retVal = "Dati scaricati";
            // Only one warning is appended: discarded out-of-range dates take precedence over the
            // out-of-order notice.
            if (SD.DateFutureScartate)
            {
                retVal = retVal + Environment.NewLine + "ATTENZIONE: Sono state rilevate delle date fuori range. Tali dati non verranno salvati.";
            }
            else if (SD.PresenzaDatiFuturi)
            {
                retVal = retVal + Environment.NewLine + "ATTENZIONE: E' stata riscontrata una discrepanza nella sequenza dei risultati ordinati per data. Verificare la data dello strumento e la lista dei dati scaricati.";
            }

            MessageBox.Show(retVal, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            DialogResult = DialogResult.OK;
            // The new id is stored and Exit(0) ends the process while this handler is still
            // running.
            _newIdAna = SD.NewIdAna;

            Environment.Exit(0);
        }

        /// <summary>
        /// Resets every radio button to a baseline first: the extra buttons hidden and unchecked,
        /// rdMultiMeter checked, and the label sized like picBoxPlus. It then applies the overrides
        /// for the selected manufacturer, so the reset must come first or settings from the
        /// previous manufacturer would remain.
        /// </summary>
        private void setTestiComboMultiscelta()
        {
            //Imposto test del RadioButton Altro
            rdAltro.Checked = false;
            rdAltro.Visible = false;
            rdAltro.Location = new System.Drawing.Point(530, 9);
            rdAltro.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);

            rdAltro1.Checked = false;
            rdAltro1.Visible = false;
            rdAltro1.Checked = false;
            rdAltro1.Location = new System.Drawing.Point(6, 34);

            rdAltro2.Checked = false;
            rdAltro2.Visible = false;
            rdAltro2.Location = new System.Drawing.Point(318, 34);
            rdAltro2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);

            rdAltro3.Checked = false;
            rdAltro3.Visible = false;
            rdAltro3.Location = new System.Drawing.Point(530, 34);
            rdAltro3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);

            LabMultiMarca.Top = picBoxPlus.Top;
            LabMultiMarca.Height = picBoxPlus.Height;

            //Imposto test del RadioButton Altro Multi
            rdMultiMeter.Checked = true;
            // Checking rdMultiMeter just above raises CheckedChanged, whose handler may rewrite
            // LabMultiMarca before the texts below are set. cmbMarca_SelectedIndexChanged calls
            // setTestiLabelMultiscelta afterwards to fix the final text.
            rdMultiMeter.Text = "Tutti gli altri glucometri";
            rdMultiMeter.Location = new System.Drawing.Point(318, 9);
            rdMultiMeter.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);

            //Imposto test del RadioButton Altro 1 Multi
            rdSingleMeter.Checked = false;
            rdSingleMeter.Location = new System.Drawing.Point(6, 9);
            rdSingleMeter.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);

            #region Impostazioni testi Radio modificati
            //Cambio il testo delle RadioButton Single e Multi in base alla marca scelta
            //Per Roche considero Altro1 e non Altro
            if (cmbMarca.Text == MANUF_ROCHE)
            {
                // Roche Diagnostics
                rdMultiMeter.Location = new System.Drawing.Point(280, 9);
                // This branch shows rdAltro1 on a second row at y = 34 and checks rdMultiMeter
                // again.
                rdMultiMeter.Text = "Accu-Chek Guide/Insight/Instant USB";
                rdSingleMeter.Text = "Accu-Chek Mobile USB / Aviva Connect";
                // Manufacturers that show a second row of buttons push the label down 25 pixels
                // and shrink it by the same amount, e.g. picBoxPlus at top 36 and height 125 gives
                // a label at top 61 with height 100.
                LabMultiMarca.Top = picBoxPlus.Top + 25;
                LabMultiMarca.Height = picBoxPlus.Height - 25;
                rdAltro1.Visible = true;
                rdAltro1.Location = new System.Drawing.Point(6, 34);
                rdAltro1.Text = "Accu-Chek Instant BLE";
                rdAltro.Text = "Portale";
                rdMultiMeter.Checked = true;
            }
            //Per I-Sens non faccio nulla
            else if (cmbMarca.Text == MANUF_BEURER)
            {
                //.Beurer
                rdSingleMeter.Text = "GL44";
                // This is the only branch that ends with rdAltro1 checked instead of rdMultiMeter.
                rdMultiMeter.Text = "GL50 EVO";
                LabMultiMarca.Top = picBoxPlus.Top + 25;
                LabMultiMarca.Height = picBoxPlus.Height - 25;
                rdAltro1.Visible = true;
                rdAltro1.Location = new System.Drawing.Point(6, 34);
                rdAltro1.Text = "GL48/49 USB";
                rdAltro1.Checked = true;
            }
            else if (cmbMarca.Text == MANUF_TERUMO)
            {
                // Terumo
                rdSingleMeter.Text = "Terumo MediSafe With";
                rdMultiMeter.Text = "Terumo MediSafe Fit Smile";
                LabMultiMarca.Top = picBoxPlus.Top + 25;
                LabMultiMarca.Height = picBoxPlus.Height - 25;
                rdMultiMeter.Checked = true;
            }
            else if (cmbMarca.Text == MANUF_SANOFI)
            {
                //.Sanofi
                rdSingleMeter.Text = "MyStar Plus";
            }
            else if (cmbMarca.Text == MANUF_WELLION)
            {
                //.Wellion
                rdMultiMeter.Text = "GALILEO - LEONARDO (GLU/KET)";
                rdSingleMeter.Text = "LUNA Duo/Trio";
            }
            else if (cmbMarca.Text == MANUF_BSI)
            {
                // Bio-Chemical
                rdMultiMeter.Text = "Uright TD-4279";
                // rdAltro1 on the second row selects the third meter family, which bScarica_Click
                // sends as "ARIA".
                rdSingleMeter.Text = "VTRUST TD-4279 ( Bluetooth )";
                LabMultiMarca.Top = picBoxPlus.Top + 25;
                LabMultiMarca.Height = picBoxPlus.Height - 25;
                rdAltro1.Visible = true;
                rdAltro1.Location = new System.Drawing.Point(6, 34);
                rdAltro1.Text = "Aria";
            }
            else if (cmbMarca.Text == MANUF_BAYER)
            {
                // Contour
                rdSingleMeter.Text = "Contour XT";
                rdMultiMeter.Text = "Contour Next: One - Link - Link 2.4";
            }
            else if (cmbMarca.Text == MANUF_PICSOL)
            {
                // Pic Solution
                rdSingleMeter.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
                rdSingleMeter.Text = "Gluco Test Diary Bluetooth";
                rdSingleMeter.Location = new System.Drawing.Point(6, 9);
                rdMultiMeter.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
                rdMultiMeter.Text = "Gluco Test, Gluco Test Diary USB";
                rdMultiMeter.Location = new System.Drawing.Point(220, 9);
                rdAltro.Visible = true;
                rdAltro.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
                rdAltro.Text = "Safe Gluco Monitor";
                rdAltro.Location = new System.Drawing.Point(450, 9);

                LabMultiMarca.Top = picBoxPlus.Top + 25;
                LabMultiMarca.Height = picBoxPlus.Height - 25;

                rdAltro1.Visible = true;
                rdAltro1.Location = new System.Drawing.Point(6, 34);
                rdAltro1.Text = "BeGlic, Goglic USB";
                rdAltro2.Visible = true;
                rdAltro2.Location = new System.Drawing.Point(220, 34);
                rdAltro2.Text = "Goglic Bluetooth";
                rdAltro3.Visible = true;
                rdAltro3.Location = new System.Drawing.Point(450, 34);
                rdAltro3.Text = "BeGlic Bluetooth";
            }
            #endregion
        }

        /// <summary>
        /// Fills LabMultiMarca with the instructions for the selected manufacturer and the checked
        /// button. It runs on every manufacturer change and whenever a button becomes checked, and
        /// it first restores the label's visibility and the button text, so only the portal branch
        /// leaves "Scarica Dati".
        /// </summary>
        private void setTestiLabelMultiscelta()
        {
            LabMultiMarca.Visible = true;
            bScarica.Text = "Scarica Meter";

            #region Definizione etichetta testi Radio modificati
            //Imposto testi dei Label in base alla marca scelta
            //Per Roche considero Altro1 e non Altro
            if (cmbMarca.Text == MANUF_BEURER)
            {
                LabMultiMarca.Visible = true;
                if (rdMultiMeter.Checked)
                    LabMultiMarca.Text = StringResources.MultiSelect_Beurer;
                else if (rdSingleMeter.Checked)
                    LabMultiMarca.Text = StringResources.SingleSelect_Beurer;
                else if (rdAltro1.Checked)
                    LabMultiMarca.Text = StringResources.MultiSelect_Beurer_4849_USB;
            }
            else if (cmbMarca.Text == MANUF_ROCHE)
            {
                LabMultiMarca.Visible = true;
                if (rdMultiMeter.Checked)
                    LabMultiMarca.Text = StringResources.MultiSelect_Roche;
                else if (rdSingleMeter.Checked)
                    LabMultiMarca.Text = StringResources.SingleSelect_Roche;
                else if (rdAltro1.Checked)
                    LabMultiMarca.Text = StringResources.MultiSelect_RocheBLE;
                else
                {
                    // Reached when rdAltro, or no button, is checked; the download button is
                    // relabelled for the web portal choice.
                    bScarica.Text = "Scarica Dati";
                    LabMultiMarca.Text = "Con questa selezione è possibile scaricare i dati del paziente dal portale internet ACCU-CHEK Connect\r\n\r\nPremere il tasto Scarica Dati per avviare la procedura.";
                }
            }
            else if (cmbMarca.Text == MANUF_TERUMO)
            {
                LabMultiMarca.Visible = true;
                if (rdMultiMeter.Checked)
                    LabMultiMarca.Text = StringResources.MultiSelect_Terumo;
                else
                    LabMultiMarca.Text = StringResources.SingleSelect_Terumo;
            }
            else if (cmbMarca.Text == MANUF_SANOFI)
            {
                //MANUF_SANOFI
                LabMultiMarca.Visible = false;
                // This branch shows one of two images instead of text: pictureBox2 for the multi
                // choice, or picBoxPlus with its help icon for any other.
                if (rdMultiMeter.Checked)
                {
                    pictureBox2.Visible = true;
                    picBoxPlus.Visible = false;
                    picBoxMyStarPlusInfo.Visible = false;
                }
                else
                {
                    pictureBox2.Visible = false;
                    picBoxPlus.Visible = true;
                    picBoxMyStarPlusInfo.Visible = true;
                }
            }

            else if (cmbMarca.Text == MANUF_WELLION)
            {
                //MANUF_Wellion
                LabMultiMarca.Visible = true;
                if (rdSingleMeter.Checked)
                    LabMultiMarca.Text = StringResources.SingleSelect_MedTrustLunaDuo;
                else
                    LabMultiMarca.Text = StringResources.SingleSelect_MedTrust;
            }
            else if (cmbMarca.Text == MANUF_BSI)
            {
                //MANUF_BSI
                LabMultiMarca.Visible = true;
                if (rdSingleMeter.Checked)
                    LabMultiMarca.Text = StringResources.SingleSelect_BSI_VTRUST;
                else if (rdMultiMeter.Checked)
                    LabMultiMarca.Text = StringResources.SingleSelect_BSI;
                else
                    LabMultiMarca.Text = StringResources.SingleSelect_BSI_Aria;
            }
            else if (cmbMarca.Text == MANUF_BAYER)
            {
                //MANUF_Bayer
                LabMultiMarca.Visible = true;
                if (rdSingleMeter.Checked)
                    LabMultiMarca.Text = StringResources.MultiSelect_BayerXT;
                else
                    LabMultiMarca.Text = StringResources.MultiSelect_BayerNext;
            }
            else if (cmbMarca.Text == MANUF_PICSOL)
            {
                //MANUF_PICSOL
                LabMultiMarca.Visible = true;
                // The order of the tests decides the text; rdMultiMeter and an unchecked group
                // both fall to the last, general text.
                if (rdSingleMeter.Checked)
                    LabMultiMarca.Text = StringResources.MultiSelect_PisSolutionGlucoTestDiaryBLE;
                else if (rdAltro.Checked)
                    LabMultiMarca.Text = StringResources.MultiSelect_PisSolutionSafeGlucoMonitor;
                else if (rdAltro1.Checked)
                    LabMultiMarca.Text = StringResources.MultiSelect_PisSolutionBeGlicGoGlicUSB;
                else if (rdAltro2.Checked)
                    LabMultiMarca.Text = StringResources.MultiSelect_PisSolutionGoGlicBLE;
                else if (rdAltro3.Checked)
                    LabMultiMarca.Text = StringResources.MultiSelect_PisSolutionBeGlicBLE;
                else
                    LabMultiMarca.Text = StringResources.MultiSelect_PisSolutionGlucoTest;
            }
            #endregion
        }

        /// <summary>
        /// Hides every instruction panel, then shows either the single prompt label, for
        /// manufacturers with no sub-choice, or the radio group, for the eight that have one. The
        /// two lists do not overlap, and MANUF_IRIS is in neither, so choosing it shows no
        /// instructions but still enables download.
        /// </summary>
        private void cmbMarca_SelectedIndexChanged(object sender, EventArgs e)
        {
            //Per tutte le marche
            pictureBox2.Visible = false;
            picBoxPlus.Visible = false;
            picBoxMyStarPlusInfo.Visible = false;
            LabMultiMarcaNoScelta.Visible = false;

            gbMultiScelta.Visible = false; //Nascondo Gestione Selezione Multi Meter
            bScarica.Enabled = true;
            // The MANUF_ROCHE text is left alone here; setTestiLabelMultiscelta sets it when the
            // radio group is prepared.
            if (cmbMarca.Text != MANUF_ROCHE) bScarica.Text = "Scarica Meter";
            //Imposto testo del Pulsante Scarica Meter

            //Verifico se lo strumento scelto è uno strumento per il quale non disponiamo
            //delle istruzioni per il glico scarico (Bruno, i-sens, lifescan, menarini)
            if (cmbMarca.Text == MANUF_PHARMEXIT || cmbMarca.Text == MANUF_FORA || cmbMarca.Text == MANUF_ISENS || cmbMarca.Text == MANUF_INFOPIA || cmbMarca.Text == MANUF_BIOSEVEN ||
                cmbMarca.Text == MANUF_BRUNOFARM || cmbMarca.Text == MANUF_DANA || cmbMarca.Text.ToUpper() == MANUF_LIFESCAN.ToUpper() || cmbMarca.Text.ToUpper() == MANUF_MENARINI.ToUpper() ||
                cmbMarca.Text.ToUpper() == MANUF_FARSUD.ToUpper() || cmbMarca.Text.ToUpper() == MANUF_ASCENSIA.ToUpper() || cmbMarca.Text.ToUpper() == MANUF_AGAMATRIX.ToUpper() ||
                cmbMarca.Text.ToUpper() == MANUF_ABBOTT.ToUpper() || cmbMarca.Text.ToUpper() == MANUF_MICROTECH.ToUpper() || cmbMarca.Text.ToUpper() == MANUF_ARKRAY.ToUpper() || cmbMarca.Text.ToUpper() == MANUF_GIMA.ToUpper() || cmbMarca.Text.ToUpper() == MANUF_ALPHA_PHARMA.ToUpper())
            {
                // The label is moved from its designer position to the spot the hidden group box
                // occupies.
                LabMultiMarcaNoScelta.Visible = true;
                LabMultiMarcaNoScelta.Left = 53;
                LabMultiMarcaNoScelta.Top = 160;

                if (cmbMarca.Text == MANUF_PHARMEXIT)
                {
                    LabMultiMarcaNoScelta.Text = StringResources.SingleSelect_Pharmex_Italia;
                }
                else if (cmbMarca.Text.ToUpper() == MANUF_FARSUD.ToUpper())
                {
                    LabMultiMarcaNoScelta.Text = StringResources.SingleSelect_Farsud;
                }
                else
                {
                    // The Dana text is adjusted by replacing a phrase in the shared resource
                    // string; if the resource lacks that exact phrase, it is shown unchanged.
                    if (cmbMarca.Text == MANUF_FORA)
                        LabMultiMarcaNoScelta.Text = StringResources.SingleSelect_Foracare6Connect;
                    else if (cmbMarca.Text == MANUF_BRUNOFARM)
                        LabMultiMarcaNoScelta.Text = StringResources.SingleSelect_Bruno;
                    else if (cmbMarca.Text == MANUF_ISENS)
                        LabMultiMarcaNoScelta.Text = StringResources.SingleSelect_I_Sens;
                    else if (cmbMarca.Text == MANUF_INFOPIA)
                        LabMultiMarcaNoScelta.Text = StringResources.SingleSelect_Infopia;
                    else if (cmbMarca.Text == MANUF_BIOSEVEN)
                        LabMultiMarcaNoScelta.Text = StringResources.SingleSelect_Bionime;
                    else if (cmbMarca.Text == MANUF_DANA)
                        LabMultiMarcaNoScelta.Text = StringResources.SingleSelect_Dana.Replace("accoppiato al PC ( Pairing )", "in modalità DISCOVERY");
                    else if (cmbMarca.Text.ToUpper() == MANUF_LIFESCAN.ToUpper())
                        LabMultiMarcaNoScelta.Text = StringResources.SingleSelect_LifeScan;
                    else if (cmbMarca.Text.ToUpper() == MANUF_MENARINI.ToUpper())
                        LabMultiMarcaNoScelta.Text = StringResources.SingleSelect_Menarini;
                    else if (cmbMarca.Text.ToUpper() == MANUF_ASCENSIA.ToUpper())
                        LabMultiMarcaNoScelta.Text = StringResources.SingleSelect_Ascensia;
                    else if (cmbMarca.Text.ToUpper() == MANUF_AGAMATRIX.ToUpper())
                        LabMultiMarcaNoScelta.Text = StringResources.Istruzioni_AgaMatrix;
                    else if (cmbMarca.Text.ToUpper() == MANUF_ABBOTT.ToUpper())
                        LabMultiMarcaNoScelta.Text = StringResources.SingleSelect_Abbott;
                    else if (cmbMarca.Text.ToUpper() == MANUF_MICROTECH.ToUpper())
                        LabMultiMarcaNoScelta.Text = StringResources.SingleSelect_MicrotechEquil;
                    else if (cmbMarca.Text.ToUpper() == MANUF_ARKRAY.ToUpper())
                        LabMultiMarcaNoScelta.Text = StringResources.SingleSelect_ARKRAY;
                    else if (cmbMarca.Text.ToUpper() == MANUF_GIMA.ToUpper())
                        LabMultiMarcaNoScelta.Text = StringResources.SingleSelect_Clinivis;
                    else if (cmbMarca.Text.ToUpper() == MANUF_ALPHA_PHARMA.ToUpper())
                        LabMultiMarcaNoScelta.Text = StringResources.SingleSelect_ALPHA_PHARMA;
                }
            }

            //Verifico se lo strumento scelto è uno strumento ( Multi marca ) per il quale
            // devo fare una ulteriore selezione
            if (cmbMarca.Text == MANUF_ROCHE || cmbMarca.Text == MANUF_SANOFI || cmbMarca.Text == MANUF_BEURER ||
                cmbMarca.Text == MANUF_WELLION || cmbMarca.Text == MANUF_BAYER || cmbMarca.Text == MANUF_BSI || cmbMarca.Text == MANUF_PICSOL || cmbMarca.Text == MANUF_TERUMO)
            {
                //Imposto testi combo della multiscelta
                setTestiComboMultiscelta();
                //Imposto testi scritte Multiscelta
                setTestiLabelMultiscelta();
                //Rendo visibile gestione Selezione Multi Meter
                gbMultiScelta.Visible = true;
            }
        }

        /// <summary>
        /// Shared by all six radio buttons. CheckedChanged fires both for the button that loses the
        /// check and for the one that gains it, so the Checked test makes the label refresh run
        /// once per change.
        /// </summary>
        private void OnSingleMeterCheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked)
            {
                setTestiLabelMultiscelta();
            }
        }

        private void picBoxMyStarPlusInfo_Click(object sender, EventArgs e)
        {
            MessageBox.Show("L'associazione del dispositivo Bluetooth viene gestita da FenvoLin.\r\nVerrà richiesto di inserire il passcode visualizzato sul dispositivo.", "Associazione dispositivo Bluetooth", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void MainScaricoGM_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing the window by any means ends the process with code 2, the same code btChiudi
            // uses.
            Environment.Exit(2);
        }

        private void btChiudi_Click(object sender, EventArgs e)
        {
            Environment.Exit(2);
        }

        private void picBoxGtwHid_Click(object sender, EventArgs e)
        {
            String[] ret;
            String retVersioneFenvoLin = "";

            // Sends the "poweroff" argument with an empty manufacturer; the status and both out
            // values are ignored.
            SD.RicercaStrumentoGtwHid("", "poweroff", out ret, out retVersioneFenvoLin);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer container that InitializeComponent never assigns, so it stays null and Dispose
        /// skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, sets the layout and wires the events, with
        /// SuspendLayout/ResumeLayout and BeginInit/EndInit batching the setup. cmbMarca is a
        /// DropDownList, so its Text is always one of its items. The six radio buttons sit in
        /// gbMultiScelta, form one exclusive group and share OnSingleMeterCheckedChanged.
        /// LabMultiMarca, picBoxPlus and pictureBox2 overlap the same 605x125 area at (0,36), so
        /// the handlers show only one at a time. Load and FormClosed are wired at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainScaricoGM));
            this.helpProviderEtHome = new System.Windows.Forms.HelpProvider();
            this._progressBarScarico = new System.Windows.Forms.ProgressBar();
            this._listBoxScarico = new System.Windows.Forms.ListBox();
            this.cmbMarca = new System.Windows.Forms.ComboBox();
            this.gbMultiScelta = new System.Windows.Forms.GroupBox();
            this.rdAltro3 = new System.Windows.Forms.RadioButton();
            this.rdAltro2 = new System.Windows.Forms.RadioButton();
            this.rdAltro1 = new System.Windows.Forms.RadioButton();
            this.picBoxMyStarPlusInfo = new System.Windows.Forms.PictureBox();
            this.rdAltro = new System.Windows.Forms.RadioButton();
            this.rdMultiMeter = new System.Windows.Forms.RadioButton();
            this.rdSingleMeter = new System.Windows.Forms.RadioButton();
            this.picBoxPlus = new System.Windows.Forms.PictureBox();
            this.LabMultiMarca = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.LabMultiMarcaNoScelta = new System.Windows.Forms.Label();
            this.btChiudi = new System.Windows.Forms.Button();
            this.bAzzera = new System.Windows.Forms.Button();
            this.bScarica = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.labelGtwHidPowerOff = new System.Windows.Forms.Label();
            this.picBoxGtwHid = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.picBoxLogoGM = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblVersioneFenvoLin = new System.Windows.Forms.Label();
            this.gbMultiScelta.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxMyStarPlusInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxPlus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxGtwHid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxLogoGM)).BeginInit();
            this.SuspendLayout();
            // 
            // _progressBarScarico
            // 
            this._progressBarScarico.Location = new System.Drawing.Point(53, 369);
            this._progressBarScarico.Name = "_progressBarScarico";
            this._progressBarScarico.Size = new System.Drawing.Size(605, 13);
            this._progressBarScarico.TabIndex = 55;
            // 
            // _listBoxScarico
            // 
            this._listBoxScarico.FormattingEnabled = true;
            this._listBoxScarico.Location = new System.Drawing.Point(53, 406);
            this._listBoxScarico.Name = "_listBoxScarico";
            this._listBoxScarico.Size = new System.Drawing.Size(605, 121);
            this._listBoxScarico.TabIndex = 56;
            // 
            // cmbMarca
            // 
            this.cmbMarca.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMarca.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbMarca.FormattingEnabled = true;
            this.cmbMarca.Location = new System.Drawing.Point(298, 132);
            this.cmbMarca.Name = "cmbMarca";
            this.cmbMarca.Size = new System.Drawing.Size(360, 23);
            this.cmbMarca.TabIndex = 57;
            this.cmbMarca.SelectedIndexChanged += new System.EventHandler(this.cmbMarca_SelectedIndexChanged);
            // 
            // gbMultiScelta
            // 
            this.gbMultiScelta.Controls.Add(this.rdAltro3);
            this.gbMultiScelta.Controls.Add(this.rdAltro2);
            this.gbMultiScelta.Controls.Add(this.rdAltro1);
            this.gbMultiScelta.Controls.Add(this.picBoxMyStarPlusInfo);
            this.gbMultiScelta.Controls.Add(this.rdAltro);
            this.gbMultiScelta.Controls.Add(this.rdMultiMeter);
            this.gbMultiScelta.Controls.Add(this.rdSingleMeter);
            this.gbMultiScelta.Controls.Add(this.picBoxPlus);
            this.gbMultiScelta.Controls.Add(this.LabMultiMarca);
            this.gbMultiScelta.Controls.Add(this.pictureBox2);
            this.gbMultiScelta.Location = new System.Drawing.Point(53, 159);
            this.gbMultiScelta.Name = "gbMultiScelta";
            this.gbMultiScelta.Size = new System.Drawing.Size(605, 162);
            this.gbMultiScelta.TabIndex = 61;
            this.gbMultiScelta.TabStop = false;
            this.gbMultiScelta.Visible = false;
            // 
            // rdAltro3
            // 
            this.rdAltro3.AutoSize = true;
            this.rdAltro3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdAltro3.Location = new System.Drawing.Point(530, 36);
            this.rdAltro3.Name = "rdAltro3";
            this.rdAltro3.Size = new System.Drawing.Size(62, 19);
            this.rdAltro3.TabIndex = 50;
            this.rdAltro3.Text = "Altro3";
            this.rdAltro3.UseVisualStyleBackColor = true;
            this.rdAltro3.CheckedChanged += new System.EventHandler(this.OnSingleMeterCheckedChanged);
            // 
            // rdAltro2
            // 
            this.rdAltro2.AutoSize = true;
            this.rdAltro2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdAltro2.Location = new System.Drawing.Point(318, 34);
            this.rdAltro2.Name = "rdAltro2";
            this.rdAltro2.Size = new System.Drawing.Size(62, 19);
            this.rdAltro2.TabIndex = 49;
            this.rdAltro2.Text = "Altro2";
            this.rdAltro2.UseVisualStyleBackColor = true;
            this.rdAltro2.CheckedChanged += new System.EventHandler(this.OnSingleMeterCheckedChanged);
            // 
            // rdAltro1
            // 
            this.rdAltro1.AutoSize = true;
            this.rdAltro1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdAltro1.Location = new System.Drawing.Point(6, 34);
            this.rdAltro1.Name = "rdAltro1";
            this.rdAltro1.Size = new System.Drawing.Size(62, 19);
            this.rdAltro1.TabIndex = 48;
            this.rdAltro1.Text = "Altro1";
            this.rdAltro1.UseVisualStyleBackColor = true;
            this.rdAltro1.CheckedChanged += new System.EventHandler(this.OnSingleMeterCheckedChanged);
            // 
            // picBoxMyStarPlusInfo
            // 
            this.picBoxMyStarPlusInfo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picBoxMyStarPlusInfo.Image = global::ScaricoDatiFenvoLin.Properties.Resources.Help_icon;
            this.picBoxMyStarPlusInfo.Location = new System.Drawing.Point(586, 140);
            this.picBoxMyStarPlusInfo.Name = "picBoxMyStarPlusInfo";
            this.picBoxMyStarPlusInfo.Size = new System.Drawing.Size(15, 15);
            this.picBoxMyStarPlusInfo.TabIndex = 47;
            this.picBoxMyStarPlusInfo.TabStop = false;
            this.picBoxMyStarPlusInfo.Click += new System.EventHandler(this.picBoxMyStarPlusInfo_Click);
            // 
            // rdAltro
            // 
            this.rdAltro.AutoSize = true;
            this.rdAltro.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdAltro.Location = new System.Drawing.Point(530, 9);
            this.rdAltro.Name = "rdAltro";
            this.rdAltro.Size = new System.Drawing.Size(54, 19);
            this.rdAltro.TabIndex = 44;
            this.rdAltro.Text = "Altro";
            this.rdAltro.UseVisualStyleBackColor = true;
            this.rdAltro.CheckedChanged += new System.EventHandler(this.OnSingleMeterCheckedChanged);
            // 
            // rdMultiMeter
            // 
            this.rdMultiMeter.AutoSize = true;
            this.rdMultiMeter.Checked = true;
            this.rdMultiMeter.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdMultiMeter.Location = new System.Drawing.Point(318, 9);
            this.rdMultiMeter.Name = "rdMultiMeter";
            this.rdMultiMeter.Size = new System.Drawing.Size(174, 19);
            this.rdMultiMeter.TabIndex = 1;
            this.rdMultiMeter.TabStop = true;
            this.rdMultiMeter.Text = "Tutti gli altri glucometri";
            this.rdMultiMeter.UseVisualStyleBackColor = true;
            this.rdMultiMeter.CheckedChanged += new System.EventHandler(this.OnSingleMeterCheckedChanged);
            // 
            // rdSingleMeter
            // 
            this.rdSingleMeter.AutoSize = true;
            this.rdSingleMeter.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdSingleMeter.Location = new System.Drawing.Point(6, 9);
            this.rdSingleMeter.Name = "rdSingleMeter";
            this.rdSingleMeter.Size = new System.Drawing.Size(142, 19);
            this.rdSingleMeter.TabIndex = 0;
            this.rdSingleMeter.Text = "Strumento singolo";
            this.rdSingleMeter.UseVisualStyleBackColor = true;
            this.rdSingleMeter.CheckedChanged += new System.EventHandler(this.OnSingleMeterCheckedChanged);
            // 
            // picBoxPlus
            // 
            this.picBoxPlus.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picBoxPlus.Image = global::ScaricoDatiFenvoLin.Properties.Resources.sanofi_mystar_plus;
            this.picBoxPlus.Location = new System.Drawing.Point(0, 36);
            this.picBoxPlus.Name = "picBoxPlus";
            this.picBoxPlus.Size = new System.Drawing.Size(605, 125);
            this.picBoxPlus.TabIndex = 45;
            this.picBoxPlus.TabStop = false;
            // 
            // LabMultiMarca
            // 
            this.LabMultiMarca.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.LabMultiMarca.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabMultiMarca.Location = new System.Drawing.Point(0, 36);
            this.LabMultiMarca.Name = "LabMultiMarca";
            this.LabMultiMarca.Size = new System.Drawing.Size(605, 125);
            this.LabMultiMarca.TabIndex = 43;
            this.LabMultiMarca.Text = "Testo variabile multimarca";
            this.LabMultiMarca.Visible = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox2.Image = global::ScaricoDatiFenvoLin.Properties.Resources.Sanofi;
            this.pictureBox2.Location = new System.Drawing.Point(0, 36);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(605, 125);
            this.pictureBox2.TabIndex = 44;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Visible = false;
            // 
            // LabMultiMarcaNoScelta
            // 
            this.LabMultiMarcaNoScelta.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.LabMultiMarcaNoScelta.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabMultiMarcaNoScelta.Location = new System.Drawing.Point(588, 324);
            this.LabMultiMarcaNoScelta.Name = "LabMultiMarcaNoScelta";
            this.LabMultiMarcaNoScelta.Size = new System.Drawing.Size(605, 125);
            this.LabMultiMarcaNoScelta.TabIndex = 75;
            this.LabMultiMarcaNoScelta.Text = "LabMultiMarcaNoScelta";
            this.LabMultiMarcaNoScelta.Visible = false;
            // 
            // btChiudi
            // 
            this.btChiudi.Location = new System.Drawing.Point(425, 544);
            this.btChiudi.Name = "btChiudi";
            this.btChiudi.Size = new System.Drawing.Size(86, 30);
            this.btChiudi.TabIndex = 64;
            this.btChiudi.Text = "Uscita";
            this.btChiudi.UseVisualStyleBackColor = true;
            this.btChiudi.Click += new System.EventHandler(this.btChiudi_Click);
            // 
            // bAzzera
            // 
            this.bAzzera.Location = new System.Drawing.Point(298, 544);
            this.bAzzera.Name = "bAzzera";
            this.bAzzera.Size = new System.Drawing.Size(86, 30);
            this.bAzzera.TabIndex = 63;
            this.bAzzera.Text = "Azzera Meter";
            this.bAzzera.UseVisualStyleBackColor = true;
            // 
            // bScarica
            // 
            this.bScarica.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bScarica.Location = new System.Drawing.Point(548, 544);
            this.bScarica.Name = "bScarica";
            this.bScarica.Size = new System.Drawing.Size(110, 30);
            this.bScarica.TabIndex = 62;
            this.bScarica.Text = "Scarica Meter";
            this.bScarica.UseVisualStyleBackColor = true;
            this.bScarica.Click += new System.EventHandler(this.bScarica_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(50, 133);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(242, 17);
            this.label11.TabIndex = 65;
            this.label11.Text = "Selezionare la marca dello strumento";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(50, 353);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(83, 13);
            this.label9.TabIndex = 66;
            this.label9.Text = "Stato operazioni";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(50, 390);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(101, 13);
            this.label10.TabIndex = 67;
            this.label10.Text = "Log delle operazioni";
            // 
            // labelGtwHidPowerOff
            // 
            this.labelGtwHidPowerOff.AutoSize = true;
            this.labelGtwHidPowerOff.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelGtwHidPowerOff.Location = new System.Drawing.Point(585, 12);
            this.labelGtwHidPowerOff.Name = "labelGtwHidPowerOff";
            this.labelGtwHidPowerOff.Size = new System.Drawing.Size(52, 17);
            this.labelGtwHidPowerOff.TabIndex = 70;
            this.labelGtwHidPowerOff.Text = "Spegni";
            // 
            // picBoxGtwHid
            // 
            this.picBoxGtwHid.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picBoxGtwHid.Image = global::ScaricoDatiFenvoLin.Properties.Resources.power;
            this.picBoxGtwHid.Location = new System.Drawing.Point(640, 10);
            this.picBoxGtwHid.Name = "picBoxGtwHid";
            this.picBoxGtwHid.Size = new System.Drawing.Size(24, 24);
            this.picBoxGtwHid.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picBoxGtwHid.TabIndex = 69;
            this.picBoxGtwHid.TabStop = false;
            this.picBoxGtwHid.Click += new System.EventHandler(this.picBoxGtwHid_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::ScaricoDatiFenvoLin.Properties.Resources.fenvolin;
            this.pictureBox1.Location = new System.Drawing.Point(250, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(192, 102);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 68;
            this.pictureBox1.TabStop = false;
            // 
            // picBoxLogoGM
            // 
            this.picBoxLogoGM.Cursor = System.Windows.Forms.Cursors.Default;
            this.picBoxLogoGM.Image = ((System.Drawing.Image)(resources.GetObject("picBoxLogoGM.Image")));
            this.picBoxLogoGM.Location = new System.Drawing.Point(27, 12);
            this.picBoxLogoGM.Name = "picBoxLogoGM";
            this.picBoxLogoGM.Size = new System.Drawing.Size(100, 24);
            this.picBoxLogoGM.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picBoxLogoGM.TabIndex = 71;
            this.picBoxLogoGM.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(22, 128);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(25, 25);
            this.label1.TabIndex = 72;
            this.label1.Text = "1";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(50, 327);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(155, 17);
            this.label7.TabIndex = 73;
            this.label7.Text = "Eseguire Scarico Meter";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(22, 320);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(25, 25);
            this.label2.TabIndex = 74;
            this.label2.Text = "2";
            // 
            // lblVersioneFenvoLin
            // 
            this.lblVersioneFenvoLin.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVersioneFenvoLin.Location = new System.Drawing.Point(247, 92);
            this.lblVersioneFenvoLin.Name = "lblVersioneFenvoLin";
            this.lblVersioneFenvoLin.Size = new System.Drawing.Size(195, 16);
            this.lblVersioneFenvoLin.TabIndex = 76;
            this.lblVersioneFenvoLin.Text = "-";
            this.lblVersioneFenvoLin.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // MainScaricoGM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(704, 587);
            this.Controls.Add(this.lblVersioneFenvoLin);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.picBoxLogoGM);
            this.Controls.Add(this.labelGtwHidPowerOff);
            this.Controls.Add(this.picBoxGtwHid);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.btChiudi);
            this.Controls.Add(this.bAzzera);
            this.Controls.Add(this.bScarica);
            this.Controls.Add(this.gbMultiScelta);
            this.Controls.Add(this.cmbMarca);
            this.Controls.Add(this._listBoxScarico);
            this.Controls.Add(this._progressBarScarico);
            this.Controls.Add(this.LabMultiMarcaNoScelta);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainScaricoGM";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Scarico dati FenvoLin";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainScaricoGM_FormClosed);
            this.Load += new System.EventHandler(this.MainScaricoGM_Load);
            this.gbMultiScelta.ResumeLayout(false);
            this.gbMultiScelta.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxMyStarPlusInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxPlus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxGtwHid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxLogoGM)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.HelpProvider helpProviderEtHome;
        /// <summary>
        /// Its range stays at the default 0 to 100, which the values passed to OnDownloadStatus
        /// must respect.
        /// </summary>
        private System.Windows.Forms.ProgressBar _progressBarScarico;
        private System.Windows.Forms.ListBox _listBoxScarico;
        /// <summary>
        /// Holds the names added in Load; its Text drives every manufacturer test in the handlers.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbMarca;
        /// <summary>
        /// Holds the six radio buttons that pick the meter family for manufacturers with several
        /// families.
        /// </summary>
        private System.Windows.Forms.GroupBox gbMultiScelta;
        private System.Windows.Forms.PictureBox picBoxMyStarPlusInfo;
        /// <summary>
        /// rdAltro and rdAltro1 to rdAltro3 are extra choices that setTestiComboMultiscelta shows
        /// only for some manufacturers.
        /// </summary>
        private System.Windows.Forms.RadioButton rdAltro;
        private System.Windows.Forms.RadioButton rdMultiMeter;
        private System.Windows.Forms.RadioButton rdSingleMeter;
        private System.Windows.Forms.PictureBox picBoxPlus;
        private System.Windows.Forms.Label LabMultiMarca;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Button btChiudi;
        private System.Windows.Forms.Button bAzzera;
        private System.Windows.Forms.Button bScarica;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label labelGtwHidPowerOff;
        private System.Windows.Forms.PictureBox picBoxGtwHid;
        private System.Windows.Forms.PictureBox picBoxLogoGM;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Placed at (53,160) at runtime, both for manufacturers without a sub-choice and for the
        /// prompt shown when nothing is selected.
        /// </summary>
        private System.Windows.Forms.Label LabMultiMarcaNoScelta;
        private System.Windows.Forms.Label lblVersioneFenvoLin;
        private System.Windows.Forms.RadioButton rdAltro2;
        private System.Windows.Forms.RadioButton rdAltro1;
        /// <summary>
        /// The last extra choice, shown and sent as its own argument only for MANUF_PICSOL.
        /// </summary>
        private System.Windows.Forms.RadioButton rdAltro3;

        #endregion
    }
}
