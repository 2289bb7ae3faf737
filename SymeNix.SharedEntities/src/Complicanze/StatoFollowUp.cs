/*
 * Works out when a follow-up item falls due. Stato decides whether the item counts as Patologico,
 * and that choice picks IntervalloP or IntervalloN as a month count. Data plus that interval gives
 * DataPrevista, from which Warning and ScadutoDa follow. Each setter raises PropertyChanged for
 * every derived property that reads it, so bindings refresh together. Items form a tree through
 * FollowUpChildren, and WarningScheda also flags an overdue direct child; the subclasses add at
 * most IdPrest and IdGruppo.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using SymeNix.Core.BaseClasses;

namespace SymeNix.SharedEntities.Complicanze
{
    public class StatoFollowUpItem : BaseModel
    {
        private int m_IdFollowUp;
        public int IdFollowUp
        {
            get { return m_IdFollowUp; }
            set { m_IdFollowUp = value;
            OnPropertyChanged("IdFollowUp");
            }
        }

        private string m_Descrizione;
        public string Descrizione
        {
            get { return m_Descrizione; }
            set { m_Descrizione = value;
            OnPropertyChanged("Descrizione");
            }
        }

        private short m_IntervalloP = 0;
        public short IntervalloP
        {
            get { return m_IntervalloP; }
            set
            {  
                m_IntervalloP = value;
                OnPropertyChanged("IntervalloP");
                // Intervallo and everything computed from it read this value, hence the chain of
                // notifications.
                OnPropertyChanged("Intervallo");
                OnPropertyChanged("DataPrevista");
                OnPropertyChanged("ScadutoDa");
                OnPropertyChanged("Warning");
                OnPropertyChanged("WarningScheda");
            }
        }

        private short m_IntervalloN = 0;
        public short IntervalloN
        {
            get { return m_IntervalloN; }
            set
            {  
                m_IntervalloN = value;
                OnPropertyChanged("IntervalloN");
                OnPropertyChanged("Intervallo");
                OnPropertyChanged("DataPrevista");
                OnPropertyChanged("ScadutoDa");
                OnPropertyChanged("Warning");
                OnPropertyChanged("WarningScheda");
            }
        }

        private DateTime? m_Data;
        public DateTime? Data
        {
            get { return m_Data; }
            set
            {  
                m_Data = value;
                OnPropertyChanged("Data");
                OnPropertyChanged("DataPrevista");
                OnPropertyChanged("ScadutoDa");
                OnPropertyChanged("Warning");
                OnPropertyChanged("WarningScheda");
            }
        }

        private short? m_Stato;
        public short? Stato
        {
            get { return m_Stato; }
            set
            {
                m_Stato = value;
                OnPropertyChanged("Stato");
                // Stato is the only input to Patologico, so only this setter announces it.
                OnPropertyChanged("Patologico");
                OnPropertyChanged("Intervallo");
                OnPropertyChanged("DataPrevista");
                OnPropertyChanged("ScadutoDa");
                OnPropertyChanged("Warning");
                OnPropertyChanged("WarningScheda");
            }
        }

        private short m_IdScheda;
        public short IdScheda
        {
            get { return m_IdScheda; }
            set { m_IdScheda = value;
            OnPropertyChanged("IdScheda");
            }
        }

        private ObservableCollection<StatoFollowUpItem> m_FollowUpChildren;
        public ObservableCollection<StatoFollowUpItem> FollowUpChildren
        {
            get { return m_FollowUpChildren; }
            set { m_FollowUpChildren = value;
            OnPropertyChanged("FollowUpChildren");
            }
        }

        public StatoFollowUpItem()
        {
            FollowUpChildren = new ObservableCollection<StatoFollowUpItem>();
        }

        public bool? Patologico
        {
            get
            {
                // A null Stato or -2 gives null; -1 or 1 gives true; any other value, such as 0 or
                // 2, gives false.
                if (Stato != null && Stato != -2)
                    return (Stato == -1 || Stato == 1);
                return null;
            }
        }

        public short? Intervallo
        {
            get
            {
                // A null Patologico falls to IntervalloN, the same as false. For example, Stato 1
                // with IntervalloP 3 gives 3, while Stato 0 with IntervalloN 0 gives null, since
                // zero or negative months count as no interval.
                var intervallo = (Patologico == true ? IntervalloP : IntervalloN);
                if (intervallo > 0)
                    return intervallo;
                return null;
            }
        }

        public DateTime? DataPrevista
        {
            get
            {
                if (Intervallo == null || Data == null)
                    return null;
                // AddMonths keeps the day of month and clamps it to the last day of the target
                // month when that day does not exist.
                return ((DateTime)Data).AddMonths(Intervallo.Value);
            }
        }

        public int Warning
        {
            get
            {
                // The codes are 0 for no interval, 2 for an interval but no Data, 3 for a
                // DataPrevista before today, and 1 for scheduled but not yet due. The result
                // depends on DateTime.Today, so it can change between reads with no setter call
                // and no notification.
                if (Intervallo == null)
                    return 0;
                if (Data == null)
                    return 2;
                if (DataPrevista != null && ((DateTime)DataPrevista) < DateTime.Today)
                    return 3;
                return 1;
            }
        }

        public bool WarningScheda
        {
            get
            {
                // Only direct children are checked, not grandchildren. Adding a child, or a
                // child's Warning changing, raises no WarningScheda notification here.
                return (Warning == 3 || FollowUpChildren.Any(x => x.Warning == 3));
            }
        }

        public TimeSpan? ScadutoDa
        {
            get
            {
                // A due date equal to today is not overdue. For example, a DataPrevista ten days
                // back gives a TimeSpan of ten days.
                if (DataPrevista != null && ((DateTime)DataPrevista) < DateTime.Today)
                    return DateTime.Today - ((DateTime)DataPrevista);
                return null;
            }
        }
    }

    /// <summary>
    /// Adds no members; it only gives this kind of item its own type.
    /// </summary>
    public class StatoFollowUpScheda : StatoFollowUpItem
    {

    }

    /// <summary>
    /// Adds IdPrest only; all due-date logic is inherited unchanged.
    /// </summary>
    public class StatoFollowUpEsame : StatoFollowUpItem
    {
        private int m_IdPrest;
        public int IdPrest
        {
            get { return m_IdPrest; }
            set { m_IdPrest = value; 
            OnPropertyChanged("IdPrest");
            }
        }
    }

    /// <summary>
    /// Carries both IdGruppo and IdPrest; due-date logic is inherited unchanged.
    /// </summary>
    public class StatoFollowUpEsameLab : StatoFollowUpItem
    {
        private int m_IdGruppo;
        public int IdGruppo
        {
            get { return m_IdGruppo; }
            set { m_IdGruppo = value; 
            OnPropertyChanged("IdGruppo");
            }
        }

        private int m_IdPrest;
        public int IdPrest
        {
            get { return m_IdPrest; }
            set { m_IdPrest = value;
            OnPropertyChanged("IdPrest");
            }
        }
    }
}
