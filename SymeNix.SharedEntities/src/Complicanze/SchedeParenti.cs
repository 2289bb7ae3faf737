/*
 * Holds one IdSP with an IdScheda as two short fields. Each setter stores its field and then
 * passes the property's own name to the inherited OnPropertyChanged, without validation.
 */
namespace SymeNix.SharedEntities.Complicanze
{
    #region Using Directives


    using SymeNix.Core.BaseClasses;

    #endregion Using Directives

    public class SchedeParenti : BaseModel
    {
        #region Private Fields

        /// <summary>
        /// A short, so values above 32767 cannot be held, and an unset instance reads 0.
        /// </summary>
        private short m_IdSP;

        /// <summary>
        /// Also a short that defaults to 0 when not assigned.
        /// </summary>
        private short m_IdScheda;

        #endregion Private Fields

        #region Public Properties

        /// <summary>
        /// ID(IDX)
        /// </summary>
        public short IdSP
        {
            get
            {
                return this.m_IdSP;
            }

            set
            {
                this.m_IdSP = value;
                this.OnPropertyChanged("IdSP");
            }
        }

        /// <summary>
        /// IdScheda(Numero di scheda)
        /// </summary>
        public short IdScheda
        {
            get
            {
                return this.m_IdScheda;
            }

            set
            {
                this.m_IdScheda = value;
                this.OnPropertyChanged("IdScheda");
            }
        }

        #endregion Public Properties
    }
}
