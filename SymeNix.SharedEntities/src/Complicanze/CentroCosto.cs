/*
 * Holds one bindable record of integer and string identifiers plus an IsEditing flag. Each setter
 * stores its value and then calls the inherited OnPropertyChanged with the property's own name, so
 * views bound to any field refresh on every assignment.
 */
using SymeNix.Core.BaseClasses;

namespace SymeNix.SharedEntities.Complicanze
{
    public class CentroCosto : BaseModel
    {
        private int m_IdCosto;
        public int IdCosto
        {
            get { return m_IdCosto; }
            set { m_IdCosto = value;
            OnPropertyChanged("IdCosto");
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

        private string m_Codice;
        public string Codice
        {
            get { return m_Codice; }
            set { m_Codice = value;
            OnPropertyChanged("Codice");
            }
        }

        private int m_IdCentro;
        public int IdCentro
        {
            get { return m_IdCentro; }
            set { m_IdCentro = value; 
            OnPropertyChanged("IdCentro");
            }
        }

        /// <summary>
        /// Nullable, so null means no value here, while the int identifiers read 0 when unset.
        /// </summary>
        private short? m_IDRep;
        public short? IDRep
        {
            get { return m_IDRep; }
            set { m_IDRep = value;
            OnPropertyChanged("IDRep");
            }
        }

        /// <summary>
        /// A flag only: changing it touches no other field and raises no other notification.
        /// </summary>
        private bool m_IsEditing;
        public bool IsEditing
        {
            get { return m_IsEditing; }
            set { m_IsEditing = value; 
            OnPropertyChanged("IsEditing");
            }
        }
    }
}
