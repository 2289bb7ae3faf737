/*
 * Pairs an IdValore with a Formato string as a bindable model. Each setter stores the value and
 * raises OnPropertyChanged with the property's name through BaseModel.
 */
using SymeNix.Core.BaseClasses;

namespace SymeNix.SharedEntities.Esami
{
    public class FormatoEsame : BaseModel
    {
        #region Properties
        private int m_IdValore;
        public int IdValore
        {
            get { return m_IdValore; }
            set { m_IdValore = value; OnPropertyChanged("IdValore"); }
        }

        private string m_Formato;
        public string Formato
        {
            get { return m_Formato; }
            set { m_Formato = value; OnPropertyChanged("Formato"); }
        }

        #endregion
    }
}
