/*
 * Wraps one nullable double, Valore, whose setter raises a change notification under that name.
 */
using SymeNix.Core.BaseClasses;
using Newtonsoft.Json;

namespace SymeNix.SharedEntities.Prescrizioni
{
    public class SommePasto : BaseModel
    {
        private double? m_Valore;
        public double? Valore
        {
            get { return m_Valore; }
            set { m_Valore = value; OnPropertyChanged("Valore"); }
        }
    }
}
