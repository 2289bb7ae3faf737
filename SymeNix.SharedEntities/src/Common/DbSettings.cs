/*
 * Holds database-level settings as plain properties. Only DimensioneMaxAllegatiMB sends change
 * notification, so a binding to any other property sees only the value it first read.
 */
namespace SymeNix.SharedEntities.Common
{
    #region Using Directives

    using SymeNix.Core.BaseClasses;

    #endregion Using Directives

    public class DbSettings : BaseModel
    {
        #region Private Fields

        private int m_DimensioneMaxAllegatiMB;

        #endregion Private Fields

        #region Public Properties

        public bool DbUmMmol { get; set; }

        public bool PrimaVolta { get; set; }

        public int MesiValiditaPassword { get; set; }

        public string Language { get; set; }

        public bool CountryAllowDS { get; set; }

        public int FirstDayOfWeek { get; set; }

        public bool SalvaContenutoAllegatiSuFile { get; set; }

        public string PercorsoContenutoAllegati { get; set; }

        /// <summary>
        /// An int count of megabytes, for example 10 here means ten. No range check is made, so
        /// zero or negative values are stored as given.
        /// </summary>
        public int DimensioneMaxAllegatiMB
        {
            get
            {
                return this.m_DimensioneMaxAllegatiMB;
            }

            set
            {
                this.m_DimensioneMaxAllegatiMB = value;
                this.OnPropertyChanged("DimensioneMaxAllegatiMB");
            }
        }

        #endregion Public Properties
    }
}
