namespace SymeNix.SharedEntities.Complicanze
{
    #region Using Directives

    using SymeNix.Core.BaseClasses;


    #endregion Using Directives

    /// <summary>
    /// An exam follow-up reminder. The two intervals start at -1.
    /// </summary>
    public class FollowupReminderEsami : BaseModel
    {
        #region Private Fields

        private int m_IdFollowup;

        private int m_IdGruppo;

        private string m_Descrizione;

        private short m_IntervalloN;

        private short m_IntervalloP;

        private int m_IdPrest;

        private short m_IsDefault;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Both intervals start at -1 unless they are set.
        /// </summary>
        public FollowupReminderEsami()
        {
            this.IntervalloN = -1;
            this.IntervalloP = -1;
        }

        #endregion Public Constructors

        #region Public Properties

        public int IdFollowup
        {
            get
            {
                return this.m_IdFollowup;
            }

            set
            {
                this.m_IdFollowup = value;
                this.OnPropertyChanged("IdFollowup");
            }
        }

        /// <summary>
        /// Esami con codice negativo appartengono ad un raccogliore (ossia non sono esattamente
        /// gli esami che potranno essere usati per compilare tabella)
        /// </summary>
        public int IdGruppo
        {
            get
            {
                return this.m_IdGruppo;
            }

            // Also raises CanDelete, because CanDelete depends on IdGruppo.
            set
            {
                this.m_IdGruppo = value;
                this.OnPropertyChanged("IdGruppo");
                this.OnPropertyChanged("CanDelete");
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

        public short IntervalloN
        {
            get
            {
                return this.m_IntervalloN;
            }

            set
            {
                this.m_IntervalloN = value;
                this.OnPropertyChanged("IntervalloN");
            }
        }

        public short IntervalloP
        {
            get
            {
                return this.m_IntervalloP;
            }

            set
            {
                this.m_IntervalloP = value;
                this.OnPropertyChanged("IntervalloP");
            }
        }

        public int IdPrest
        {
            get
            {
                return this.m_IdPrest;
            }

            set
            {
                this.m_IdPrest = value;
                this.OnPropertyChanged("IdPrest");
            }
        }

        /// <summary>
        /// Se valorizzato ad 1 allora non potrà essere cancellato Lo utilizzo per la tabella dei
        /// followup presente di default
        /// </summary>
        public short IsDefault
        {
            get
            {
                return this.m_IsDefault;
            }

            // Also raises CanDelete, because CanDelete depends on IsDefault.
            set
            {
                this.m_IsDefault = value;
                this.OnPropertyChanged("IsDefault");
                this.OnPropertyChanged("CanDelete");
            }
        }

        /// <summary>
        /// Lo utilizzo in modifica report. Se prima non era vuoto e ora si (mostre in grigio)
        /// </summary>
        public string EsamiCorrelati { get; set; }

        /// <summary>
        /// Utilizzato dalla gestione sdk/ddk non_ v2
        /// </summary>  
        public short Ordine { get; set; }

        /// <summary>
        /// True when IsDefault is 0 or when IdGruppo is negative. Example: IsDefault 1 with
        /// IdGruppo -3 gives true; IsDefault 1 with IdGruppo 5 gives false.
        /// </summary>
        public bool CanDelete
        {
            get
            {
                return this.IsDefault == 0 || this.IdGruppo < 0;
            }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Utilizzato con i followup complicanze
        /// </summary>
        public bool IsToDelete { get; set; }

        #endregion Public Methods
    }
}
