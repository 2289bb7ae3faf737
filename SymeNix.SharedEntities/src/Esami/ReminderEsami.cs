/*
 * Defines two data holders: ReminderEsami, whose setters each store a value and then call
 * OnPropertyChanged with the property's name, and DateTimeList, a date paired with an integer ID.
 */
using SymeNix.Core.BaseClasses;

namespace SymeNix.SharedEntities.Esami
{
    public class ReminderEsami : BaseModel
    {
        #region Contructor

        public ReminderEsami()
        {

        }

        #endregion

        #region Fields

        private int m_IdGruppo;

        private string m_Descrizione;

        /// <summary>
        /// Nullable, so an unset order stays distinct from an order of zero.
        /// </summary>
        private short? m_Ordine;

        /// <summary>
        /// EsamiCorrelati is kept as one string; nothing here splits or parses it.
        /// </summary>
        private string m_EsamiCorrelati;

        private int m_IdPrest;

        /// <summary>
        /// A nullable short rather than a bool; null, zero and any other number are stored
        /// unchanged.
        /// </summary>
        private short? m_IsDefault;

        #endregion

        #region Properties

        public int IdGruppo
        {
            get { return m_IdGruppo; }
            set
            {
                m_IdGruppo = value;
                OnPropertyChanged("IdGruppo");
            }
        }

        public string Descrizione
        {
            get { return m_Descrizione; }
            set
            {
                m_Descrizione = value;
                OnPropertyChanged("Descrizione");
            }
        }

        public short? Ordine
        {
            get { return m_Ordine; }
            set
            {
                m_Ordine = value;
                OnPropertyChanged("Ordine");
            }
        }

        public string EsamiCorrelati
        {
            get { return m_EsamiCorrelati; }
            set
            {
                m_EsamiCorrelati = value;
                OnPropertyChanged("EsamiCorrelati");
            }
        }

        public int IdPrest
        {
            get { return m_IdPrest; }
            set
            {
                m_IdPrest = value;
                OnPropertyChanged("IdPrest");
            }
        }

        public short? IsDefault
        {
            get { return m_IsDefault; }
            set
            {
                m_IsDefault = value;
                OnPropertyChanged("IsDefault");
            }
        }
        #endregion
    }

    /// <summary>
    /// DateTimeList inherits BaseModel, but its auto-properties never call OnPropertyChanged, so
    /// listeners get no notice when Data or ID change.
    /// </summary>
    public class DateTimeList : BaseModel
    {
        public DateTimeList()
        {
        }

        public System.DateTime Data
        {
            set;
            get;
        }

        public int ID
        {
            set;
            get;
        }
    }
}
