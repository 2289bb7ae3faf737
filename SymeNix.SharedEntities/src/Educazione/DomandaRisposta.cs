/*
 * Holds three integer ids as a bindable model. Each setter stores the value and then raises
 * PropertyChanged with a name string that must match the property, so renaming a property means
 * changing that literal too.
 */
using SymeNix.Core.BaseClasses;

namespace SymeNix.SharedEntities.Educazione
{
    public class DomandaRisposta : BaseModel
    {
        private int m_IdEQD;
        private int m_IdEQR;
        private int m_IdEQRD;

        public int IdEQD
        {
            get { return m_IdEQD; }
            set
            {
                m_IdEQD = value;
                OnPropertyChanged("IdEQD");
            }
        }
        public int IdEQR
        {
            get { return m_IdEQR; }
            set
            {
                m_IdEQR = value;
                OnPropertyChanged("IdEQR");
            }
        }
        public int IdEQRD
        {
            get { return m_IdEQRD; }
            set
            {
                m_IdEQRD = value;
                OnPropertyChanged("IdEQRD");
            }
        }
    }
}
