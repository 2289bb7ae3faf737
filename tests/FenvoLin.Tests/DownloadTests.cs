/*
 * Drives whole downloads through the main form, each test on a fresh setup, and checks what ends
 * up in the database and in the gateway state file. Each test changes one input before calling
 * Scarica: the patient's meter code, the gateway clock, the last-download marker, or the
 * Telemedicina or exchange rows. It queues the answers for the dialogs that input should raise, in
 * the order they appear. A positive result goes with readings saved and 0 with a cancel or nothing
 * new; Pending at 0 shows every queued answer was taken.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ScaricoDatiFenvoLin;
using Xunit;

namespace FenvoLin.Tests
{
    /// <summary>
    /// The download job ("Scarica Meter"): ScaricoDatiGM as the main form joins it, over the
    /// gateway and database stand-ins. The sample meter (serial SN100) holds 7 readings, the
    /// newest on 2026-12-12 19:45, one of them with a note; patient 1 of centre 1 has meter SN100.
    /// </summary>
    public class DownloadTests
    {
        /// <summary>
        /// Counts reading rows only (IDDato 1), leaving out the marker rows, which have IDDato 55.
        /// </summary>
        const string Readings = "SELECT COUNT(*) FROM AutoControlloDati WHERE IDDato=1";

        [Theory, InlineData(0), InlineData(1), InlineData(2)]
        public void Download_StoresReadingsNotesMarkerAndMeterCode(int tipoDB)
        {
            // Only this theory runs on all three backends; the other tests use the setup's
            // default.
            using (var p = new ScaricoDatiFenvoLinSetup(tipoDB))
            using (MainScaricoGM form = p.Open())
            {
                // Lower case and a trailing space still match the meter's serial, and after the
                // download the code is stored as SN100, as checked below.
                p.Db.Exec("UPDATE AnagDati SET IDMeter='sn100 ' WHERE IdAna=1");
                Assert.True(ScaricoDatiFenvoLinSetup.Scarica(form) > 0);
                Assert.Equal(7L, p.Db.Num(Readings));
                // The marker row carries the newest reading's time together with the meter serial
                // and the patient.
                Assert.Equal("2026-12-12 19:45:00", p.Db.Scalar("SELECT MAX(Data) FROM AutoControlloDati WHERE IDDato=55 AND IdMeter='SN100' AND IdAna=1"));
                // The note is stored on every backend except Access, whose class stores none.
                Assert.Equal(tipoDB == 1 ? 0L : 1L, p.Db.Num("SELECT COUNT(*) FROM AutoControlloNote WHERE Testo='dopo pranzo'"));
                Assert.Equal("SN100", p.Db.Scalar("SELECT IDMeter FROM AnagDati WHERE IdAna=1"));
                Assert.Contains("Fine scarico", ScaricoDatiFenvoLinSetup.Get<ListBox>(form, "_listBoxScarico").Items.Cast<string>());
            }
        }

        [Theory, InlineData("cancel"), InlineData("clock"), InlineData("all"), InlineData("from")]
        public void ClockOff_AlertDateDecides(string answer)
        {
            using (var p = new ScaricoDatiFenvoLinSetup())
            using (MainScaricoGM form = p.Open())
            using (new Dialogs(Dialogs.Form<frmAlertDate>(f =>
            {
                // clock only resets the gateway's clock, while all and from correct the reading
                // times; from corrects only readings from the chosen day on, which is the newest
                // reading's day.
                f.chkCambiaOrario.Checked = answer == "clock";
                f.chkCorreggiOrari.Checked = answer == "all" || answer == "from";
                f.rdDallaData.Checked = answer == "from";
                f.dtpDallaData.Value = new DateTime(2026, 12, 12);
                (answer == "cancel" ? f.btAnnulla : f.btOk).PerformClick();
            })))
            {
                // The gateway clock is set 60 minutes behind, which makes the download ask through
                // frmAlertDate how to treat the times.
                p.Gtw(s => s["attached"]["clockOffsetMinutes"] = -60);
                int res = ScaricoDatiFenvoLinSetup.Scarica(form);
                if (answer == "cancel")
                {
                    Assert.Equal(0, res);
                    Assert.Equal(0L, p.Db.Num(Readings));
                    return;
                }
                Assert.True(res > 0);
                var state = Newtonsoft.Json.Linq.JObject.Parse(File.ReadAllText(p.Gateway));
                // Only the clock answer brings the stored offset back to 0; the value is read as a
                // double and rounded before the comparison.
                Assert.Equal(answer == "clock" ? 0 : -60, Math.Round((double)state["attached"]["clockOffsetMinutes"]));
                // Correcting adds the 60 minutes, so the newest reading at 19:45 is saved at
                // 20:45; with clock it stays at 19:45.
                Assert.Equal(answer == "clock" ? "2026-12-12 19:45:00" : "2026-12-12 20:45:00", p.Db.Scalar("SELECT MAX(Data) FROM AutoControlloDati"));
                // The earliest reading, at 07:35 two days before the chosen day, moves to 08:35
                // only with all, since from starts later.
                Assert.Equal(answer == "all" ? "2026-12-10 08:35:00" : "2026-12-10 07:35:00", p.Db.Scalar("SELECT MIN(Data) FROM AutoControlloDati"));
            }
        }

        [Fact]
        public void Patient_AutomaticOnlyForAUniqueMatchingMeter()
        {
            using (var p = new ScaricoDatiFenvoLinSetup())
            using (MainScaricoGM form = p.Open())
            {
                // Two patients now share SN100, so none is chosen automatically and a box asks; No
                // cancels, with the message in LastError and no readings saved.
                p.Db.Exec("UPDATE AnagDati SET IDMeter='SN100' WHERE IdAna=2");
                using (var answers = new Dialogs(Dialogs.Box("No")))
                {
                    Assert.Equal(0, ScaricoDatiFenvoLinSetup.Scarica(form));
                    Assert.Equal(0, answers.Pending);
                }
                Assert.Equal("Scarico dati annullato", ScaricoDatiFenvoLinSetup.Get<ScaricoDatiGM>(form, "SD").LastError);
                Assert.Equal(0L, p.Db.Num(Readings));

                // With no meter code on any patient the box asks again, and Yes saves the readings
                // and writes SN100 on patient 1.
                p.Db.Exec("UPDATE AnagDati SET IDMeter=NULL");
                using (var answers = new Dialogs(Dialogs.Box("Yes")))
                {
                    Assert.True(ScaricoDatiFenvoLinSetup.Scarica(form) > 0);
                    Assert.Equal(0, answers.Pending);
                }
                Assert.Equal(7L, p.Db.Num(Readings));
                Assert.Equal("SN100", p.Db.Scalar("SELECT IDMeter FROM AnagDati WHERE IdAna=1"));
            }
        }

        [Fact]
        public void AlreadyPresent_WhenTheNewestReadingIsTheLastDownload()
        {
            using (var p = new ScaricoDatiFenvoLinSetup())
            using (MainScaricoGM form = p.Open())
            using (var answers = new Dialogs(Dialogs.Box("OK")))
            {
                // A marker at exactly the newest reading's time means nothing is new: one box to
                // acknowledge, result 0, no readings saved.
                p.Db.Exec("INSERT INTO AutoControlloDati (IdAna,IDRec,IdMeter,Data,IDDato,Valore,IdOrigine) VALUES (1,0,'SN100','2026-12-12 19:45:00',55,0,0)");
                Assert.Equal(0, ScaricoDatiFenvoLinSetup.Scarica(form));
                Assert.Equal(0, answers.Pending);
                Assert.Equal(0L, p.Db.Num(Readings));
            }
        }

        [Theory, InlineData("tutti"), InlineData("nuovi"), InlineData("annulla")]
        public void OlderThanLastDownload_AlertValoriDecides(string answer)
        {
            using (var p = new ScaricoDatiFenvoLinSetup())
            using (MainScaricoGM form = p.Open())
            using (var answers = new Dialogs(Dialogs.Form<frmAlertValori>(f =>
                (answer == "tutti" ? f.btTutti : answer == "nuovi" ? f.btNuovi : f.btAnnulla).PerformClick())))
            {
                // A marker later than every reading raises frmAlertValori: tutti saves all 7,
                // nuovi finds none newer, and annulla saves nothing.
                p.Db.Exec("INSERT INTO AutoControlloDati (IdAna,IDRec,IdMeter,Data,IDDato,Valore,IdOrigine) VALUES (1,0,'SN100','2026-12-13 08:00:00',55,0,0)");
                int res = ScaricoDatiFenvoLinSetup.Scarica(form);
                Assert.Equal(0, answers.Pending);
                Assert.Equal(answer == "tutti" ? 7L : 0L, p.Db.Num(Readings));
                // Nothing new saved is no success.
                Assert.Equal(answer == "tutti", res > 0);
                if (answer == "nuovi")
                    Assert.Equal("Lo strumento non contiene dati nuovi", ScaricoDatiFenvoLinSetup.Get<ScaricoDatiGM>(form, "SD").LastError);
            }
        }

        [Fact]
        public void FutureReadings_AreDroppedAndReported()
        {
            using (var p = new ScaricoDatiFenvoLinSetup())
            using (MainScaricoGM form = p.Open())
            {
                // Adds an eighth reading three days after the current time; it is dropped, the
                // flag reports it, and the other 7 are saved.
                p.Gtw(s => ((Newtonsoft.Json.Linq.JArray)s["attached"]["readings"]).Add(new Newtonsoft.Json.Linq.JObject
                {
                    ["data"] = DateTime.Now.AddDays(3), ["valore"] = 300, ["idDato"] = 1
                }));
                Assert.True(ScaricoDatiFenvoLinSetup.Scarica(form) > 0);
                Assert.True(ScaricoDatiFenvoLinSetup.Get<ScaricoDatiGM>(form, "SD").DateFutureScartate);
                Assert.Equal(7L, p.Db.Num(Readings));
                Assert.Equal(0L, p.Db.Num("SELECT COUNT(*) FROM AutoControlloDati WHERE Valore=300"));
            }
        }

        [Theory, InlineData(true), InlineData(false)]
        public void DidPatient_ChoosesTheReadingsToSave(bool save)
        {
            using (var p = new ScaricoDatiFenvoLinSetup())
            using (MainScaricoGM form = p.Open())
            using (var answers = new Dialogs(Dialogs.Form<frmDatiDid>(f =>
            {
                // Unchecking the first two listed readings, the ones with values 162 and 138,
                // leaves 5 to save.
                f.lstDati.SetItemChecked(0, false);
                f.lstDati.SetItemChecked(1, false);
                (save ? f.btSalva : f.btAnnulla).PerformClick();
            })))
            {
                // A Telemedicina row marks patient 1 as DID, so the readings are shown in
                // frmDatiDid to be chosen before saving.
                p.Db.Exec("INSERT INTO Telemedicina VALUES (1, 3, 1)");
                int res = ScaricoDatiFenvoLinSetup.Scarica(form);
                Assert.Equal(0, answers.Pending);
                Assert.Equal(save, res > 0);
                Assert.Equal(save ? 5L : 0L, p.Db.Num(Readings));
                Assert.Equal(0L, p.Db.Num("SELECT COUNT(*) FROM AutoControlloDati WHERE Valore=162 OR Valore=138"));
            }
        }

        [Theory, InlineData("OK"), InlineData("Cancel"), InlineData("same")]
        public void MscExchange_MeterChangeDeactivatesThePatient(string answer)
        {
            using (var p = new ScaricoDatiFenvoLinSetup())
            using (MainScaricoGM form = p.Open())
            using (var answers = answer == "same" ? new Dialogs() : answer == "OK" ? new Dialogs(Dialogs.Box("OK")) : new Dialogs(Dialogs.Box("Cancel"), Dialogs.Box("OK")))
            {
                string log = Path.Combine(p.Db.Dir, "msc.log");
                // The exchange writes its log to the path in MSCSYNC_LOG; the variable is cleared
                // right after the download, so later tests write no log.
                Environment.SetEnvironmentVariable("MSCSYNC_LOG", log);
                p.Db.Exec("INSERT INTO ImpostazioniModuli VALUES (136, -1, 1, 'msc.local|opzioni')");
                // sn100 differs from the meter's serial only in case and counts as the same meter,
                // while OLD1 counts as a meter change.
                p.Db.Exec("INSERT INTO AnagDatiExtra VALUES (1, 1, '" + (answer == "same" ? "sn100" : "OLD1") + "', 0)");
                int res = ScaricoDatiFenvoLinSetup.Scarica(form);
                Environment.SetEnvironmentVariable("MSCSYNC_LOG", null);
                Assert.Equal(0, answers.Pending);
                Assert.Equal(answer != "Cancel", res > 0);
                Assert.Equal(answer == "Cancel" ? 0L : 7L, p.Db.Num(Readings));
                // Only an accepted change logs a line with the server followed by 1.
                Assert.Equal(answer == "OK", File.Exists(log) && File.ReadAllText(log).Contains(" msc.local 1"));
                // Accepting switches the patient off (0), stores SN100 and sets the sync state to
                // 0; same keeps the row but sets the state to 1; Cancel leaves the row as it was.
                Assert.Equal(answer == "OK" ? 0L : 1L, p.Db.Num("SELECT AbilitatoPazienti FROM AnagDatiExtra"));
                Assert.Equal(answer == "OK" ? "SN100" : answer == "same" ? "sn100" : "OLD1", p.Db.Scalar("SELECT SerialeMeter FROM AnagDatiExtra"));
                Assert.Equal(answer == "same" ? 1L : 0L, p.Db.Num("SELECT StatoSincronizzazione FROM AnagDatiExtra"));
            }
        }

        [Fact]
        public void Program_CancelledDownloadExits2()
        {
            using (var p = new ScaricoDatiFenvoLinSetup())
            {
                // Screen point of the bScarica button, used for the click inside the running
                // program.
                System.Drawing.Point scarica = p.Places("bScarica")[0];
                // A marker later than every reading makes the download ask for confirmation, as in
                // the frmAlertValori test.
                p.Db.Exec("INSERT INTO AutoControlloDati (IdAna,IDRec,IdMeter,Data,IDDato,Valore,IdOrigine) VALUES (1,0,'SN100','2026-12-13 08:00:00',55,0,0)");
                // Runs the program with the arguments 1 1 1, clicks the download button and
                // answers the Verifica dati window with Escape; the cancelled download ends the
                // process with exit code 2.
                Assert.Equal(2, p.Run("1 1 1", pid =>
                {
                    ScaricoDatiFenvoLinSetup.Click(pid, "Scarico dati FenvoLin", scarica);
                    ScaricoDatiFenvoLinSetup.Answer(pid, "Verifica dati", "Escape");
                }));
                Assert.Equal(0L, p.Db.Num(Readings));
            }
        }
    }
}
