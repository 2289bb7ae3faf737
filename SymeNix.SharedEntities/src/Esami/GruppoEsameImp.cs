/*
 * One entry of a GruppoEsame: an IdValore with its name, a Posizione, an optional sub-group id and
 * name, and chkprtric. Each setter raises OnPropertyChanged through BaseModel. Posizione is a
 * short, so its values are limited to -32768 through 32767. IsSelected is view state kept out of
 * JSON.
 */
using SymeNix.Core.BaseClasses;
using Newtonsoft.Json;

namespace SymeNix.SharedEntities.Esami
{
    public class GruppoEsameImp : BaseModel
    {
        #region Properties
        private int m_IdValore;
        public int IdValore
        {
            get { return m_IdValore; }
            set { m_IdValore = value; OnPropertyChanged("IdValore"); }
        }

        private string m_NomeEsame;
        public string NomeEsame
        {
            get { return m_NomeEsame; }
            set { m_NomeEsame = value; OnPropertyChanged("NomeEsame"); }
        }

        private short m_Posizione;
        public short Posizione
        {
            get { return m_Posizione; }
            set { m_Posizione = value; OnPropertyChanged("Posizione"); }
        }

        /// <summary>
        /// The notification uses the lowercase name chkprtric, which matches the property, so
        /// bindings must use that exact spelling.
        /// </summary>
        private short? m_chkprtric;
        public short? chkprtric
        {
            get { return m_chkprtric; }
            set { m_chkprtric = value; OnPropertyChanged("chkprtric"); }
        }

        private int? m_IdSottoGruppo;
        public int? IdSottoGruppo
        {
            get { return m_IdSottoGruppo; }
            set { m_IdSottoGruppo = value; OnPropertyChanged("IdSottoGruppo"); }
        }

        private string m_SottoGruppo;
        public string SottoGruppo
        {
            get { return m_SottoGruppo; }
            set { m_SottoGruppo = value; OnPropertyChanged("SottoGruppo"); }
        }

        private bool m_isSelected;

        /// <summary>
        /// Not serialized, so a deserialized instance starts unselected.
        /// </summary>
        [JsonIgnore]
        public bool IsSelected
        {
            get
            {
                return m_isSelected;
            }
            set
            {
                m_isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        #endregion
    }
}
