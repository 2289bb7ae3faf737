/*
 * Holds one follow-up definition tied to a centre by IdCentro and to an anagrafica by IdAna, with
 * its code, description, remote and sync state. It has two child collections: the
 * FollowUpCentriSchede entries where it is defined and the FollowupReminderEsami exams it lists.
 * Every setter raises PropertyChanged for its own name. The constructor sets a known starting
 * state, so the collections can be filled without null checks.
 */
using System;
using System.Collections.ObjectModel;
using SymeNix.Core.BaseClasses;

namespace SymeNix.SharedEntities.Complicanze
{
    public class FollowUp : BaseModel
    {
        /// <summary>
        /// Id del follow up
        /// </summary>
        private int m_IdFollowup;
        public int IdFollowup
        {
            get { return m_IdFollowup; }
            set { m_IdFollowup = value;
            OnPropertyChanged("IdFollowup");
            }
        }

        /// <summary>
        /// Centro diabetologico in cui il follow up è attivo
        /// </summary>
        private int m_IdCentro;
        public int IdCentro
        {
            get { return m_IdCentro; }
            set { m_IdCentro = value;
            OnPropertyChanged("IdCentro");
            }
        }

        private string m_Descrizione;
        public string Descrizione
        {
            get { return m_Descrizione; }
            set { m_Descrizione = value; OnPropertyChanged("Descrizione"); }
        }

        /// <summary>
        /// Codice del follow up
        /// </summary>
        private string m_Codice;
        public string Codice
        {
            get { return m_Codice; }
            set { m_Codice = value; OnPropertyChanged("Codice"); }
        }

        /// <summary>
        /// Anagrafica a cui è associato il Follow Up
        /// </summary>
        private int m_IdAna;
        public int IdAna
        {
            get { return m_IdAna; }
            set { m_IdAna = value; OnPropertyChanged("IdAna"); }
        }

        private int m_StatoSincronizzazione;
        /// <summary>
        /// Stato di sincronizzazione dell'oggetto sul database remoto
        /// </summary>
        public int StatoSincronizzazione
        {
            get { return m_StatoSincronizzazione; }
            set
            {
                m_StatoSincronizzazione = value;
                OnPropertyChanged("StatoSincronizzazione");
            }
        }
        private Int16? m_StatoRemoto;
        /// <summary>
        /// Stato del follow-up nel database remoto
        /// </summary>
        public Int16? StatoRemoto
        {
            get { return m_StatoRemoto; }
            set
            {
                m_StatoRemoto = value;
                OnPropertyChanged("StatoRemoto");
            }
        }

        /// <summary>
        /// La lista nelle quali il follow-up è stato definito
        /// </summary>
        private ObservableCollection<FollowUpCentriSchede> m_FollowUpCentriSchede;
        public ObservableCollection<FollowUpCentriSchede> FollowUpCentriSchede
        {
            get { return m_FollowUpCentriSchede; }
            set { m_FollowUpCentriSchede = value;
            OnPropertyChanged("FollowUpCentriSchede");
            }
        }
        
        /// <summary>
        /// Lista degli esami associati al follow-up
        /// </summary>
        private ObservableCollection<FollowupReminderEsami> m_FollowupReminderEsami;
        public ObservableCollection<FollowupReminderEsami> FollowupReminderEsami
        {
            get { return m_FollowupReminderEsami; }
            set { m_FollowupReminderEsami = value;
            OnPropertyChanged("FollowupReminderEsami");
            }
        }

        /// <summary>
        /// Nullable, so a stored null stays distinct from any value; nothing in this class reads or
        /// interprets it.
        /// </summary>
        private Int16? m_IsDefault;
        public Int16? IsDefault
        {
            get { return m_IsDefault; }
            set { m_IsDefault = value;
            OnPropertyChanged("IsDefault");
            }
        }

        public FollowUp()
        {
            // Codice starts empty while Descrizione is left null. The chained assignment sets
            // IdCentro to 0 first, then IdAna, each raising its own notification.
            Codice = string.Empty;
            IdAna = IdCentro = 0;
            // Both collections start empty, so callers can add entries at once. Replacing either
            // one later raises PropertyChanged for it, while adds are reported by the collection
            // itself.
            FollowUpCentriSchede = new ObservableCollection<FollowUpCentriSchede>();
            FollowupReminderEsami = new ObservableCollection<FollowupReminderEsami>();
            // These match the field defaults, but assigning them still raises PropertyChanged.
            // StatoRemoto null stays distinct from any remote state value.
            StatoRemoto = null;
            StatoSincronizzazione = 0;
        }
    }
}
