/*
 * Pairs two integer ids, IdIQD and IdIQR; each setter stores its value and then calls
 * OnPropertyChanged with the property's name, and Risposte carries the same two ids among its
 * fields.
 */
using SymeNix.Core.BaseClasses;

namespace SymeNix.SharedEntities.OSDI
{
    public class DomandaRisposta : BaseModel
    {
        #region Fields

        private int m_IdIQD;
        private int m_IdIQR;

        #endregion

        #region Properties

        public int IdIQD
        {
            get { return m_IdIQD; }
            set
            {
                m_IdIQD = value;
                OnPropertyChanged("IdIQD");
            }
        }

        public int IdIQR
        {
            get { return m_IdIQR; }
            set
            {
                m_IdIQR = value;
                OnPropertyChanged("IdIQR");
            }
        }

        #endregion
    }
}
