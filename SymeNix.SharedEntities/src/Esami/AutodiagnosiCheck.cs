/*
 * Pairs an Esame with a red flag; each setter stores the value and then calls OnPropertyChanged
 * from BaseModel with the property's name, so a listener sees the value only after it is stored.
 */
using SymeNix.Core.BaseClasses;

namespace SymeNix.SharedEntities.Esami
{
    public class AutodiagnosiCheck : BaseModel
    {
        #region Fields

        private bool m_IsRed;
        private Esame m_Esame;

        #endregion

        #region Properties

        public bool IsRed
        {
            get { return m_IsRed; }
            set
            {
                m_IsRed = value;
                OnPropertyChanged("IsRed");
            }
        }

        public Esame Esame
        {
            get { return m_Esame; }
            set
            {
                m_Esame = value;
                OnPropertyChanged("Esame");
            }
        }
        #endregion
    }
}
