/*
 * Holds one code entry: the Tabella and Campo it applies to, a short Codice and its Descrizione.
 * Codifica is a read-only alias of Campo, so the Campo setter also notifies Codifica to keep
 * anything bound to the alias current.
 */
namespace SymeNix.SharedEntities.Complicanze
{
    #region Using Directives

    using SymeNix.Core.BaseClasses;

    #endregion Using Directives

    public class SchedePrestazioniCodifica : BaseModel
    {
        #region Private Fields

        private string m_Tabella;

        private string m_Campo;

        /// <summary>
        /// A short, so it holds codes from -32768 to 32767 and reads 0 until set.
        /// </summary>
        private short m_Codice;

        private string m_Descrizione;

        #endregion Private Fields

        #region Public Properties

        /// <summary>
        /// Tabella della codifica
        /// </summary>
        public string Tabella
        {
            get
            {
                return this.m_Tabella;
            }

            set
            {
                this.m_Tabella = value;
                this.OnPropertyChanged("Tabella");
            }
        }

        /// <summary>
        /// Campo della codifica
        /// </summary>
        public string Campo
        {
            get
            {
                return this.m_Campo;
            }

            // Codifica returns this same field, so it must be re-notified whenever Campo changes.
            set
            {
                this.m_Campo = value;
                this.OnPropertyChanged("Campo");
                this.OnPropertyChanged("Codifica");
            }
        }

        /// <summary>
        /// Codice della codifica
        /// </summary>
        public short Codice
        {
            get
            {
                return this.m_Codice;
            }

            set
            {
                this.m_Codice = value;
                this.OnPropertyChanged("Codice");
            }
        }

        /// <summary>
        /// Descrizione del codice della codifica
        /// </summary>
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

        /// <summary>
        /// Codifica associata alla prestazione ("Campo")
        /// </summary>
        public string Codifica
        {
            // Has no setter of its own, so it changes only through Campo.
            get
            {
                return this.m_Campo;
            }
        }

        #endregion Public Properties
    }
}
