/*
 * Holds one cardiovascular history record as a bindable model: each property stores its value in a
 * private field and then calls the inherited OnPropertyChanged with its own name, so bound views
 * refresh on every assignment. No property checks or derives anything, and no property depends on
 * another.
 */
using System;
using SymeNix.Core.BaseClasses;

namespace SymeNix.SharedEntities.Anamnesi
{
    /// <summary>
    /// Nearly every field is nullable, so null marks a value that was never entered, as opposed to
    /// a zero code; only IdAC always carries a number, and it is 0 on a new instance.
    /// </summary>
    public class AnamnesiCardio : BaseModel
    {
        #region Members
        /// <summary>
        /// This is the one non-nullable key in the record, so a freshly built instance reports 0
        /// until it is assigned.
        /// </summary>
        private int m_IdAC;
        private Nullable<int> m_IdAna;
        private Nullable<DateTime> m_Data;
        /// <summary>
        /// The short fields from here down to AltriFattori hold coded values whose meaning is set
        /// elsewhere; the class stores them as given and applies no range check.
        /// </summary>
        private Nullable<short> m_Familiarita;
        private Nullable<short> m_Dislipidemie;
        private Nullable<short> m_Fumo;
        private Nullable<short> m_Patologia;
        private Nullable<short> m_Obesita;
        private Nullable<short> m_AltriFattori;
        /// <summary>
        /// Both strings start as null, not empty, because the class has no constructor that
        /// initialises them.
        /// </summary>
        private string m_DominanzaCardio;
        private string m_DescrFattori;
        /// <summary>
        /// IdCentro and IdEvento are nullable links; null means the record is tied to no centre or
        /// event.
        /// </summary>
        private Nullable<int> m_IdCentro;
        private Nullable<int> m_IdEvento;
        #endregion

        #region Proprietà

        public int IdAC
        {
            get { return this.m_IdAC; }
            set
            {
                this.m_IdAC = value;
                // The notification fires even when the new value equals the old one, because the
                // setter never compares the two values.
                OnPropertyChanged("IdAC");
            }
        }

        public Nullable<int> IdAna
        {
            get { return this.m_IdAna; }
            set
            {
                this.m_IdAna = value;
                OnPropertyChanged("IdAna");
            }
        }

        public Nullable<DateTime> Data
        {
            get { return this.m_Data; }
            set
            {
                this.m_Data = value;
                OnPropertyChanged("Data");
            }
        }

        /// <summary>
        /// The setter raises a notification for this property alone, since no other property is
        /// computed from it.
        /// </summary>
        public Nullable<short> Familiarita
        {
            get { return this.m_Familiarita; }
            set
            {
                this.m_Familiarita = value;
                OnPropertyChanged("Familiarita");
            }
        }

        public Nullable<short> Dislipidemie
        {
            get { return this.m_Dislipidemie; }
            set
            {
                this.m_Dislipidemie = value;
                OnPropertyChanged("Dislipidemie");
            }
        }

        public Nullable<short> Fumo
        {
            get { return this.m_Fumo; }
            set
            {
                this.m_Fumo = value;
                OnPropertyChanged("Fumo");
            }
        }

        public Nullable<short> Patologia
        {
            get { return this.m_Patologia; }
            set
            {
                this.m_Patologia = value;
                OnPropertyChanged("Patologia");
            }
        }

        public Nullable<short> Obesita
        {
            get { return this.m_Obesita; }
            set
            {
                this.m_Obesita = value;
                OnPropertyChanged("Obesita");
            }
        }

        public Nullable<short> AltriFattori
        {
            get { return this.m_AltriFattori; }
            set
            {
                this.m_AltriFattori = value;
                OnPropertyChanged("AltriFattori");
            }
        }

        /// <summary>
        /// A setter given null stores null as it is; nothing here converts it to an empty string.
        /// </summary>
        public string DominanzaCardio
        {
            get { return this.m_DominanzaCardio; }
            set
            {
                this.m_DominanzaCardio = value;
                OnPropertyChanged("DominanzaCardio");
            }
        }

        public string DescrFattori
        {
            get { return this.m_DescrFattori; }
            set
            {
                this.m_DescrFattori = value;
                OnPropertyChanged("DescrFattori");
            }
        }

        public Nullable<int> IdCentro
        {
            get { return this.m_IdCentro; }
            set
            {
                this.m_IdCentro = value;
                OnPropertyChanged("IdCentro");
            }
        }

        public Nullable<int> IdEvento
        {
            get { return this.m_IdEvento; }
            set
            {
                this.m_IdEvento = value;
                OnPropertyChanged("IdEvento");
            }
        }

        #endregion
    }
}
