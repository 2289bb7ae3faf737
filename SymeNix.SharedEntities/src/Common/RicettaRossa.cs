/*
 * Holds one prescription header and its rows: identifying ints, the form type as TipoRicettaRossa,
 * a date, two text fields and an ObservableCollection of RicettaRossaDato. Each setter stores the
 * value and calls OnPropertyChanged with the property name, unconditionally.
 */
using System;
using System.Collections.ObjectModel;
using SymeNix.Core.BaseClasses;

namespace SymeNix.SharedEntities.Common
{
    public class RicettaRossa : BaseModel
    {
        public RicettaRossa()
        {
            // Starts Dati as an empty collection so rows can be added without a null check. The
            // public setter can still replace it or set it to null later.
            Dati = new ObservableCollection<RicettaRossaDato>();
        }

        private int m_IdAna;
        public int IdAna
        {
            get { return m_IdAna; }
            set
            {
                m_IdAna = value;
                OnPropertyChanged("IdAna");
            }
        }

        private int m_IdRicetta;
        public int IdRicetta
        {
            get { return m_IdRicetta; }
            set
            {
                m_IdRicetta = value;
                OnPropertyChanged("IdRicetta");
            }
        }

        private TipoRicettaRossa m_IdModulo;
        public TipoRicettaRossa IdModulo
        {
            get { return m_IdModulo; }
            set
            {
                m_IdModulo = value;
                OnPropertyChanged("IdModulo");
            }
        }

        /// <summary>
        /// Data is a non-nullable DateTime, so until it is set it holds DateTime.MinValue rather
        /// than null.
        /// </summary>
        private DateTime m_Data;
        public DateTime Data
        {
            get { return m_Data; }
            set
            {
                m_Data = value;
                OnPropertyChanged("Data");
            }
        }

        private string m_Descrizione;
        public string Descrizione
        {
            get { return m_Descrizione; }
            set
            {
                m_Descrizione = value;
                OnPropertyChanged("Descrizione");
            }
        }

        private string m_Diagnosi;
        public string Diagnosi
        {
            get { return m_Diagnosi; }
            set
            {
                m_Diagnosi = value;
                OnPropertyChanged("Diagnosi");
            }
        }

        /// <summary>
        /// Replacing the collection notifies "Dati"; adding or removing rows does not go through
        /// this setter and is reported only by the collection's own events. Each row carries its
        /// own IdAna and IdRicetta, which nothing here keeps equal to the header's.
        /// </summary>
        private ObservableCollection<RicettaRossaDato> m_Dati;
        public ObservableCollection<RicettaRossaDato> Dati
        {
            get { return m_Dati; }
            set
            {
                m_Dati = value;
                OnPropertyChanged("Dati");
            }
        }

        private bool m_IsEditing;
        public bool IsEditing
        {
            get { return m_IsEditing; }
            set
            {
                m_IsEditing = value;
                OnPropertyChanged("IsEditing");
            }
        }
    }
}
