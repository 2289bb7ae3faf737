/*
 * Extends ChartBase with a double Weigth that raises a change notification when set.
 */
using SymeNix.Core.BaseClasses;

namespace SymeNix.SharedEntities.DataManagement
{
    public class Percentile : ChartBase
    {
        double m_Weigth ;

        public double Weigth
        {
            get { return m_Weigth; }
            set { m_Weigth = value; OnPropertyChanged("Weigth"); }
        }
    }
}
