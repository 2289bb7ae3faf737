/*
 * Pairs an IdScheda with a Descrizione; each setter stores the value and then calls
 * OnPropertyChanged with the property's name. OSDIPrestazione links to a Scheda through its
 * nullable IdScheda.
 */
using SymeNix.Core.BaseClasses;

namespace SymeNix.SharedEntities.OSDI
{
    public class Scheda : BaseModel
    {
        #region Fields

        private int m_IdScheda;
        private string m_Descrizione;

        #endregion

        #region Properties

        public int IdScheda
        {
            get { return m_IdScheda; }
            set
            {
                m_IdScheda = value;
                OnPropertyChanged("IdScheda");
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

        #endregion
    }
}
