/*
 * Bindable record of follow-up settings: owner and centre ids, a short IdScheda, IdDato and IdRTD
 * ids, a description, an optional order and follow-up value, and a related-exams string. Each
 * setter stores the value and raises PropertyChanged under the property's own name, and nothing is
 * derived or validated.
 */
using SymeNix.Core.BaseClasses;

namespace SymeNix.SharedEntities.Esami
{
    public class ReminderFollowup : BaseModel
    {
        int m_IdAna;
        int? m_IdCentro;
        /// <summary>
        /// IdScheda is a short while the other ids are int, so values above 32767 don't fit.
        /// </summary>
        short m_IdScheda;
        int m_IdDato;
        int m_IdRTD;
        string m_Descrizione;
        /// <summary>
        /// Ordine and Followup are nullable, so a missing value stays null here. Reminder, which
        /// also has a short? Followup, reads null there as 6 months.
        /// </summary>
        short? m_Ordine;
        short? m_Followup;
        /// <summary>
        /// Related exams are kept as one string, and no code in this class splits or parses it.
        /// </summary>
        string m_EsamiCorrelati;

        public int IdAna
        {
            get { return m_IdAna; }
            set
            {
                m_IdAna = value;
                OnPropertyChanged("IdAna");
            }
        }

        public int? IdCentro
        {
            get { return m_IdCentro; }
            set
            {
                m_IdCentro = value;
                OnPropertyChanged("IdCentro");
            }
        }

        public short IdScheda
        {
            get { return m_IdScheda; }
            set
            {
                m_IdScheda = value;
                OnPropertyChanged("IdScheda");
            }
        }

        public int IdDato
        {
            get { return m_IdDato; }
            set
            {
                m_IdDato = value;
                OnPropertyChanged("IdDato");
            }
        }

        public int IdRTD
        {
            get { return m_IdRTD; }
            set
            {
                m_IdRTD = value;
                OnPropertyChanged("IdRTD");
            }
        }

        public string Descrizione
        {
            get { return m_Descrizione; }
            set
            {
                m_Descrizione = value;
                OnPropertyChanged("Descrizione");
            }
        }

        public short? Ordine
        {
            get { return m_Ordine; }
            set
            {
                m_Ordine = value;
                OnPropertyChanged("Ordine");
            }
        }

        public short? Followup
        {
            get { return m_Followup; }
            set
            {
                m_Followup = value;
                OnPropertyChanged("Followup");
            }
        }


        public string EsamiCorrelati
        {
            get { return m_EsamiCorrelati; }
            set
            {
                m_EsamiCorrelati = value;
                OnPropertyChanged("EsamiCorrelati");
            }
        }
    }
}
