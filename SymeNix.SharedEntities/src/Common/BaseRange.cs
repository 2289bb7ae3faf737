/*
 * Holds a generic pair of bounds, Minimum and Maximum. Each setter stores the value and then
 * passes the property's own name to the inherited OnPropertyChanged.
 */
namespace SymeNix.SharedEntities.Common
{
    #region Using Directives

    using SymeNix.Core.BaseClasses;

    #endregion Using Directives

    public class BaseRange<T> : BaseModel
    {
        #region Private Fields

        /// <summary>
        /// An unset bound holds default(T), for example 0 for int or null for a reference type.
        /// </summary>
        private T m_Minimum;

        private T m_Maximum;

        #endregion Private Fields

        #region Public Properties

        public T Minimum
        {
            get
            {
                return this.m_Minimum;
            }

            // Either bound can be set first. Nothing here compares Minimum with Maximum.
            set
            {
                this.m_Minimum = value;
                this.OnPropertyChanged("Minimum");
            }
        }

        public T Maximum
        {
            get
            {
                return this.m_Maximum;
            }

            set
            {
                this.m_Maximum = value;
                this.OnPropertyChanged("Maximum");
            }
        }

        #endregion Public Properties
    }
}
