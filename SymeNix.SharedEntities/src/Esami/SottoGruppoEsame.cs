/*
 * Bindable record holding a subgroup id, its name and a nullable group id, with each setter
 * raising PropertyChanged under its own name.
 */
using SymeNix.Core.BaseClasses;

namespace SymeNix.SharedEntities.Esami
{
    public class SottoGruppoEsame : BaseModel
    {
        private int m_IdSottoGruppo;
        private string m_SottoGruppo;
        private int? m_IdGruppo;

        public SottoGruppoEsame()
        {
            // The name starts as an empty string, not null, so a new instance needs no null check
            // before string use. Because it is set through the property, it also raises
            // PropertyChanged.
            SottoGruppo = string.Empty;
        }

        public int IdSottoGruppo
        {
            get { return m_IdSottoGruppo; }
            set
            {
                m_IdSottoGruppo = value;
                OnPropertyChanged("IdSottoGruppo");
            }
        }
        public string SottoGruppo
        {
            get { return m_SottoGruppo; }
            set
            {
                m_SottoGruppo = value;
                OnPropertyChanged("SottoGruppo");
            }
        }
        public int? IdGruppo
        {
            get { return m_IdGruppo; }
            set
            {
                m_IdGruppo = value;
                OnPropertyChanged("IdGruppo");
            }
        }
    }
}
