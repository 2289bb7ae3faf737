/*
 * Models one family history entry about a relative: a subject code, a diabetes type, a pathology,
 * birth place and dates, a twin marker and a soft-delete flag. Each property stores its value and
 * then announces its own name through the inherited OnPropertyChanged. The constructor starts some
 * of the strings as empty and leaves the rest null.
 */
using System;
using SymeNix.Core.BaseClasses;

namespace SymeNix.SharedEntities.Anamnesi
{
    public class AnamnesiFamiliare : BaseModel
    {
        public AnamnesiFamiliare()
        {
            // Seriale starts as an empty string, so code that reads it needs no null check on a
            // new entry.
            this.Seriale = String.Empty;

            // The chain assigns right to left and sets both fields to the empty string.
            // CodComuneNascitaSoggetto and Origine are not included, so they stay null.
            this.CodStatoNascitaSoggetto = this.ComuneNascitaSoggetto = String.Empty;                                               
        }


        #region Members
        /// <summary>
        /// IDRec is a non-nullable key, so a new entry reads 0 until it is assigned.
        /// </summary>
        private int m_IDRec;
        /// <summary>
        /// Soggetto, TipoDiabete and Patologia are nullable codes, where null means never entered.
        /// The class stores any short value given and runs no range check.
        /// </summary>
        private Nullable<short> m_Soggetto;
        private int m_IdAna;
        private DateTime m_Data;
        private Nullable<short> m_TipoDiabete;
        private Nullable<short> m_Patologia;
        private string m_Seriale;
        private string m_Origine;
        /// <summary>
        /// IdFarm is a plain int, unlike IdCentro and IdEvento, so it reads 0 when unset and can
        /// never be null.
        /// </summary>
        private int m_IdFarm;
        private Nullable<int> m_IdCentro;
        private Nullable<int> m_IdEvento;

        /// <summary>
        /// The birth place is held in three string fields that are set on their own; no setter
        /// copies or checks a value across them.
        /// </summary>
        private string m_CodComuneNascitaSoggetto;
        private string m_CodStatoNascitaSoggetto;
        private string m_ComuneNascitaSoggetto;
      
        /// <summary>
        /// Both dates are nullable, and nothing checks that DataDiagnosiSoggetto comes after
        /// DDNSoggetto.
        /// </summary>
        private Nullable<DateTime> m_DDNSoggetto;
        private Nullable<DateTime> m_DataDiagnosiSoggetto;
        /// <summary>
        /// IdGemello is a nullable short, where null means no twin marker was recorded.
        /// </summary>
        private Nullable<short> m_IdGemello;
        /// <summary>
        /// IsDeleted marks the entry without taking it out of any collection, so readers must
        /// filter on this flag.
        /// </summary>
        private bool m_IsDeleted;
        #endregion

        #region Proprietà
        public int IDRec
        {
            get { return this.m_IDRec; }
            set
            {
                this.m_IDRec = value;
                OnPropertyChanged("IDRec");
            }
        }
        public Nullable<short> Soggetto
        {
            get { return this.m_Soggetto; }
            set
            {
                this.m_Soggetto = value;
                OnPropertyChanged("Soggetto");
            }
        }

        public int IdAna
        {
            get { return this.m_IdAna; }
            set
            {
                this.m_IdAna = value;
                OnPropertyChanged("IdAna");
            }
        }

        public DateTime Data
        {
            get { return this.m_Data; }
            set
            {
                this.m_Data = value;
                OnPropertyChanged("Data");
            }
        }

        public Nullable<short> TipoDiabete
        {
            get { return this.m_TipoDiabete; }
            set
            {
                this.m_TipoDiabete = value;
                OnPropertyChanged("TipoDiabete");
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

        /// <summary>
        /// An assigned null is stored as it stands, and the setter does not turn it back into the
        /// empty string the constructor set.
        /// </summary>
        public string Seriale
        {
            get { return this.m_Seriale; }
            set
            {
                this.m_Seriale = value;
                OnPropertyChanged("Seriale");
            }
        }

        public string Origine
        {
            get { return this.m_Origine; }
            set
            {
                this.m_Origine = value;
                OnPropertyChanged("Origine");
            }
        }

        public int IdFarm
        {
            get { return this.m_IdFarm; }
            set
            {
                this.m_IdFarm = value;
                OnPropertyChanged("IdFarm");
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

        public string CodComuneNascitaSoggetto
        {
            get { return this.m_CodComuneNascitaSoggetto; }
            set
            {
                this.m_CodComuneNascitaSoggetto = value;
                OnPropertyChanged("CodComuneNascitaSoggetto");
            }
        }

        public string CodStatoNascitaSoggetto
        {
            get { return this.m_CodStatoNascitaSoggetto; }
            set
            {
                this.m_CodStatoNascitaSoggetto = value;
                OnPropertyChanged("CodStatoNascitaSoggetto");
            }
        }

        public string ComuneNascitaSoggetto
        {
            get { return this.m_ComuneNascitaSoggetto; }
            set
            {
                this.m_ComuneNascitaSoggetto = value;
                OnPropertyChanged("ComuneNascitaSoggetto");
            }
        }

        public Nullable<DateTime> DDNSoggetto
        {
            get { return this.m_DDNSoggetto; }
            set
            {
                this.m_DDNSoggetto = value;
                OnPropertyChanged("DDNSoggetto");
            }
        }

        public Nullable<DateTime> DataDiagnosiSoggetto
        {
            get { return this.m_DataDiagnosiSoggetto; }
            set
            {
                this.m_DataDiagnosiSoggetto = value;
                OnPropertyChanged("DataDiagnosiSoggetto");
            }
        }

        public Nullable<short> IdGemello
        {
            get { return this.m_IdGemello; }
            set
            {
                this.m_IdGemello = value;
                OnPropertyChanged("IdGemello");
            }
        }

        public bool IsDeleted
        {
            get { return this.m_IsDeleted; }
            set
            {
                this.m_IsDeleted = value;
                OnPropertyChanged("IsDeleted");
            }
        }


        #endregion
    }
}
