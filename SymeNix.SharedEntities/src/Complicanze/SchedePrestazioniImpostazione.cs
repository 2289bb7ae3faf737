/*
 * Holds the numeric settings for one Tabella and Campo: nullable ValoreMin and ValoreMax, nullable
 * RangeMin and RangeMax, and a Formato string. Codifica is a read-only alias of Campo. Each setter
 * stores its field and passes the property's own name to the inherited OnPropertyChanged; the
 * Campo setter also passes Codifica.
 */
namespace SymeNix.SharedEntities.Complicanze
{
    #region Using Directives

    using SymeNix.Core.BaseClasses;

    #endregion Using Directives

    public class SchedePrestazioniImpostazione : BaseModel
    {
        #region Private Fields

        private string m_Tabella;

        private string m_Campo;

        /// <summary>
        /// Null means this bound was not set. The four limits are independent, and nothing here
        /// checks that a minimum lies below its maximum or that the Range pair lies inside the
        /// Valore pair.
        /// </summary>
        private double? m_ValoreMin;

        private double? m_ValoreMax;

        private double? m_RangeMin;

        private double? m_RangeMax;

        /// <summary>
        /// Stored as text only. This class never applies it to a value.
        /// </summary>
        private string m_Formato;

        #endregion Private Fields

        #region Public Properties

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

        public string Campo
        {
            get
            {
                return this.m_Campo;
            }

            // Raises Codifica as well, because that getter reads m_Campo.
            set
            {
                this.m_Campo = value;
                this.OnPropertyChanged("Campo");
                this.OnPropertyChanged("Codifica");
            }
        }

        public double? ValoreMin
        {
            get
            {
                return this.m_ValoreMin;
            }

            set
            {
                this.m_ValoreMin = value;
                this.OnPropertyChanged("ValoreMin");
            }
        }

        public double? ValoreMax
        {
            get
            {
                return this.m_ValoreMax;
            }

            set
            {
                this.m_ValoreMax = value;
                this.OnPropertyChanged("ValoreMax");
            }
        }

        public double? RangeMin
        {
            get
            {
                return this.m_RangeMin;
            }

            set
            {
                this.m_RangeMin = value;
                this.OnPropertyChanged("RangeMin");
            }
        }

        public double? RangeMax
        {
            get
            {
                return this.m_RangeMax;
            }

            set
            {
                this.m_RangeMax = value;
                this.OnPropertyChanged("RangeMax");
            }
        }

        public string Formato
        {
            get
            {
                return this.m_Formato;
            }

            set
            {
                this.m_Formato = value;
                this.OnPropertyChanged("Formato");
            }
        }

        public string Codifica
        {
            // Returns the Campo field, for example "X" when Campo is "X", and has no setter.
            get
            {
                return this.m_Campo;
            }
        }

        #endregion Public Properties
    }
}
