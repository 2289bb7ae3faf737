/*
 * Holds one therapy prescription as a notifying model: scalar fields whose setters each raise a
 * change notification, plus collections of treatments, other drugs, pump slots, bolus calculations
 * and therapy states. The only derived value is UnitaInsulinaTotali, summed from each treatment's
 * stored UnitaTotali. The FarmaciTrattamenti setter subscribes to every treatment, so a change of
 * UnitaTotali on any of them refreshes the total. With FarmacoPrescrizione this forms a chain: a
 * dose's Valore changes, the drug notifies UnitaGiornaliere, reading it writes UnitaTotali, and
 * this class then notifies UnitaInsulinaTotali. The constructor must assign the notifying
 * collections through their setters, because the getters and handlers assume non-null collections.
 */
using SymeNix.Core.BaseClasses;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;


namespace SymeNix.SharedEntities.Prescrizioni
{

    /// <summary>
    /// A therapy prescription: treatments, other drugs, pump infusion slots and bolus calculations,
    /// with a running total of insulin units.
    /// </summary>
    public class Prescrizione : BaseModel
    {
        /// <summary>
        /// Backing fields; every setter below raises its notification even when the new value
        /// equals the old one.
        /// </summary>
        int m_IdPrescr;
        private int m_IdAna;
        private DateTime m_Data;
        private short? m_Microinfusori;
        private string m_Note;
        private bool m_Dieta;
        private short? m_PrescrPaz;
        private int? m_IdCentro;
        private int? m_IdEvento;
        private short? m_TerIntens;
        private int? m_IdFarmCalcBoli;
        private int? m_CalcBoli;
        private short? m_CalcLenta;
        private int? m_IdFarmCalcLenta;
        private short? m_Inviato;
        private int? m_IdReparto;
        private int? m_IdPrescrRemoto;
        private int? m_StatoRemoto;
        /// <summary>
        /// Not nullable and not set in the constructor, so it starts at 0.
        /// </summary>
        private int m_StatoSincronizzazione;
        private bool? m_IsDeleted;
        private bool m_Titolaz_Basale;
        private bool m_Titolaz_Pronta;
        private ObservableCollection<StatoTerapia> m_StatoTerapiaEsami;
        private ObservableCollection<FarmacoPrescrizione> m_FarmaciTrattamenti;
        private ObservableCollection<FarmacoPrescrizione> m_AltriFarmaci;

        #region "Specializzazione per usare almeno il salvataggio in JSON"
        /// <summary>
        /// Note starts empty rather than null; all optional codes and ids start null.
        /// </summary>
        public Prescrizione()
        {
            Note = string.Empty;
            // The chained assignment sets each property to null through its setter, so each raises
            // its own notification even though the fields already default to null.
            Inviato = TerIntens = PrescrPaz = Microinfusori = CalcLenta = null;
            // Same null chain for the optional integer ids and codes.
            IdFarmCalcLenta = IdFarmCalcBoli = StatoRemoto = IdPrescrRemoto = IdReparto = CalcBoli = IdEvento = IdCentro = null;
            // Collections are assigned through their properties so change handlers are attached.
            FarmaciTrattamenti = new ObservableCollection<FarmacoPrescrizione>();
            // No handlers are wired for MicroInfusioni or CalcoloBoli, so the order of these
            // assignments does not matter.
            MicroInfusioni = new ObservableCollection<MicroInfusione>();
            AltriFarmaci = new ObservableCollection<FarmacoPrescrizione>();
            CalcoloBoli = new ObservableCollection<CalcoloBolo>();
            StatoTerapiaEsami = new ObservableCollection<StatoTerapia>();
        }

        #endregion

        public int IdPrescr
        {
            get { return m_IdPrescr; }
            set { m_IdPrescr = value; OnPropertyChanged("IdPrescr"); }
        }

        public int IdAna
        {
            get { return m_IdAna; }
            set { m_IdAna = value; OnPropertyChanged("IdAna"); }
        }

        /// <summary>
        /// Not set in the constructor, so a new prescription starts with DateTime.MinValue until a
        /// date is assigned.
        /// </summary>
        public DateTime Data
        {
            get { return m_Data; }
            set { m_Data = value; OnPropertyChanged("Data"); }
        }

