/*
 * Models one diabetes history entry for a patient as a bindable record with a date, a diabetes
 * type code, a note, an optional insulin start date and two flags. Each setter stores its value
 * and then announces its own property name.
 */
using System;
using SymeNix.Core.BaseClasses;

namespace SymeNix.SharedEntities.Anamnesi
{
    public class AnamnesiDiabetologica : BaseModel
    {
        public AnamnesiDiabetologica()
        {
            // Nota is set to null explicitly, so a new entry carries no note text at all rather
            // than an empty string.
            this.Nota = null;
        }

        #region Members
        private int m_IdAna;
        /// <summary>
        /// Data is not nullable, so an entry whose date was never set reads as DateTime.MinValue
        /// and not as null.
        /// </summary>
        private DateTime m_Data;
        /// <summary>
        /// TipoDiabete is a plain short, so an unset entry reads as 0 and never as null.
        /// </summary>
        private short m_TipoDiabete;
        private string m_Nota;
        /// <summary>
        /// DataInizioIns is nullable; null stands for an insulin start date that was never
        /// recorded.
        /// </summary>
        private DateTime? m_DataInizioIns;
        private bool m_IsDataPrimaVisita;
        private int? m_IdEvento;
        /// <summary>
        /// IsDeleted is only a flag. Setting it does not take the entry out of any list, so code
        /// that reads the list has to check the flag itself.
        /// </summary>
        private bool m_IsDeleted;
        #endregion

        #region Proprietà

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

        public short TipoDiabete
        {
            get { return this.m_TipoDiabete; }
            set
            {
                this.m_TipoDiabete = value;
                OnPropertyChanged("TipoDiabete");
            }
        }

        public string Nota
        {
            get { return this.m_Nota; }
            set
            {
                this.m_Nota = value;
                OnPropertyChanged("Nota");
            }
        }

        public DateTime? DataInizioIns
        {
            get { return this.m_DataInizioIns; }
            set
            {
                this.m_DataInizioIns = value;
                OnPropertyChanged("DataInizioIns");
            }
        }

        /// <summary>
        /// This flag is stored on its own and is never derived from Data.
        /// </summary>
        public bool IsDataPrimaVisita
        {
            get { return this.m_IsDataPrimaVisita; }
            set
            {
                this.m_IsDataPrimaVisita = value;
                OnPropertyChanged("IsDataPrimaVisita");
            }
        }

        public int? IdEvento
        {
            get { return this.m_IdEvento; }
            set
            {
                this.m_IdEvento = value;
                OnPropertyChanged("IdEvento");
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
