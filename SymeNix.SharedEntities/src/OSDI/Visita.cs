/*
 * Holds one visit on a percorso: ids, visit date, sections, a Sezione used as Esito, notes, the
 * percorso's start and end dates, position flags, a nullable Stato and the percorso name. Each
 * setter stores its value and then calls OnPropertyChanged with the property's name, and the
 * constructor creates an empty Sezioni collection. Three read-only properties, excluded from
 * Json.NET output, are derived from the stored values and raise no notices of their own, so
 * listeners must re-read them after those values change.
 */
using System;
using System.Collections.ObjectModel;
using SymeNix.Core.BaseClasses;
using Newtonsoft.Json;

namespace SymeNix.SharedEntities.OSDI
{
    public class Visita : BaseModel
    {
        #region Fields

        private int m_IdVisitaPercorso;
        private int m_IdPercorsoDato;
        /// <summary>
        /// A short here, while Percorso.IdPercorso is an int, so matching the two widens this
        /// value.
        /// </summary>
        private short m_IdPercorso;
        private DateTime m_DataVisita;
        private ObservableCollection<Sezione> m_Sezioni;
        /// <summary>
        /// Held apart from Sezioni; it is not created by the constructor and stays null until
        /// assigned.
        /// </summary>
        private Sezione m_Esito;
        private string m_Note;
        private DateTime m_DataInizio;
        /// <summary>
        /// Not nullable, so an open percorso can only be expressed by a date before 1900, such as
        /// default(DateTime); IsPercorsoChiuso relies on this.
        /// </summary>
        private DateTime m_DataFine;
        private bool m_IsInizioPercorso;
        private bool m_IsFinePercorso;
        private bool m_IsUltimaData;
        /// <summary>
        /// Unlike Percorso.Stato, setting it raises only its own notice, since nothing in this
        /// class is derived from it.
        /// </summary>
        private short? m_Stato;
        private bool m_Flags;

        private string m_NomePercorso;

        #endregion

        #region Constructor

        public Visita()
        {
            Sezioni = new ObservableCollection<Sezione>();
        }

        #endregion

        #region Properties

        public int IdVisitaPercorso
        {
            get { return m_IdVisitaPercorso; }
            set
            {
                m_IdVisitaPercorso = value;
                OnPropertyChanged("IdVisitaPercorso");
            }
        }

        public int IdPercorsoDato
        {
            get { return m_IdPercorsoDato; }
            set
            {
                m_IdPercorsoDato = value;
                OnPropertyChanged("IdPercorsoDato");
            }
        }

        public short IdPercorso
        {
            get { return m_IdPercorso; }
            set
            {
                m_IdPercorso = value;
                OnPropertyChanged("IdPercorso");
            }
        }

        public DateTime DataVisita
        {
            get { return m_DataVisita; }
            set
            {
                m_DataVisita = value;
                OnPropertyChanged("DataVisita");
            }
        }

        public ObservableCollection<Sezione> Sezioni
        {
            get { return m_Sezioni; }
            set
            {
                m_Sezioni = value;
                OnPropertyChanged("Sezioni");
            }
        }

        public Sezione Esito
        {
            get { return m_Esito; }
            set
            {
                m_Esito = value;
                OnPropertyChanged("Esito");
            }
        }

        public string Note
        {
            get { return m_Note; }
            set
            {
                m_Note = value;
                OnPropertyChanged("Note");
            }
        }

        public DateTime DataInizio
        {
            get { return m_DataInizio; }
            set
            {
                m_DataInizio = value;
                OnPropertyChanged("DataInizio");
            }
        }

        public DateTime DataFine
        {
            get { return m_DataFine; }
            set
            {
                m_DataFine = value;
                OnPropertyChanged("DataFine");
            }
        }

        public bool IsInizioPercorso
        {
            get { return m_IsInizioPercorso; }
            set
            {
                m_IsInizioPercorso = value;
                OnPropertyChanged("IsInizioPercorso");
            }
        }

        public bool IsFinePercorso
        {
            get { return m_IsFinePercorso; }
            set
            {
                m_IsFinePercorso = value;
                OnPropertyChanged("IsFinePercorso");
            }
        }

        public bool IsUltimaData
        {
            get { return m_IsUltimaData; }
            set
            {
                m_IsUltimaData = value;
                OnPropertyChanged("IsUltimaData");
            }
        }

        public short? Stato
        {
            get { return m_Stato; }
            set
            {
                m_Stato = value;
                OnPropertyChanged("Stato");
            }
        }

        public bool Flags
        {
            get { return m_Flags; }
            set
            {
                m_Flags = value;
                OnPropertyChanged("Flags");
            }
        }

        public string NomePercorso
        {
            get { return m_NomePercorso; }
            set
            {
                m_NomePercorso = value;
                OnPropertyChanged("NomePercorso");
            }
        }

        #endregion

        #region Custom Properties

        [JsonIgnore]
        public bool IsChiudibile
        {
            // True only for the last date of a percorso that is not already marked as its end.
            // IsUltimaData true with IsFinePercorso false gives true; if both are true, it gives
            // false.
            get { return IsUltimaData && !IsFinePercorso; }
        }

        [JsonIgnore]
        public bool IsPercorsoChiuso
        {
            // Any DataFine from the start of 1900 onward counts as closed; default(DateTime), in
            // year 1, counts as open.
            get { return DataFine >= new DateTime(1900, 1, 1); }
        }

        [JsonIgnore]
        public bool IsPercorsoAperto
        {
            // Defined as the exact negation of IsPercorsoChiuso, so the two can never disagree.
            get { return !IsPercorsoChiuso; }
        }

        #endregion  
    }
}
