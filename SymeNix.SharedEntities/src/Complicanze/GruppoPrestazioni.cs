/*
 * Holds a group of Prestazione items with its IdSPR, Descrizione and optional IdCentro, plus the
 * IsEditing and IsExpanded UI flags, and implements NodoAlbero. Each setter stores its field and
 * passes the property's name to the inherited OnPropertyChanged.
 */
namespace SymeNix.SharedEntities.Complicanze
{
    #region Using Directives

    using SymeNix.Core.BaseClasses;

    using System.Collections.ObjectModel;
    using System.Xml.Serialization;

    #endregion Using Directives

    public class GruppoPrestazioni : BaseModel, NodoAlbero
    {
        #region Private Fields

        private int m_IdSPR;

        private string m_Descrizione;

        private int? m_IdCentro;

        /// <summary>
        /// Starts as an empty collection from the constructor, never null unless a caller assigns
        /// null.
        /// </summary>
        private ObservableCollection<Prestazione> m_Prestazioni;

        private bool m_IsEditing;

        private bool m_IsExpanded;

        #endregion Private Fields

        #region Public Constructors

        public GruppoPrestazioni()
        {
            // Goes through the setter, so a Prestazioni notification is raised during
            // construction.
            this.Prestazioni = new ObservableCollection<Prestazione>();
        }

        #endregion Public Constructors

        #region Public Properties

        public int IdSPR
        {
            get
            {
                return this.m_IdSPR;
            }

            set
            {
                this.m_IdSPR = value;
                this.OnPropertyChanged("IdSPR");
            }
        }

        public string Descrizione
        {
            get
            {
                return this.m_Descrizione;
            }

            set
            {
                this.m_Descrizione = value;
                this.OnPropertyChanged("Descrizione");
            }
        }

        public int? IdCentro
        {
            get
            {
                return this.m_IdCentro;
            }

            set
            {
                this.m_IdCentro = value;
                this.OnPropertyChanged("IdCentro");
            }
        }

        public ObservableCollection<Prestazione> Prestazioni
        {
            get
            {
                return this.m_Prestazioni;
            }

            // Notifies only when the whole collection is replaced. Adding or removing items raises
            // only the ObservableCollection's own CollectionChanged event.
            set
            {
                this.m_Prestazioni = value;
                this.OnPropertyChanged("Prestazioni");
            }
        }

        /// <summary>
        /// A plain flag. Setting it does not change Descrizione or any other member.
        /// </summary>
        public bool IsEditing
        {
            get
            {
                return this.m_IsEditing;
            }

            set
            {
                this.m_IsEditing = value;
                this.OnPropertyChanged("IsEditing");
            }
        }

        /// <summary>
        /// Stored per group instance, so recreating a group resets it to false.
        /// </summary>
        public bool IsExpanded
        {
            get
            {
                return this.m_IsExpanded;
            }

            set
            {
                this.m_IsExpanded = value;
                this.OnPropertyChanged("IsExpanded");
            }
        }

        #endregion Public Properties
    }
}
