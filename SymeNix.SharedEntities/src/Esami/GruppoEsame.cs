/*
 * A named group of exam entries as a bindable model. Its scalar fields raise OnPropertyChanged
 * through BaseModel. Esami holds GruppoEsameImp items in an ObservableCollection, so adding or
 * removing an item notifies on its own. IsSelected is view state kept out of JSON.
 */
using SymeNix.Core.BaseClasses;
using Newtonsoft.Json;
using System.Collections.ObjectModel;

namespace SymeNix.SharedEntities.Esami
{
    public class GruppoEsame : BaseModel
    {
        /// <summary>
        /// Starts Gruppo as an empty string and Esami as an empty collection, so callers can add
        /// items without a null check. The other fields keep their defaults, 0 or null.
        /// </summary>
        public GruppoEsame()
        {
            Gruppo = string.Empty;
            Esami = new ObservableCollection<GruppoEsameImp>();
        }

        #region Properties
        private int m_IdGruppo;
        public int IdGruppo
        {
            get { return m_IdGruppo; }
            set { m_IdGruppo = value; OnPropertyChanged("IdGruppo"); }
        }

        private string m_Gruppo;
        public string Gruppo
        {
            get { return m_Gruppo; }
            set { m_Gruppo = value; OnPropertyChanged("Gruppo"); }
        }

        private string m_CampiSql;
        public string CampiSql
        {
            get { return m_CampiSql; }
            set { m_CampiSql = value; OnPropertyChanged("CampiSql"); }
        }

        private string m_ListaCampi;
        public string ListaCampi
        {
            get { return m_ListaCampi; }
            set { m_ListaCampi = value; OnPropertyChanged("ListaCampi"); }
        }

        private short? m_Standard;
        public short? Standard
        {
            get { return m_Standard; }
            set { m_Standard = value; OnPropertyChanged("Standard"); }
        }

        private short? m_Cancellabile;
        public short? Cancellabile
        {
            get { return m_Cancellabile; }
            set { m_Cancellabile = value; OnPropertyChanged("Cancellabile"); }
        }


        private int? m_IdCentro;
        public int? IdCentro
        {
            get { return m_IdCentro; }
            set { m_IdCentro = value; OnPropertyChanged("IdCentro"); }
        }

        private int? m_IdReparto;
        public int? IdReparto
        {
            get { return m_IdReparto; }
            set { m_IdReparto = value; OnPropertyChanged("IdReparto"); }
        }

        /// <summary>
        /// This auto-property raises no notification: assigning a new collection does not raise
        /// PropertyChanged, only changes inside the collection do. After construction, a caller can
        /// also set it to null.
        /// </summary>
        public ObservableCollection<GruppoEsameImp> Esami { get; set; }


        private bool m_IsSelected;

        /// <summary>
        /// JsonIgnore keeps the selection out of serialized output, so a deserialized instance
        /// starts unselected.
        /// </summary>
        [JsonIgnore]
        public bool IsSelected
        {
            get
            {
                return m_IsSelected;
            }
            set
            {
                m_IsSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        #endregion
    }
}
