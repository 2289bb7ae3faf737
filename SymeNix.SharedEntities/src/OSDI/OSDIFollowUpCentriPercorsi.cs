/*
 * Holds one follow-up setting row: its own id, the IdPercorso it applies to, a description and
 * four short interval values. Each setter stores the value and then calls OnPropertyChanged with
 * the property's name. The four intervals share their names with those on Percorso, where Warning,
 * Intervallo and DataPrevista read them as month counts.
 */
using SymeNix.Core.BaseClasses;

namespace SymeNix.SharedEntities.OSDI
{
    public class OSDIFollowUpCentriPercorsi : BaseModel
    {
        #region Fields

        #region Private vars

        private int m_IdOSDIFollowUP;
        private int m_IdPercorso;
        /// <summary>
        /// If these values are copied onto a Percorso, -1 in IntervalloN or IntervalloP makes its
        /// Warning false, and any value of zero or below makes its Intervallo null and so its
        /// DataPrevista null.
        /// </summary>
        private short m_IntervalloN;
        private short m_IntervalloP;
        private short m_IntervalloNV;
        private short m_IntervalloPV;

        private string m_DescrPercorso;

        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// The field's casing differs, but the notice uses the property name IdOSDIFollowUp, which
        /// is what listeners match against.
        /// </summary>
        public int IdOSDIFollowUp
        {
            get { return m_IdOSDIFollowUP; }
            set
            {
                m_IdOSDIFollowUP = value;
                OnPropertyChanged("IdOSDIFollowUp");
            }
        }

        public int IdPercorso
        {
            get { return m_IdPercorso; }
            set
            {
                m_IdPercorso = value;
                OnPropertyChanged("IdPercorso");
            }
        }

        public short IntervalloN
        {
            get { return m_IntervalloN; }
            set
            {
                m_IntervalloN = value;
                OnPropertyChanged("IntervalloN");
            }
        }

        public short IntervalloP
        {
            get { return m_IntervalloP; }
            set
            {
                m_IntervalloP = value;
                OnPropertyChanged("IntervalloP");
            }
        }

        public short IntervalloNV
        {
            get { return m_IntervalloNV; }
            set
            {
                m_IntervalloNV = value;
                OnPropertyChanged("IntervalloNV");
            }
        }

        public short IntervalloPV
        {
            get { return m_IntervalloPV; }
            set
            {
                m_IntervalloPV = value;
                OnPropertyChanged("IntervalloPV");
            }
        }

        public string DescrPercorso
        {
            get { return m_DescrPercorso; }
            set
            {
                m_DescrPercorso = value;
                OnPropertyChanged("DescrPercorso");
            }
        }

        #endregion
    }
}
