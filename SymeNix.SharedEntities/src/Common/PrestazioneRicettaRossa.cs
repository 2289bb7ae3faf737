/*
 * Holds one selectable item with a description and an optional group, as a change-notifying model.
 * Every setter stores its value and then calls OnPropertyChanged with the literal property name,
 * even when the value is unchanged.
 */
using SymeNix.Core.BaseClasses;

namespace SymeNix.SharedEntities.Common
{
    public class PrestazioneRicettaRossa : BaseModel
    {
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

        /// <summary>
        /// Nullable, so an item may have no group id. Gruppo is a separate string, and nothing here
        /// keeps the two consistent.
        /// </summary>
        private int? m_IdGruppo;
        public int? IdGruppo
        {
            get { return m_IdGruppo; }
            set
            {
                m_IdGruppo = value;
                OnPropertyChanged("IdGruppo");
            }
        }

        private string m_Gruppo;
        public string Gruppo
        {
            get { return m_Gruppo; }
            set
            {
                m_Gruppo = value;
                OnPropertyChanged("Gruppo");
            }
        }

        private bool m_IsSelected;
        public bool IsSelected
        {
            get { return m_IsSelected; }
            set
            {
                m_IsSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }
    }
}
