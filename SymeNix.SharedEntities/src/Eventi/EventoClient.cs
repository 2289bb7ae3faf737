/*
 * Carries IdAna, IdED, three dates, ChiusuraGiorni and Descrizione in one BaseModel subclass.
 * Every one of these members also appears by name on Evento or on EventoAssociato. Each setter
 * stores the value and then calls OnPropertyChanged with the property's name.
 */
using System;
using SymeNix.Core.BaseClasses;

namespace SymeNix.SharedEntities.Eventi
{
    public class EventoClient : BaseModel
    {
        private int m_IdAna;
        private int m_IdED;
        /// <summary>
        /// This is int?, while Evento uses short?. A value such as 12 copied from Evento widens to
        /// 12 implicitly, but copying it back needs an explicit short? cast, and short? cannot hold
        /// anything above 32767.
        /// </summary>
        private Nullable<int> m_ChiusuraGiorni;
        /// <summary>
        /// Non-nullable, so it reads DateTime.MinValue until it is set.
        /// </summary>
        private DateTime m_DataInizio;
        private Nullable<DateTime> m_DataFine;
        private Nullable<DateTime> m_DataInizio2;
        private string m_Descrizione;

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
        public Nullable<int> ChiusuraGiorni
        {
            get { return m_ChiusuraGiorni; }
            set { m_ChiusuraGiorni = value; base.OnPropertyChanged("ChiusuraGiorni"); }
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
        public Nullable<DateTime> DataInizio2
        {
            get { return m_DataInizio2; }
            set { m_DataInizio2 = value; base.OnPropertyChanged("DataInizio2"); }
        }
        public string Descrizione
        {
            get { return m_Descrizione; }
            set { m_Descrizione = value; base.OnPropertyChanged("Descrizione"); }
        }
    }
}
