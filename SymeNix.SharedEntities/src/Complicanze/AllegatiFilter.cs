/*
 * Holds the search criteria for attachments of one IdAna: an optional IdScheda and Scheda, a
 * single optional Data, a DateRange and an EnumPeriodo. Each setter stores its field and passes
 * the property's name to the inherited OnPropertyChanged.
 */
namespace SymeNix.SharedEntities.Complicanze
{
    #region Using Directives

    using SymeNix.Core.BaseClasses;
    using SymeNix.SharedEntities.Common;

    using System;

    #endregion Using Directives

    public class AllegatiFilter : BaseModel
    {
        #region Private Fields

        private int m_IdAna;

        /// <summary>
        /// Null means no IdScheda was chosen.
        /// </summary>
        private short? m_IdScheda;

        private DateTime? m_Data;

        /// <summary>
        /// Held by reference and starts null.
        /// </summary>
        private DateRange m_DateRange;

        private EnumPeriodo m_Periodo;

        private string m_Scheda;

        #endregion Private Fields

        #region Public Properties

        public int IdAna
        {
            get
            {
                return this.m_IdAna;
            }

            set
            {
                this.m_IdAna = value;
                this.OnPropertyChanged("IdAna");
            }
        }

        public short? IdScheda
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

        /// <summary>
        /// A single optional day, separate from DateRange. This class does not reconcile the two.
        /// </summary>
        public DateTime? Data
        {
            get
            {
                return this.m_Data;
            }

            set
            {
                this.m_Data = value;
                this.OnPropertyChanged("Data");
            }
        }

        public DateRange DateRange
        {
            get
            {
                return this.m_DateRange;
            }

            // Notifies only when the whole DateRange is replaced. Changing Minimum or Maximum on
            // the held instance notifies that range's own listeners, not this filter's.
            set
            {
                this.m_DateRange = value;
                this.OnPropertyChanged("DateRange");
            }
        }

        public EnumPeriodo Periodo
        {
            get
            {
                return this.m_Periodo;
            }

            set
            {
                this.m_Periodo = value;
                this.OnPropertyChanged("Periodo");
            }
        }

        public string Scheda
        {
            get
            {
                return this.m_Scheda;
            }

            set
            {
                this.m_Scheda = value;
                this.OnPropertyChanged("Scheda");
            }
        }

        #endregion Public Properties
    }
}
