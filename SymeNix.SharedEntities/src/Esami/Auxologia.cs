/*
 * Holds three double values, P50, Eta and SD; each setter stores its value and then calls
 * OnPropertyChanged with the property's name.
 */
using SymeNix.Core.BaseClasses;

namespace SymeNix.SharedEntities.Esami
{
    public class Auxologia : BaseModel
    {
        #region Fields

        private double m_P50;
        private double m_Eta;
        private double m_SD;

        #endregion

        #region Constructor

        public Auxologia()
        {
            // The chained assignment runs right to left, so P50, then Eta, then SD each get 0.0
            // through their setters, and each setter raises its change notice once; the fields
            // would already be 0.0 without it.
            SD = Eta = P50 = 0.0;
        }

        #endregion

        #region Properties

        public double P50
        {
            get { return m_P50; }
            set
            {
                m_P50 = value;
                OnPropertyChanged("P50");
            }
        }

        public double Eta
        {
            get { return m_Eta; }
            set
            {
                m_Eta = value;
                OnPropertyChanged("Eta");
            }
        }

        public double SD
        {
            get { return m_SD; }
            set
            {
                m_SD = value;
                OnPropertyChanged("SD");
            }
        }
        #endregion
    }
}
