/*
 * Models one reminder for a monitored value: owner and centre ids, a target range, a unit, a
 * follow-up interval and the recorded Esami, optionally linked to a second ReminderAssociato. The
 * read-only properties, all excluded from JSON, compute display state from these fields on each
 * read. They cover the trend of the last two values, whether follow-up is overdue, the expected
 * next date, and the title, unit and target texts, merging in the associated reminder where it has
 * data. Nothing is cached, and the first items of Esami are treated as the most recent.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using SymeNix.Core.BaseClasses;
using Newtonsoft.Json;
using SymeNix.SharedEntities.Prescrizioni;


namespace SymeNix.SharedEntities.Esami
{
    public class Reminder : BaseModel
    {
        #region Members

        int m_IdAna;
        int? m_IdCentro;
        int m_IdValore;
        DateTime m_Data;
        /// <summary>
        /// Nullable range bounds; a null bound is simply left out of Tooltip.
        /// </summary>
        double? m_RangeMin = null;
        double? m_RangeMax = null;
        bool m_Calcolato = false;
        string m_UM;
        string m_DescrizioneCompleta;
        int m_StatoSincronizzazione;
        /// <summary>
        /// Follow-up in months, as read by Warning and DataPrevistaEsame. Null falls back to 6
        /// there, and -1 turns off only Warning.
        /// </summary>
        short? m_Followup;
        bool m_ShowMore;
        List<EsameImpostazione> m_AltriEsamiDaInserire;
        string m_Formato;
        double? m_ValMax;
        double? m_ValMin;
        bool m_CanAdd;
        [JsonIgnore]
        private bool m_ShowInTile;
        private StatoTerapia m_StatoTerapiaCorrente;

        /// <summary>
        /// Optional second reminder. The computed properties read only its Esami, Followup,
        /// Descrizione and UM.
        /// </summary>
        Reminder m_ReminderAssociato;
        #endregion

        #region Constructor

        /// <summary>
        /// Setters are used rather than fields, so PropertyChanged already fires during
        /// construction.
        /// </summary>
        public Reminder()
        {
            // Valori di default
            // RangeMin e RangeMax
            RangeMax = RangeMin = this.IdCentro = null;

            // Id Anagrafica
            this.IdAna = StatoSincronizzazione = 0;

            // Inizializzo la lista degli esami
            this.Esami = new ObservableCollection<Esame>();

            // Esami and AltriEsamiDaInserire start empty, not null; EsamiMostrati needs Esami to
            // be non-null.
            this.AltriEsamiDaInserire = new List<EsameImpostazione>();

            this.CanAdd = true;
        }

        #endregion

        #region BaseModel Properties

        /// <summary>
        /// Id paziente
        /// </summary>
        public int IdAna
        {
            get { return m_IdAna; }
            set
            {
                m_IdAna = value;
                OnPropertyChanged("IdAna");
            }
        }

        /// <summary>
        /// Centro di appartenenza
        /// </summary>
        public int? IdCentro
        {
            get { return m_IdCentro; }
            set
            {
                m_IdCentro = value;
                OnPropertyChanged("IdCentro");
            }
        }

        /// <summary>
        /// id del full-value di Reminder
        /// </summary>
        public int IdValore
        {
            get { return m_IdValore; }
            set
            {
                m_IdValore = value;
                OnPropertyChanged("IdValore");
            }
        }

        public DateTime Data
        {
            get { return m_Data; }
            set
            {
                m_Data = value;
                OnPropertyChanged("Data");
            }
        }

        /// <summary>
        /// range Minimo del valore obiettivo
        /// </summary>
        public double? RangeMin
        {
            get { return m_RangeMin; }
            set
            {
                m_RangeMin = value;
                OnPropertyChanged("RangeMin");
            }
        }

        /// <summary>
        /// range massimo del valore obiettivo
        /// </summary>
        public double? RangeMax
        {
            get { return m_RangeMax; }
            set
            {
                m_RangeMax = value;
                OnPropertyChanged("RangeMax");
            }
        }

        /// <summary>
        /// Viene valorizzato se il reminder è derivato da una serie di dati della glicemia.
        /// </summary>
        public bool Calcolato
        {
            get { return m_Calcolato; }
            set
            {
                m_Calcolato = value;
                OnPropertyChanged("Calcolato");
            }
        }

        /// <summary>
        /// Unità di misura del reminder
        /// </summary>
        public string UM
        {
            get { return m_UM; }
            set
            {
                m_UM = value;
                OnPropertyChanged("UM");
            }
        }

        /// <summary>
        /// Identifica una descrizione completa del reminder, utile per la visualizzazione dell'utente.
        /// </summary>
        public string DescrizioneCompleta
        {
            get { return m_DescrizioneCompleta; }
            set
            {
                m_DescrizioneCompleta = value;
                OnPropertyChanged("DescrizioneCompleta");
            }
        }

        /// <summary>
        /// Stato di sincronizzazione. 1 se sottoposto a sicnronizzazione.
        /// </summary>
        public int StatoSincronizzazione
        {
            get { return m_StatoSincronizzazione; }
            set
            {
                m_StatoSincronizzazione = value;
                OnPropertyChanged("StatoSincronizzazione");
            }
        }

        /// <summary>
        /// Intervallo tra due esami successivi
        /// </summary>
        public short? Followup
        {
            get { return m_Followup; }
            set
            {
                m_Followup = value;
                OnPropertyChanged("Followup");
            }
        }

        public Reminder ReminderAssociato
        {
            get { return m_ReminderAssociato; }
            set
            {
                m_ReminderAssociato = value;
                OnPropertyChanged("ReminderAssociato");
            }
        }

        #endregion

        #region other Properties

        /// <summary>
        /// Collezione contenente i risultati positivi dell'esame (quelli cioè che non sono errori o che non sono vuoti)
        /// </summary>
        public ObservableCollection<Esame> Esami { get; set; }

        /// <summary>
        /// L'utente ha premuto 'vedi tutti' e quindi si mostreranno tutti gli esami.
        /// </summary>
        public bool ShowMore
        {
            get { return m_ShowMore; }
            set
            {
                m_ShowMore = value;
                // The notification names EsamiMostrati because that list is what changes: views
                // bound to it re-read and get either two exams or all of them.
                OnPropertyChanged("EsamiMostrati");
            }
        }

        /// <summary>
        /// Contiene la lista degli esami, associati a quel valore, da poter inserire. Permette la rimozione degli esami già araccolti senza dover andare negli impostamenti ed eliminare lì tutti gli esami.
        /// </summary>
        public List<EsameImpostazione> AltriEsamiDaInserire
        {
            get { return m_AltriEsamiDaInserire; }
            set
            {
                m_AltriEsamiDaInserire = value;
                OnPropertyChanged("AltriEsamiDaInserire");
            }
        }

        /// <summary>
        /// Formato, ValMax and ValMin are stored and notified only; none of the computed properties
        /// in this class reads them.
        /// </summary>
        public string Formato
        {
            get { return m_Formato; }
            set
            {
                m_Formato = value;
                OnPropertyChanged("Formato");
            }
        }

        public double? ValMax
        {
            get { return m_ValMax; }
            set
            {
                m_ValMax = value;
                OnPropertyChanged("ValMax");
            }
        }

        public double? ValMin
        {
            get { return m_ValMin; }
            set
            {
                m_ValMin = value;
                OnPropertyChanged("ValMin");
            }
        }

        /// <summary>
        /// il reminder può avere dei nuovi giudizi aggiunti?
        /// </summary>
        public bool CanAdd
        {
            get { return m_CanAdd; }
            set
            {
                m_CanAdd = value;
                OnPropertyChanged("CanAdd");
            }
        }
        #endregion
        #region ReadOnly Properties

        /// <summary>
        /// Si prende gli ultimi due valori se esistono e si fa delle considerazioni per definire l'avanzamento:
        /// - 1 -> se il valore attuale è maggiore del precedente
        /// - -1 -> se il valore attuale è inferiore al precedente
        /// - 0 -> altrimenti
        /// </summary>
        [JsonIgnore]
        public short? Avanzamento
        {
            get
            {
                // temp1 is the trend of this reminder and temp2 that of ReminderAssociato; each
                // stays null when its exams or values are missing.
                short? temp = null;
                short? temp1 = null;
                short? temp2 = null;
                // With fewer than two exams here the result is null, whatever the associated
                // reminder holds.
                if (Esami != null && Esami.Count > 1)
                {
                    // per dimostrare l'evoluzione devono esserci almeno due esami
                    Esame e1 = Esami[0];
                    Esame e2 = Esami[1];

                    if (e1.Valore != null && e2.Valore != null)
                        temp1 = Convert.ToInt16(e1.Valore == e2.Valore ? 0 : (Convert.ToDouble(e1.Valore) > Convert.ToDouble(e2.Valore)) ? 1 : -1);


                    // The associated reminder needs two exams of its own; otherwise temp2 stays
                    // null and only temp1 decides.
                    if (ReminderAssociato != null && ReminderAssociato.Esami != null && ReminderAssociato.Esami.Count > 1)
                    {
                        Esame e3 = ReminderAssociato.Esami[0];
                        Esame e4 = ReminderAssociato.Esami[1];
                        if (e3.Valore != null && e4.Valore != null)
                            temp2 = Convert.ToInt16(e3.Valore == e4.Valore ? 0 : (Convert.ToDouble(e3.Valore) > Convert.ToDouble(e4.Valore)) ? 1 : -1);
                    }
                    // A rise in either series wins over a fall: temp1 -1 and temp2 1 give 1. Only
                    // when neither is 1 does a -1 give -1, and two nulls or zeros give 0.
                    if (temp1 == 1 || temp2 == 1)
                        temp = 1;
                    else if (temp1 == -1 || temp2 == -1)
                        temp = -1;
                    else
                        temp = 0;
                }
                return temp;
            }
        }

        /// <summary>
        /// Il prossimo esame da effettuare è scaduto?
        /// </summary>
        [JsonIgnore]
        public bool? Warning
        {
            get
            {
                bool? temp = null;
                // A Followup of -1 gives null even when exams exist, and an empty Esami also gives
                // null.
                if (Followup == -1)
                    return temp;
                if (Esami != null && Esami.Count >= 1)
                {
                    Esame item = Esami[0];
                    DateTime dataEsame = item.Data;
                    // The interval defaults to 6 months when Followup is null, the same default
                    // DataPrevistaEsame uses.
                    short followup = 6;
                    if (Followup != null)
                        followup = Convert.ToInt16(Followup);
                    // Overdue means the latest exam is older than now minus the interval: with 6
                    // months, an exam 7 months ago gives true and one 5 months ago gives false.
                    temp = (dataEsame < DateTime.Now.AddMonths(followup * (-1)));

                    if (ReminderAssociato != null && ReminderAssociato.Esami != null && ReminderAssociato.Esami.Count >= 1)
                    {
                        Esame item2 = ReminderAssociato.Esami[0];
                        DateTime dataEsame2 = item2.Data;
                        followup = 6;
                        if (ReminderAssociato.Followup != null)
                            followup = Convert.ToInt16(ReminderAssociato.Followup);
                        // The associated reminder is measured with its own Followup (default 6)
                        // and its own first exam. The two results are combined with AND, so one
                        // recent exam in either series clears the warning.
                        temp = temp.Value && dataEsame2 < DateTime.Now.AddMonths(followup * (-1));
                    }
                }
                return temp;
            }
        }
        /// <summary>
        /// Si ricava la data prevista dell'esame
        /// </summary>
        [JsonIgnore]
        public DateTime DataPrevistaEsame
        {
            get
            {
                // The expected date is the first exam's date plus Followup months, or plus 6 when
                // Followup is null. For example, an exam 3 months ago with Followup 12 gives a
                // date 9 months ahead, and -1 is added like any other value.
                if (Esami != null && Esami.Any())
                    if (Followup != null)
                        return Esami.First().Data.AddMonths((Int16)Followup);
                    else
                        return Esami.First().Data.AddMonths(6);

                // No exams gives DateTime.MinValue rather than null, so callers must test for it.
                return DateTime.MinValue;
            }
        }

        [JsonIgnore]
        public string Descrizione
        {
            get
            {
                string s = string.Empty;
                // Maps IdValore to a localized resource string. Several ids share a text: four
                // give C_LDL, and two each give Creatinina, HbA1c and GFR. Any id not listed gives
                // an empty string.
                switch (IdValore)
                {
                    case -3020: s = SymeNix.SharedEntities.Properties.Resources.C_LDL; break;
                    case -3005: s = SymeNix.SharedEntities.Properties.Resources.Creatinina; break;
                    case -1651: s = SymeNix.SharedEntities.Properties.Resources.HbA1c; break;
                    case -1347: s = SymeNix.SharedEntities.Properties.Resources.C_LDL; break;
                    case -1267: s = SymeNix.SharedEntities.Properties.Resources.C_LDL; break;
                    case -928: s = SymeNix.SharedEntities.Properties.Resources.BMI; break;
                    case -808: s = SymeNix.SharedEntities.Properties.Resources.GFR; break;
                    case -686: s = SymeNix.SharedEntities.Properties.Resources.PAD; break;
                    case -685: s = SymeNix.SharedEntities.Properties.Resources.PAS; break;
                    case -673: s = SymeNix.SharedEntities.Properties.Resources.Peso; break;
                    case -231: s = SymeNix.SharedEntities.Properties.Resources.HbA1c; break;
                    case -204: s = SymeNix.SharedEntities.Properties.Resources.Creatinina; break;
                    case -201: s = SymeNix.SharedEntities.Properties.Resources.GFR; break;
                    case -185: s = SymeNix.SharedEntities.Properties.Resources.C_LDL; break; }

                return s;
            }
        }

        /// <summary>
        /// Definisce se il reminder è un reminder di default
        /// </summary>
        [JsonIgnore]
        public bool IsDefault
        {
            // The constructor sets IdAna to 0, so every new reminder counts as default until an
            // owner id is assigned.
            get { return IdAna == 0; }
        }

        /// <summary>
        /// Si ricava un array con gli esami da mostrare (2 o tutti)
        /// </summary>
        [JsonIgnore]
        public ObservableCollection<Esame> EsamiMostrati
        {
            get
            {
                // Unless ShowMore is set, each read builds a new collection holding at most the
                // first two exams, and later changes to Esami reach it only when EsamiMostrati is
                // read again.
                if (ShowMore == false)
                    return new ObservableCollection<Esame>(Esami.Take(2));
                // With ShowMore set, the live Esami collection itself is returned.
                return Esami;
            }
        }

        
        [JsonIgnore]
        public string TitoloReminder
        {
            get
            {
                string s = Descrizione;
                // The associated title is appended only when it is non-empty and differs:
                // descriptions A and B give "A / B", while A and A give just "A".
                if (ReminderAssociato != null && ReminderAssociato.Descrizione != string.Empty && ReminderAssociato.Descrizione != Descrizione)
                    s += " / " + ReminderAssociato.Descrizione;
                return s;
            }
        }

        [JsonIgnore]
        public List<string> TitoloReminderShort
        {
            get
            {
                // Same rule as TitoloReminder, but kept as one or two separate entries.
                List<string> descrizioni = new List<string>() { Descrizione };
                if (ReminderAssociato != null && ReminderAssociato.Descrizione != string.Empty && ReminderAssociato.Descrizione != Descrizione)
                    descrizioni.Add(ReminderAssociato.Descrizione);
                return descrizioni;
            }
        }

        [JsonIgnore]
        public string UnitaDiMisura
        {
            get
            {
                string s = UM;
                // The associated reminder's unit is added only when it has one.
                if (ReminderAssociato != null && !string.IsNullOrEmpty(ReminderAssociato.UM) && UM != ReminderAssociato.UM)
                    s += " - " + ReminderAssociato.UM;
                return s;
            }
        }

        [JsonIgnore]
        public string Tooltip
        {
            get
            {
                // Built piece by piece: RangeMin 4, RangeMax 7 and unit U give the Target text
                // followed by ": 4 - 7 U". With only RangeMax 7 the dash is left out, giving ": 7
                // U".
                string s = SymeNix.SharedEntities.Properties.Resources.Target + ": ";
                if (RangeMin != null)
                    s += RangeMin.Value.ToString();
                if (RangeMin != null && RangeMax != null)
                    s += " - ";
                if (RangeMax != null)
                    s += RangeMax.Value.ToString();
                if (UM != string.Empty)
                    s += " " + UM;
                return s;
            }
        }
        #endregion

        /// <summary>
        /// mostro il reminder in home?
        /// </summary>
        public bool ShowInTile
        {
            get { return m_ShowInTile; }
            set
            {
                m_ShowInTile = value;
                OnPropertyChanged("ShowInTile");
            }
        }

        /// <summary>
        /// Holds a StatoTerapia value; none of the computed properties here uses it.
        /// </summary>
        public StatoTerapia StatoTerapiaCorrente
        {
            get
            {
                return m_StatoTerapiaCorrente;
            }
            set
            {
                m_StatoTerapiaCorrente = value;
                OnPropertyChanged("StatoTerapiaCorrente");
            }
        }
    }
}
