/*
 * Holds one record as a BaseModel subclass: an integer IdEvento, a Descrizione string and four
 * nullable values. Each value sits in a private backing field behind a property. Each setter first
 * stores the value and then calls the base class's OnPropertyChanged, passing the property's own
 * name as a literal string.
 */
using System;
using SymeNix.Core.BaseClasses;

namespace SymeNix.SharedEntities.Eventi
{
    public class Evento : BaseModel
    {
        private int m_IdEvento;
        private string m_Descrizione;
        /// <summary>
        /// Unset means null, not zero. EventoClient declares ChiusuraGiorni as int? instead, so
        /// copying this value there widens without a cast.
        /// </summary>
        private Nullable<short> m_ChiusuraGiorni;
        private Nullable<int> m_IdPrest;
        private Nullable<short> m_IdReparto;
        private Nullable<int> m_IdCentro;

        public int IdEvento
        {
            get { return m_IdEvento; }
            set 
            { 
                m_IdEvento = value;
                // Runs on every assignment, even when the value is unchanged. The literal does not
                // follow a rename of the property, so it must be edited along with the name.
                base.OnPropertyChanged("IdEvento");
            }
        }
        public string Descrizione
        {
            get { return m_Descrizione; }
            set 
            { 
                m_Descrizione = value;
                base.OnPropertyChanged("Descrizione");
            }

        }
        public Nullable<short> ChiusuraGiorni
        {
            get { return m_ChiusuraGiorni; }
            set 
            { 
                m_ChiusuraGiorni = value; 
                base.OnPropertyChanged("ChiusuraGiorni");
            }
        }
        public Nullable<int> IdPrest
        {
            get { return m_IdPrest; }
            set 
            {
                m_IdPrest = value;
                base.OnPropertyChanged("IdPrest");
            }
        }
        public Nullable<short> IdReparto
        {
            get { return m_IdReparto; }
            set 
            { 
                m_IdReparto = value;
                base.OnPropertyChanged("IdReparto");
            }
        }
        public Nullable<int> IdCentro
        {
            get { return m_IdCentro; }
            set 
            { 
                m_IdCentro = value;
                base.OnPropertyChanged("IdCentro");
            }
        }
    }
}