        public short? Microinfusori
        {
            get { return m_Microinfusori; }
            set { m_Microinfusori = value; OnPropertyChanged("Microinfusori"); }
        }

        public string Note
        {
            get { return m_Note; }
            set { m_Note = value; OnPropertyChanged("Note"); }
        }

        /// <summary>
        /// Starts false, as do Titolaz_Basale and Titolaz_Pronta.
        /// </summary>
        public bool Dieta
        {
            get { return m_Dieta; }
            set { m_Dieta = value; OnPropertyChanged("Dieta"); }
        }


        public short? PrescrPaz
        {
            get { return m_PrescrPaz; }
            set { m_PrescrPaz = value; OnPropertyChanged("PrescrPaz"); }
        }

        public int? IdCentro
        {
            get { return m_IdCentro; }
            set { m_IdCentro = value; OnPropertyChanged("IdCentro"); }
        }

        public int? IdEvento
        {
            get { return m_IdEvento; }
            set { m_IdEvento = value; OnPropertyChanged("IdEvento"); }
        }


        public short? TerIntens { get { return m_TerIntens; } set { m_TerIntens = value; OnPropertyChanged("TerIntens"); } }

        public int? IdFarmCalcBoli { get { return m_IdFarmCalcBoli; } set { m_IdFarmCalcBoli = value; OnPropertyChanged("IdFarmCalcBoli"); } }


        public int? CalcBoli { get { return m_CalcBoli; } set { m_CalcBoli = value; OnPropertyChanged("CalcBoli"); } }

        public short? CalcLenta { get { return m_CalcLenta; } set { m_CalcLenta = value; OnPropertyChanged("CalcLenta"); } }

        public int? IdFarmCalcLenta { get { return m_IdFarmCalcLenta; } set { m_IdFarmCalcLenta = value; OnPropertyChanged("IdFarmCalcLenta"); } }


        public short? Inviato
        {
            get { return m_Inviato; }
            set { m_Inviato = value; OnPropertyChanged("Inviato"); }
        }


        public int? IdReparto
        {
            get { return m_IdReparto; }
            set { m_IdReparto = value; OnPropertyChanged("IdReparto"); }
        }

        public int? IdPrescrRemoto
        {
            get { return m_IdPrescrRemoto; }
            set { m_IdPrescrRemoto = value; OnPropertyChanged("IdPrescrRemoto"); }
        }

        public int? StatoRemoto
        {
            get { return m_StatoRemoto; }
            set { m_StatoRemoto = value; OnPropertyChanged("StatoRemoto"); }
        }

        public int StatoSincronizzazione
        {
            get { return m_StatoSincronizzazione; }
            set { m_StatoSincronizzazione = value; OnPropertyChanged("StatoSincronizzazione"); }
        }

        /// <summary>
        /// Starts null rather than false because it is nullable and not set in the constructor.
        /// </summary>
        public bool? IsDeleted
        {
            get { return m_IsDeleted; }
            set { m_IsDeleted = value; OnPropertyChanged("IsDeleted"); }
        }

        public bool Titolaz_Basale
        {
            get { return m_Titolaz_Basale; }
            set { m_Titolaz_Basale = value; OnPropertyChanged("Titolaz_Basale"); }
        }

        public bool Titolaz_Pronta
        {
            get { return m_Titolaz_Pronta; }
            set { m_Titolaz_Pronta = value; OnPropertyChanged("Titolaz_Pronta"); }
        }
        /// <summary>
        /// Plain auto-properties; replacing these collections raises no notification.
        /// </summary>
        public ObservableCollection<MicroInfusione> MicroInfusioni { get; set; }
        public ObservableCollection<CalcoloBolo> CalcoloBoli { get; set; }

        /// <summary>
        /// Unlike FarmaciTrattamenti, no CollectionChanged handler is attached, so adding or
        /// removing states raises nothing from this object.
        /// </summary>
        public ObservableCollection<StatoTerapia> StatoTerapiaEsami
        {
            get { return m_StatoTerapiaEsami; }
            set { m_StatoTerapiaEsami = value; OnPropertyChanged("StatoTerapiaEsami"); }
        }

