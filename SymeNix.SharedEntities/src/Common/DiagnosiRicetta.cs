/*
 * Holds one diagnosis entry as a change-notifying model. Each setter stores the value in its
 * backing field and then calls OnPropertyChanged with the property's name. There is no equality
 * check, so reassigning the same value still notifies. The name strings are literals and must be
 * kept in step with the property names by hand.
 */
using SymeNix.Core.BaseClasses;

namespace SymeNix.SharedEntities.Common
{
    public class DiagnosiRicetta : BaseModel
    {
        private int m_IdDiagnosi;
        public int IdDiagnosi
        {
            get { return m_IdDiagnosi; }
            set
            {
                m_IdDiagnosi = value;
                OnPropertyChanged("IdDiagnosi");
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

        private int m_IdCentro;
        public int IdCentro
        {
            get { return m_IdCentro; }
            set
            {
                m_IdCentro = value;
                OnPropertyChanged("IdCentro");
            }
        }

        /// <summary>
        /// Uses the same TipoRicettaRossa enum that RicettaModulo and RicettaRossa use for their
        /// form type.
        /// </summary>
        private TipoRicettaRossa m_Tipo;
        public TipoRicettaRossa Tipo
        {
            get { return m_Tipo; }
            set
            {
                m_Tipo = value;
                OnPropertyChanged("Tipo");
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
