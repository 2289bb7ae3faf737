/*
 * Checks derived properties of the shared entity models, such as patient age flags, a filtering
 * JSON contract resolver, three-state tree checks, follow-up due dates and warnings, and display
 * strings. Most tests set plain properties and read computed ones, and some attach Notified to
 * check the PropertyChanged names that are raised. Dates taken relative to DateTime.Today keep the
 * due-date checks valid on any day they run.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using Newtonsoft.Json;
using SymeNix.Core.BaseClasses;
using SymeNix.SharedEntities.Anagrafica;
using SymeNix.SharedEntities.Cardiologia;
using SymeNix.SharedEntities.Common;
using SymeNix.SharedEntities.Complicanze;
using SymeNix.SharedEntities.Dashboard;
using SymeNix.SharedEntities.OSDI;
using SymeNix.SharedEntities.Pediatria;
using SymeNix.SharedEntities.Prescrizioni;
using SymeNix.SharedEntities.Statistiche;
using Xunit;

namespace FenvoLin.Tests
{
    public class SharedEntitiesTests
    {
        /// <summary>
        /// Subscribes at once and returns the list the handler keeps filling. Callers must
        /// therefore take it before the changes they check, and names arrive in the order the
        /// events fire.
        /// </summary>
        static List<string> Notified(BaseModel m)
        {
            var names = new List<string>();
            m.PropertyChanged += (s, e) => names.Add(e.PropertyName);
            return names;
        }

        [Fact]
        public void Anagrafica_AgeFlagsAndCode()
        {
            // GetEta counts whole years: for a birth date of 2000-06-15, the age is 23 on
            // 2024-06-14 and turns 24 on the birthday itself.
            var a = new AnagraficaBase { DDN = new DateTime(2000, 6, 15), Sesso = "M", IdAna = 42 };
            Assert.Equal(23, a.GetEta(new DateTime(2024, 6, 14)));
            Assert.Equal(24, a.GetEta(new DateTime(2024, 6, 15)));
            Assert.True(a.IsUomo);
            Assert.False(a.IsBambino);
            // CodicePaziente pads IdAna to seven digits, so 42 becomes 0000042.
            Assert.Equal("0000042", a.CodicePaziente);
            // An 11-year-old with Sesso "M" is IsMaschio but not IsUomo, so IsUomo also depends on
            // age; IsBambino turns true.
            a.DDN = DateTime.Today.AddYears(-11);
            Assert.True(a.IsBambino);
            Assert.False(a.IsUomo);
            Assert.True(a.IsMaschio);
            // Without a birth date, the age is null and the child flag is false.
            a.DDN = null;
            Assert.Null(a.GetEta());
            Assert.False(a.IsBambino);
        }

        [Fact]
        public void AnagraficaContractResolver_SerializesOnlyListed()
        {
            var a = new AnagraficaBase { Nome = "Anna", Cognome = "Rossi", IdAna = 7 };
            // Only the names passed to the resolver are written. IdAna comes before Nome although
            // the list gives Nome first, so the output order does not follow the list.
            string json = JsonConvert.SerializeObject(a, new JsonSerializerSettings { ContractResolver = new AnagraficaContractResolver(new[] { "Nome", "IdAna" }) });
            Assert.Equal("{\"IdAna\":7,\"Nome\":\"Anna\"}", json);
        }

        [Fact]
        public void TreeViewItemModel_ThreeStatePropagation()
        {
            var root = new TreeViewItemModel("root");
            var a = new TreeViewItemModel("a", "A");
            var b = new TreeViewItemModel("b", "B");
            // With false as third argument, this node does not follow its parent: checking root
            // leaves it unchecked.
            var fixedNode = new TreeViewItemModel("x", "X", false);
            var a1 = new TreeViewItemModel("a1", "A1");
            a.Children.Add(a1);
            root.Children.AddRange(new[] { a, b, fixedNode });
            // Initialize runs after all children are in place and before any IsChecked change.
            root.Initialize();

            root.IsChecked = true;
            Assert.True(a1.IsChecked);
            Assert.False(fixedNode.IsChecked);
            // With a checked and b unchecked, the root is mixed, shown as null.
            b.IsChecked = false;
            Assert.Null(root.IsChecked);
            // Returns the second constructor argument of each checked node, here A and its child
            // A1; the overload taking true gives the same list for this tree.
            Assert.Equal(new[] { "A", "A1" }, root.GetCheckedObjects<string>());
            Assert.Equal(new[] { "A", "A1" }, root.GetCheckedObjects<string>(true));
            // Unchecking the only child unchecks a, and with every child of root now false, root
            // turns false.
            a1.IsChecked = false;
            Assert.False(a.IsChecked);
            Assert.False(root.IsChecked);
            // a holds a string, so asking for an int gives null.
            Assert.Null(a.GetObject<int>());
        }

        [Fact]
        public void StatoFollowUpItem_IntervalsDueDateAndWarning()
        {
            // Stato 1 makes the item pathological, so it uses IntervalloP: a date 7 months ago
            // plus 6 months is a due date one month past, giving Warning 3.
            var item = new StatoFollowUpItem { IntervalloN = 12, IntervalloP = 6, Stato = 1, Data = DateTime.Today.AddMonths(-7) };
            Assert.True(item.Patologico);
            Assert.Equal((short)6, item.Intervallo);
            Assert.Equal(DateTime.Today.AddMonths(-1), item.DataPrevista);
            Assert.Equal(3, item.Warning);
            Assert.True(item.WarningScheda);
            Assert.NotNull(item.ScadutoDa);
            // On the same item, Stato -2 gives no pathological flag and Warning 1, no date then
            // gives 2, and IntervalloN 0 gives 0.
            item.Stato = -2;
            Assert.Null(item.Patologico);
            Assert.Equal(1, item.Warning);
            item.Data = null;
            Assert.Equal(2, item.Warning);
            item.IntervalloN = 0;
            Assert.Equal(0, item.Warning);
        }

        [Fact]
        public void OSDIPercorso_IntervalsWarningsAndNotifications()
        {
            // Unlike StatoFollowUpItem, Stato -2 counts as pathological here and the interval is
            // IntervalloPV: four months ago plus three is one month overdue, giving WarningColor
            // 3.
            var p = new Percorso { IntervalloN = 12, IntervalloP = 6, IntervalloNV = 24, IntervalloPV = 3, DataUltimaVisita = DateTime.Today.AddMonths(-4) };
            var names = Notified(p);
            p.Stato = -2;
            Assert.True(p.Patologico);
            Assert.Equal((short)3, p.Intervallo);
            Assert.Equal(DateTime.Today.AddMonths(-1), p.DataPrevista);
            Assert.Equal(3, p.WarningColor);
            Assert.True(p.Warning);
            p.Stato = 0;
            Assert.False(p.Warning);
            p.Stato = 1;
            Assert.True(p.Warning);
            // Every name raised must be a real property of Percorso.
            foreach (string n in names)
                Assert.NotNull(typeof(Percorso).GetProperty(n));
            Assert.Contains("WarningColor", names);

            // IntervalloP -1 clears the warning even though the state is still pathological.
            p.IntervalloP = -1;
            Assert.False(p.Warning);
            p.Stato = null;
            Assert.Null(p.Patologico);
        }

        [Fact]
        public void OSDIFollowUp_NotifiesItsOwnPropertyName()
        {
            var f = new OSDIFollowUp();
            var names = Notified(f);
            f.FollowUpCentriPercorsi = new List<OSDIFollowUpCentriPercorsi>();
            // Expects exactly one notification, carrying the property's own name.
            Assert.Equal(new[] { "FollowUpCentriPercorsi" }, names);
        }

        [Fact]
        public void VisitaPediatrica_BmiAndGrowthSpeed()
        {
            // BMI is weight over height in metres squared, 20 / 1.1² ≈ 16.53; without a weight it
            // is null.
            Assert.Equal(16.53, new ValoriVisita { Altezza = 110, Peso = 20 }.BMI.Value, 2);
            Assert.Null(new ValoriVisita { Altezza = 110 }.BMI);

            var v = new VisitaPediatrica { Data = new DateTime(2024, 12, 1), Altezza = 120 };
            v.EsamiPrecedenti.Add(new ValoriVisita { DataVisita = new DateTime(2023, 12, 1), Altezza = 110 });
            v.EsamiPrecedenti.Add(new ValoriVisita { DataVisita = new DateTime(2024, 6, 1), Altezza = 116 });
            v.EsamiPrecedenti.Add(new ValoriVisita { DataVisita = new DateTime(2024, 10, 1), Altezza = 119 });
            // The expected speed is 4 cm (120 − 116) over the 183 days from 2024-06-01 to
            // 2024-12-01, scaled to 365 days. So the June exam is the one measured against, not
            // the oldest or the newest.
            Assert.Equal(4.0 / 183 * 365, v.VelocitaCrescita.Value, 6);
            v.EsamiPrecedenti.Clear();
            v.EsamiPrecedenti.Add(new ValoriVisita { DataVisita = new DateTime(2024, 6, 1), Altezza = 10 });
            Assert.Null(v.VelocitaCrescita);
        }

        [Fact]
        public void MicroInfusione_UnitsAcrossMidnightLeaveOraAUnchanged()
        {
            // Times are minutes after midnight, and equal start and end count as a whole day: 0.5
            // × 24 = 12 units.
            var m = new MicroInfusione { Valore = 0.5, OraDa = 600, OraA = 600 };
            Assert.Equal(12.0, m.UI);
            // 1320 to 120 crosses midnight, 22:00 to 02:00, four hours: 0.8 × 4 = 3.2. Reading UI
            // twice must give the same value and leave OraA at 120.
            m = new MicroInfusione { Valore = 0.8, OraDa = 1320, OraA = 120 };
            Assert.Equal(3.2, m.UI);
            Assert.Equal(3.2, m.UI);
            Assert.Equal((short)120, m.OraA);
            // With no rate or times, UI is null.
            Assert.Null(new MicroInfusione().UI);
        }

        [Fact]
        public void CardioProvaSforzo_CopiesExamAndComputesFC85()
        {
            // The constructor copies the exam's fields into the new object.
            var p = new CardioProvaSforzo(new EsameStrumentale { IdAna = 5, Data = new DateTime(2024, 3, 1), Referto = "ok" });
            Assert.Equal(5, p.IdAna);
            Assert.Equal("ok", p.Referto);
            Assert.Null(p.FC85);
            var names = Notified(p);
            // FC85 is 85% of the theoretical maximum, 170 × 0.85 = 144.5, and setting FCMaxTeorica
            // also raises FC85.
            p.FCMaxTeorica = 170;
            Assert.Equal(144.5, p.FC85.Value, 6);
            Assert.Contains("FC85", names);
        }

        [Fact]
        public void ValoriIndicatore_DisplayStrings()
        {
            var old = Thread.CurrentThread.CurrentCulture;
            // Invariant culture fixes the decimal point so the expected strings hold on any
            // machine; the finally restores the thread's culture.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                var v = new ValoriIndicatore { Totali = 7.12, DevStandard = 1.25, Valore_mmol = 54.3, DevStandard_mmol = 13.1, IdIndicatore = 2000 };
                // Values show one decimal. Indicator 2000 appends the mmol/mol pair, and indicator
                // 1 does not.
                Assert.Equal("7.1 ± 1.3% (54.3 ± 13.1 mmol/mol)", v.Valore1);
                v.IdIndicatore = 1;
                Assert.Equal("7.1 ± 1.3", v.Valore1);
                Assert.Equal("", v.Valore2);
                // With visits, Valore1 is the visit count, Valore2 the total and Valore3 their
                // ratio, 30 / 10 = 3.
                v = new ValoriIndicatore { Totali = 30, TotaleVisite = 10 };
                Assert.Equal("10", v.Valore1);
                Assert.Equal("30", v.Valore2);
                Assert.Equal("3", v.Valore3);
                Assert.Equal("", v.ValoreConDevStandard);
                // Zero visits give a null mean, and setting Bonta then supplies Valore3.
                v.TotaleVisite = 0;
                Assert.Null(v.MediaVisite);
                v.Bonta = 0.5;
                Assert.Equal("0.5", v.Valore3);
            }
            finally { Thread.CurrentThread.CurrentCulture = old; }
        }

        [Fact]
        public void RisultatoStatistiche_RoundsOnRead()
        {
            // Mean and deviation are rounded to two decimals when read, while TotPaz comes back as
            // stored.
            var r = new RisultatoStatistiche { MediaDiValore = 7.456, DevStDiValore = 1.234, TotPaz = 3.333 };
            Assert.Equal(7.46, r.MediaDiValore);
            Assert.Equal(1.23, r.DevStDiValore);
            Assert.Equal(3.333, r.TotPaz);
        }

        [Fact]
        public void GlucoseRangeTile_NormalAndState()
        {
            // Normal adds the three parts, 10 + 20 + 50 = 80.
            var t = new GlucoseRangeTile { NormalDown = 10, NormalUp = 20, InRange = 50 };
            Assert.Equal(80, t.Normal);
            Assert.Equal(TileStatus.POSITIVE, t.Stato);
            // InRange going from 50 to 30 to 10 moves the state from POSITIVE to NEUTRAL to
            // NEGATIVE. A null InRange gives no Normal and NOSTATUS.
            t.InRange = 30;
            Assert.Equal(TileStatus.NEUTRAL, t.Stato);
            t.InRange = 10;
            Assert.Equal(TileStatus.NEGATIVE, t.Stato);
            t.InRange = null;
            Assert.Null(t.Normal);
            Assert.Equal(TileStatus.NOSTATUS, t.Stato);
        }
    }
}
