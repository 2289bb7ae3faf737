/*
 * Groups seven integers and three dates as a BaseModel subclass. Each property's setter stores its
 * backing field and then calls OnPropertyChanged with the property's name. Only DataFine and
 * DataInizio2 can be null; every id and counter here is a plain int that defaults to 0.
 */
using System;
using SymeNix.Core.BaseClasses;

namespace SymeNix.SharedEntities.Eventi
{
    public class EventoAssociato : BaseModel
    {
        private int m_IdAna;
        private int m_IdED;
        private int m_IdEvento;
        /// <summary>
        /// Because this is a non-nullable DateTime, an instance whose DataInizio was never set
        /// reads DateTime.MinValue rather than null.
        /// </summary>
        private DateTime m_DataInizio;
        private Nullable<DateTime> m_DataFine;
        private int m_Oscurato;
        private int m_StatoSincronizzazione;
        private Nullable<DateTime> m_DataInizio2;

        /// <summary>
        /// Unlike the other fields, these two are public. Assigning m_Letto or m_IdCentro directly
        /// changes the value without the OnPropertyChanged call that the Letto and IdCentro setters
        /// make.
        /// </summary>
        public int m_Letto;
        public int m_IdCentro;

        public int IdAna
        {
            get { return m_IdAna; }
            set { m_IdAna = value; base.OnPropertyChanged("IdAna"); }
        }
        public int IdED
        {
            get { return m_IdED; }
            set { m_IdED = value; base.OnPropertyChanged("IdED"); }
        }
        public int IdEvento
        {
            get { return m_IdEvento; }
            set { m_IdEvento = value; base.OnPropertyChanged("IdEvento"); }
        }
        public DateTime DataInizio
        {
            get { return m_DataInizio; }
            set { m_DataInizio = value; base.OnPropertyChanged("DataInizio"); }
        }
        public Nullable<DateTime> DataFine
        {
            get { return m_DataFine; }
            set { m_DataFine = value; base.OnPropertyChanged("DataFine"); }
        }
        public int Oscurato
        {
            get { return m_Oscurato; }
            set { m_Oscurato = value; base.OnPropertyChanged("Oscurato"); }
        }
        public int StatoSincronizzazione
        {
            get { return m_StatoSincronizzazione; }
            set { m_StatoSincronizzazione = value; base.OnPropertyChanged("StatoSincronizzazione"); }
        }
        public Nullable<DateTime> DataInizio2
        {
            get { return m_DataInizio2; }
            set { m_DataInizio2 = value; base.OnPropertyChanged("DataInizio2"); }
        }
        /// <summary>
        /// Backed by the public m_Letto field, so the value this returns may have been changed
        /// without a notification.
        /// </summary>
        public int Letto
        {
            get { return m_Letto; }
            set { m_Letto = value; base.OnPropertyChanged("Letto"); }
        }
        public int IdCentro
        {
            get { return m_IdCentro; }
            set { m_IdCentro = value; base.OnPropertyChanged("IdCentro"); }
        }
    }
}
