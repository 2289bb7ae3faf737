/*
 * Extends ChartBase with an IdRec key and a TipiInsulina kind, each setter raising a change
 * notification. LogBookRow holds these in nested lists.
 */
using SymeNix.Core.BaseClasses;

namespace SymeNix.SharedEntities.DataManagement
{
    public class Insulina : ChartBase
    {
        private int m_IdRec;

        public int IdRec
        {
            get { return m_IdRec; }
            set { m_IdRec = value; OnPropertyChanged("IdRec"); }
        }

        private TipiInsulina m_TipoInsulina;

        public TipiInsulina TipoInsulina
        {
            get { return m_TipoInsulina; }
            set { m_TipoInsulina = value; OnPropertyChanged("TipoInsulina"); }
        }
    }
}