        /// <summary>
        /// Not saved; summed from each treatment's stored UnitaTotali, which is set only when
        /// UnitaGiornaliere has been read.
        /// </summary>
        [JsonIgnore]
        public double? UnitaInsulinaTotali
        {
            get
            {
                // Empty list gives 0; drugs with null UnitaTotali add nothing, e.g. 18 and null
                // give 18.
                if (FarmaciTrattamenti.FirstOrDefault() != null)
                {
                    // The nullable Sum skips null UnitaTotali, so 18, 12 and null give 30; if
                    // every value is null the result is 0, not null.
                    return FarmaciTrattamenti.Sum(x => x.UnitaTotali);
                }
                return 0;
            }
        }
        /// <summary>
        /// Setting wires UpdateUnitaTotali on current and added items; a null value throws and an
        /// old collection keeps its handler.
        /// </summary>
        public ObservableCollection<FarmacoPrescrizione> FarmaciTrattamenti
        {
            get { return m_FarmaciTrattamenti; }
            set
            {
                m_FarmaciTrattamenti = value;
                m_FarmaciTrattamenti.CollectionChanged += (s, e) =>
                {
                    if (e.NewItems != null)
                    {
                        // Added drugs get the handler, so once their UnitaTotali is written the
                        // prescription total is notified.
                        e.NewItems.Cast<FarmacoPrescrizione>().ToList().ForEach(t => t.PropertyChanged += UpdateUnitaTotali);

                    }
                    // Items taken out (Remove, Replace) lose the handler; a Reset names no items,
                    // so cleared items keep theirs.
                    if (e.OldItems != null)
                    {
                        // This unsubscribe is what keeps a removed drug from still refreshing this
                        // prescription's total.
                        e.OldItems.Cast<FarmacoPrescrizione>().ToList().ForEach(t => t.PropertyChanged -= UpdateUnitaTotali);
                    }

                    // Notifies on every collection change, including moves and resets, so the
                    // total refreshes.
                    OnPropertyChanged("FarmaciTrattamenti");
                    OnPropertyChanged("UnitaInsulinaTotali");
                };

                // Drugs already in the assigned collection raise no Add event, so they are
                // subscribed here directly.
                m_FarmaciTrattamenti.ToList().ForEach(t => t.PropertyChanged += UpdateUnitaTotali);
                // Notifies after wiring so that listeners reading the new collection and total see
                // fully subscribed items.
                OnPropertyChanged("FarmaciTrattamenti");
                OnPropertyChanged("UnitaInsulinaTotali");
            }
        }
        /// <summary>
        /// Reacts only to UnitaTotali so unrelated drug edits do not refresh the total.
        /// </summary>
        void UpdateUnitaTotali(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("UnitaTotali"))
            {
                // Example chain: a dose changes from 4 to 6, the drug notifies UnitaGiornaliere, a
                // reader of that property writes UnitaTotali, and this line then tells listeners
                // to recompute the prescription total.
                OnPropertyChanged("UnitaInsulinaTotali");
            }
        }


        /// <summary>
        /// Other drugs raise only a list-level notification; no totals depend on them.
        /// </summary>
        public ObservableCollection<FarmacoPrescrizione> AltriFarmaci
        {
            get { return m_AltriFarmaci; }
            set
            {
                m_AltriFarmaci = value;
                // Only list changes are relayed; edits inside an existing drug in this list raise
                // nothing from the prescription.
                m_AltriFarmaci.CollectionChanged += (s, e) =>
                {
                    // Fires on every kind of change, including moves and resets.
                    OnPropertyChanged("AltriFarmaci");
                };
                OnPropertyChanged("AltriFarmaci");
            }
        }

        /// <summary>
        /// Replacing the hypoglycemia object notifies; changes made inside it are not relayed by
        /// this class.
        /// </summary>
        SymeNix.SharedEntities.Complicanze.Ipoglicemia m_Ipoglicemia;
        public SymeNix.SharedEntities.Complicanze.Ipoglicemia Ipoglicemia
        {
            get { return m_Ipoglicemia; }
            set { m_Ipoglicemia = value; OnPropertyChanged("Ipoglicemia"); }
        }


        /// <summary>
        /// Nullable and unset by the constructor, so the weight starts null; nothing in this class
        /// reads it.
        /// </summary>
        double? m_PesoPaziente;
        public double? PesoPaziente
        {
            get { return m_PesoPaziente; }
            set { m_PesoPaziente = value; OnPropertyChanged("PesoPaziente"); }
        }

    }
}
