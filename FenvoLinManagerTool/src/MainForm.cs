/*
 * Drives a device over HID and through its removable drive from one Windows Forms window. Load
 * shows a connection dialog, and Shown then runs the update at once. The update polls for the
 * device and compares its firmware with this tool's own version, and the drive's download software
 * with a copy in the user's documents folder. It writes what is needed to the drive with the
 * expected volume label, reboots and waits for the device, enables a fixed meter list and exits.
 * Every device command searches first through RicercaStrumentoGtwHid, which creates the one static
 * device object on first use. Everything runs on the UI thread, with Thread.Sleep and
 * Application.DoEvents.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Security;
using System.Security.Principal;
using System.Diagnostics;
using System.Threading;

namespace FenvoLinManagerTool
{
    public class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Sets up the update-only layout: the main, test and admin menus are hidden, the HID
        /// choice is unchecked and hidden, the window and list box are shrunk, and the tool version
        /// is added to the group box and button text.
        /// </summary>
        public MainForm()
        {
            // Every statement after this one moves or resizes controls created here by relative
            // amounts (+= and -=), so it must run first. The worked numbers in the comments below
            // start from the designer's values.
            InitializeComponent();
            // buttonUpgrFW starts disabled in the designer, and this enables both update buttons.
            EnaDisaButton(true);

            // The admin menu, the update group and the generic-update button start hidden. The
            // group is shown again a few statements down. Admin and the generic button become
            // visible only after a successful password check in
            // autenticazioneToolStripMenuItem_Click.
            adminToolStripMenuItem.Visible = false;
            groupBoxAggiorna.Visible = false;
            btnGenericUpdate.Visible = false;

            // TopMost keeps this window above windows that are not topmost. This holds through the
            // long blocking waits of the update, when the window can only repaint through
            // DoEvents.
            TopMost = true;

            // The resource title replaces the designer's window text. Nothing later in this form
            // changes it, so it stays for the whole session.
            this.Text = Properties.Resources.AGGIORNA_GM_TITOLO;
            // The window shrinks by 150 in width and 180 in height, the same amounts as the list
            // box below, so the list keeps its margins.
            this.Width -= 150;
            this.Height -= 180;
            // The logo moves left by the same 150 the window lost, so its designer X of 657
            // becomes 507 and it keeps the same distance from the right edge.
            picBoxLogoGM.Left -= 150;
            // With HID unchecked, the mass-storage button, which the designer sets as checked, is
            // the selected one. AggiornaFenvoLin reads only radioBtnHid.Checked to choose between
            // the HID image transfer and the drive-based update.
            radioBtnHid.Checked = false;
            // The update button is hidden here, yet its position, font and text are still adjusted
            // further down. The update itself is started by the Shown handler.
            buttonUpgrFW.Visible = false;
            // The panel grows from 118 to 128 high, and the list box is moved down 10 a little
            // further on, from Y 126 to Y 136. The list therefore still starts below the taller
            // panel.
            panelAdmin.Height += 10;
            // Height and width shrink by the same amounts as the window, so the list goes from the
            // designer's 789 by 436 to 639 by 256.
            _listBoxInfo.Height -= 180;
            _listBoxInfo.Width -= 150;
            _listBoxInfo.Location = new Point(_listBoxInfo.Location.X, _listBoxInfo.Location.Y + 10);

            // The version is shown as "Major.Minor.Build", e.g. 1.3.5; the revision part is left
            // out.
            System.Version v = Assembly.GetExecutingAssembly().GetName().Version;
            string version = string.Format("{0}.{1}.{2}", v.Major, v.Minor, v.Build);

            groupBoxAggiorna.Visible = true;
            groupBoxAggiorna.Text += Properties.Resources.VERSIONE + version;
            groupBoxAggiorna.Text += " - SYMENIX";
            groupBoxAggiorna.Text += " - ALL";
            // From the designer's 535 by 80 at (16, 25), the group becomes 535 by 95 at (101, 25).
            groupBoxAggiorna.Height += 15;
            groupBoxAggiorna.Left += 85;
            radioBtnHid.Visible = false;
            radioBtnMassStorage.Visible = false;

            // The button moves 162 left and 95 down inside the group box, from the designer's
            // (375, 20) to (213, 115). AutoSize then lets the longer bold text, with the version
            // appended, set its width.
            buttonUpgrFW.Left -= 162;
            buttonUpgrFW.Top += 95;
            buttonUpgrFW.AutoSize = true;
            buttonUpgrFW.Font = new Font(buttonUpgrFW.Font, FontStyle.Bold);
            buttonUpgrFW.Text += Properties.Resources.VERSIONE + version;

            // The image grows from 62 to 78 high and is placed at a fixed point instead of being
            // shifted, so the designer's (196, 11) is replaced.
            pictureBoxFenvoLin.Height += 16;
            pictureBoxFenvoLin.Location = new Point(140, 12);

            // Together with Admin above, this leaves About as the only visible top-level menu. The
            // authentication command also sits inside this hidden Menu item, alongside every other
            // device command.
            MenuToolStripMenuItem.Visible = false;
            logToolStripMenuItem.Visible = false;
            testScaricoToolStripMenuItem.Visible = false;
            // The panel holds the menu strip, the generic button and the group box, so it has to
            // stay visible for the group's caption to appear.
            panelAdmin.Visible = true;
            btnGenericUpdate.Visible = false;
        }

        /// <summary>
        /// The positions of the fields in a meter entry "id|enabled|description": MeterId 0,
        /// EnabledId 1, DescrId 2. MaxFwInfoFieldId is 3, the field count. The values are used
        /// directly as array indexes.
        /// </summary>
        public enum FwInfoFieldId : byte { MeterId = 0, EnabledId = 1, DescrId, MaxFwInfoFieldId };

        /// <summary>
        /// Variabile del FORM dove ho il riferimento al device FenvoLin
        /// </summary>
        private static FenvoLin m_selectedDevice;

        /// <summary>
        /// The error text shown to the user. The helpers overwrite it, while the command handlers
        /// copy the device's message in only when it is still null or empty. Nothing in this form
        /// resets it between commands.
        /// </summary>
        private string LastError;

        private void buttonUpgrFW_Click(object sender, EventArgs e)
        {
            AggiornaFenvoLin();
        }


        /// <summary>
        /// Copies every file from sourceDirName into destDirName, overwriting files with the same
        /// name, and recurses into subfolders when copySubDirs is true. The destination is created
        /// if needed. Files already there under other names are left alone, so nothing is ever
        /// removed from the destination.
        /// </summary>
        private static void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            // Get the subdirectories for the specified directory.
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);
            // For a missing source, GetDirectories throws DirectoryNotFoundException before the
            // Exists test below is reached, so callers see that exception type either way. The
            // list of subfolders is taken before any copying starts.
            DirectoryInfo[] dirs = dir.GetDirectories();

            if (!dir.Exists)
            {
                throw new DirectoryNotFoundException(
                    "Source directory does not exist or could not be found: "
                    + sourceDirName);
            }

            // If the destination directory doesn't exist, create it. 
            if (!Directory.Exists(destDirName))
            {
                // CreateDirectory also creates any missing parent folders, so E:\SDGMMED\ is
                // created in one step on a drive that never had it.
                Directory.CreateDirectory(destDirName);
            }

            // Get the files in the directory and copy them to the new location.
            FileInfo[] files = dir.GetFiles();
            // Files are copied one at a time. An exception on one file ends the whole copy, so
            // files copied before it stay replaced and later ones are left as they were.
            foreach (FileInfo file in files)
            {
                string temppath = Path.Combine(destDirName, file.Name);
                file.CopyTo(temppath, true);
            }

            // If copying subdirectories, copy them and their contents to new location. 
            if (copySubDirs)
            {
                // Each recursive call passes the same flag on, so the whole tree below the source
                // is mirrored. For example, SDGMMED\a\b.x in the source folder lands at
                // E:\SDGMMED\a\b.x.
                foreach (DirectoryInfo subdir in dirs)
                {
                    string temppath = Path.Combine(destDirName, subdir.Name);
                    DirectoryCopy(subdir.FullName, temppath, copySubDirs);
                }
            }
        }

        /// <summary>
        /// Runs the full update, started from Shown, from the update button and from the menu. It
        /// first finds the device over HID, waiting up to about a minute. It then either sends the
        /// firmware over HID or, on the mass-storage path, writes firmware and software to the
        /// FENVOLIN drive, reboots the device, enables the meters and closes the application.
        /// </summary>
        private void AggiornaFenvoLin()
        {
            // Per prima cosa cerco il device FenvoLin
            int retval = 0;
            // outstr ends up holding the text listed after the HID branch, or the last status line
            // built on the mass-storage path.
            string outstr = "";
            bool FoundDevice = false;
            // STD is only a starting value. GetFwInfo overwrites hw_type on every pass of the
            // polling loop, so the value used later is the one from the last pass.
            byte hw_type = (byte)FenvoLin.HARDWARE_TYPE_ID.STD_TYPE;

            string[] meters = null;

            // Il software è in attesa, ora posso lavorare
            try
            {

                // Each run starts with a cleared list, so only the current run's messages stay
                // visible.
                _listBoxInfo.Items.Clear();

                // The buttons are disabled before the first DoEvents, so they cannot start a
                // second run while the polling pumps messages. The menu items are not affected by
                // this call.
                EnaDisaButton(false);


                // outstr is still the empty string here, not null, so this adds a blank first line
                // to the cleared list.
                if (outstr != null)
                    _listBoxInfo.Items.Add(outstr);

                _listBoxInfo.Items.Add(Properties.Resources.CONNESSIONE_GM_INCORSO);
                int TimeoutCounter = 60000;
                string fwinfostr = "";
                // Each failed attempt sleeps 1 s and takes 1000 from 60000, so there are at most
                // 60 attempts before giving up. That is about a minute plus the time each call
                // takes.
                do
                {
                    // The bar cycles 0, 10 … 90 and back to 0 as a sign of activity; it never
                    // reaches 100 here.
                    if (_progressBarScarico.Value < 90)
                        _progressBarScarico.Value += 10;
                    else
                        _progressBarScarico.Value = 0;

                    // This loop runs on the UI thread. DoEvents lets the list box and bar repaint
                    // between the blocking sleeps, and it also dispatches any pending clicks.
                    Application.DoEvents();
                    // ShowMessages is false so that each failed attempt stays silent; the code
                    // after the loop reports the final outcome. GetFwInfo does call
                    // EnaDisaButton(true) whenever the search returns below zero, even while this
                    // loop is still running.
                    retval = GetFwInfo(out fwinfostr, out meters, out hw_type, false);
                    // Apart from the boot state, zero (no answer) and negative results (errors)
                    // are treated alike: each counts as one failed attempt and is retried after a
                    // pause.
                    if (retval <= 0)
                    {
                        //Controllo se non è lo stato di boot, provo per un minuto
                        if (retval == Symenix.DownloadDataGtw.DownloadDataGtw.DEVICE_STATUS_BOOT)
                        {
                            // A device in boot state counts as found. Turning the result into 1
                            // makes the checks after the loop treat it as success.
                            retval = 1;
                            FoundDevice = true;
                            break;
                        }
                        else
                        {
                            // Thread.Sleep blocks the UI thread for the whole second. The window
                            // repaints only when the DoEvents call at the top of the next pass
                            // runs.
                            Thread.Sleep(1000);

                            TimeoutCounter -= 1000;
                            // After the 60th failed attempt the counter reaches 0 (60000 minus 60
                            // times 1000), and the loop ends with FoundDevice still false.
                            if (TimeoutCounter > 0)
                                continue;
                            else
                                break;
                        }
                    }
                    else
                    {
                        FoundDevice = true;
                        break;
                    }
                } while (retval <= 0);

                // FoundDevice can be false here only when the minute ran out. retval then holds
                // the last attempt's result, which picks between the error box and the not-found
                // warning.
                if (!FoundDevice)
                {
                    // After the loop, a negative retval is an error from the search or from the
                    // firmware query. 0 means nothing answered within the minute.
                    if (retval < 0)
                    {
                        // GetFwInfo has normally set LastError already, from the search or from
                        // the gateway. The device object's own message is used only when that left
                        // LastError empty.
                        if (string.IsNullOrEmpty(LastError))
                            LastError = m_selectedDevice.LastError;

                        MessageBox.Show(this, LastError, Properties.Resources.ERRORE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        _listBoxInfo.Items.Add(LastError);

                    }
                    else
                    {
                        // A zero result, meaning nothing answered for the whole minute, is shown
                        // as a warning under the update title rather than as an error.
                        MessageBox.Show(this, Properties.Resources.FENVOLIN_NONTROVATO, Properties.Resources.AGGIORNA_GM_TITOLO, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        _listBoxInfo.Items.Add(Properties.Resources.FENVOLIN_NONTROVATO);
                    }
                    // The buttons are re-enabled before returning so that the user can start
                    // another run.
                    EnaDisaButton(true);
                    return;
                }
                else
                {
                    // The constructor unchecks and hides radioBtnHid, so with the shown UI the
                    // mass-storage branch below is the one taken.
                    if (radioBtnHid.Checked == true)
                    {
                        byte[] FileBuff = null;
                        // Image choice for HID: STD gets aggiornaFW_tar, OPI throws, and PRO,
                        // OPI32 or any other code gets aggiornaFWpro_tar.
                        if (hw_type == (byte)FenvoLin.HARDWARE_TYPE_ID.STD_TYPE)
                            FileBuff = Properties.Resources.aggiornaFW_tar;
                        else
                        {
                            if (hw_type == (byte)FenvoLin.HARDWARE_TYPE_ID.OPI_TYPE)
                            {
                                // OPI hardware has no HID image here. The exception is reported by
                                // the catch at the end of this method.
                                throw new NotSupportedException();
                            }

                            FileBuff = Properties.Resources.aggiornaFWpro_tar;
                        }

                        // The power warning is listed before the transfer because UpgradeGtwHidFW
                        // blocks until the whole image has been sent.
                        _listBoxInfo.Items.Add(Properties.Resources.NON_SCOLLEGARE_ALIMENTAZIONE);

                        // The whole image goes over HID in one call. UpgradeGtwHidFW copies the
                        // device's error into LastError when the result is zero or below.
                        retval = UpgradeGtwHidFW(FileBuff);
                        // Zero and negative results both count as failure. In that case LastError
                        // holds the device's text, which is appended to the failure message.
                        if (retval <= 0)
                        {
                            outstr = Properties.Resources.AGGIORNAMENTO_FW_FALLITO + " " + LastError;
                            MessageBox.Show(this, outstr, Properties.Resources.ERRORE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            outstr = Properties.Resources.FW_AGGIORNATO;
                            MessageBox.Show(this, outstr, Properties.Resources.AGGIORNA_GM_TITOLO, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }

                    }
                    else
                    {
                        // From here on this flag means "FENVOLIN drive found"; the device was
                        // already found over HID above.
                        FoundDevice = false;
                        // GetDrives lists every drive on the machine. The filter below keeps only
                        // ready removable drives before it reads any label.
                        foreach (DriveInfo drive in DriveInfo.GetDrives())
                        {
                            string sPath;

                            // && stops at IsReady, so VolumeLabel is read only from drives that
                            // are ready.
                            if (drive.IsReady && drive.DriveType == DriveType.Removable)
                            {
                                // drive.Name is a root such as "E:\". The first two characters
                                // give "E:" and the backslash is added back, so files land in the
                                // drive root, e.g. "E:\aggiornaFW.tar.gz".
                                if (drive.Name.Length > 2)
                                    sPath = drive.Name.Substring(0, 2);
                                else
                                    sPath = drive.Name;

                                if (!sPath.EndsWith("\\")) sPath += "\\";


                                // The device's disk is recognised only by this exact,
                                // case-sensitive volume label. The first ready removable drive
                                // that carries it is used, and this method ends inside the branch.
                                if (drive.VolumeLabel == "FENVOLIN")
                                {
                                    FoundDevice = true;

                                    // String.Format with no arguments returns the resource text
                                    // unchanged. A resource text containing a brace placeholder
                                    // such as {0} would instead throw FormatException into the
                                    // catch at the end.
                                    outstr = String.Format(Properties.Resources.NON_SCOLLEGARE_ALIMENTAZIONE);
                                    _listBoxInfo.Items.Add(outstr);
                                    // DoEvents lets the warning paint before the version checks
                                    // and the blocking file writes start.
                                    Application.DoEvents();

                                    // Firmware is decided and written first and software is copied
                                    // second. The reboot in WaitRestart comes after both, so the
                                    // device restarts with both already on the drive.
                                    bool copy_fw = CheckFwVersion(fwinfostr);
                                    // fwinfostr comes from the last GetFwInfo pass of the polling
                                    // loop, including the boot-state pass. For a string with fewer
                                    // than three fields, CheckFwVersion calls Application.Exit and
                                    // returns false, and the steps below still run.
                                    if (copy_fw)
                                    {
                                        outstr = String.Format(Properties.Resources.TRASFERIMENTO_DATI_INCORSO);
                                        _listBoxInfo.Items.Add(outstr);
                                        Application.DoEvents();
                                        // The archive name depends on hw_type. WaitRestart deletes
                                        // files using the same mapping, so a new hardware type or
                                        // file name must be added in both places. OPI_TYPE32 and
                                        // any type other than STD or OPI get the pro archive.
                                        if (hw_type == (byte)FenvoLin.HARDWARE_TYPE_ID.STD_TYPE)
                                            File.WriteAllBytes(sPath + "aggiornaFW.tar.gz", Properties.Resources.aggiornaFW_tar);
                                        else
                                            if (hw_type == (byte)FenvoLin.HARDWARE_TYPE_ID.OPI_TYPE)
                                            {
                                                // File.WriteAllBytes creates the file or overwrites
                                                // one of the same name, so an archive left on the
                                                // drive by an earlier run is replaced.
                                                File.WriteAllBytes(sPath + "aggiornaFWopi.tar.gz", Properties.Resources.aggiornaFWopi_tar);
                                            }
                                            else
                                                File.WriteAllBytes(sPath + "aggiornaFWpro.tar.gz", Properties.Resources.aggiornaFWpro_tar);
                                    }

                                    // The trailing backslash is required, because CheckSwVersion
                                    // and the copies below append file names with no separator.
                                    string SourceFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\AggiornaFenvoLin\\";
                                    // When the source executable is missing or has another
                                    // CompanyName, CheckSwVersion shows its own warning, calls
                                    // Application.Exit and returns false. Only the software copy
                                    // is then skipped here.
                                    bool copy_sw = CheckSwVersion(sPath, SourceFolder);
                                    if (copy_sw)
                                    {
                                        outstr = String.Format(Properties.Resources.AGGIORNAMENTO_SW);
                                        _listBoxInfo.Items.Add(outstr);
                                        Application.DoEvents();

                                        // The executable and its four libraries are overwritten in
                                        // place. A missing source file throws
                                        // FileNotFoundException into the catch below, and any
                                        // files copied before it stay replaced.
                                        File.Copy(SourceFolder + "ScaricoDatiFenvoLin.exe", sPath + "ScaricoDatiFenvoLin.exe", true);
                                        // Only the executable's version is compared in
                                        // CheckSwVersion. These libraries are copied along with it
                                        // whenever that check says so, whatever their own versions
                                        // are.
                                        System.IO.File.Copy(SourceFolder + "DownloadDataGtw.dll", sPath + "DownloadDataGtw.dll", true);
                                        System.IO.File.Copy(SourceFolder + "SanDrvMetGM32.dll", sPath + "SanDrvMetGM32.dll", true);
                                        System.IO.File.Copy(SourceFolder + "DatiComuni.dll", sPath + "DatiComuni.dll", true);
                                        System.IO.File.Copy(SourceFolder + "Utilita.dll", sPath + "Utilita.dll", true);

                                        //aggiorno la cartella dei metadata
                                        DirectoryCopy(SourceFolder + "SDGMMED\\", sPath + "SDGMMED\\", true);

                                        // This line is listed only after every file and the
                                        // metadata folder have been copied. An exception partway
                                        // through jumps to the catch instead.
                                        outstr = String.Format(Properties.Resources.AGGIORNAMENTO_SW_COMPLETATO);
                                        _listBoxInfo.Items.Add(outstr);
                                        Application.DoEvents();
                                    }

                                    // When copy_fw is false there is no reboot and no wait. The
                                    // run goes straight to the meter configuration, with the
                                    // device still running its current firmware.
                                    if (copy_fw)
                                    {
                                        outstr = String.Format(Properties.Resources.TRASFERIMENTO_DATI_COMPLETATO);
                                        _listBoxInfo.Items.Add(outstr);
                                        Application.DoEvents();
                                        outstr = String.Format(Properties.Resources.AGGIORNAMENTO_FW);
                                        _listBoxInfo.Items.Add(outstr);
                                        Application.DoEvents();
                                        outstr = String.Format(Properties.Resources.RIAVVIO_FENVOLIN);
                                        _listBoxInfo.Items.Add(outstr);

                                        Application.DoEvents();
                                        // WaitRestart shows its own message and calls
                                        // Application.Exit on timeout, so a false result only
                                        // needs a return here.
                                        if (!WaitRestart(out meters))
                                            return;

                                        outstr = String.Format(Properties.Resources.AGGIORNAMENTO_FW_COMPLETATO);
                                        _listBoxInfo.Items.Add(outstr);
                                        // Setting TopIndex to the last index scrolls the list so
                                        // that the newest line is visible.
                                        _listBoxInfo.TopIndex = _listBoxInfo.Items.Count - 1;
                                        Application.DoEvents();
                                    }

                                    outstr = String.Format(Properties.Resources.CONFIGURAZIONE_GM_INCORSO);
                                    _listBoxInfo.Items.Add(outstr);
                                    Application.DoEvents();

                                    //abilito gli strumenti gestiti
                                    int[] MeterId_array = { 3, 20, 30, 70, 80, 81, 82, 85, 90, 91, 41, 42, 43, 44, 45, 100, 101, 61, 62, 60, 110, 132, 131, 130, 133, 134, 136, 135, 140, 137, 160, 170, 171, 200, 138, 150, 151, 152, 153, 172, 173, 176, 178, 177, 179 };
                                    // EnableDisableMeterMulti makes one SetMeterEnabledState call
                                    // per id, and each call repeats the device search. The 45 ids
                                    // here, plus the closing call, give 46 searches and 46 gateway
                                    // calls. ShowInfo is false, so failures show only what
                                    // SetMeterEnabledState reports itself. The completion line
                                    // below follows whatever the outcome was.
                                    EnableDisableMeterMulti(MeterId_array, true, false);

                                    outstr = String.Format(Properties.Resources.CONFIGURAZIONE_GM_COMPLETATA);
                                    _listBoxInfo.Items.Add(outstr);
                                    Application.DoEvents();
                                    // The completion text is asked as a yes/no question. Yes
                                    // powers the device off before the tool exits; No exits
                                    // straight away.
                                    outstr = Properties.Resources.AGGIORNAMENTO_TERMINATO;

                                    // Either answer ends the tool. Application.Exit closes the
                                    // forms and returns, so the return after it is what stops this
                                    // method.
                                    if (MessageBox.Show(this, outstr, Properties.Resources.AGGIORNA_GM_TITOLO, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                                    {
                                        m_selectedDevice.myDwnDataGtw.GtwHidPowerOff();
                                        // The one-second pause sits between the power-off command
                                        // and the Application.Exit that follows.
                                        Thread.Sleep(1000);
                                    }
                                    Application.Exit();
                                    return;
                                }
                            }
                        }
                    }
                    // This is reached after the HID branch, or when no removable drive carried the
                    // label. The mass-storage success path exits the application before this
                    // point.
                    if (FoundDevice == false)
                    {
                        // After the HID branch FoundDevice still holds true from the polling loop,
                        // so this warning appears only when no ready removable drive had the
                        // label.
                        outstr = String.Format(Properties.Resources.FENVOLIN_NONTROVATO);
                        MessageBox.Show(this, outstr, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        _progressBarScarico.Value = 0;

                    }
                }

                // This adds whatever outstr last held, so after the HID branch the result message
                // appears in the list as well as in the message box.
                _listBoxInfo.Items.Add(outstr);
                // Ripristino i bottoni
                EnaDisaButton(true);

            }
            catch (Exception ex)
            {
                // Every exception in this method ends here, including the one for OPI hardware and
                // parse failures in CheckFwVersion.
                MessageBox.Show(this, ex.Message, Properties.Resources.ERRORE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The bar is reset and both buttons are enabled so that another run can start.
                // Nothing else is undone, so files already written to the drive stay there.
                _progressBarScarico.Value = 0;
                EnaDisaButton(true);
            }

        }

        /// <summary>
        /// For each "id|enabled|description" entry in new_meters_cfg, disables the meter whose id
        /// has no entry in curr_meters_cfg. For example, new ["20|1|A", "41|1|B"] against current
        /// ["20|1|A"] disables 41 and sets CfgModified. CfgModified is only ever set to true, so
        /// the caller must start it at false. A line with fewer than two fields shows an error,
        /// calls Application.Exit and returns false. A non-numeric id makes int.Parse throw.
        /// </summary>
        bool DisableNewMeter(string[] curr_meters_cfg, string[] new_meters_cfg, ref bool CfgModified)
        {
            string outstr = "";

            //ciclo sui meters presenti sul FW
            // (esempio 20|1|Jazz DoseCoach  30|1|LifeScan OneTouch  40|0|Fora G31  41|1|Fora BLE)
            foreach (string x in new_meters_cfg)
            {
                string[] separators = new string[] { "|" };
                //Controllo se il meter non è presente nel ScaricoDatiFenvoLin.exe, in questo caso lo disabilito
                //procedo a disabilitare i nuovi strumenti presenti nel device, ma non presenti sulla macchina su cui lavoro (FenvoLin compatibility)
                string[] fields = x.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                // RemoveEmptyEntries drops blank fields, so "20||A" has two fields and passes.
                // "20" and the empty string have fewer than two and end the tool.
                if (fields.Length < 2)
                {
                    outstr = string.Format("Errore nella lettura della configurazione di FenvoLin"); ;
                    MessageBox.Show(this, outstr, Properties.Resources.AGGIORNA_GM_TITOLO, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Application.Exit();
                    return false;
                }
                // A non-numeric id, as in "x|1|A", makes int.Parse throw FormatException. This
                // method has no catch, so the exception goes to its caller.
                int MeterId = int.Parse(fields[0]);
                bool MeterIdFound = false;
                // Each new entry is looked up by a plain scan of all current entries, which stops
                // at the first matching id. With n new and m current entries that is up to n times
                // m splits.
                foreach (string y in curr_meters_cfg)
                {
                    // fields is reused for the current entry; the new entry's id was already read
                    // into MeterId.
                    fields = y.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                    if (fields.Length < 2)
                    {
                        outstr = string.Format("Errore nella lettura della configurazione di FenvoLin"); ;
                        MessageBox.Show(this, outstr, Properties.Resources.AGGIORNA_GM_TITOLO, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Application.Exit();
                        return false;
                    }
                    int meter = int.Parse(fields[0]);
                    if (MeterId == meter)
                    {
                        MeterIdFound = true;
                        break;
                    }
                }
                if (MeterIdFound == false)
                {
                    {
                        // Meters are disabled one at a time, and each call also runs a device
                        // search and the closing SetMeterEnabledState call inside
                        // EnableDisableMeter. ShowInfo is false, so EnableDisableMeter itself
                        // shows no boxes.
                        EnableDisableMeter(MeterId, false, false);
                        CfgModified = true;
                    }
                }

            }
            // true only means that every entry parsed. EnableDisableMeter returns nothing, so a
            // failed disable does not change this result.
            return true;
        }

        /// <summary>
        /// Reboots the device and waits in two phases: first for it to stop answering the search,
        /// then for its firmware to answer again. Returns true once the firmware reports its
        /// version, after listing that version and deleting the firmware archive from the drive. On
        /// either timeout it warns, powers the device off, calls Application.Exit and returns
        /// false. meters is set to an empty array first so it has a value on every exit path.
        /// </summary>
        private bool WaitRestart(out string[] meters)
        {
            string outstr = "";
            string fwinfostr = "";
            // hw_type is overwritten by each GetFwInfo call below. The final value picks both the
            // label printed and the archive name deleted.
            byte hw_type = (byte)FenvoLin.HARDWARE_TYPE_ID.STD_TYPE;
            //Restart del device
            meters = new string[0];
            // The reboot command goes out first, and both waits below are counted from it.
            m_selectedDevice.myDwnDataGtw.GtwHidReboot();

            // With this sleep and the one at the top of the loop, the first search runs about 2 s
            // after the reboot command.
            Thread.Sleep(1000);

            //ricerco il device
            //Attendo il riavvio del device (max 200 secondi)
            bool Restart = false;
            // This makes up to 200 polls, one second apart. A search result of 0 or below, meaning
            // not found or an error, is taken as the sign that the reboot has started.
            for (int i = 0; i < 200; i++)
            {
                Thread.Sleep(1000);
                // Each poll goes through RicercaStrumentoGtwHid, so an exception during the search
                // becomes -1 there. That result also counts here as the sign that the reboot has
                // begun.
                int retval = RicercaStrumentoGtwHid();
                if (retval <= 0)
                {
                    Restart = true;
                    break;
                }
            }//for
            // Restart stays false only if the device answered all 200 searches, which takes at
            // least 200 s plus the time of the searches themselves.
            if (Restart == false)
            {
                outstr = String.Format("Riavviare manualmente FenvoLin (spegnere/accendere) per aggiornare il FW");
                MessageBox.Show(this, outstr, Properties.Resources.ERRORE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                _progressBarScarico.Value = 0;
                m_selectedDevice.myDwnDataGtw.GtwHidPowerOff();
                Thread.Sleep(1000);
                Application.Exit();
                return false;
            }

            //Attendo l'avvio del device (max 90 secondi)
            bool Start = false;
            // The counter counts only the 100 ms sleeps, 900 of them. With the time each GetFwInfo
            // call takes, the real wait is longer than 90 s.
            int TimeoutCounter = 90000;

            //Animazione
            System.Windows.Forms.ProgressBarStyle oldPBStyle = _progressBarScarico.Style;
            // The previous style is saved just before this so it can be restored once the firmware
            // answers. In Marquee style the bar animates by itself and Value has no visible
            // effect.
            _progressBarScarico.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            _progressBarScarico.MarqueeAnimationSpeed = 30;
            while (!Start)
            {
                // DoEvents keeps the marquee moving and the window repainting between the short
                // sleeps.
                System.Windows.Forms.Application.DoEvents();

                Thread.Sleep(100);


                TimeoutCounter -= 100;
                // The timeout is checked before each query, so the last query runs with 100 ms
                // left on the counter.
                if (TimeoutCounter <= 0)
                {
                    outstr = String.Format("FenvoLin non si è riavviato, scollegare/collegare di nuovo il cavo di alimentazione e ritentare l'aggiornamento");
                    MessageBox.Show(this, outstr, Properties.Resources.AGGIORNA_GM_TITOLO, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    m_selectedDevice.myDwnDataGtw.GtwHidPowerOff();
                    Thread.Sleep(1000);
                    Application.Exit();
                    return false;
                }

                // ShowMessages is false, so a missing device or a search error stays silent and is
                // simply retried until the counter runs out.
                int retval = GetFwInfo(out fwinfostr, out meters, out hw_type, false);

                // Only a positive result ends the wait. The boot-state result is zero or below, so
                // a device still in boot keeps the loop running, and GetFwInfo lists its version
                // banner on every such poll.
                if (retval > 0)
                {
                    Start = true;

                    //Al termine dell'animazione
                    _progressBarScarico.Style = oldPBStyle;
                    _progressBarScarico.MarqueeAnimationSpeed = 0;
                    // Once the marquee has stopped, Value 100 shows a full bar as the sign of
                    // completion.
                    _progressBarScarico.Value = 100;

                    string hw_str = "";
                    // The same label switch appears in GetFwInfo, UpdateGeneric and DisplayFwInfo,
                    // so a new hardware type needs a case in all four places. An unknown code
                    // prints "???" with no leading space, for example "1.3.5???".
                    switch (hw_type)
                    {
                        case (byte)FenvoLin.HARDWARE_TYPE_ID.STD_TYPE:
                            hw_str = " ( STD )";
                            break;
                        case (byte)FenvoLin.HARDWARE_TYPE_ID.PRO_TYPE:
                            hw_str = " ( PRO )";
                            break;
                        case (byte)FenvoLin.HARDWARE_TYPE_ID.OPI_TYPE:
                            hw_str = " ( OPI )";
                            break;
                        case (byte)FenvoLin.HARDWARE_TYPE_ID.OPI_TYPE32:
                            hw_str = " ( OPI32 )";
                            break;
                        default:
                            hw_str = "???";
                            break;
                    }
                    _listBoxInfo.Items.Add("-------------------------------------------------------------------");
                    // The line reads: the version label, a colon and a tab, then for example
                    // "1.3.5 ( PRO )" for version 1.3.5 on PRO hardware.
                    _listBoxInfo.Items.Add(Properties.Resources.VERSIONE + ":\t" + fwinfostr + hw_str);
                    _listBoxInfo.Items.Add("-------------------------------------------------------------------");
                    _listBoxInfo.TopIndex = _listBoxInfo.Items.Count - 1;

                    //Cancello i files aggiornaFW.tar.gz per evitare di fare l'aggiornamento se non viene spento il device

                    foreach (DriveInfo drive in DriveInfo.GetDrives())
                    {
                        string sPath;

                        // This uses the same filter as the write: only ready removable drives are
                        // checked, so the label is never read from a drive that is not ready.
                        if (drive.IsReady && drive.DriveType == DriveType.Removable)
                        {
                            if (drive.Name.Length > 2)
                                sPath = drive.Name.Substring(0, 2);
                            else
                                sPath = drive.Name;

                            if (!sPath.EndsWith("\\")) sPath += "\\";


                            // This is the same drive test as in AggiornaFenvoLin, and only the
                            // first matching drive is cleaned.
                            if (drive.VolumeLabel == "FENVOLIN")
                            {
                                string pathname = "";
                                // This is the same name mapping as the write in
                                // AggiornaFenvoLin, with hw_type taken from the firmware after
                                // the reboot. File.Delete does nothing when the file is absent.
                                if (hw_type == (byte)FenvoLin.HARDWARE_TYPE_ID.STD_TYPE)
                                    pathname = sPath + "aggiornaFW.tar.gz";
                                else if (hw_type == (byte)FenvoLin.HARDWARE_TYPE_ID.OPI_TYPE)
                                    pathname = sPath + "aggiornaFWopi.tar.gz";
                                else
                                    pathname = sPath + "aggiornaFWpro.tar.gz";
                                File.Delete(pathname);
                                // break ends the scan after the first labelled drive, even when a
                                // second one is attached.
                                break;
                            }
                        }
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Decides whether the download software on the drive should be replaced by the copy in
        /// SourceFolder. drive is a root such as "E:\". The result is true when the drive has no
        /// copy, has a copy from another CompanyName, has an equal or older version, or lacks the
        /// SDGMMED folder; it is false when the copy in SourceFolder is missing or from another
        /// CompanyName.
        /// </summary>
        private bool CheckSwVersion(string drive, string SourceFolder)
        {
            bool aggiorna = false;
            string outstr = "";
            // SourceFolder has to end with a backslash, since the file name is appended directly.
            // For example, "...\AggiornaFenvoLin\" plus the file name gives the full path.
            string filename = SourceFolder + "ScaricoDatiFenvoLin.exe";
            if (File.Exists(filename))
            {
                FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(filename);
                // The comparison is exact and case-sensitive. A file without version information
                // fails it as well and is reported as not valid.
                if (fvi.CompanyName != "SYMENIX S.r.l.")
                {
                    aggiorna = false;
                    outstr = string.Format("Il file di aggiornamento {0} non è valido, contattare l'assistenza", filename);
                    MessageBox.Show(this, outstr, Properties.Resources.AGGIORNA_GM_TITOLO, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Application.Exit returns to this method, and the false result then makes the
                    // caller skip the software copy.
                    Application.Exit();
                    return aggiorna;
                }
                // The source product version is compared as major.minor.build, so 2.1.5 is older
                // than 2.1.10. The copy on the drive is read the same way below.
                Version version_cur = new Version(fvi.ProductMajorPart, fvi.ProductMinorPart, fvi.ProductBuildPart);

                // filename is reused for the copy on the drive, for example
                // "E:\ScaricoDatiFenvoLin.exe" for the root "E:\".
                filename = drive + "ScaricoDatiFenvoLin.exe";

                if (File.Exists(filename))
                {
                    fvi = FileVersionInfo.GetVersionInfo(filename);
                    // A drive copy with a different CompanyName is treated as foreign and is
                    // always replaced.
                    if (fvi.CompanyName != "SYMENIX S.r.l.")
                    {
                        aggiorna = true;
                        return aggiorna;
                    }
                    else
                    {
                        Version version_dest = new Version(fvi.ProductMajorPart, fvi.ProductMinorPart, fvi.ProductBuildPart);

                        // This is less-or-equal, unlike the strict test in CheckFwVersion, so a
                        // drive copy with the same version is copied over again.
                        if (version_dest <= version_cur)
                            aggiorna = true;
                        else
                            aggiorna = false;
                    }
                }
                else
                {
                    // When the drive has no executable at all, the copy is needed.
                    aggiorna = true;
                }
            }
            else
            {
                aggiorna = false;

                outstr = string.Format("Il file di aggiornamento {0} non è presente, contattare l'assistenza", filename);
                MessageBox.Show(this, outstr, Properties.Resources.AGGIORNA_GM_TITOLO, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Application.Exit();
                return aggiorna;
            }
            // A drive without the SDGMMED folder forces a copy, because DirectoryCopy creates that
            // folder. This check runs after the version checks and can turn a false result into
            // true.
            DirectoryInfo d = new DirectoryInfo(drive + "SDGMMED\\");
            if (d.Exists == false)
                aggiorna = true;

            // For example, source 2.1.5 against drive 2.1.5 gives true. Against drive 2.2.0 it
            // gives false, unless SDGMMED is missing, which turns it into true.
            return aggiorna;
        }

        /// <summary>
        /// Returns true when the firmware version reported by the device, packed into one number,
        /// is lower than this tool's own assembly version packed the same way.
        /// </summary>
        private bool CheckFwVersion(string fwinfostr)
        {
            System.Version v = Assembly.GetExecutingAssembly().GetName().Version;

            //verifico versione download FW
            char[] separators = new char[] { '.' };
            // The string needs at least three dot-separated fields, each a plain integer. Anything
            // else, such as "1.2.3-b", makes int.Parse throw FormatException, and that exception
            // lands in the catch of AggiornaFenvoLin.
            string[] fields = fwinfostr.Split(separators, StringSplitOptions.RemoveEmptyEntries);
            Version cur_cfg, cur_meter;
            // An empty version string splits into zero fields and takes this path, and so does
            // "1.2".
            if (fields.Length < 3)
            {
                string outstr = string.Format("Versione FW {0} non valida", fwinfostr);
                MessageBox.Show(this, outstr, Properties.Resources.AGGIORNA_GM_TITOLO, MessageBoxButtons.OK, MessageBoxIcon.Error);
                _listBoxInfo.Items.Add(outstr);
                // After Application.Exit the method still returns false, which the caller reads as
                // "no firmware copy needed".
                Application.Exit();
                return false;
            }
            // The version is compared as major.minor.build, so "1.2.3" is older than "1.2.10".
            // The tool's own assembly version is read the same way on the next line, so raising
            // the assembly version is what makes a device with older firmware receive the
            // bundled archive.
            cur_meter = new Version(int.Parse(fields[0]), int.Parse(fields[1]), int.Parse(fields[2]));
            cur_cfg = new Version(v.Major, v.Minor, v.Build);
            // The test is strictly lower. A device that already has the same version keeps its
            // firmware, and the copy, reboot and wait sequence is skipped.
            if (cur_meter < cur_cfg)
            {
                return true;   //aggiorno
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// This uses the same parsing and the same exit on fewer than three fields as
        /// CheckFwVersion. The difference is that the version is packed into one integer and
        /// compared with a fixed threshold, not with this tool's version.
        /// </summary>
        private bool SanofiDisableOthers(string fwinfostr)
        {
            System.Version v = Assembly.GetExecutingAssembly().GetName().Version;

            //verifico versione download FW
            char[] separators = new char[] { '.' };
            // Empty fields are dropped, so "1..3" yields two fields and takes the error path
            // below.
            string[] fields = fwinfostr.Split(separators, StringSplitOptions.RemoveEmptyEntries);
            int cur_meter;
            if (fields.Length < 3)
            {
                string outstr = string.Format("Versione FW {0} non valida", fwinfostr);
                MessageBox.Show(this, outstr, Properties.Resources.AGGIORNA_GM_TITOLO, MessageBoxButtons.OK, MessageBoxIcon.Error);
                _listBoxInfo.Items.Add(outstr);
                Application.Exit();
                return false;
            }
            // The version is packed as major*100 + minor*10 + build. Firmware "1.3.4" gives 134
            // and returns true; "1.3.5" gives 135 and returns false.
            cur_meter = int.Parse(fields[0]) * 100 + int.Parse(fields[1]) * 10 + int.Parse(fields[2]);
            if (cur_meter < 135)    //gli altri strumenti dovrebbero essere gestiti dal 1.34.0
            {
                return true;   //aggiorno
            }
            else
            {
                return false;
            }
        }

        // Abilito e disabilito i bottoni
        private void EnaDisaButton(bool enable)
        {
            // Only the two update buttons change; the menu items stay enabled, so DoEvents can
            // still dispatch their clicks during a long run.
            buttonUpgrFW.Enabled = enable;
            btnGenericUpdate.Enabled = enable;
        }

        /// <summary>
        /// Sends the generic archive. It writes aggiornaGEN_tar to the root of the FENVOLIN drive
        /// under the name Utility.FW_GEN_TAR, reboots the device, waits for the firmware to answer
        /// and then deletes the archive. The device must first be reachable over HID.
        /// </summary>
        private void UpdateGeneric()
        {
            // Per prima cosa cerco il device FenvoLin
            int retval = 0;
            string outstr = "";

            // Il software è in attesa, ora posso lavorare
            try
            {
                _listBoxInfo.Items.Clear();

                EnaDisaButton(false);

                // outstr is still empty at this point, so the list starts with a blank line, as it
                // does in AggiornaFenvoLin.
                if (outstr != null)
                    _listBoxInfo.Items.Add(outstr);

                _listBoxInfo.Items.Add("Connessione a FenvoLin...");

                // There is no retry loop here, unlike the full update: a single search decides
                // whether the generic update goes on.
                retval = RicercaStrumentoGtwHid();
                if (retval < 0)
                {
                    // LastError keeps any older text. The device's message is copied in only when
                    // LastError is empty.
                    if (string.IsNullOrEmpty(LastError))
                        LastError = m_selectedDevice.LastError;

                    MessageBox.Show(this, LastError, Properties.Resources.ERRORE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    _listBoxInfo.Items.Add(LastError);

                    EnaDisaButton(true);
                    return;
                }
                else
                    if (retval == 0)
                {
                    MessageBox.Show(this, Properties.Resources.FENVOLIN_NONTROVATO, "Aggiornamento", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    _listBoxInfo.Items.Add("Aggiornamento fallito: FENVOLIN non trovato");

                    EnaDisaButton(true);
                    return;
                }

                string sPath;

                //Scorro i driver
                foreach (DriveInfo drive in DriveInfo.GetDrives())
                {
                    if (drive.IsReady && drive.DriveType == DriveType.Removable)
                    {
                        if (drive.Name.Length > 2)
                            sPath = drive.Name.Substring(0, 2);
                        else
                            sPath = drive.Name;

                        if (!sPath.EndsWith("\\")) sPath += "\\";

                        // Only a drive with exactly this label is written to. When no drive has
                        // it, the scan ends with nothing written, and the only thing listed is the
                        // blank line added at the end.
                        if (drive.VolumeLabel == "FENVOLIN")
                        {
                            outstr = string.Format("disco rimuovibile FENVOLIN TROVATO, drive {0}", sPath);
                            _listBoxInfo.Items.Add(outstr);
                            // The archive overwrites any file of the same name in the drive root.
                            System.IO.File.WriteAllBytes(sPath + Utility.FW_GEN_TAR, Properties.Resources.aggiornaGEN_tar);

                            // The file name shown in this message is a literal. The file actually
                            // written is named by Utility.FW_GEN_TAR.
                            outstr = string.Format("{0} copiato in {1}, attendere riavvo", "aggiornaGEN.tar.gz", sPath);
                            _listBoxInfo.Items.Add(outstr);

                            //Reboot
                            m_selectedDevice.myDwnDataGtw.GtwHidReboot();
                            // Five seconds after the reboot command the device must no longer
                            // answer. If the search still finds it, the reboot is taken as not
                            // done, the user is asked to power-cycle by hand, and the archive
                            // stays on the drive.
                            System.Threading.Thread.Sleep(5000);
                            //ricerco il device
                            retval = RicercaStrumentoGtwHid();
                            // A positive search means the device still answers. break leaves the
                            // drive scan with the archive still on the drive and the warning in
                            // outstr, which is listed again at the end.
                            if (retval > 0)
                            {
                                outstr = String.Format("Riavviare manualmente FenvoLin (spegnere/accendere) per eseguire l'aggiornamento");
                                MessageBox.Show(this, outstr, Properties.Resources.ERRORE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                _progressBarScarico.Value = 0;
                                break;
                            }

                            //Attendo l'avvio del device (max 90 secondi)
                            bool Start = false;
                            // This gives 900 passes of 100 ms each. The time spent inside each
                            // GetFwInfo call comes on top of that.
                            int TimeoutCounter = 90000;

                            // The style is saved so that both the success path and the timeout
                            // path can restore it.
                            var oldPBStyle = _progressBarScarico.Style;

                            //Animazione
                            _progressBarScarico.Style = ProgressBarStyle.Marquee;
                            _progressBarScarico.MarqueeAnimationSpeed = 30;
                            // The loop ends when GetFwInfo returns a positive value, or after 900
                            // passes, as in WaitRestart. Each pass calls DoEvents and sleeps 100 ms.
                            while (!Start)
                            {
                                Application.DoEvents();

                                Thread.Sleep(100);

                                TimeoutCounter -= 100;
                                // On timeout the bar gets its old style back and is reset to 0.
                                // The archive is not deleted on this path, so it stays on the
                                // drive.
                                if (TimeoutCounter <= 0)
                                {
                                    outstr = String.Format("FenvoLin non si è riavviato, scollegare/collegare di nuovo il cavo di alimentazione e ritentare l'aggiornamento");
                                    MessageBox.Show(this, outstr, "Aggiornamento", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    _progressBarScarico.Style = oldPBStyle;
                                    _progressBarScarico.MarqueeAnimationSpeed = 0;
                                    _progressBarScarico.Value = 0;
                                    break;
                                }

                                // The out variables are declared fresh on each pass, and only the
                                // pass that succeeds reads them.
                                string fwinfostr = "";
                                string[] meters;
                                // GetFwInfo assigns hw_type on every path.
                                byte hw_type = (byte)FenvoLin.HARDWARE_TYPE_ID.STD_TYPE;

                                // ShowMessages is false, so misses stay silent. A negative search
                                // inside GetFwInfo still re-enables the buttons while this wait
                                // goes on.
                                if (GetFwInfo(out fwinfostr, out meters, out hw_type, false) > 0)
                                {
                                    Start = true;

                                    //Al termine dell'animazione
                                    _progressBarScarico.Style = oldPBStyle;
                                    _progressBarScarico.MarqueeAnimationSpeed = 0;
                                    _progressBarScarico.Value = 100;
                                    // The archive is removed once the firmware answers, as
                                    // WaitRestart does with the firmware archives.
                                    File.Delete(sPath + Utility.FW_GEN_TAR);
                                    outstr = String.Format("Aggiornamento eseguito con successo");
                                    MessageBox.Show(this, outstr, "Aggiornamento", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    string hw_str = "";
                                    switch (hw_type)
                                    {
                                        case (byte)FenvoLin.HARDWARE_TYPE_ID.STD_TYPE:
                                            hw_str = " ( STD )";
                                            break;
                                        case (byte)FenvoLin.HARDWARE_TYPE_ID.PRO_TYPE:
                                            hw_str = " ( PRO )";
                                            break;
                                        case (byte)FenvoLin.HARDWARE_TYPE_ID.OPI_TYPE:
                                            hw_str = " ( OPI )";
                                            break;
                                        case (byte)FenvoLin.HARDWARE_TYPE_ID.OPI_TYPE32:
                                            hw_str = " ( OPI32 )";
                                            break;
                                        default:
                                            hw_str = "???";
                                            break;
                                    }
                                    // This is the same version banner that WaitRestart lists. Here
                                    // it is added after the success box has been closed.
                                    _listBoxInfo.Items.Add("-------------------------------------------------------------------");
                                    _listBoxInfo.Items.Add(Properties.Resources.VERSIONE + ":\t" + fwinfostr + hw_str);
                                    _listBoxInfo.Items.Add("-------------------------------------------------------------------");

                                }
                            }
                            // Only the first FENVOLIN drive is processed.
                            break;
                        }
                    }
                }

                // outstr holds the last text set: the success message, the timeout or reboot
                // warning, or the empty string when no labelled drive was found.
                _listBoxInfo.Items.Add(outstr);

                // Ripristino i bottoni
                EnaDisaButton(true);

            }
            catch (Exception ex)
            {
                // ex.ToString shows the exception type and the stack trace. The full update's
                // catch shows only ex.Message.
                MessageBox.Show(this, ex.ToString(), Properties.Resources.ERRORE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                _progressBarScarico.Value = 0;
                EnaDisaButton(true);
            }

        }


        /// <summary>
        /// The device search shared by every command. It returns the value of Cerca, which the
        /// callers read as: above zero found, zero not found, below zero error. Any exception
        /// becomes -1, with its message in LastError.
        /// </summary>
        private int RicercaStrumentoGtwHid()
        {
            int retval = 0;
            try
            {
                // m_selectedDevice is static: there is one device object for the process, shared
                // by every MainForm. It is created here on first use, and its events stay bound to
                // the form that created it.
                if (m_selectedDevice == null)
                {
                    // The object is created once per process. If its constructor throws, the field
                    // stays null and the next search tries to create it again.
                    m_selectedDevice = new FenvoLin();
                    // The handlers are attached only when the object is created, so each event
                    // reaches this form exactly once.
                    m_selectedDevice.OnStatoScarico += new FenvoLin.StatoScarico(ST_OnStatoScarico);
                    m_selectedDevice.OnUpdateMessage += new FenvoLin.UpdateMessage(ST_OnUpdateMessage);
                }
                // Cerca's result is returned unchanged, and every caller sorts it into above zero,
                // zero and below zero.
                retval = m_selectedDevice.Cerca();

            }
            catch (Exception e)
            {
                // An exception overwrites LastError, so the callers' negative-result branches find
                // it already filled and do not copy the device's text.
                LastError = e.Message;
                retval = -1;
            }
            return retval;
        }

        /// <summary>
        /// Sends the whole image in FileBuff over HID. A result of zero or below copies the
        /// device's error into LastError. An exception shows its full text and returns -1. The bar
        /// is set to 100 only on success.
        /// </summary>
        private int UpgradeGtwHidFW(byte[] FileBuff)
        {
            int retval = 0;

            try
            {
                retval = m_selectedDevice.UpgradeGtwHidFW(FileBuff);
                if (retval <= 0)
                {
                    LastError = m_selectedDevice.LastError;
                    _progressBarScarico.Value = 0;
                    return retval;
                }
                else
                    _progressBarScarico.Value = 100;
            }
            catch (Exception e)
            {
                retval = -1;
                MessageBox.Show(this, e.ToString(), Properties.Resources.ERRORE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                _progressBarScarico.Value = 0;
            }
            return retval;
        }

        /// <summary>
        /// Runs one command on the device through GtwHidFWShellCommand and hands its output lines
        /// back in result. Callers treat a result above zero as success, and compare each line with
        /// the decimal text of ScError.NOT_AUTHENTICATED_ERROR.
        /// </summary>
        private int ExecuteShellCommand(string cmd, out string[] result)
        {
            int retval = 0;
            // result starts as a one-line error array. As an out parameter it is the caller's own
            // variable, so if the device call throws before assigning it, the caller still gets
            // this line. The bar goes to 100 after any returned result, success or not.
            result = new string[] { Properties.Resources.ERRORE };

            try
            {
                // When the device call assigns result, it replaces the default one-line error
                // array.
                retval = m_selectedDevice.GtwHidFWShellCommand(cmd, out result);
                _progressBarScarico.Value = 100;

            }
            catch (Exception e)
            {
                retval = -1;
                MessageBox.Show(this, e.ToString(), Properties.Resources.ERRORE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                _progressBarScarico.Value = 0;
            }
            return retval;
        }

        /// <summary>
        /// Sends one Wi-Fi configuration string through GtwHidWifiCommand. The only caller shown
        /// builds that string from two dialog fields joined by a carriage return.
        /// </summary>
        private int ExecuteWifiCommand(string cmd, out string[] result)
        {
            int retval = 0;
            // This follows the same out-parameter rule as ExecuteShellCommand: the caller sees
            // this line if the device call throws first.
            result = new string[] { "errore" };

            try
            {
                retval = m_selectedDevice.GtwHidWifiCommand(cmd, out result);
                _progressBarScarico.Value = 100;

            }
            catch (Exception e)
            {
                retval = -1;
                MessageBox.Show(this, e.ToString(), Properties.Resources.ERRORE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                _progressBarScarico.Value = 0;
            }
            return retval;
        }

        /// <summary>
        /// Reads the firmware version, the meter list and the hardware type. It returns a negative
        /// value on a search error, 0 when no device answers, and otherwise the firmware query's
        /// result. ShowMessages controls only the search-failure messages; the boot-state banner
        /// and the exception box appear regardless. fwinfostr and hw_type get defaults first and
        /// meters is set on each path, so every out value is set however the method returns.
        /// </summary>
        public int GetFwInfo(out string fwinfostr, out string[] meters, out byte hw_type, bool ShowMessages)
        {
            int retval = 0;

            fwinfostr = "";
            hw_type = (byte)FenvoLin.HARDWARE_TYPE_ID.STD_TYPE;

            try
            {
                // Every call repeats the device search, so a loop polling GetFwInfo runs one
                // search per pass.
                retval = RicercaStrumentoGtwHid();
                if (retval < 0)
                {
                    // LastError is filled only when it is empty, so an older message can still be
                    // there, and that is the text shown in the box.
                    if (string.IsNullOrEmpty(LastError))
                        LastError = m_selectedDevice.LastError;

                    if (ShowMessages)
                    {
                        // The device's own text is listed first and LastError after it, so the
                        // same text can appear twice when the two match.
                        if (!string.IsNullOrEmpty(m_selectedDevice.LastError))
                            _listBoxInfo.Items.Add(m_selectedDevice.LastError);

                        MessageBox.Show(this, LastError, Properties.Resources.ERRORE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        _listBoxInfo.Items.Add(LastError);
                    }

                    // Only the negative search path re-enables the buttons.
                    EnaDisaButton(true);
                    meters = new string[] { };
                    return retval;
                }
                else
                    if (retval == 0)
                {
                    if (ShowMessages)
                    {
                        if (!string.IsNullOrEmpty(m_selectedDevice.LastError))
                            _listBoxInfo.Items.Add(m_selectedDevice.LastError);

                        MessageBox.Show(this, Properties.Resources.FENVOLIN_NONTROVATO, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        _listBoxInfo.Items.Add(Properties.Resources.FENVOLIN_NONTROVATO);
                    }
                    meters = new string[] { };
                    return retval;
                }

                // The query fills fwinfostr, meters and hw_type directly, replacing the defaults
                // set at the start.
                retval = m_selectedDevice.GtwHidFWGetFwInfo(out fwinfostr, out meters, out hw_type);
                // Non-positive results are returned unchanged, and each caller decides what the
                // boot state means for it.
                if (retval <= 0)
                {
                    // DEVICE_STATUS_BOOT is a non-positive result that still carries a version and
                    // a type. They are listed here, and AggiornaFenvoLin treats this state as
                    // found.
                    if (retval == Symenix.DownloadDataGtw.DownloadDataGtw.DEVICE_STATUS_BOOT)
                    {
                        string hw_str = "";
                        switch (hw_type)
                        {
                            case (byte)FenvoLin.HARDWARE_TYPE_ID.STD_TYPE:
                                hw_str = " ( STD )";
                                break;
                            case (byte)FenvoLin.HARDWARE_TYPE_ID.PRO_TYPE:
                                hw_str = " ( PRO )";
                                break;
                            case (byte)FenvoLin.HARDWARE_TYPE_ID.OPI_TYPE:
                                hw_str = " ( OPI )";
                                break;
                            case (byte)FenvoLin.HARDWARE_TYPE_ID.OPI_TYPE32:
                                hw_str = " ( OPI32 )";
                                break;
                            default:
                                hw_str = "???";
                                break;
                        }
                        _listBoxInfo.Items.Add("-------------------------------------------------------------------");
                        _listBoxInfo.Items.Add(Properties.Resources.VERSIONE + ":\t" + fwinfostr + hw_str);
                        _listBoxInfo.Items.Add("-------------------------------------------------------------------");
                    }

                    // Any non-positive query result, boot state included, leaves the gateway's
                    // error text in LastError.
                    LastError = m_selectedDevice.myDwnDataGtw.LastError;
                }
            }
            catch (Exception e)
            {
                // meters is set to an empty array so that the out value is assigned on this path
                // too. The exception box appears whatever ShowMessages says.
                retval = -1;
                MessageBox.Show(this, e.ToString(), Properties.Resources.ERRORE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                meters = new string[] { };
            }
            return retval;
        }

        /// <summary>
        /// Lists the SSID lines the device reports, one list item each. Search failures are handled
        /// as in GetFwInfo.
        /// </summary>
        public int ShowSSID(bool ShowMessages)
        {
            int retval = 0;

            try
            {
                // The search handling follows GetFwInfo, including re-enabling the buttons on a
                // negative result.
                retval = RicercaStrumentoGtwHid();
                if (retval < 0)
                {
                    if (string.IsNullOrEmpty(LastError))
                        LastError = m_selectedDevice.LastError;

                    if (ShowMessages)
                    {
                        if (!string.IsNullOrEmpty(m_selectedDevice.LastError))
                            _listBoxInfo.Items.Add(m_selectedDevice.LastError);

                        MessageBox.Show(this, LastError, Properties.Resources.ERRORE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        _listBoxInfo.Items.Add(LastError);
                    }

                    EnaDisaButton(true);
                    return retval;
                }
                else
                    if (retval == 0)
                {
                    if (ShowMessages)
                    {
                        if (!string.IsNullOrEmpty(m_selectedDevice.LastError))
                            _listBoxInfo.Items.Add(m_selectedDevice.LastError);

                        MessageBox.Show(this, Properties.Resources.FENVOLIN_NONTROVATO, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        _listBoxInfo.Items.Add(Properties.Resources.FENVOLIN_NONTROVATO);
                    }
                    return retval;
                }

                string[] ssid;

                // ssid is assigned by the device call and is read only after a positive result.
                retval = m_selectedDevice.GtwHidGetSSIDInfo(out ssid);
                if (retval <= 0)
                {
                    // The gateway's text replaces LastError and is shown in a box even when
                    // ShowMessages is false.
                    LastError = m_selectedDevice.myDwnDataGtw.LastError;
                    MessageBox.Show(this, LastError, Properties.Resources.ERRORE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return retval;
                }

                // The lines are listed as received, one item each, with no header or separator
                // around them.
                for (int i = 0; i < ssid.Length; i++)
                {
                    _listBoxInfo.Items.Add(ssid[i]);
                }

            }
            catch (Exception e)
            {
                retval = -1;
                MessageBox.Show(this, e.ToString(), Properties.Resources.ERRORE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return retval;
        }


        /// <summary>
        /// Each call repeats the device search before changing one meter, so loops over many ids
        /// pay one search per id. A result of zero or below puts the reason in LastError and in the
        /// list.
        /// </summary>
        private int SetMeterEnabledState(int MeterId, bool Enable)
        {
            int retval = 0;
            try
            {
                retval = RicercaStrumentoGtwHid();
                if (retval < 0)
                {
                    // Unlike the menu handlers, this overwrites LastError with a fixed prefix
                    // followed by the device's text, so a failed search never shows an older
                    // message.
                    LastError = "Errore nella ricerca di FENVOLIN. ";
                    if (!string.IsNullOrEmpty(m_selectedDevice.LastError))
                        LastError += m_selectedDevice.LastError;

                    MessageBox.Show(this, LastError, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    _listBoxInfo.Items.Add(LastError);

                    return retval;
                }
                else
                    if (retval == 0)
                {
                    LastError = "FENVOLIN non individuato. ";
                    if (!string.IsNullOrEmpty(m_selectedDevice.LastError))
                        LastError += m_selectedDevice.LastError;

                    MessageBox.Show(this, LastError, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    _listBoxInfo.Items.Add(LastError);

                    return retval;
                }

                // The gateway call runs only after a positive search, so every meter change costs
                // one search and one call.
                retval = m_selectedDevice.myDwnDataGtw.SetMeterEnabledState(MeterId, Enable);
                if (retval <= 0)
                {
                    // A gateway failure shows no box here. Callers such as EnableDisableMeter
                    // decide whether to show one, based on their ShowInfo flag.
                    LastError = m_selectedDevice.myDwnDataGtw.LastError;
                    _listBoxInfo.Items.Add(LastError);
                }
            }

            catch (Exception e)
            {
                retval = -1;
                MessageBox.Show(this, e.ToString(), Properties.Resources.ERRORE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return retval;

        }

        /// <summary>
        /// Enables or disables every meter in one gateway call, after the same search handling as
        /// SetMeterEnabledState. The not-found text here comes from resources and not from a
        /// literal.
        /// </summary>
        private int EnableAllMeter(bool enable)
        {
            int retval = 0;
            try
            {
                retval = RicercaStrumentoGtwHid();
                if (retval < 0)
                {
                    LastError = "Errore nella ricerca di FENVOLIN. ";
                    if (!string.IsNullOrEmpty(m_selectedDevice.LastError))
                        LastError += m_selectedDevice.LastError;

                    MessageBox.Show(this, LastError, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    _listBoxInfo.Items.Add(LastError);

                    return retval;
                }
                else
                    if (retval == 0)
                {
                    LastError = Properties.Resources.FENVOLIN_NONTROVATO;
                    if (!string.IsNullOrEmpty(m_selectedDevice.LastError))
                        LastError += m_selectedDevice.LastError;

                    MessageBox.Show(this, LastError, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    _listBoxInfo.Items.Add(LastError);

                    return retval;
                }

                // One call covers all meters, and nothing else is sent to the device after it in
                // this method.
                retval = m_selectedDevice.myDwnDataGtw.EnableAllMeter(enable);
                if (retval <= 0)
                {
                    LastError = m_selectedDevice.myDwnDataGtw.LastError;
                    _listBoxInfo.Items.Add(LastError);
                }
            }

            catch (Exception e)
            {
                retval = -1;
                MessageBox.Show(this, e.ToString(), Properties.Resources.ERRORE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return retval;

        }

        /// <summary>
        /// The dialog that feeds this asks for minutes, with 0 meaning disabled. No range check is
        /// made here.
        /// </summary>
        private int SetTimeoutShutdown(int TimeOut)
        {
            int retval = 0;
            try
            {
                retval = RicercaStrumentoGtwHid();
                if (retval < 0)
                {
                    // A negative search and a zero search both use the not-found text here,
                    // followed by the device's message when it has one.
                    LastError = Properties.Resources.FENVOLIN_NONTROVATO;
                    if (!string.IsNullOrEmpty(m_selectedDevice.LastError))
                        LastError += m_selectedDevice.LastError;

                    MessageBox.Show(this, LastError, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    _listBoxInfo.Items.Add(LastError);

                    return retval;
                }
                else
                    if (retval == 0)
                {
                    LastError = Properties.Resources.FENVOLIN_NONTROVATO;
                    if (!string.IsNullOrEmpty(m_selectedDevice.LastError))
                        LastError += m_selectedDevice.LastError;

                    MessageBox.Show(this, LastError, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    _listBoxInfo.Items.Add(LastError);

                    return retval;
                }

                // TimeOut goes to the gateway exactly as given, for example 0 typed into the
                // dialog.
                retval = m_selectedDevice.myDwnDataGtw.SetTimeoutShutdown(TimeOut);
                if (retval <= 0)
                {
                    LastError = m_selectedDevice.myDwnDataGtw.LastError;
                    _listBoxInfo.Items.Add(LastError);
                }
            }

            catch (Exception e)
            {
                retval = -1;
                MessageBox.Show(this, e.ToString(), Properties.Resources.ERRORE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return retval;

        }

        /// <summary>
        /// On success each log line is added to the list. On failure the device's message follows
        /// the generic error text.
        /// </summary>
        public int GtwHidLogFileCommand()
        {
            int retval = 0;

            try
            {
                retval = RicercaStrumentoGtwHid();
                if (retval < 0)
                {
                    LastError = Properties.Resources.FENVOLIN_NONTROVATO;
                    if (!string.IsNullOrEmpty(m_selectedDevice.LastError))
                        LastError += m_selectedDevice.LastError;

                    MessageBox.Show(this, LastError, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    _listBoxInfo.Items.Add(LastError);

                    return retval;
                }
                else
                    if (retval == 0)
                {
                    LastError = Properties.Resources.FENVOLIN_NONTROVATO;
                    if (!string.IsNullOrEmpty(m_selectedDevice.LastError))
                        LastError += m_selectedDevice.LastError;

                    MessageBox.Show(this, LastError, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    _listBoxInfo.Items.Add(LastError);

                    return retval;
                }

                string[] LogContent;
                // This calls the gateway object directly, but on failure the text below is read
                // from the device wrapper's LastError.
                retval = m_selectedDevice.myDwnDataGtw.GtwHidLogFileCommand(out LogContent);
                if (retval > 0)
                {
                    foreach (string log in LogContent)
                        _listBoxInfo.Items.Add(log);
                }
                else
                {
                    LastError = Properties.Resources.ERRORE;
                    if (!string.IsNullOrEmpty(m_selectedDevice.LastError))
                        LastError += m_selectedDevice.LastError;

                    MessageBox.Show(this, LastError, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    _listBoxInfo.Items.Add(LastError);

                    return retval;

                }

            }

            catch (Exception e)
            {
                retval = -1;
                MessageBox.Show(this, e.ToString(), Properties.Resources.ERRORE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return retval;

        }

        /// <summary>
        /// The progress callback from the device object. PercFine goes straight into Value, so it
        /// must stay within the bar's 0 to 100 range or ProgressBar throws
        /// ArgumentOutOfRangeException. Refresh and DoEvents repaint the bar while the caller
        /// blocks the UI thread.
        /// </summary>
        private void ST_OnStatoScarico(int PercFine)
        {
            _progressBarScarico.Value = PercFine;
            _progressBarScarico.Refresh();
            Application.DoEvents();
        }

        /// <summary>
        /// Each message the device object raises becomes one list item. The list is not scrolled to
        /// it.
        /// </summary>
        private void ST_OnUpdateMessage(string message)
        {
            _listBoxInfo.Items.Add(message);
        }


        private void btnFwInfo_Click(object sender, EventArgs e)
        {
            DisplayFwInfo();
        }
        /// <summary>
        /// Lists the version and hardware type, then the description of each meter whose enabled
        /// field is 1. For example, "30|1|Name" lists "Name" and "30|0|Name" is skipped.
        /// </summary>
        private void DisplayFwInfo()
        {
            string fwinfostr = "";
            string[] meters;
            byte hw_type = (byte)FenvoLin.HARDWARE_TYPE_ID.STD_TYPE;

            // Per prima cosa cerco il device FenvoLin
            int retval = GetFwInfo(out fwinfostr, out meters, out hw_type, true);
            if (retval <= 0)
            {
                // The fallback order is: the existing LastError, then the device's message, then
                // the generic error text.
                if (string.IsNullOrEmpty(LastError))
                {
                    if (!string.IsNullOrEmpty(m_selectedDevice.LastError))
                        LastError = m_selectedDevice.LastError;
                    else
                        LastError = Properties.Resources.ERRORE;
                }

                _listBoxInfo.Items.Add(LastError);
            }
            else
            {
                string hw_str = "";
                switch (hw_type)
                {
                    case (byte)FenvoLin.HARDWARE_TYPE_ID.STD_TYPE:
                        hw_str = " ( STD )";
                        break;
                    case (byte)FenvoLin.HARDWARE_TYPE_ID.PRO_TYPE:
                        hw_str = " ( PRO )";
                        break;
                    case (byte)FenvoLin.HARDWARE_TYPE_ID.OPI_TYPE:
                        hw_str = " ( OPI )";
                        break;
                    case (byte)FenvoLin.HARDWARE_TYPE_ID.OPI_TYPE32:
                        hw_str = " ( OPI32 )";
                        break;
                    default:
                        hw_str = "???";
                        break;
                }
                _listBoxInfo.Items.Add("-------------------------------------------------------------------");
                _listBoxInfo.Items.Add(Properties.Resources.VERSIONE + ":\t" + fwinfostr + hw_str);
                _listBoxInfo.Items.Add("-------------------------------------------------------------------");
                // Environment.NewLine added as an item shows as an empty row that separates the
                // two blocks.
                _listBoxInfo.Items.Add(Environment.NewLine);
                _listBoxInfo.Items.Add("-------------------------------------------------------------------");
                _listBoxInfo.Items.Add(Properties.Resources.STRUMENTI_GESTITI);
                _listBoxInfo.Items.Add("-------------------------------------------------------------------");

                // Each entry has the form id|enabled|description and is read through the
                // FwInfoFieldId positions. For example, "30|1|Name" gives fields[1] "1" and
                // fields[2] "Name".
                foreach (string meter in meters)
                {
                    char[] separators = new char[] { '|' };
                    // The split drops empty fields, so "30||Name" has only two fields. That stops
                    // the listing with a decode error, after any earlier meters were already
                    // added.
                    string[] fields = meter.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                    if (fields.Length < 3)
                    {
                        LastError = Properties.Resources.ERRORE_DECODIFICA_CAMPI;
                        _listBoxInfo.Items.Add(LastError);
                        return;
                    }

                    // Abilitato per download
                    if (int.Parse(fields[(byte)FwInfoFieldId.EnabledId]) == 1)
                        _listBoxInfo.Items.Add(fields[(byte)FwInfoFieldId.DescrId]);

                }
                _listBoxInfo.Items.Add(Environment.NewLine);
            }

            _progressBarScarico.Value = 0;

            return;
        }

        /// <summary>
        /// The Menu's firmware-info item runs the same listing as DisplayFwInfo, with search
        /// failures shown as boxes.
        /// </summary>
        private void informazioniFWToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DisplayFwInfo();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBox1 abboutbox = new AboutBox1();
            // ShowDialog blocks until the about box closes.
            abboutbox.ShowDialog();
        }

        private void abilitazioneStrumentiToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Serial-number query: a search, then one gateway call, then the first returned line shown
        /// as the serial.
        /// </summary>
        private void serialNumberToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Per prima cosa cerco il device FenvoLin
            int retval = 0;

            try
            {
                retval = RicercaStrumentoGtwHid();
                if (retval < 0)
                {
                    if (string.IsNullOrEmpty(LastError))
                        LastError = m_selectedDevice.LastError;

                    MessageBox.Show(this, LastError, Properties.Resources.ERRORE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    _listBoxInfo.Items.Add(LastError);

                    return;
                }
                else
                    if (retval == 0)
                {
                    MessageBox.Show(this, Properties.Resources.FENVOLIN_NONTROVATO, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    _listBoxInfo.Items.Add(Properties.Resources.FENVOLIN_NONTROVATO);
                    return;
                }

                string[] sensor;
                retval = m_selectedDevice.myDwnDataGtw.FenvoLinSerialNumber(out sensor);
                if (retval <= 0)
                {
                    // The device wrapper's text replaces LastError, with the generic error text as
                    // a fallback. It is listed without a box.
                    if (!string.IsNullOrEmpty(m_selectedDevice.LastError))
                        LastError = m_selectedDevice.LastError;
                    else
                        LastError = Properties.Resources.ERRORE;

                    _listBoxInfo.Items.Add(LastError);
                    return;
                }

                _listBoxInfo.Items.Add("-------------------------------------------------------------------");
                // Only the first returned line is shown. An empty array would throw
                // IndexOutOfRangeException, which the catch below reports.
                _listBoxInfo.Items.Add("SERIAL NUMBER: " + sensor[0]);
                _listBoxInfo.Items.Add("-------------------------------------------------------------------");
                _listBoxInfo.Items.Add(Environment.NewLine);

                return;
            }
            catch (Exception ex)
            {
                retval = -1;
                MessageBox.Show(this, ex.ToString(), Properties.Resources.ERRORE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // finally runs on every return above as well, so the bar is reset however the
                // handler ends.
                _progressBarScarico.Value = 0;
            }
        }

        private void CopyToClipBoard()
        {
            // The early return keeps the builder non-empty. With no selection, sb.Length would be
            // 0 and Remove would throw.
            if (_listBoxInfo.SelectedItems.Count == 0) return;

            // build the string you want per item selected
            try
            {
                StringBuilder sb = new StringBuilder();
                foreach (var item in _listBoxInfo.SelectedItems)
                {
                    sb.Append(item.ToString());
                    sb.AppendLine();
                }
                // Every item was followed by a newline, so removing the final one leaves, for
                // example, "a\r\nb" for the items "a" and "b".
                sb.Remove(sb.Length - Environment.NewLine.Length, Environment.NewLine.Length);

                // set clipboard to that string
                Clipboard.SetData(DataFormats.Text, sb.ToString());
            }
            catch (Exception ex)
            {
                // Clipboard failures, such as another program holding the clipboard open, are
                // shown in a plain box.
                MessageBox.Show(this, ex.Message);
            }
        }

        private void copiaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CopyToClipBoard();
        }

        private void spegniToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int retval = 0;

            try
            {
                retval = RicercaStrumentoGtwHid();
                if (retval < 0)
                {
                    if (string.IsNullOrEmpty(LastError))
                        LastError = m_selectedDevice.LastError;

                    MessageBox.Show(this, LastError, Properties.Resources.ERRORE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    _listBoxInfo.Items.Add(LastError);

                    return;
                }
                else
                    if (retval == 0)
                {
                    MessageBox.Show(this, Properties.Resources.FENVOLIN_NONTROVATO, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    _listBoxInfo.Items.Add(Properties.Resources.FENVOLIN_NONTROVATO);
                    return;
                }

                // The device is powered off with no confirmation.
                m_selectedDevice.myDwnDataGtw.GtwHidPowerOff();
                return;
            }
            catch (Exception ex)
            {
                retval = -1;
                MessageBox.Show(this, ex.ToString(), Properties.Resources.ERRORE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                _progressBarScarico.Value = 0;
            }
        }

        /// <summary>
        /// Free-form console command: after a positive search the user types a command, and it runs
        /// on the device through ExecuteShellCommand. Cancelling the dialog sends nothing.
        /// </summary>
        private void eseguiComandoConsoleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Per prima cosa cerco il device FenvoLin
            int retval = 0;

            try
            {
                retval = RicercaStrumentoGtwHid();
                if (retval < 0)
                {
                    if (string.IsNullOrEmpty(LastError))
                        LastError = m_selectedDevice.LastError;

                    MessageBox.Show(this, LastError, Properties.Resources.ERRORE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    _listBoxInfo.Items.Add(LastError);

                    return;
                }
                else
                    if (retval == 0)
                {
                    MessageBox.Show(this, Properties.Resources.FENVOLIN_NONTROVATO, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    _listBoxInfo.Items.Add(Properties.Resources.FENVOLIN_NONTROVATO);
                    return;
                }

                // The same dialog class is used here as a free-text prompt. The authentication,
                // timeout and Wi-Fi handlers relabel or reconfigure it.
                ConsoleCmdFrm cmdfrm = new ConsoleCmdFrm();
                if (cmdfrm.ShowDialog() == DialogResult.OK)
                {
                    string[] result;
                    // GetCommand is sent exactly as typed, with no checks.
                    retval = ExecuteShellCommand(cmdfrm.GetCommand, out result);
                    // Lines are listed only for a positive result. Otherwise only the empty row
                    // below is added, besides any exception box from ExecuteShellCommand.
                    if (retval > 0)
                    {
                        foreach (string strres in result)
                        {
                            // A result line equal to the decimal text of
                            // ScError.NOT_AUTHENTICATED_ERROR is the device refusing the command.
                            // It is replaced by the authentication-required message; all other
                            // lines are listed as they are.
                            if (strres == ((int)ScError.NOT_AUTHENTICATED_ERROR).ToString())
                                _listBoxInfo.Items.Add(Properties.Resources.AUTENTICAZIONE_RICHIESTA);
                            else
                                _listBoxInfo.Items.Add(strres);
                        }
                    }
                    _listBoxInfo.Items.Add(Environment.NewLine);

                }
                return;
            }
            catch (Exception ex)
            {
                retval = -1;
                MessageBox.Show(this, ex.ToString(), Properties.Resources.ERRORE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                _progressBarScarico.Value = 0;
            }
        }

        /// <summary>
        /// This has the same body as riavviaToolStripMenuItem1_Click: a search, then one reboot
        /// command.
        /// </summary>
        private void riavviaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int retval = 0;

            try
            {
                retval = RicercaStrumentoGtwHid();
                if (retval < 0)
                {
                    if (string.IsNullOrEmpty(LastError))
                        LastError = m_selectedDevice.LastError;

                    MessageBox.Show(this, LastError, Properties.Resources.ERRORE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    _listBoxInfo.Items.Add(LastError);

                    return;
                }
                else
                    if (retval == 0)
                {
                    MessageBox.Show(this, Properties.Resources.FENVOLIN_NONTROVATO, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    _listBoxInfo.Items.Add(Properties.Resources.FENVOLIN_NONTROVATO);
                    return;
                }

                // The reboot command is sent and the handler returns at once, without waiting for
                // the device to come back.
                m_selectedDevice.myDwnDataGtw.GtwHidReboot();
                return;
            }
            catch (Exception ex)
            {
                retval = -1;
                MessageBox.Show(this, ex.ToString(), Properties.Resources.ERRORE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                _progressBarScarico.Value = 0;
            }
        }

        /// <summary>
        /// Runs one test download for the given meter id, then lists the meter details and every
        /// record with a total count.
        /// </summary>
        private void ScaricaStrumento(int DeviceType)
        {
            // Per prima cosa cerco il device FenvoLin
            int retval = 0;

            try
            {
                retval = RicercaStrumentoGtwHid();
                if (retval < 0)
                {
                    if (string.IsNullOrEmpty(LastError))
                        LastError = m_selectedDevice.LastError;

                    MessageBox.Show(this, LastError, Properties.Resources.ERRORE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    _listBoxInfo.Items.Add(LastError);
                    _progressBarScarico.Value = 0;
                    return;
                }
                else
                    if (retval == 0)
                {
                    MessageBox.Show(this, Properties.Resources.FENVOLIN_NONTROVATO, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    _listBoxInfo.Items.Add(Properties.Resources.FENVOLIN_NONTROVATO);
                    _progressBarScarico.Value = 0;
                    return;
                }

                // The device object runs the whole download and keeps the results in its
                // properties, which are read below.
                retval = m_selectedDevice.ScaricaStrumento(DeviceType);
                // Only negative results stop here, and SC_PREVIEW_MODE is shown as a warning
                // rather than an error. A result of 0 goes on to list the data.
                if (retval < 0)
                {
                    if (!string.IsNullOrEmpty(m_selectedDevice.LastError))
                        LastError = m_selectedDevice.LastError;
                    else
                        LastError = "Errore nel download dati da FenvoLin";

                    if (retval == (int)Utility.ErrDriverCode.SC_PREVIEW_MODE)
                        MessageBox.Show(this, LastError, "Attenzione", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else
                        MessageBox.Show(this, LastError, "ScaricaStrumento", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    _listBoxInfo.Items.Add(LastError);
                    _progressBarScarico.Value = 0;
                    return;
                }
                _listBoxInfo.Items.Add(Environment.NewLine);
                _listBoxInfo.Items.Add("NOME STRUMENTO: " + m_selectedDevice.NomeStrumento);
                _listBoxInfo.Items.Add("SERIAL NUMBER: " + m_selectedDevice.SerialNumberStrumento);
                _listBoxInfo.Items.Add("GLUCOSE UNIT: " + m_selectedDevice.GlucoseUnitStrumento);
                _listBoxInfo.Items.Add("DATA ORA: " + m_selectedDevice.GetDataOraStrumento.ToString());
                _listBoxInfo.Items.Add(Environment.NewLine);

                // This tab-separated header matches the columns of each record line below.
                string outstr = string.Format("DATA\t\t\tVALORE\tIDDATO\tCOMMENTO\tDESCRIZIONE");
                _listBoxInfo.Items.Add(outstr);

                List<Symenix.DownloadDataGtw.DatiStrumento> d = m_selectedDevice.GetdatiStrumento;

                foreach (Symenix.DownloadDataGtw.DatiStrumento f in d)
                {
                    // The X specifier prints an integer Commento in hexadecimal, for example 255
                    // as FF.
                    string record = String.Format("{0}\t{1}\t{2}\t{3:X}\t\t{4}", f.Data, f.Valore, f.IdDato, f.Commento, f.Descrizione);
                    _listBoxInfo.Items.Add(record);

                }

                _listBoxInfo.Items.Add("TOTALE RECORD: " + d.Count.ToString());
                _listBoxInfo.Items.Add(Environment.NewLine);

            }
            catch (Exception ex)
            {
                retval = -1;
                MessageBox.Show(this, ex.ToString(), Properties.Resources.ERRORE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                _progressBarScarico.Value = 0;
            }
        }

        private void btnScaricaMSPlus_Click(object sender, EventArgs e)
        {
            ScaricaSanofiMyStarPlus();
        }
        /// <summary>
        /// times is the repeat count. Each run is followed by a 1 s sleep on the UI thread; the
        /// other test downloads below pause 0.5 s instead.
        /// </summary>
        private void ScaricaSanofiMyStarPlus()
        {
            // The buttons stay disabled for the whole repeat loop. ScaricaStrumento itself does
            // not touch them.
            EnaDisaButton(false);
            int times = 1;
            for (int i = 0; i < times; i++)
            {
                ScaricaStrumento((int)Utility.MeterID.MYSTARPLUS);
                Application.DoEvents();
                System.Threading.Thread.Sleep(1000);
            }
            EnaDisaButton(true);
        }
        private void btnStarExtra_Click(object sender, EventArgs e)
        {
            ScaricaSanofiUSB();
        }
        /// <summary>
        /// This follows the ScaricaSanofiMyStarPlus pattern with one fixed pass and a 0.5 s pause.
        /// The meter id is the only thing that differs among the wrappers below.
        /// </summary>
        private void ScaricaSanofiUSB()
        {
            EnaDisaButton(false);
            for (int i = 0; i < 1; i++)
            {
                ScaricaStrumento((int)Utility.MeterID.STAREXTRA);
                Application.DoEvents();
                System.Threading.Thread.Sleep(500);
            }
            EnaDisaButton(true);
        }

        /// <summary>
        /// Wrapper for the Utility.MeterID.ROCHEMOBILE id, with the same button handling and pause.
        /// </summary>
        private void ScaricaRocheMobile()
        {
            EnaDisaButton(false);
            for (int i = 0; i < 1; i++)
            {
                ScaricaStrumento((int)Utility.MeterID.ROCHEMOBILE);
                Application.DoEvents();
                System.Threading.Thread.Sleep(500);
            }
            EnaDisaButton(true);
        }

        /// <summary>
        /// Wrapper for the Utility.MeterID.LIFESCAN_ONETOUCH id, with the same button handling and
        /// pause.
        /// </summary>
        private void ScaricaLifescanOneTouch()
        {
            EnaDisaButton(false);
            for (int i = 0; i < 1; i++)
            {
                ScaricaStrumento((int)Utility.MeterID.LIFESCAN_ONETOUCH);
                Application.DoEvents();
                System.Threading.Thread.Sleep(500);
            }
            EnaDisaButton(true);
        }

        /// <summary>
        /// Wrapper for the Utility.MeterID.WELLION_GALILEO id, with the same button handling and
        /// pause.
        /// </summary>
        private void ScaricaWellionGALILEO()
        {
            EnaDisaButton(false);
            for (int i = 0; i < 1; i++)
            {
                ScaricaStrumento((int)Utility.MeterID.WELLION_GALILEO);
                Application.DoEvents();
                System.Threading.Thread.Sleep(500);
            }
            EnaDisaButton(true);
        }

        /// <summary>
        /// Wrapper for the Utility.MeterID.WELLION_GALILEO_BTE id, with the same button handling
        /// and pause.
        /// </summary>
        private void ScaricaWellionGALILEOBTE()
        {
            EnaDisaButton(false);
            for (int i = 0; i < 1; i++)
            {
                ScaricaStrumento((int)Utility.MeterID.WELLION_GALILEO_BTE);
                Application.DoEvents();
                System.Threading.Thread.Sleep(500);
            }
            EnaDisaButton(true);
        }

        /// <summary>
        /// Wrapper for the Utility.MeterID.MENARINI_GLUCOMEN id, with the same button handling and
        /// pause.
        /// </summary>
        private void ScaricaMenariniGlucoMen()
        {
            EnaDisaButton(false);
            for (int i = 0; i < 1; i++)
            {
                ScaricaStrumento((int)Utility.MeterID.MENARINI_GLUCOMEN);
                Application.DoEvents();
                System.Threading.Thread.Sleep(500);
            }
            EnaDisaButton(true);
        }

        /// <summary>
        /// The id comes in as an argument, so ScaricaGenToolStripMenuItem_Click can serve every
        /// Tag-driven Test item without a wrapper for each.
        /// </summary>
        private void ScaricaGenDevice(int DeviceType)
        {
            EnaDisaButton(false);
            for (int i = 0; i < 1; i++)
            {
                ScaricaStrumento(DeviceType);
                Application.DoEvents();
                System.Threading.Thread.Sleep(500);
            }
            EnaDisaButton(true);
        }

        private void btnGenericUpdate_Click(object sender, EventArgs e)
        {
            // The generic-update button is hidden until authentication shows it.
            UpdateGeneric();
        }




        /// <summary>
        /// The Menu's reboot item: a search, then one reboot command, with no wait for the device
        /// to come back.
        /// </summary>
        private void riavviaToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            int retval = 0;

            try
            {
                retval = RicercaStrumentoGtwHid();
                if (retval < 0)
                {
                    if (string.IsNullOrEmpty(LastError))
                        LastError = m_selectedDevice.LastError;

                    MessageBox.Show(this, LastError, Properties.Resources.ERRORE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    _listBoxInfo.Items.Add(LastError);

                    return;
                }
                else
                    if (retval == 0)
                {
                    MessageBox.Show(this, Properties.Resources.FENVOLIN_NONTROVATO, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    _listBoxInfo.Items.Add(Properties.Resources.FENVOLIN_NONTROVATO);
                    return;
                }

                m_selectedDevice.myDwnDataGtw.GtwHidReboot();
                return;
            }
            catch (Exception ex)
            {
                retval = -1;
                MessageBox.Show(this, ex.ToString(), Properties.Resources.ERRORE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                _progressBarScarico.Value = 0;
            }
        }

        private void pulisciToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clearing the list does not reset LastError.
            _listBoxInfo.Items.Clear();
        }

        /// <summary>
        /// Search failures are handled as in the other Menu commands, and they end the handler
        /// before the password dialog opens.
        /// </summary>
        private void autenticazioneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Per prima cosa cerco il device FenvoLin
            int retval = 0;

            try
            {
                retval = RicercaStrumentoGtwHid();
                if (retval < 0)
                {
                    if (string.IsNullOrEmpty(LastError))
                        LastError = m_selectedDevice.LastError;

                    MessageBox.Show(this, LastError, Properties.Resources.ERRORE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    _listBoxInfo.Items.Add(LastError);

                    return;
                }
                else
                    if (retval == 0)
                {
                    MessageBox.Show(this, Properties.Resources.FENVOLIN_NONTROVATO, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    _listBoxInfo.Items.Add(Properties.Resources.FENVOLIN_NONTROVATO);
                    return;
                }

                ConsoleCmdFrm cmdfrm = new ConsoleCmdFrm();
                // The command dialog is relabelled as a password prompt, and the typed characters
                // are masked.
                cmdfrm.Text = "Autenticazione";
                cmdfrm.SetLabelText = "Digita la password di autenticazione";
                cmdfrm.SetPwdChar = true;
                // The typed password is sent through ExecuteShellCommand. Success means the first
                // result line parses to ScError.NO_ERROR, and only then do the admin menu, the
                // update group and the generic update button become visible.
                if (cmdfrm.ShowDialog() == DialogResult.OK)
                {
                    string[] result;
                    retval = ExecuteShellCommand(cmdfrm.GetCommand, out result);
                    if (retval > 0)
                    {
                        // An empty result array would throw IndexOutOfRangeException here, which
                        // the catch below reports.
                        if (!string.IsNullOrEmpty(result[0]))
                            if (int.TryParse(result[0], out retval))
                                if (retval == ((int)ScError.NO_ERROR))
                                {
                                    _listBoxInfo.Items.Add(Properties.Resources.AUTENTICAZIONE_OK);

                                    // Nothing in this form hides these controls again, so they
                                    // stay visible for the rest of the session.
                                    adminToolStripMenuItem.Visible = true;
                                    groupBoxAggiorna.Visible = true;
                                    btnGenericUpdate.Visible = true;
                                    return;
                                }
                    }
                    // Any other outcome, including a non-numeric or empty first line, is listed as
                    // failed authentication.
                    _listBoxInfo.Items.Add(Properties.Resources.AUTENTICAZIONE_KO);
                    _listBoxInfo.Items.Add(Environment.NewLine);
                }
                return;
            }
            catch (Exception ex)
            {
                retval = -1;
                MessageBox.Show(this, ex.ToString(), Properties.Resources.ERRORE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                _progressBarScarico.Value = 0;
            }
        }

        /// <summary>
        /// Reads a number of minutes from the command dialog and passes it to SetTimeoutShutdown.
        /// That method repeats the device search this handler has just made.
        /// </summary>
        private void timeoutSpegnimentoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int retval = 0;

            try
            {
                retval = RicercaStrumentoGtwHid();
                if (retval < 0)
                {
                    if (string.IsNullOrEmpty(LastError))
                        LastError = m_selectedDevice.LastError;

                    MessageBox.Show(this, LastError, Properties.Resources.ERRORE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    _listBoxInfo.Items.Add(LastError);

                    return;
                }
                else
                    if (retval == 0)
                {
                    MessageBox.Show(this, Properties.Resources.FENVOLIN_NONTROVATO, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    _listBoxInfo.Items.Add(Properties.Resources.FENVOLIN_NONTROVATO);
                    return;
                }

                ConsoleCmdFrm cmdfrm = new ConsoleCmdFrm();
                cmdfrm.Text = "Timeout spegnimento";
                cmdfrm.SetLabelText = "Digita il timeout di spegnimento in minuti (0 disabilitato)";
                if (cmdfrm.ShowDialog() == DialogResult.OK)
                {
                    string outstr = "";

                    // int.Parse runs on the typed text, so anything non-numeric throws
                    // FormatException into the catch below.
                    retval = SetTimeoutShutdown(int.Parse(cmdfrm.GetCommand));
                    // Only a positive result from SetTimeoutShutdown counts as configured. Zero or
                    // below falls through to the error message.
                    if (retval > 0)
                    {
                        outstr = "Timeout configurato con successo";
                        _listBoxInfo.Items.Add(outstr);
                        MessageBox.Show(this, outstr, "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    outstr = "Errore nella configurazione del timeout";
                    _listBoxInfo.Items.Add(outstr);
                    MessageBox.Show(this, outstr, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return;
            }
            catch (Exception ex)
            {
                retval = -1;
                MessageBox.Show(this, ex.ToString(), Properties.Resources.ERRORE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                _progressBarScarico.Value = 0;
            }
        }

        private void myStarPlusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ScaricaSanofiMyStarPlus();
        }

        private void sanofiUSBToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ScaricaSanofiUSB();
        }

        private void aggiornaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AggiornaFenvoLin();
        }

        /// <summary>
        /// A search, then one systemctl command. Output lines are listed as the device returns
        /// them.
        /// </summary>
        private void abilitaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int retval = 0;

            try
            {
                retval = RicercaStrumentoGtwHid();
                if (retval < 0)
                {
                    if (string.IsNullOrEmpty(LastError))
                        LastError = m_selectedDevice.LastError;

                    MessageBox.Show(this, LastError, Properties.Resources.ERRORE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    _listBoxInfo.Items.Add(LastError);

                    return;
                }
                else
                    if (retval == 0)
                {
                    MessageBox.Show(this, Properties.Resources.FENVOLIN_NONTROVATO, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    _listBoxInfo.Items.Add(Properties.Resources.FENVOLIN_NONTROVATO);
                    return;
                }

                string[] result;
                // "2>&1" sends systemctl's error output to the same stream, so failures come back
                // as result lines. This handler belongs to the item labelled "&Disabilita";
                // abilitaToolStripMenuItem1_Click serves "&Abilita".
                retval = ExecuteShellCommand("systemctl disable NetworkManager.service 2>&1", out result);
                if (retval > 0)
                {
                    foreach (string strres in result)
                    {
                        // A line equal to the decimal text of the not-authenticated code is
                        // replaced by a failure notice. Other lines, including systemctl's own
                        // errors, are listed as they are.
                        if (strres == ((int)ScError.NOT_AUTHENTICATED_ERROR).ToString())
                            _listBoxInfo.Items.Add("DISABILITAZIONE FALLITA! E' necessario autenticarsi.");
                        else
                            _listBoxInfo.Items.Add(strres);
                    }
                }
                _listBoxInfo.Items.Add(Environment.NewLine);
                return;
            }
            catch (Exception ex)
            {
                retval = -1;
                MessageBox.Show(this, ex.ToString(), Properties.Resources.ERRORE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                _progressBarScarico.Value = 0;
            }
        }

        private void abilitaToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            int retval = 0;

            try
            {
                retval = RicercaStrumentoGtwHid();
                if (retval < 0)
                {
                    if (string.IsNullOrEmpty(LastError))
                        LastError = m_selectedDevice.LastError;

                    MessageBox.Show(this, LastError, Properties.Resources.ERRORE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    _listBoxInfo.Items.Add(LastError);

                    return;
                }
                else
                    if (retval == 0)
                {
                    MessageBox.Show(this, Properties.Resources.FENVOLIN_NONTROVATO, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    _listBoxInfo.Items.Add(Properties.Resources.FENVOLIN_NONTROVATO);
                    return;
                }

                string[] result;
                // systemctl enable sets the service to start at boot. It does not start it now;
                // startToolStripMenuItem_Click does that.
                retval = ExecuteShellCommand("systemctl enable NetworkManager.service 2>&1", out result);
                if (retval > 0)
                {
                    foreach (string strres in result)
                    {
                        if (strres == ((int)ScError.NOT_AUTHENTICATED_ERROR).ToString())
                            _listBoxInfo.Items.Add("ABILITAZIONE FALLITA! E' necessario autenticarsi.");
                        else
                            _listBoxInfo.Items.Add(strres);
                    }
                }
                _listBoxInfo.Items.Add(Environment.NewLine);
                return;
            }
            catch (Exception ex)
            {
                retval = -1;
                MessageBox.Show(this, ex.ToString(), Properties.Resources.ERRORE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                _progressBarScarico.Value = 0;
            }
        }

        private void startToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int retval = 0;

            try
            {
                retval = RicercaStrumentoGtwHid();
                if (retval < 0)
                {
                    if (string.IsNullOrEmpty(LastError))
                        LastError = m_selectedDevice.LastError;

                    MessageBox.Show(this, LastError, Properties.Resources.ERRORE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    _listBoxInfo.Items.Add(LastError);

                    return;
                }
                else
                    if (retval == 0)
                {
                    MessageBox.Show(this, Properties.Resources.FENVOLIN_NONTROVATO, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    _listBoxInfo.Items.Add(Properties.Resources.FENVOLIN_NONTROVATO);
                    return;
                }

                string[] result;
                // systemctl start launches the service now, without changing its boot setting.
                retval = ExecuteShellCommand("systemctl start NetworkManager.service 2>&1", out result);
                if (retval > 0)
                {
                    foreach (string strres in result)
                    {
                        if (strres == ((int)ScError.NOT_AUTHENTICATED_ERROR).ToString())
                            _listBoxInfo.Items.Add("AVVIO SERVIZIO FALLITO! E' necessario autenticarsi.");
                        else
                            _listBoxInfo.Items.Add(strres);
                    }
                }
                _listBoxInfo.Items.Add(Environment.NewLine);
                return;
            }
            catch (Exception ex)
            {
                retval = -1;
                MessageBox.Show(this, ex.ToString(), Properties.Resources.ERRORE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                _progressBarScarico.Value = 0;
            }
        }

        private void rocheMobileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ScaricaRocheMobile();
        }

        private void lifeScanOneTouchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ScaricaLifescanOneTouch();
        }

        private void wellionGALILEOToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ScaricaWellionGALILEO();
        }

        /// <summary>
        /// This item only opens its submenu. Its two children do the work through
        /// abilitaToolStripMenuItemEnableAll_Click.
        /// </summary>
        private void tuttiToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Lets the user pick meters in the EnableMeter dialog, starting from the device's current
        /// list. It applies each choice and ends with the closing SetMeterEnabledState call.
        /// </summary>
        private void selezionaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string fwinfostr = "";
            string[] meters;
            byte hw_type = (byte)FenvoLin.HARDWARE_TYPE_ID.STD_TYPE;

            // Per prima cosa cerco il device FenvoLin
            int retval = GetFwInfo(out fwinfostr, out meters, out hw_type, true);
            if (retval <= 0)
            {
                if (string.IsNullOrEmpty(LastError))
                {
                    if (!string.IsNullOrEmpty(m_selectedDevice.LastError))
                        LastError = m_selectedDevice.LastError;
                    else
                        LastError = "Errore nella lettura informazioni FW da FenvoLin";
                }

                _listBoxInfo.Items.Add(LastError);
            }
            else
            {
                EnableMeter frm = new EnableMeter();
                // The dialog is filled from the meter entries that GetFwInfo has just read.
                frm.SetItemsEnabled(ref meters);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    bool exit = false;
                    // The meters are applied one by one, stopping at the first failure. In that
                    // case the closing call and the refresh are skipped, and the meters already
                    // changed stay changed.
                    foreach (KeyValuePair<int, bool> meter in frm.GetEnabledMeters)
                    {
                        // GetEnabledMeters pairs each meter id with its wanted state. Each pair
                        // costs one search and one gateway call.
                        if (SetMeterEnabledState(meter.Key, meter.Value) <= 0)
                        {
                            exit = true;
                            break;
                        }
                    }
                    if (!exit)
                    {
                        string outstr = "";
                        // This is the same closing call that EnableDisableMeter makes after
                        // changing meters.
                        if (SetMeterEnabledState(Utility.SANOFI_EXTRACCESS_APP_VERSION, true) > 0)
                        {
                            outstr = "Configurazione strumenti abilitati eseguita con successo";
                            MessageBox.Show(this, outstr, "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            outstr = "Errore nella configurazione degli strumenti abilitati";
                            MessageBox.Show(this, outstr, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        _listBoxInfo.Items.Add(outstr);

                        // Re-reads the configuration so the list shows the state after the change.
                        DisplayFwInfo();
                    }
                }
            }

            _progressBarScarico.Value = 0;
        }

        /// <summary>
        /// Shown fires after Load, so the update starts as soon as the connection dialog has
        /// returned OK.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            AggiornaFenvoLin();
        }
        private void MainForm_Load(object sender, EventArgs e)
        {
            try
            {
                // The dialog is constructed with this form and is disposed when the using block
                // ends, on every path, including the early returns.
                using (ConnessioneGM dlg = new ConnessioneGM(this))
                {
                    // This is read before ShowDialog, so it only reflects a result the dialog set
                    // while it was being constructed. ShowDialog must then return OK, or the
                    // application exits.
                    if (dlg.DialogResult == System.Windows.Forms.DialogResult.Cancel)
                    {
                        MessageBox.Show(this, Properties.Resources.AGGIORNAMENTO_ANNULLATO, "FenvoLin", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Application.Exit();
                        return;
                    }
                    // Any result other than OK, Cancel included, exits the application.
                    if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    {
                        MessageBox.Show(this, Properties.Resources.DISPOSITIVO_NON_COLLEGATO_NON_PRONTO, "FenvoLin", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Application.Exit();
                        return;
                    }
                }
            }
            catch (Exception dlgex)
            {
                MessageBox.Show(this, dlgex.Message, "FenvoLin", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Application.Exit is called even when the exception came from the dialog's
                // constructor.
                Application.Exit();
            }
        }

        private void abilitaToolStripMenuItemEnableAll_Click(object sender, EventArgs e)
        {
            int retval = 0;

            try
            {
                retval = RicercaStrumentoGtwHid();
                if (retval < 0)
                {
                    if (string.IsNullOrEmpty(LastError))
                        LastError = m_selectedDevice.LastError;

                    MessageBox.Show(this, LastError, Properties.Resources.ERRORE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    _listBoxInfo.Items.Add(LastError);

                    return;
                }
                else
                    if (retval == 0)
                {
                    MessageBox.Show(this, Properties.Resources.FENVOLIN_NONTROVATO, "Abilitazione strumenti", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    _listBoxInfo.Items.Add("Abilitazione strumenti: FENVOLIN non trovato");
                    return;
                }

                string outstr = "";
                // Tag "0" means enable and "1" means disable, as set in InitializeComponent. A
                // null Tag would throw here.
                bool enable = ((ToolStripMenuItem)sender).Tag.ToString() == "0";
                // EnableAllMeter repeats the search that this handler has just made.
                retval = EnableAllMeter(enable);
                if (retval > 0)
                {
                    if (enable)
                        outstr = "Abilitazione strumenti eseguita con successo";
                    else
                        outstr = "Disabilitazione strumenti eseguita con successo";

                    _listBoxInfo.Items.Add(outstr);
                    MessageBox.Show(this, outstr, "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // When LastError is set it is appended, for example the gateway's message
                    // after a failed call.
                    outstr = "Errore nell'abilitazione/disabilitazione degli strumenti. ";
                    if (!string.IsNullOrEmpty(LastError))
                        outstr += LastError;
                    _listBoxInfo.Items.Add(outstr);
                    MessageBox.Show(this, outstr, "Abilitazione strumenti", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                retval = -1;
                MessageBox.Show(this, ex.ToString(), Properties.Resources.ERRORE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                _progressBarScarico.Value = 0;
            }
        }

        /// <summary>
        /// This parent only opens its submenu. Its two children carry the Tag-based handler.
        /// </summary>
        private void lifeScanToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Sets one meter's state, then makes the closing SetMeterEnabledState call with
        /// Utility.SANOFI_EXTRACCESS_APP_VERSION set to true. Every path in this form that changes
        /// meter states ends with that second call; selezionaToolStripMenuItem_Click does the same.
        /// The name switch only feeds the messages: an id outside it is still sent, with a warning
        /// when ShowInfo is set.
        /// </summary>
        private void EnableDisableMeter(int MeterId, bool enable, bool ShowInfo)
        {
            string outstr = "";

            string meter_name = "";

            switch (MeterId)
            {
                case (int)Utility.MeterID.LIFESCAN_ONETOUCH:
                    meter_name = "LifeScan";
                    break;

                case (int)Utility.MeterID.WELLION_GALILEO:
                case (int)Utility.MeterID.WELLION_LUNA_DUO:
                    meter_name = "Wellion";
                    break;

                default:
                    if (ShowInfo)
                    {
                        outstr = string.Format("Id strumento {0} non gestito", MeterId);

                        MessageBox.Show(this, outstr, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        _listBoxInfo.Items.Add(outstr);
                    }
                    break;
            }

            // A failure here skips the closing call entirely, and the bar is reset.
            if (SetMeterEnabledState(MeterId, enable) <= 0)
            {
                outstr = string.Format("Errore nell'abilitazione/disabilitazione degli strumenti {0}", meter_name);

                if (ShowInfo)
                {
                    MessageBox.Show(this, outstr, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                _progressBarScarico.Value = 0;
                return;
            }

            //inserisco il comando di aggiornamento abilitati
            if (SetMeterEnabledState(Utility.SANOFI_EXTRACCESS_APP_VERSION, true) > 0)
            {
                if (enable)
                    outstr = string.Format("Strumenti {0} abilitati con successo", meter_name);
                else
                    outstr = string.Format("Strumenti {0} disabilitati con successo", meter_name);

                if (ShowInfo)
                {
                    MessageBox.Show(this, outstr, "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                // With ShowInfo set, the list is refreshed from the device, which costs one more
                // search and one more firmware query.
                if (ShowInfo)
                    DisplayFwInfo();
            }
            else
            {
                outstr = string.Format("Errore nell'abilitazione/disabilitazione degli strumenti {0}", meter_name);

                if (ShowInfo)
                {
                    MessageBox.Show(this, outstr, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            _progressBarScarico.Value = 0;
        }


        /// <summary>
        /// Works like EnableDisableMeter for several ids and stops at the first failure. Ids before
        /// the failing one stay changed, and the closing call is skipped.
        /// </summary>
        private void EnableDisableMeterMulti(int[] MeterId_array, bool enable, bool ShowInfo)
        {
            string outstr = "";

            // The names EnableDisableMeter gives the same ids.
            string meter_name = string.Join(", ", MeterId_array.Select(id => id == (int)Utility.MeterID.LIFESCAN_ONETOUCH ? "LifeScan"
                : id == (int)Utility.MeterID.WELLION_GALILEO || id == (int)Utility.MeterID.WELLION_LUNA_DUO ? "Wellion" : "").Where(n => n != "").Distinct());
            // Ids are applied in array order, so on a failure the ids before it are the ones left
            // changed.
            for (int i = 0; i < MeterId_array.Length; i++)
            {
                int MeterId = MeterId_array[i];

                if (SetMeterEnabledState(MeterId, enable) <= 0)
                {
                    outstr = string.Format("Errore nell'abilitazione/disabilitazione degli strumenti {0}", meter_name);

                    if (ShowInfo)
                    {
                        MessageBox.Show(this, outstr, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    _progressBarScarico.Value = 0;
                    return;
                }
            }

            //inserisco il comando di aggiornamento abilitati
            if (SetMeterEnabledState(Utility.SANOFI_EXTRACCESS_APP_VERSION, true) > 0)
            {
                if (enable)
                    outstr = string.Format("Strumenti {0} abilitati con successo", meter_name);
                else
                    outstr = string.Format("Strumenti {0} disabilitati con successo", meter_name);

                if (ShowInfo)
                {
                    MessageBox.Show(this, outstr, "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                if (ShowInfo)
                    DisplayFwInfo();
            }
            else
            {
                outstr = string.Format("Errore nell'abilitazione/disabilitazione degli strumenti {0}", meter_name);

                if (ShowInfo)
                {
                    MessageBox.Show(this, outstr, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            _progressBarScarico.Value = 0;
        }
        private void abilitaToolStripMenuItemLifeScan_Click(object sender, EventArgs e)
        {
            // This uses the same Tag convention as abilitaToolStripMenuItemEnableAll_Click: "0"
            // enables, "1" disables.
            bool enable = ((ToolStripMenuItem)sender).Tag.ToString() == "0";
            EnableDisableMeter((int)Utility.MeterID.LIFESCAN_ONETOUCH, enable, true);
        }

        private void abilitaToolStripMenuItemWellion_Click(object sender, EventArgs e)
        {
            // Tag "0" enables both ids; any other Tag disables them.
            bool enable = ((ToolStripMenuItem)sender).Tag.ToString() == "0";
            int[] MeterId_array = { (int)Utility.MeterID.WELLION_GALILEO, (int)Utility.MeterID.WELLION_LUNA_DUO };
            // Both ids go through a single Multi call, so the closing call is made once for the
            // pair.
            EnableDisableMeterMulti(MeterId_array, enable, true);
        }

        private void menariniGlucoMenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ScaricaMenariniGlucoMen();
        }

        private void ScaricaGenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The cast assumes the sender is a ToolStripMenuItem. Every designer hookup of this
            // handler is one.
            ToolStripMenuItem menuitem = (ToolStripMenuItem)sender;
            int MeterId;
            // The Tag holds the meter id passed to ScaricaGenDevice, e.g. "41". A non-numeric Tag
            // does nothing, and a null Tag throws at ToString, so every item wired to this handler
            // needs a Tag.
            if (!string.IsNullOrEmpty(menuitem.Tag.ToString()))
            {
                if (int.TryParse(menuitem.Tag.ToString(), out MeterId))
                    ScaricaGenDevice(MeterId);
            }
        }

        private void logToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GtwHidLogFileCommand();
        }

        /// <summary>
        /// Lists every drive with its format, type, readiness, name, root and label. It then
        /// reports the first ready removable drive that has the expected label, and checks the
        /// CompanyName of the executable on that drive.
        /// </summary>
        private void cercaFenvoLinDriveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string filename = "";

            bool found = false;

            DriveInfo[] allDrives = DriveInfo.GetDrives();
            string sPath = "";

            foreach (DriveInfo drive in allDrives)
            {
                try
                {
                    // DriveFormat and VolumeLabel throw IOException on drives that are not ready.
                    // The catch lists the message and skips that drive.
                    string outstr = string.Format("{0} {1} {2} {3} {4} {5}", drive.DriveFormat, drive.DriveType, drive.IsReady, drive.Name, drive.RootDirectory, drive.VolumeLabel);
                    _listBoxInfo.Items.Add(outstr);
                }
                catch (Exception ex)
                {
                    _listBoxInfo.Items.Add(ex.Message);
                    continue;
                }

                // A drive that threw above was skipped by continue, so every drive reaching this
                // test had its properties read once already.
                if (drive.IsReady && drive.DriveType == DriveType.Removable)
                {
                    if (drive.Name.Length > 2)
                        sPath = drive.Name.Substring(0, 2);
                    else
                        sPath = drive.Name;

                    if (!sPath.EndsWith("\\")) sPath += "\\";


                    if (drive.VolumeLabel == "FENVOLIN")
                    {
                        found = true;
                        string outstr = string.Format("FENVOLIN TROVATO\r\n {0} {1} {2} {3} {4} {5}", drive.DriveFormat, drive.DriveType, drive.IsReady, drive.Name, drive.RootDirectory, drive.VolumeLabel);
                        // This box has no owner window, unlike most boxes in this form.
                        MessageBox.Show(outstr);
                        _listBoxInfo.Items.Add(outstr);
                        filename = sPath + "ScaricoDatiFenvoLin.exe";
                        // A labelled drive without the executable is still reported as found.
                        if (File.Exists(filename))
                        {
                            FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(filename);
                            // A drive copy of the download software with another CompanyName stops
                            // the search with a warning.
                            if (fvi.CompanyName != "SYMENIX S.r.l.")
                            {
                                MessageBox.Show("Impossibile procedere con lo scarico dati tramite FenvoLin. Contattare l'assistenza.", "Scarico dati FenvoLin", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return; // Not Supported;
                            }
                        }
                        break;
                    }
                }
            }

            if (!found)
            {
                MessageBox.Show("FenvoLin non è collegato o non è pronto", "Ricerca FenvoLin Drive", MessageBoxButtons.OK, MessageBoxIcon.Information);
                _listBoxInfo.Items.Add("FenvoLin non è collegato o non è pronto");
                return;
            }
        }

        private void wiFiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int retval = 0;

            try
            {
                retval = RicercaStrumentoGtwHid();
                if (retval < 0)
                {
                    if (string.IsNullOrEmpty(LastError))
                        LastError = m_selectedDevice.LastError;

                    MessageBox.Show(this, LastError, Properties.Resources.ERRORE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    _listBoxInfo.Items.Add(LastError);

                    return;
                }
                else
                    if (retval == 0)
                {
                    MessageBox.Show(this, Properties.Resources.FENVOLIN_NONTROVATO, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    _listBoxInfo.Items.Add(Properties.Resources.FENVOLIN_NONTROVATO);
                    return;
                }


                byte hw_type;
                string[] meters;
                string fwinfostr;

                // The firmware query is called directly rather than through GetFwInfo, so no
                // boot-state banner is listed. A result of zero or below returns silently.
                retval = m_selectedDevice.GtwHidFWGetFwInfo(out fwinfostr, out meters, out hw_type);
                if (retval > 0)
                {
                    // Only PRO hardware is configured through this dialog; other types are pointed
                    // to the console command.
                    if (hw_type == (byte)FenvoLin.HARDWARE_TYPE_ID.PRO_TYPE)
                    {
                        ConsoleCmdFrm cmdfrm = new ConsoleCmdFrm();
                        // SetWifiCfg configures the dialog for the two Wi-Fi fields read below.
                        cmdfrm.SetWifiCfg();
                        if (cmdfrm.ShowDialog() == DialogResult.OK)
                        {
                            string[] result;
                            // The two dialog values are joined by a carriage return into the
                            // single string sent as the Wi-Fi command.
                            string command = string.Format("{0}\r{1}", cmdfrm.GettextBox2, cmdfrm.GetCommand);
                            retval = ExecuteWifiCommand(command, out result);
                            if (retval > 0)
                            {
                                foreach (string strres in result)
                                {
                                    // Every returned line gets its own box. The not-authenticated
                                    // code gets an error box; any other line is listed and
                                    // followed by the "Attendi riavvio" box.
                                    if (strres == ((int)ScError.NOT_AUTHENTICATED_ERROR).ToString())
                                    {
                                        _listBoxInfo.Items.Add("Errore nella configurazione del WiFi");
                                        MessageBox.Show(this, "Errore nella configurazione del WiFi", Properties.Resources.ERRORE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                    else
                                    {
                                        _listBoxInfo.Items.Add(strres);
                                        MessageBox.Show(this, "Attendi riavvio", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }


                                }
                            }
                            _listBoxInfo.Items.Add(Environment.NewLine);
                        }
                    }
                    else
                    {
                        string outstr = "La configurazione del WiFi deve avvenire tramite Admin->Esegui comando console->nmcli...";

                        _listBoxInfo.Items.Add(outstr);
                        MessageBox.Show(this, outstr, "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                return;
            }
            catch (Exception ex)
            {
                retval = -1;
                MessageBox.Show(this, ex.ToString(), Properties.Resources.ERRORE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                _progressBarScarico.Value = 0;
            }
        }

        private void scanSSIDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // ShowMessages is true, so search failures come with boxes and list lines.
            ShowSSID(true);

        }

        private void wellionGALILEOBTEToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ScaricaWellionGALILEOBTE();
        }

        /// <summary>
        /// The designer container that owns components created with it, such as the context menu
        /// strip; Dispose frees them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // Components are freed only on an explicit dispose, when disposing is true, and not on
            // the finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Menu item Tags carry data for the handlers. Under Test they hold the meter id read by
        /// ScaricaGenToolStripMenuItem_Click. Under Abilitazione strumenti, "0" means enable and
        /// "1" means disable.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this._listBoxInfo = new System.Windows.Forms.ListBox();
            this.contextMenuStripSelection = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copiaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pulisciToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._progressBarScarico = new System.Windows.Forms.ProgressBar();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.MenuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aggiornaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.informazioniFWToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cercaFenvoLinDriveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.serialNumberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.autenticazioneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scanSSIDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wiFiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.riavviaToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.spegniToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.testScaricoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.myStarPlusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sanofiUSBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rocheMobileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lifeScanOneTouchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wellionGALILEOToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menariniGlucoMenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.foraG31ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dANAInsulinPumpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bSIUrightTD4279ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bSIUrightTD4279ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.vTRUSTTD4279ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wellionLunaDuoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.foraBLEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.foraBLEABITestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rocheContinuaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AnDABITestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AnDABITestDevListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bayerContourToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bayerContourHIDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rocheBLEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.farsudIControlGToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.picSolutionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.picSafeGlucoMonitorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.glucoTestDiaryBLEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.glucoTestGlucoTestDiaryUSBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.beGlicUSBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.goGlicToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.beGlicBLEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.goGlicBLEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iSENSEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.beurerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gL48_49ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gL50EVOToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gL44ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.beurerBLEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.biosevenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.oroHR24StripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.oroToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemTerumo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemMedFitSmile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemMedWith = new System.Windows.Forms.ToolStripMenuItem();
            this.microtechToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ascensiaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.agamaTrixToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.jAZZDoseCoachToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.abbottHIDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.adminToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.abilitazioneStrumentiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selezionaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tuttiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.abilitaToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.disabilitaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lifeScanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.abilitaToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.disabilitaToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.wellionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.abilitaToolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.disabilitaToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.timeoutSpegnimentoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eseguiComandoConsoleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disabilitaNetworkManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.abilitaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.abilitaToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.startToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.riavviaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelAdmin = new System.Windows.Forms.Panel();
            this.btnGenericUpdate = new System.Windows.Forms.Button();
            this.groupBoxAggiorna = new System.Windows.Forms.GroupBox();
            this.pictureBoxFenvoLin = new System.Windows.Forms.PictureBox();
            this.radioBtnHid = new System.Windows.Forms.RadioButton();
            this.radioBtnMassStorage = new System.Windows.Forms.RadioButton();
            this.buttonUpgrFW = new System.Windows.Forms.Button();
            this.picBoxLogoGM = new System.Windows.Forms.PictureBox();
            this.wellionGALILEOBTEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripSelection.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.panelAdmin.SuspendLayout();
            this.groupBoxAggiorna.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFenvoLin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxLogoGM)).BeginInit();
            this.SuspendLayout();
            // 
            // _listBoxInfo
            // 
            this._listBoxInfo.ContextMenuStrip = this.contextMenuStripSelection;
            this._listBoxInfo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this._listBoxInfo.FormattingEnabled = true;
            this._listBoxInfo.HorizontalScrollbar = true;
            this._listBoxInfo.ItemHeight = 18;
            this._listBoxInfo.Location = new System.Drawing.Point(0, 126);
            this._listBoxInfo.Margin = new System.Windows.Forms.Padding(4);
            this._listBoxInfo.Name = "_listBoxInfo";
            this._listBoxInfo.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this._listBoxInfo.Size = new System.Drawing.Size(789, 436);
            this._listBoxInfo.TabIndex = 53;
            // 
            // contextMenuStripSelection
            // 
            this.contextMenuStripSelection.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStripSelection.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copiaToolStripMenuItem,
            this.pulisciToolStripMenuItem});
            this.contextMenuStripSelection.Name = "contextMenuStripSelection";
            this.contextMenuStripSelection.Size = new System.Drawing.Size(120, 52);
            // 
            // copiaToolStripMenuItem
            // 
            this.copiaToolStripMenuItem.Name = "copiaToolStripMenuItem";
            this.copiaToolStripMenuItem.Size = new System.Drawing.Size(119, 24);
            this.copiaToolStripMenuItem.Text = "&Copia";
            this.copiaToolStripMenuItem.Click += new System.EventHandler(this.copiaToolStripMenuItem_Click);
            // 
            // pulisciToolStripMenuItem
            // 
            this.pulisciToolStripMenuItem.Name = "pulisciToolStripMenuItem";
            this.pulisciToolStripMenuItem.Size = new System.Drawing.Size(119, 24);
            this.pulisciToolStripMenuItem.Text = "&Pulisci";
            this.pulisciToolStripMenuItem.Click += new System.EventHandler(this.pulisciToolStripMenuItem_Click);
            // 
            // _progressBarScarico
            // 
            this._progressBarScarico.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._progressBarScarico.Enabled = false;
            this._progressBarScarico.Location = new System.Drawing.Point(0, 579);
            this._progressBarScarico.Margin = new System.Windows.Forms.Padding(4);
            this._progressBarScarico.Name = "_progressBarScarico";
            this._progressBarScarico.Size = new System.Drawing.Size(791, 22);
            this._progressBarScarico.TabIndex = 54;
            // 
            // menuStrip1
            // 
            this.menuStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuToolStripMenuItem,
            this.testScaricoToolStripMenuItem,
            this.adminToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.menuStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.menuStrip1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.menuStrip1.Size = new System.Drawing.Size(791, 28);
            this.menuStrip1.TabIndex = 55;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // MenuToolStripMenuItem
            // 
            this.MenuToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aggiornaToolStripMenuItem,
            this.informazioniFWToolStripMenuItem,
            this.cercaFenvoLinDriveToolStripMenuItem,
            this.serialNumberToolStripMenuItem,
            this.autenticazioneToolStripMenuItem,
            this.logToolStripMenuItem,
            this.scanSSIDToolStripMenuItem,
            this.wiFiToolStripMenuItem,
            this.riavviaToolStripMenuItem1,
            this.spegniToolStripMenuItem});
            this.MenuToolStripMenuItem.Name = "MenuToolStripMenuItem";
            this.MenuToolStripMenuItem.Size = new System.Drawing.Size(60, 24);
            this.MenuToolStripMenuItem.Text = "&Menu";
            // 
            // aggiornaToolStripMenuItem
            // 
            this.aggiornaToolStripMenuItem.Name = "aggiornaToolStripMenuItem";
            this.aggiornaToolStripMenuItem.Size = new System.Drawing.Size(251, 26);
            this.aggiornaToolStripMenuItem.Text = "&Aggiorna";
            this.aggiornaToolStripMenuItem.Click += new System.EventHandler(this.aggiornaToolStripMenuItem_Click);
            // 
            // informazioniFWToolStripMenuItem
            // 
            this.informazioniFWToolStripMenuItem.Name = "informazioniFWToolStripMenuItem";
            this.informazioniFWToolStripMenuItem.Size = new System.Drawing.Size(251, 26);
            this.informazioniFWToolStripMenuItem.Text = "&Informazioni FW";
            this.informazioniFWToolStripMenuItem.Click += new System.EventHandler(this.informazioniFWToolStripMenuItem_Click);
            // 
            // cercaFenvoLinDriveToolStripMenuItem
            // 
            this.cercaFenvoLinDriveToolStripMenuItem.Name = "cercaFenvoLinDriveToolStripMenuItem";
            this.cercaFenvoLinDriveToolStripMenuItem.Size = new System.Drawing.Size(251, 26);
            this.cercaFenvoLinDriveToolStripMenuItem.Text = "Cerca FenvoLin Drive";
            this.cercaFenvoLinDriveToolStripMenuItem.Click += new System.EventHandler(this.cercaFenvoLinDriveToolStripMenuItem_Click);
            // 
            // serialNumberToolStripMenuItem
            // 
            this.serialNumberToolStripMenuItem.Name = "serialNumberToolStripMenuItem";
            this.serialNumberToolStripMenuItem.Size = new System.Drawing.Size(251, 26);
            this.serialNumberToolStripMenuItem.Text = "&Serial Number";
            this.serialNumberToolStripMenuItem.Click += new System.EventHandler(this.serialNumberToolStripMenuItem_Click);
            // 
            // autenticazioneToolStripMenuItem
            // 
            this.autenticazioneToolStripMenuItem.Name = "autenticazioneToolStripMenuItem";
            this.autenticazioneToolStripMenuItem.Size = new System.Drawing.Size(251, 26);
            this.autenticazioneToolStripMenuItem.Text = "A&utenticazione";
            this.autenticazioneToolStripMenuItem.Click += new System.EventHandler(this.autenticazioneToolStripMenuItem_Click);
            // 
            // logToolStripMenuItem
            // 
            this.logToolStripMenuItem.Name = "logToolStripMenuItem";
            this.logToolStripMenuItem.Size = new System.Drawing.Size(251, 26);
            this.logToolStripMenuItem.Text = "&Log";
            this.logToolStripMenuItem.Visible = false;
            this.logToolStripMenuItem.Click += new System.EventHandler(this.logToolStripMenuItem_Click);
            // 
            // scanSSIDToolStripMenuItem
            // 
            this.scanSSIDToolStripMenuItem.Name = "scanSSIDToolStripMenuItem";
            this.scanSSIDToolStripMenuItem.Size = new System.Drawing.Size(251, 26);
            this.scanSSIDToolStripMenuItem.Text = "Scan SSID";
            this.scanSSIDToolStripMenuItem.Click += new System.EventHandler(this.scanSSIDToolStripMenuItem_Click);
            // 
            // wiFiToolStripMenuItem
            // 
            this.wiFiToolStripMenuItem.Name = "wiFiToolStripMenuItem";
            this.wiFiToolStripMenuItem.Size = new System.Drawing.Size(251, 26);
            this.wiFiToolStripMenuItem.Text = "WiFi";
            this.wiFiToolStripMenuItem.Click += new System.EventHandler(this.wiFiToolStripMenuItem_Click);
            // 
            // riavviaToolStripMenuItem1
            // 
            this.riavviaToolStripMenuItem1.Name = "riavviaToolStripMenuItem1";
            this.riavviaToolStripMenuItem1.Size = new System.Drawing.Size(251, 26);
            this.riavviaToolStripMenuItem1.Text = "&Riavvia";
            this.riavviaToolStripMenuItem1.Click += new System.EventHandler(this.riavviaToolStripMenuItem1_Click);
            // 
            // spegniToolStripMenuItem
            // 
            this.spegniToolStripMenuItem.Name = "spegniToolStripMenuItem";
            this.spegniToolStripMenuItem.Size = new System.Drawing.Size(251, 26);
            this.spegniToolStripMenuItem.Text = "S&pegni";
            this.spegniToolStripMenuItem.Click += new System.EventHandler(this.spegniToolStripMenuItem_Click);
            // 
            // testScaricoToolStripMenuItem
            // 
            this.testScaricoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.myStarPlusToolStripMenuItem,
            this.sanofiUSBToolStripMenuItem,
            this.rocheMobileToolStripMenuItem,
            this.lifeScanOneTouchToolStripMenuItem,
            this.wellionGALILEOBTEToolStripMenuItem,
            this.wellionGALILEOToolStripMenuItem,
            this.menariniGlucoMenToolStripMenuItem,
            this.foraG31ToolStripMenuItem,
            this.dANAInsulinPumpToolStripMenuItem,
            this.bSIUrightTD4279ToolStripMenuItem,
            this.wellionLunaDuoToolStripMenuItem,
            this.foraBLEToolStripMenuItem,
            this.foraBLEABITestToolStripMenuItem,
            this.rocheContinuaToolStripMenuItem,
            this.AnDABITestToolStripMenuItem,
            this.AnDABITestDevListToolStripMenuItem,
            this.bayerContourToolStripMenuItem,
            this.bayerContourHIDToolStripMenuItem,
            this.rocheBLEToolStripMenuItem,
            this.farsudIControlGToolStripMenuItem,
            this.picSolutionToolStripMenuItem,
            this.iSENSEToolStripMenuItem,
            this.beurerToolStripMenuItem,
            this.biosevenToolStripMenuItem,
            this.toolStripMenuItemTerumo,
            this.microtechToolStripMenuItem,
            this.ascensiaToolStripMenuItem,
            this.agamaTrixToolStripMenuItem,
            this.abbottHIDToolStripMenuItem});
            this.testScaricoToolStripMenuItem.Name = "testScaricoToolStripMenuItem";
            this.testScaricoToolStripMenuItem.Size = new System.Drawing.Size(49, 24);
            this.testScaricoToolStripMenuItem.Text = "&Test";
            // 
            // myStarPlusToolStripMenuItem
            // 
            this.myStarPlusToolStripMenuItem.Name = "myStarPlusToolStripMenuItem";
            this.myStarPlusToolStripMenuItem.Size = new System.Drawing.Size(287, 26);
            this.myStarPlusToolStripMenuItem.Text = "Sanofi MyStar Plus (BLE)";
            this.myStarPlusToolStripMenuItem.Click += new System.EventHandler(this.myStarPlusToolStripMenuItem_Click);
            // 
            // sanofiUSBToolStripMenuItem
            // 
            this.sanofiUSBToolStripMenuItem.Name = "sanofiUSBToolStripMenuItem";
            this.sanofiUSBToolStripMenuItem.Size = new System.Drawing.Size(287, 26);
            this.sanofiUSBToolStripMenuItem.Text = "Sanofi USB";
            this.sanofiUSBToolStripMenuItem.Click += new System.EventHandler(this.sanofiUSBToolStripMenuItem_Click);
            // 
            // rocheMobileToolStripMenuItem
            // 
            this.rocheMobileToolStripMenuItem.Name = "rocheMobileToolStripMenuItem";
            this.rocheMobileToolStripMenuItem.Size = new System.Drawing.Size(287, 26);
            this.rocheMobileToolStripMenuItem.Text = "Roche Mobile";
            this.rocheMobileToolStripMenuItem.Click += new System.EventHandler(this.rocheMobileToolStripMenuItem_Click);
            // 
            // lifeScanOneTouchToolStripMenuItem
            // 
            this.lifeScanOneTouchToolStripMenuItem.Name = "lifeScanOneTouchToolStripMenuItem";
            this.lifeScanOneTouchToolStripMenuItem.Size = new System.Drawing.Size(287, 26);
            this.lifeScanOneTouchToolStripMenuItem.Text = "LifeScan OneTouch";
            this.lifeScanOneTouchToolStripMenuItem.Click += new System.EventHandler(this.lifeScanOneTouchToolStripMenuItem_Click);
            // 
            // wellionGALILEOToolStripMenuItem
            // 
            this.wellionGALILEOToolStripMenuItem.Name = "wellionGALILEOToolStripMenuItem";
            this.wellionGALILEOToolStripMenuItem.Size = new System.Drawing.Size(287, 26);
            this.wellionGALILEOToolStripMenuItem.Text = "Wellion GALILEO/LEONARDO";
            this.wellionGALILEOToolStripMenuItem.Click += new System.EventHandler(this.wellionGALILEOToolStripMenuItem_Click);
            // 
            // menariniGlucoMenToolStripMenuItem
            // 
            this.menariniGlucoMenToolStripMenuItem.Name = "menariniGlucoMenToolStripMenuItem";
            this.menariniGlucoMenToolStripMenuItem.Size = new System.Drawing.Size(287, 26);
            this.menariniGlucoMenToolStripMenuItem.Text = "Menarini GlucoMen";
            this.menariniGlucoMenToolStripMenuItem.Click += new System.EventHandler(this.menariniGlucoMenToolStripMenuItem_Click);
            // 
            // foraG31ToolStripMenuItem
            // 
            this.foraG31ToolStripMenuItem.Name = "foraG31ToolStripMenuItem";
            this.foraG31ToolStripMenuItem.Size = new System.Drawing.Size(287, 26);
            this.foraG31ToolStripMenuItem.Tag = "40";
            this.foraG31ToolStripMenuItem.Text = "Fora G31";
            this.foraG31ToolStripMenuItem.Visible = false;
            this.foraG31ToolStripMenuItem.Click += new System.EventHandler(this.ScaricaGenToolStripMenuItem_Click);
            // 
            // dANAInsulinPumpToolStripMenuItem
            // 
            this.dANAInsulinPumpToolStripMenuItem.Name = "dANAInsulinPumpToolStripMenuItem";
            this.dANAInsulinPumpToolStripMenuItem.Size = new System.Drawing.Size(287, 26);
            this.dANAInsulinPumpToolStripMenuItem.Tag = "50";
            this.dANAInsulinPumpToolStripMenuItem.Text = "DANA InsulinPump";
            this.dANAInsulinPumpToolStripMenuItem.Visible = false;
            this.dANAInsulinPumpToolStripMenuItem.Click += new System.EventHandler(this.ScaricaGenToolStripMenuItem_Click);
            // 
            // bSIUrightTD4279ToolStripMenuItem
            // 
            this.bSIUrightTD4279ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bSIUrightTD4279ToolStripMenuItem1,
            this.vTRUSTTD4279ToolStripMenuItem});
            this.bSIUrightTD4279ToolStripMenuItem.Name = "bSIUrightTD4279ToolStripMenuItem";
            this.bSIUrightTD4279ToolStripMenuItem.Size = new System.Drawing.Size(287, 26);
            this.bSIUrightTD4279ToolStripMenuItem.Tag = "";
            this.bSIUrightTD4279ToolStripMenuItem.Text = "BSI \"Uright TD-4279\"";
            // 
            // bSIUrightTD4279ToolStripMenuItem1
            // 
            this.bSIUrightTD4279ToolStripMenuItem1.Name = "bSIUrightTD4279ToolStripMenuItem1";
            this.bSIUrightTD4279ToolStripMenuItem1.Size = new System.Drawing.Size(217, 26);
            this.bSIUrightTD4279ToolStripMenuItem1.Tag = "90";
            this.bSIUrightTD4279ToolStripMenuItem1.Text = "\"Uright TD-4279\"";
            this.bSIUrightTD4279ToolStripMenuItem1.Click += new System.EventHandler(this.ScaricaGenToolStripMenuItem_Click);
            // 
            // vTRUSTTD4279ToolStripMenuItem
            // 
            this.vTRUSTTD4279ToolStripMenuItem.Name = "vTRUSTTD4279ToolStripMenuItem";
            this.vTRUSTTD4279ToolStripMenuItem.Size = new System.Drawing.Size(217, 26);
            this.vTRUSTTD4279ToolStripMenuItem.Tag = "91";
            this.vTRUSTTD4279ToolStripMenuItem.Text = "\"VTRUST TD-4279\"";
            this.vTRUSTTD4279ToolStripMenuItem.Click += new System.EventHandler(this.ScaricaGenToolStripMenuItem_Click);
            // 
            // wellionLunaDuoToolStripMenuItem
            // 
            this.wellionLunaDuoToolStripMenuItem.Name = "wellionLunaDuoToolStripMenuItem";
            this.wellionLunaDuoToolStripMenuItem.Size = new System.Drawing.Size(287, 26);
            this.wellionLunaDuoToolStripMenuItem.Tag = "81";
            this.wellionLunaDuoToolStripMenuItem.Text = "Wellion Luna Duo/Trio";
            this.wellionLunaDuoToolStripMenuItem.Click += new System.EventHandler(this.ScaricaGenToolStripMenuItem_Click);
            // 
            // foraBLEToolStripMenuItem
            // 
            this.foraBLEToolStripMenuItem.Name = "foraBLEToolStripMenuItem";
            this.foraBLEToolStripMenuItem.Size = new System.Drawing.Size(287, 26);
            this.foraBLEToolStripMenuItem.Tag = "41";
            this.foraBLEToolStripMenuItem.Text = "Fora BLE";
            this.foraBLEToolStripMenuItem.Click += new System.EventHandler(this.ScaricaGenToolStripMenuItem_Click);
            // 
            // foraBLEABITestToolStripMenuItem
            // 
            this.foraBLEABITestToolStripMenuItem.Name = "foraBLEABITestToolStripMenuItem";
            this.foraBLEABITestToolStripMenuItem.Size = new System.Drawing.Size(287, 26);
            this.foraBLEABITestToolStripMenuItem.Tag = "42";
            this.foraBLEABITestToolStripMenuItem.Text = "Fora BLE ABI Test";
            this.foraBLEABITestToolStripMenuItem.Click += new System.EventHandler(this.ScaricaGenToolStripMenuItem_Click);
            // 
            // rocheContinuaToolStripMenuItem
            // 
            this.rocheContinuaToolStripMenuItem.Name = "rocheContinuaToolStripMenuItem";
            this.rocheContinuaToolStripMenuItem.Size = new System.Drawing.Size(287, 26);
            this.rocheContinuaToolStripMenuItem.Tag = "61";
            this.rocheContinuaToolStripMenuItem.Text = "Roche Continua";
            this.rocheContinuaToolStripMenuItem.Click += new System.EventHandler(this.ScaricaGenToolStripMenuItem_Click);
            // 
            // AnDABITestToolStripMenuItem
            // 
            this.AnDABITestToolStripMenuItem.Name = "AnDABITestToolStripMenuItem";
            this.AnDABITestToolStripMenuItem.Size = new System.Drawing.Size(287, 26);
            this.AnDABITestToolStripMenuItem.Tag = "43";
            this.AnDABITestToolStripMenuItem.Text = "AnD Bluetooth ABI Test";
            this.AnDABITestToolStripMenuItem.Click += new System.EventHandler(this.ScaricaGenToolStripMenuItem_Click);
            // 
            // AnDABITestDevListToolStripMenuItem
            // 
            this.AnDABITestDevListToolStripMenuItem.Name = "AnDABITestDevListToolStripMenuItem";
            this.AnDABITestDevListToolStripMenuItem.Size = new System.Drawing.Size(287, 26);
            this.AnDABITestDevListToolStripMenuItem.Tag = "44";
            this.AnDABITestDevListToolStripMenuItem.Text = "AnD BT ABI Test (Device List)";
            this.AnDABITestDevListToolStripMenuItem.Click += new System.EventHandler(this.ScaricaGenToolStripMenuItem_Click);
            // 
            // bayerContourToolStripMenuItem
            // 
            this.bayerContourToolStripMenuItem.Name = "bayerContourToolStripMenuItem";
            this.bayerContourToolStripMenuItem.Size = new System.Drawing.Size(287, 26);
            this.bayerContourToolStripMenuItem.Tag = "100";
            this.bayerContourToolStripMenuItem.Text = "Bayer Contour";
            this.bayerContourToolStripMenuItem.Click += new System.EventHandler(this.ScaricaGenToolStripMenuItem_Click);
            // 
            // bayerContourHIDToolStripMenuItem
            // 
            this.bayerContourHIDToolStripMenuItem.Name = "bayerContourHIDToolStripMenuItem";
            this.bayerContourHIDToolStripMenuItem.Size = new System.Drawing.Size(287, 26);
            this.bayerContourHIDToolStripMenuItem.Tag = "101";
            this.bayerContourHIDToolStripMenuItem.Text = "Bayer Contour HID";
            this.bayerContourHIDToolStripMenuItem.Click += new System.EventHandler(this.ScaricaGenToolStripMenuItem_Click);
            // 
            // rocheBLEToolStripMenuItem
            // 
            this.rocheBLEToolStripMenuItem.Name = "rocheBLEToolStripMenuItem";
            this.rocheBLEToolStripMenuItem.Size = new System.Drawing.Size(287, 26);
            this.rocheBLEToolStripMenuItem.Tag = "62";
            this.rocheBLEToolStripMenuItem.Text = "Roche BLE";
            this.rocheBLEToolStripMenuItem.Click += new System.EventHandler(this.ScaricaGenToolStripMenuItem_Click);
            // 
            // farsudIControlGToolStripMenuItem
            // 
            this.farsudIControlGToolStripMenuItem.Name = "farsudIControlGToolStripMenuItem";
            this.farsudIControlGToolStripMenuItem.Size = new System.Drawing.Size(287, 26);
            this.farsudIControlGToolStripMenuItem.Tag = "110";
            this.farsudIControlGToolStripMenuItem.Text = "Farsud IControl G";
            this.farsudIControlGToolStripMenuItem.Click += new System.EventHandler(this.ScaricaGenToolStripMenuItem_Click);
            // 
            // picSolutionToolStripMenuItem
            // 
            this.picSolutionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.picSafeGlucoMonitorToolStripMenuItem,
            this.glucoTestDiaryBLEToolStripMenuItem,
            this.glucoTestGlucoTestDiaryUSBToolStripMenuItem,
            this.beGlicUSBToolStripMenuItem,
            this.goGlicToolStripMenuItem,
            this.beGlicBLEToolStripMenuItem,
            this.goGlicBLEToolStripMenuItem});
            this.picSolutionToolStripMenuItem.Name = "picSolutionToolStripMenuItem";
            this.picSolutionToolStripMenuItem.Size = new System.Drawing.Size(287, 26);
            this.picSolutionToolStripMenuItem.Text = "Pic Solution";
            // 
            // picSafeGlucoMonitorToolStripMenuItem
            // 
            this.picSafeGlucoMonitorToolStripMenuItem.Name = "picSafeGlucoMonitorToolStripMenuItem";
            this.picSafeGlucoMonitorToolStripMenuItem.Size = new System.Drawing.Size(305, 26);
            this.picSafeGlucoMonitorToolStripMenuItem.Tag = "130";
            this.picSafeGlucoMonitorToolStripMenuItem.Text = "Safe Gluco Monitor";
            this.picSafeGlucoMonitorToolStripMenuItem.Click += new System.EventHandler(this.ScaricaGenToolStripMenuItem_Click);
            // 
            // glucoTestDiaryBLEToolStripMenuItem
            // 
            this.glucoTestDiaryBLEToolStripMenuItem.Name = "glucoTestDiaryBLEToolStripMenuItem";
            this.glucoTestDiaryBLEToolStripMenuItem.Size = new System.Drawing.Size(305, 26);
            this.glucoTestDiaryBLEToolStripMenuItem.Tag = "131";
            this.glucoTestDiaryBLEToolStripMenuItem.Text = "Gluco Test Diary BLE";
            this.glucoTestDiaryBLEToolStripMenuItem.Click += new System.EventHandler(this.ScaricaGenToolStripMenuItem_Click);
            // 
            // glucoTestGlucoTestDiaryUSBToolStripMenuItem
            // 
            this.glucoTestGlucoTestDiaryUSBToolStripMenuItem.Name = "glucoTestGlucoTestDiaryUSBToolStripMenuItem";
            this.glucoTestGlucoTestDiaryUSBToolStripMenuItem.Size = new System.Drawing.Size(305, 26);
            this.glucoTestGlucoTestDiaryUSBToolStripMenuItem.Tag = "132";
            this.glucoTestGlucoTestDiaryUSBToolStripMenuItem.Text = "Gluco Test, Gluco Test Diary USB";
            this.glucoTestGlucoTestDiaryUSBToolStripMenuItem.Click += new System.EventHandler(this.ScaricaGenToolStripMenuItem_Click);
            // 
            // beGlicUSBToolStripMenuItem
            // 
            this.beGlicUSBToolStripMenuItem.Name = "beGlicUSBToolStripMenuItem";
            this.beGlicUSBToolStripMenuItem.Size = new System.Drawing.Size(305, 26);
            this.beGlicUSBToolStripMenuItem.Tag = "150";
            this.beGlicUSBToolStripMenuItem.Text = "BeGlic USB";
            this.beGlicUSBToolStripMenuItem.Click += new System.EventHandler(this.ScaricaGenToolStripMenuItem_Click);
            // 
            // goGlicToolStripMenuItem
            // 
            this.goGlicToolStripMenuItem.Name = "goGlicToolStripMenuItem";
            this.goGlicToolStripMenuItem.Size = new System.Drawing.Size(305, 26);
            this.goGlicToolStripMenuItem.Tag = "151";
            this.goGlicToolStripMenuItem.Text = "GoGlic USB";
            this.goGlicToolStripMenuItem.Click += new System.EventHandler(this.ScaricaGenToolStripMenuItem_Click);
            // 
            // beGlicBLEToolStripMenuItem
            // 
            this.beGlicBLEToolStripMenuItem.Name = "beGlicBLEToolStripMenuItem";
            this.beGlicBLEToolStripMenuItem.Size = new System.Drawing.Size(305, 26);
            this.beGlicBLEToolStripMenuItem.Tag = "152";
            this.beGlicBLEToolStripMenuItem.Text = "BeGlic BLE";
            this.beGlicBLEToolStripMenuItem.Click += new System.EventHandler(this.ScaricaGenToolStripMenuItem_Click);
            // 
            // goGlicBLEToolStripMenuItem
            // 
            this.goGlicBLEToolStripMenuItem.Name = "goGlicBLEToolStripMenuItem";
            this.goGlicBLEToolStripMenuItem.Size = new System.Drawing.Size(305, 26);
            this.goGlicBLEToolStripMenuItem.Tag = "153";
            this.goGlicBLEToolStripMenuItem.Text = "GoGlic BLE";
            this.goGlicBLEToolStripMenuItem.Click += new System.EventHandler(this.ScaricaGenToolStripMenuItem_Click);
            // 
            // iSENSEToolStripMenuItem
            // 
            this.iSENSEToolStripMenuItem.Name = "iSENSEToolStripMenuItem";
            this.iSENSEToolStripMenuItem.Size = new System.Drawing.Size(287, 26);
            this.iSENSEToolStripMenuItem.Tag = "133";
            this.iSENSEToolStripMenuItem.Text = "i-SENSE";
            this.iSENSEToolStripMenuItem.Click += new System.EventHandler(this.ScaricaGenToolStripMenuItem_Click);
            // 
            // beurerToolStripMenuItem
            // 
            this.beurerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.gL48_49ToolStripMenuItem,
            this.gL50EVOToolStripMenuItem,
            this.gL44ToolStripMenuItem,
            this.beurerBLEToolStripMenuItem});
            this.beurerToolStripMenuItem.Name = "beurerToolStripMenuItem";
            this.beurerToolStripMenuItem.Size = new System.Drawing.Size(287, 26);
            this.beurerToolStripMenuItem.Text = "Beurer";
            // 
            // gL48_49ToolStripMenuItem
            // 
            this.gL48_49ToolStripMenuItem.Name = "gL48_49ToolStripMenuItem";
            this.gL48_49ToolStripMenuItem.Size = new System.Drawing.Size(171, 26);
            this.gL48_49ToolStripMenuItem.Tag = "140";
            this.gL48_49ToolStripMenuItem.Text = "GL48/GL49";
            this.gL48_49ToolStripMenuItem.Click += new System.EventHandler(this.ScaricaGenToolStripMenuItem_Click);
            // 
            // gL50EVOToolStripMenuItem
            // 
            this.gL50EVOToolStripMenuItem.Name = "gL50EVOToolStripMenuItem";
            this.gL50EVOToolStripMenuItem.Size = new System.Drawing.Size(171, 26);
            this.gL50EVOToolStripMenuItem.Tag = "135";
            this.gL50EVOToolStripMenuItem.Text = "GL50 EVO";
            this.gL50EVOToolStripMenuItem.Click += new System.EventHandler(this.ScaricaGenToolStripMenuItem_Click);
            // 
            // gL44ToolStripMenuItem
            // 
            this.gL44ToolStripMenuItem.Name = "gL44ToolStripMenuItem";
            this.gL44ToolStripMenuItem.Size = new System.Drawing.Size(171, 26);
            this.gL44ToolStripMenuItem.Tag = "136";
            this.gL44ToolStripMenuItem.Text = "GL44";
            this.gL44ToolStripMenuItem.Click += new System.EventHandler(this.ScaricaGenToolStripMenuItem_Click);
            // 
            // beurerBLEToolStripMenuItem
            // 
            this.beurerBLEToolStripMenuItem.Name = "beurerBLEToolStripMenuItem";
            this.beurerBLEToolStripMenuItem.Size = new System.Drawing.Size(171, 26);
            this.beurerBLEToolStripMenuItem.Tag = "137";
            this.beurerBLEToolStripMenuItem.Text = "PO60/BM85";
            this.beurerBLEToolStripMenuItem.Click += new System.EventHandler(this.ScaricaGenToolStripMenuItem_Click);
            // 
            // biosevenToolStripMenuItem
            // 
            this.biosevenToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.oroHR24StripMenuItem,
            this.oroToolStripMenuItem});
            this.biosevenToolStripMenuItem.Name = "biosevenToolStripMenuItem";
            this.biosevenToolStripMenuItem.Size = new System.Drawing.Size(287, 26);
            this.biosevenToolStripMenuItem.Text = "Bioseven";
            // 
            // oroHR24StripMenuItem
            // 
            this.oroHR24StripMenuItem.Name = "oroHR24StripMenuItem";
            this.oroHR24StripMenuItem.Size = new System.Drawing.Size(234, 26);
            this.oroHR24StripMenuItem.Tag = "173";
            this.oroHR24StripMenuItem.Text = "ORO HR / 24 / D EVO";
            this.oroHR24StripMenuItem.Click += new System.EventHandler(this.ScaricaGenToolStripMenuItem_Click);
            // 
            // oroToolStripMenuItem
            // 
            this.oroToolStripMenuItem.Name = "oroToolStripMenuItem";
            this.oroToolStripMenuItem.Size = new System.Drawing.Size(234, 26);
            this.oroToolStripMenuItem.Tag = "172";
            this.oroToolStripMenuItem.Text = "ORO";
            this.oroToolStripMenuItem.Click += new System.EventHandler(this.ScaricaGenToolStripMenuItem_Click);
            // 
            // toolStripMenuItemTerumo
            // 
            this.toolStripMenuItemTerumo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemMedFitSmile,
            this.toolStripMenuItemMedWith});
            this.toolStripMenuItemTerumo.Name = "toolStripMenuItemTerumo";
            this.toolStripMenuItemTerumo.Size = new System.Drawing.Size(287, 26);
            this.toolStripMenuItemTerumo.Text = "Terumo";
            // 
            // toolStripMenuItemMedFitSmile
            // 
            this.toolStripMenuItemMedFitSmile.Name = "toolStripMenuItemMedFitSmile";
            this.toolStripMenuItemMedFitSmile.Size = new System.Drawing.Size(214, 26);
            this.toolStripMenuItemMedFitSmile.Tag = "171";
            this.toolStripMenuItemMedFitSmile.Text = "Medisafe Fit Smile";
            this.toolStripMenuItemMedFitSmile.Click += new System.EventHandler(this.ScaricaGenToolStripMenuItem_Click);
            // 
            // toolStripMenuItemMedWith
            // 
            this.toolStripMenuItemMedWith.Name = "toolStripMenuItemMedWith";
            this.toolStripMenuItemMedWith.Size = new System.Drawing.Size(214, 26);
            this.toolStripMenuItemMedWith.Tag = "170";
            this.toolStripMenuItemMedWith.Text = "Medisafe With";
            this.toolStripMenuItemMedWith.Click += new System.EventHandler(this.ScaricaGenToolStripMenuItem_Click);
            // 
            // microtechToolStripMenuItem
            // 
            this.microtechToolStripMenuItem.Name = "microtechToolStripMenuItem";
            this.microtechToolStripMenuItem.Size = new System.Drawing.Size(287, 26);
            this.microtechToolStripMenuItem.Tag = "160";
            this.microtechToolStripMenuItem.Text = "MicroTech Equil";
            this.microtechToolStripMenuItem.Click += new System.EventHandler(this.ScaricaGenToolStripMenuItem_Click);
            // 
            // ascensiaToolStripMenuItem
            // 
            this.ascensiaToolStripMenuItem.Name = "ascensiaToolStripMenuItem";
            this.ascensiaToolStripMenuItem.Size = new System.Drawing.Size(287, 26);
            this.ascensiaToolStripMenuItem.Tag = "138";
            this.ascensiaToolStripMenuItem.Text = "Ascensia Contour HID";
            this.ascensiaToolStripMenuItem.Click += new System.EventHandler(this.ScaricaGenToolStripMenuItem_Click);
            // 
            // agamaTrixToolStripMenuItem
            // 
            this.agamaTrixToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.jAZZDoseCoachToolStripMenuItem});
            this.agamaTrixToolStripMenuItem.Name = "agamaTrixToolStripMenuItem";
            this.agamaTrixToolStripMenuItem.Size = new System.Drawing.Size(287, 26);
            this.agamaTrixToolStripMenuItem.Text = "AgaMatrix";
            // 
            // jAZZDoseCoachToolStripMenuItem
            // 
            this.jAZZDoseCoachToolStripMenuItem.Name = "jAZZDoseCoachToolStripMenuItem";
            this.jAZZDoseCoachToolStripMenuItem.Size = new System.Drawing.Size(204, 26);
            this.jAZZDoseCoachToolStripMenuItem.Tag = "20";
            this.jAZZDoseCoachToolStripMenuItem.Text = "JAZZ DoseCoach";
            this.jAZZDoseCoachToolStripMenuItem.Click += new System.EventHandler(this.ScaricaGenToolStripMenuItem_Click);
            // 
            // abbottHIDToolStripMenuItem
            // 
            this.abbottHIDToolStripMenuItem.Name = "abbottHIDToolStripMenuItem";
            this.abbottHIDToolStripMenuItem.Size = new System.Drawing.Size(287, 26);
            this.abbottHIDToolStripMenuItem.Tag = "200";
            this.abbottHIDToolStripMenuItem.Text = "Abbott HID";
            this.abbottHIDToolStripMenuItem.Click += new System.EventHandler(this.ScaricaGenToolStripMenuItem_Click);
            // 
            // adminToolStripMenuItem
            // 
            this.adminToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.abilitazioneStrumentiToolStripMenuItem,
            this.timeoutSpegnimentoToolStripMenuItem,
            this.eseguiComandoConsoleToolStripMenuItem,
            this.disabilitaNetworkManagerToolStripMenuItem});
            this.adminToolStripMenuItem.Name = "adminToolStripMenuItem";
            this.adminToolStripMenuItem.Size = new System.Drawing.Size(67, 24);
            this.adminToolStripMenuItem.Text = "A&dmin";
            // 
            // abilitazioneStrumentiToolStripMenuItem
            // 
            this.abilitazioneStrumentiToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selezionaToolStripMenuItem,
            this.tuttiToolStripMenuItem,
            this.lifeScanToolStripMenuItem,
            this.wellionToolStripMenuItem});
            this.abilitazioneStrumentiToolStripMenuItem.Name = "abilitazioneStrumentiToolStripMenuItem";
            this.abilitazioneStrumentiToolStripMenuItem.Size = new System.Drawing.Size(257, 26);
            this.abilitazioneStrumentiToolStripMenuItem.Text = "Abilitazione strumenti";
            // 
            // selezionaToolStripMenuItem
            // 
            this.selezionaToolStripMenuItem.Name = "selezionaToolStripMenuItem";
            this.selezionaToolStripMenuItem.Size = new System.Drawing.Size(156, 26);
            this.selezionaToolStripMenuItem.Text = "Seleziona";
            this.selezionaToolStripMenuItem.Click += new System.EventHandler(this.selezionaToolStripMenuItem_Click);
            // 
            // tuttiToolStripMenuItem
            // 
            this.tuttiToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.abilitaToolStripMenuItem2,
            this.disabilitaToolStripMenuItem});
            this.tuttiToolStripMenuItem.Name = "tuttiToolStripMenuItem";
            this.tuttiToolStripMenuItem.Size = new System.Drawing.Size(156, 26);
            this.tuttiToolStripMenuItem.Text = "Tutti";
            this.tuttiToolStripMenuItem.Click += new System.EventHandler(this.tuttiToolStripMenuItem_Click);
            // 
            // abilitaToolStripMenuItem2
            // 
            this.abilitaToolStripMenuItem2.Name = "abilitaToolStripMenuItem2";
            this.abilitaToolStripMenuItem2.Size = new System.Drawing.Size(155, 26);
            this.abilitaToolStripMenuItem2.Tag = "0";
            this.abilitaToolStripMenuItem2.Text = "Abilita";
            this.abilitaToolStripMenuItem2.Click += new System.EventHandler(this.abilitaToolStripMenuItemEnableAll_Click);
            // 
            // disabilitaToolStripMenuItem
            // 
            this.disabilitaToolStripMenuItem.Name = "disabilitaToolStripMenuItem";
            this.disabilitaToolStripMenuItem.Size = new System.Drawing.Size(155, 26);
            this.disabilitaToolStripMenuItem.Tag = "1";
            this.disabilitaToolStripMenuItem.Text = "Disabilita";
            this.disabilitaToolStripMenuItem.Click += new System.EventHandler(this.abilitaToolStripMenuItemEnableAll_Click);
            // 
            // lifeScanToolStripMenuItem
            // 
            this.lifeScanToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.abilitaToolStripMenuItem3,
            this.disabilitaToolStripMenuItem1});
            this.lifeScanToolStripMenuItem.Name = "lifeScanToolStripMenuItem";
            this.lifeScanToolStripMenuItem.Size = new System.Drawing.Size(156, 26);
            this.lifeScanToolStripMenuItem.Text = "LifeScan";
            this.lifeScanToolStripMenuItem.Click += new System.EventHandler(this.lifeScanToolStripMenuItem_Click);
            // 
            // abilitaToolStripMenuItem3
            // 
            this.abilitaToolStripMenuItem3.Name = "abilitaToolStripMenuItem3";
            this.abilitaToolStripMenuItem3.Size = new System.Drawing.Size(155, 26);
            this.abilitaToolStripMenuItem3.Tag = "0";
            this.abilitaToolStripMenuItem3.Text = "Abilita";
            this.abilitaToolStripMenuItem3.Click += new System.EventHandler(this.abilitaToolStripMenuItemLifeScan_Click);
            // 
            // disabilitaToolStripMenuItem1
            // 
            this.disabilitaToolStripMenuItem1.Name = "disabilitaToolStripMenuItem1";
            this.disabilitaToolStripMenuItem1.Size = new System.Drawing.Size(155, 26);
            this.disabilitaToolStripMenuItem1.Tag = "1";
            this.disabilitaToolStripMenuItem1.Text = "Disabilita";
            this.disabilitaToolStripMenuItem1.Click += new System.EventHandler(this.abilitaToolStripMenuItemLifeScan_Click);
            // 
            // wellionToolStripMenuItem
            // 
            this.wellionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.abilitaToolStripMenuItem4,
            this.disabilitaToolStripMenuItem2});
            this.wellionToolStripMenuItem.Name = "wellionToolStripMenuItem";
            this.wellionToolStripMenuItem.Size = new System.Drawing.Size(156, 26);
            this.wellionToolStripMenuItem.Text = "Wellion";
            // 
            // abilitaToolStripMenuItem4
            // 
            this.abilitaToolStripMenuItem4.Name = "abilitaToolStripMenuItem4";
            this.abilitaToolStripMenuItem4.Size = new System.Drawing.Size(155, 26);
            this.abilitaToolStripMenuItem4.Tag = "0";
            this.abilitaToolStripMenuItem4.Text = "Abilita";
            this.abilitaToolStripMenuItem4.Click += new System.EventHandler(this.abilitaToolStripMenuItemWellion_Click);
            // 
            // disabilitaToolStripMenuItem2
            // 
            this.disabilitaToolStripMenuItem2.Name = "disabilitaToolStripMenuItem2";
            this.disabilitaToolStripMenuItem2.Size = new System.Drawing.Size(155, 26);
            this.disabilitaToolStripMenuItem2.Tag = "1";
            this.disabilitaToolStripMenuItem2.Text = "Disabilita";
            this.disabilitaToolStripMenuItem2.Click += new System.EventHandler(this.abilitaToolStripMenuItemWellion_Click);
            // 
            // timeoutSpegnimentoToolStripMenuItem
            // 
            this.timeoutSpegnimentoToolStripMenuItem.Name = "timeoutSpegnimentoToolStripMenuItem";
            this.timeoutSpegnimentoToolStripMenuItem.Size = new System.Drawing.Size(257, 26);
            this.timeoutSpegnimentoToolStripMenuItem.Text = "&Timeout spegnimento";
            this.timeoutSpegnimentoToolStripMenuItem.Click += new System.EventHandler(this.timeoutSpegnimentoToolStripMenuItem_Click);
            // 
            // eseguiComandoConsoleToolStripMenuItem
            // 
            this.eseguiComandoConsoleToolStripMenuItem.Name = "eseguiComandoConsoleToolStripMenuItem";
            this.eseguiComandoConsoleToolStripMenuItem.Size = new System.Drawing.Size(257, 26);
            this.eseguiComandoConsoleToolStripMenuItem.Text = "&Esegui comando console";
            this.eseguiComandoConsoleToolStripMenuItem.Click += new System.EventHandler(this.eseguiComandoConsoleToolStripMenuItem_Click);
            // 
            // disabilitaNetworkManagerToolStripMenuItem
            // 
            this.disabilitaNetworkManagerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.abilitaToolStripMenuItem,
            this.abilitaToolStripMenuItem1,
            this.startToolStripMenuItem});
            this.disabilitaNetworkManagerToolStripMenuItem.Name = "disabilitaNetworkManagerToolStripMenuItem";
            this.disabilitaNetworkManagerToolStripMenuItem.Size = new System.Drawing.Size(257, 26);
            this.disabilitaNetworkManagerToolStripMenuItem.Text = "&Network Manager";
            // 
            // abilitaToolStripMenuItem
            // 
            this.abilitaToolStripMenuItem.Name = "abilitaToolStripMenuItem";
            this.abilitaToolStripMenuItem.Size = new System.Drawing.Size(155, 26);
            this.abilitaToolStripMenuItem.Text = "&Disabilita";
            this.abilitaToolStripMenuItem.Click += new System.EventHandler(this.abilitaToolStripMenuItem_Click);
            // 
            // abilitaToolStripMenuItem1
            // 
            this.abilitaToolStripMenuItem1.Name = "abilitaToolStripMenuItem1";
            this.abilitaToolStripMenuItem1.Size = new System.Drawing.Size(155, 26);
            this.abilitaToolStripMenuItem1.Text = "&Abilita";
            this.abilitaToolStripMenuItem1.Click += new System.EventHandler(this.abilitaToolStripMenuItem1_Click);
            // 
            // startToolStripMenuItem
            // 
            this.startToolStripMenuItem.Name = "startToolStripMenuItem";
            this.startToolStripMenuItem.Size = new System.Drawing.Size(155, 26);
            this.startToolStripMenuItem.Text = "&Start";
            this.startToolStripMenuItem.Click += new System.EventHandler(this.startToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(64, 24);
            this.aboutToolStripMenuItem.Text = "&About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // riavviaToolStripMenuItem
            // 
            this.riavviaToolStripMenuItem.Name = "riavviaToolStripMenuItem";
            this.riavviaToolStripMenuItem.Size = new System.Drawing.Size(32, 19);
            // 
            // panelAdmin
            // 
            this.panelAdmin.Controls.Add(this.menuStrip1);
            this.panelAdmin.Controls.Add(this.btnGenericUpdate);
            this.panelAdmin.Controls.Add(this.groupBoxAggiorna);
            this.panelAdmin.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAdmin.Location = new System.Drawing.Point(0, 0);
            this.panelAdmin.Margin = new System.Windows.Forms.Padding(4);
            this.panelAdmin.Name = "panelAdmin";
            this.panelAdmin.Size = new System.Drawing.Size(791, 118);
            this.panelAdmin.TabIndex = 58;
            // 
            // btnGenericUpdate
            // 
            this.btnGenericUpdate.Location = new System.Drawing.Point(559, 53);
            this.btnGenericUpdate.Margin = new System.Windows.Forms.Padding(4);
            this.btnGenericUpdate.Name = "btnGenericUpdate";
            this.btnGenericUpdate.Size = new System.Drawing.Size(216, 28);
            this.btnGenericUpdate.TabIndex = 59;
            this.btnGenericUpdate.Text = "Aggiornamento generico";
            this.btnGenericUpdate.UseVisualStyleBackColor = true;
            this.btnGenericUpdate.Click += new System.EventHandler(this.btnGenericUpdate_Click);
            // 
            // groupBoxAggiorna
            // 
            this.groupBoxAggiorna.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.groupBoxAggiorna.Controls.Add(this.pictureBoxFenvoLin);
            this.groupBoxAggiorna.Controls.Add(this.radioBtnHid);
            this.groupBoxAggiorna.Controls.Add(this.radioBtnMassStorage);
            this.groupBoxAggiorna.Controls.Add(this.buttonUpgrFW);
            this.groupBoxAggiorna.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.groupBoxAggiorna.Location = new System.Drawing.Point(16, 25);
            this.groupBoxAggiorna.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxAggiorna.Name = "groupBoxAggiorna";
            this.groupBoxAggiorna.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxAggiorna.Size = new System.Drawing.Size(535, 80);
            this.groupBoxAggiorna.TabIndex = 58;
            this.groupBoxAggiorna.TabStop = false;
            // 
            // pictureBoxFenvoLin
            // 
            this.pictureBoxFenvoLin.Image = Properties.Resources.fenvolin;
            this.pictureBoxFenvoLin.Location = new System.Drawing.Point(196, 11);
            this.pictureBoxFenvoLin.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBoxFenvoLin.Name = "pictureBoxFenvoLin";
            this.pictureBoxFenvoLin.Size = new System.Drawing.Size(133, 62);
            this.pictureBoxFenvoLin.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxFenvoLin.TabIndex = 63;
            this.pictureBoxFenvoLin.TabStop = false;
            // 
            // radioBtnHid
            // 
            this.radioBtnHid.AutoSize = true;
            this.radioBtnHid.Location = new System.Drawing.Point(8, 48);
            this.radioBtnHid.Margin = new System.Windows.Forms.Padding(4);
            this.radioBtnHid.Name = "radioBtnHid";
            this.radioBtnHid.Size = new System.Drawing.Size(52, 21);
            this.radioBtnHid.TabIndex = 56;
            this.radioBtnHid.Text = "HID";
            this.radioBtnHid.UseVisualStyleBackColor = true;
            // 
            // radioBtnMassStorage
            // 
            this.radioBtnMassStorage.AutoSize = true;
            this.radioBtnMassStorage.Checked = true;
            this.radioBtnMassStorage.Location = new System.Drawing.Point(8, 23);
            this.radioBtnMassStorage.Margin = new System.Windows.Forms.Padding(4);
            this.radioBtnMassStorage.Name = "radioBtnMassStorage";
            this.radioBtnMassStorage.Size = new System.Drawing.Size(114, 21);
            this.radioBtnMassStorage.TabIndex = 55;
            this.radioBtnMassStorage.TabStop = true;
            this.radioBtnMassStorage.Text = "Mass storage";
            this.radioBtnMassStorage.UseVisualStyleBackColor = true;
            // 
            // buttonUpgrFW
            // 
            this.buttonUpgrFW.Enabled = false;
            this.buttonUpgrFW.FlatAppearance.BorderSize = 2;
            this.buttonUpgrFW.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonUpgrFW.Location = new System.Drawing.Point(375, 20);
            this.buttonUpgrFW.Margin = new System.Windows.Forms.Padding(4);
            this.buttonUpgrFW.Name = "buttonUpgrFW";
            this.buttonUpgrFW.Size = new System.Drawing.Size(133, 46);
            this.buttonUpgrFW.TabIndex = 52;
            this.buttonUpgrFW.Tag = "101";
            this.buttonUpgrFW.Text = "Aggiorna";
            this.buttonUpgrFW.UseVisualStyleBackColor = true;
            this.buttonUpgrFW.Click += new System.EventHandler(this.buttonUpgrFW_Click);
            // 
            // picBoxLogoGM
            // 
            this.picBoxLogoGM.Image = Properties.Resources.LogoFenvolin;
            this.picBoxLogoGM.Location = new System.Drawing.Point(657, 0);
            this.picBoxLogoGM.Margin = new System.Windows.Forms.Padding(4);
            this.picBoxLogoGM.Name = "picBoxLogoGM";
            this.picBoxLogoGM.Size = new System.Drawing.Size(133, 30);
            this.picBoxLogoGM.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picBoxLogoGM.TabIndex = 59;
            this.picBoxLogoGM.TabStop = false;
            // 
            // wellionGALILEOBTEToolStripMenuItem
            // 
            this.wellionGALILEOBTEToolStripMenuItem.Name = "wellionGALILEOBTEToolStripMenuItem";
            this.wellionGALILEOBTEToolStripMenuItem.Size = new System.Drawing.Size(287, 26);
            this.wellionGALILEOBTEToolStripMenuItem.Text = "Wellion GALILEO BTE";
            this.wellionGALILEOBTEToolStripMenuItem.Click += new System.EventHandler(this.wellionGALILEOBTEToolStripMenuItem_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(791, 601);
            this.Controls.Add(this.picBoxLogoGM);
            this.Controls.Add(this.panelAdmin);
            this.Controls.Add(this._progressBarScarico);
            this.Controls.Add(this._listBoxInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Tool di ammistrazione FenvoLin";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.contextMenuStripSelection.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panelAdmin.ResumeLayout(false);
            this.panelAdmin.PerformLayout();
            this.groupBoxAggiorna.ResumeLayout(false);
            this.groupBoxAggiorna.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFenvoLin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxLogoGM)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Every handler writes its progress and results here as strings. Multi-selection and the
        /// Copia and Pulisci context items work on these items.
        /// </summary>
        private System.Windows.Forms.ListBox _listBoxInfo;
        /// <summary>
        /// Uses the default 0 to 100 range. Handlers write Value directly and reset it to 0 when
        /// they finish.
        /// </summary>
        private System.Windows.Forms.ProgressBar _progressBarScarico;
        private System.Windows.Forms.MenuStrip menuStrip1;
        /// <summary>
        /// Hidden by the constructor, which also hides the authentication command inside it.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem MenuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem informazioniFWToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        /// <summary>
        /// Hidden by the constructor and shown only after a successful authentication.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem adminToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem abilitazioneStrumentiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem serialNumberToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem spegniToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripSelection;
        private System.Windows.Forms.ToolStripMenuItem copiaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eseguiComandoConsoleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem riavviaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem riavviaToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem pulisciToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem autenticazioneToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem timeoutSpegnimentoToolStripMenuItem;
        /// <summary>
        /// Hidden by the constructor. Its items start test downloads, many of them through their
        /// Tag ids.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem testScaricoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem myStarPlusToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sanofiUSBToolStripMenuItem;
        /// <summary>
        /// Docked at the top. The constructor makes it 10 taller and keeps it visible.
        /// </summary>
        private System.Windows.Forms.Panel panelAdmin;
        /// <summary>
        /// Starts the generic update. It stays hidden until authentication.
        /// </summary>
        private System.Windows.Forms.Button btnGenericUpdate;
        /// <summary>
        /// Its caption is built in the constructor from the tool version and two fixed suffixes.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxAggiorna;
        /// <summary>
        /// Only its Checked state is read, in AggiornaFenvoLin. When it is false the mass-storage
        /// path runs.
        /// </summary>
        private System.Windows.Forms.RadioButton radioBtnHid;
        private System.Windows.Forms.RadioButton radioBtnMassStorage;
        /// <summary>
        /// Starts the same update as Shown. The constructor hides it but still sets its text and
        /// position.
        /// </summary>
        private System.Windows.Forms.Button buttonUpgrFW;
        /// <summary>
        /// Shifted 150 to the left by the constructor to follow the narrower window.
        /// </summary>
        private System.Windows.Forms.PictureBox picBoxLogoGM;
        /// <summary>
        /// Parent of the three systemctl items, which disable, enable and start the service.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem disabilitaNetworkManagerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aggiornaToolStripMenuItem;
        private System.Windows.Forms.PictureBox pictureBoxFenvoLin;
        /// <summary>
        /// Labelled Disabilita in the designer and wired to the systemctl disable handler.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem abilitaToolStripMenuItem;
        /// <summary>
        /// Labelled Abilita in the designer and wired to the systemctl enable handler.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem abilitaToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem startToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rocheMobileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lifeScanOneTouchToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem wellionGALILEOToolStripMenuItem;
        /// <summary>
        /// Its two children carry Tags "0" and "1" for abilitaToolStripMenuItemEnableAll_Click.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem tuttiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selezionaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem abilitaToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem disabilitaToolStripMenuItem;
        /// <summary>
        /// Its two children carry Tags "0" and "1" for abilitaToolStripMenuItemLifeScan_Click.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem lifeScanToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem abilitaToolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem disabilitaToolStripMenuItem1;
        /// <summary>
        /// Its two children carry Tags "0" and "1" for abilitaToolStripMenuItemWellion_Click.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem wellionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem abilitaToolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem disabilitaToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem menariniGlucoMenToolStripMenuItem;
        /// <summary>
        /// Has Tag 40 and is hidden in the designer. Like the other Test items with a numeric Tag,
        /// it runs through ScaricaGenToolStripMenuItem_Click.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem foraG31ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dANAInsulinPumpToolStripMenuItem;
        /// <summary>
        /// A parent item with an empty Tag and no click handler. Its two children carry the ids 90
        /// and 91.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem bSIUrightTD4279ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem wellionLunaDuoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem foraBLEToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bayerContourToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bayerContourHIDToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem logToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rocheContinuaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cercaFenvoLinDriveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bSIUrightTD4279ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem vTRUSTTD4279ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem farsudIControlGToolStripMenuItem;
        /// <summary>
        /// Parent for seven Tag-driven children with the ids 130 to 132 and 150 to 153.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem picSolutionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem picSafeGlucoMonitorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem glucoTestDiaryBLEToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem glucoTestGlucoTestDiaryUSBToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem iSENSEToolStripMenuItem;
        /// <summary>
        /// Parent for four Tag-driven children with the ids 140, 135, 136 and 137.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem beurerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gL50EVOToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gL44ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem beurerBLEToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ascensiaToolStripMenuItem;
        /// <summary>
        /// Parent for one Tag-driven child with the id 20.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem agamaTrixToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem jAZZDoseCoachToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem wiFiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem abbottHIDToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem goGlicToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem scanSSIDToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem beGlicUSBToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem goGlicBLEToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem beGlicBLEToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rocheBLEToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem foraBLEABITestToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem AnDABITestToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem AnDABITestDevListToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gL48_49ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem microtechToolStripMenuItem;
        /// <summary>
        /// Parent for two Tag-driven children with the ids 171 and 170.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemTerumo;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemMedFitSmile;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemMedWith;
        /// <summary>
        /// Parent for two Tag-driven children with the ids 173 and 172.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem biosevenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem oroToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem oroHR24StripMenuItem;
        /// <summary>
        /// Runs its own wrapper method instead of a Tag id.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem wellionGALILEOBTEToolStripMenuItem;
    }
}
