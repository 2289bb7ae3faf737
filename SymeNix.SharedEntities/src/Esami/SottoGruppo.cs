/*
 * Bindable subgroup with a nullable id, a name, three flags (IsSelected, IsEditing, IsFixed) and a
 * collection of GruppoEsameImp items. The name, id and flags notify on each set, while Esami is a
 * plain auto-property.
 */
using SymeNix.Core.BaseClasses;
using System.Collections.ObjectModel;

namespace SymeNix.SharedEntities.Esami
{
    public class SottoGruppo : BaseModel
    {
        public SottoGruppo()
        {
            // Esami starts as an empty ObservableCollection, so adds and removes notify bound
            // lists; assigning a new collection through the setter raises no PropertyChanged.
            Esami = new ObservableCollection<GruppoEsameImp>();
        }

        private int? m_IdSottoGruppo;
        private string m_Nome;
        private bool m_IsSelected;
        private bool m_IsEditing;
        private bool m_IsFixed;

        /// <summary>
        /// The id is nullable, unlike IdSottoGruppo in SottoGruppoEsame, so it can hold null here.
        /// </summary>
        public int? IdSottoGruppo
        {
            get { return m_IdSottoGruppo; }
            set
            {
                m_IdSottoGruppo = value;
                OnPropertyChanged("IdSottoGruppo");
            }
        }
        public string Nome
        {
            get { return m_Nome; }
            set
            {
                m_Nome = value;
                OnPropertyChanged("Nome");
            }
        }
        public bool IsSelected
        {
            get { return m_IsSelected; }
            set
            {
                m_IsSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }
        public bool IsEditing
        {
            get { return m_IsEditing; }
            set
            {
                m_IsEditing = value;
                OnPropertyChanged("IsEditing");
            }
        }
        public bool IsFixed
        {
            get { return m_IsFixed; }
            set
            {
                m_IsFixed = value;
                OnPropertyChanged("IsFixed");
            }
        }
        public ObservableCollection<GruppoEsameImp> Esami { get; set; }
    }
}
