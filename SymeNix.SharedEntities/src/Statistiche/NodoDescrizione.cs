/*
 * Bindable holder that pairs an IdGruppoCondizione with a Descrizione and an IdCentro, plus an
 * IsEditing flag. Its setters store and notify, with no checks and no derived values.
 */
using SymeNix.Core.BaseClasses;

namespace SymeNix.SharedEntities.Statistiche
{
    public class NodoDescrizione : BaseModel
    {
        

        private int m_IdGruppoCondizione;
        public int IdGruppoCondizione
        {
            get { return m_IdGruppoCondizione; }
            set
            {
                m_IdGruppoCondizione = value;
                OnPropertyChanged(nameof(IdGruppoCondizione));
            }
        }

        private string m_Descrizione;
        public string Descrizione
        {
            get { return m_Descrizione; }
            set
            {
                m_Descrizione = value;
                OnPropertyChanged(nameof(Descrizione));
            }
        }

        /// <summary>
        /// Assigns 0 through the property setter, so OnPropertyChanged runs once during
        /// construction.
        /// </summary>
        public NodoDescrizione()
        {
            IdGruppoCondizione = 0;

        }

        private int m_IdCentro;
        public int IdCentro
        {
            get { return m_IdCentro; }
            set { m_IdCentro = value; OnPropertyChanged(nameof(IdCentro)); }
        }

        /// <summary>
        /// IsEditing is a plain flag; nothing in this class changes it in response to other
        /// properties.
        /// </summary>
        private bool m_IsEditing;
        public bool IsEditing
        {
            get { return m_IsEditing; }
            set{
                m_IsEditing = value;
                OnPropertyChanged(nameof(IsEditing));
                }
        }

    }
}
