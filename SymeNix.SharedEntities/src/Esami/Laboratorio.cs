/*
 * A bindable lab entry with an id, description, code and default flag. Each setter raises
 * OnPropertyChanged through BaseModel. IsEditing is view state kept out of JSON.
 * DescrizioneCompleta builds a display label from Codice and Descrizione.
 */
using SymeNix.Core.BaseClasses;
using Newtonsoft.Json;

namespace SymeNix.SharedEntities.Esami
{
    public class Laboratorio : BaseModel
    {
        /// <summary>
        /// Starts both strings as empty rather than null, so DescrizioneCompleta returns an empty
        /// string for a new instance.
        /// </summary>
        public Laboratorio()
        {
            Descrizione = string.Empty;
            Codice = string.Empty;
            IsDefault = false;
        }

        #region Properties

        private int m_IdLab;
        public int IdLab
        {
            get { return m_IdLab; }
            set { m_IdLab = value; OnPropertyChanged("IdLab"); }
        }

        private string m_Descrizione;
        public string Descrizione
        {
            get { return m_Descrizione; }
            set { m_Descrizione = value; OnPropertyChanged("Descrizione"); }
        }

        private string m_Codice;
        public string Codice
        {
            get { return m_Codice; }
            set { m_Codice = value; OnPropertyChanged("Codice"); }
        }

        private bool m_IsDefault;
        public bool IsDefault
        {
            get
            {
                return m_IsDefault;
            }
            set
            {
                m_IsDefault = value;
                OnPropertyChanged("IsDefault");
            }
        }

        private bool m_IsEditing;
        [JsonIgnore]
        public bool IsEditing
        {
            get
            {
                return m_IsEditing;
            }
            set
            {
                m_IsEditing = value;
                OnPropertyChanged("IsEditing");
            }
        }

        /// <summary>
        /// With Codice "A1" and Descrizione "X", this gives "A1 - X". A null or empty Codice gives
        /// Descrizione alone. It is computed on each read and is not signalled when Codice or
        /// Descrizione changes.
        /// </summary>
        [JsonIgnore]
        public string DescrizioneCompleta
        {
            get
            {
                return !string.IsNullOrEmpty(Codice) ? string.Format("{0} - {1}", Codice, Descrizione) : Descrizione;
            }
        }


        #endregion
    }
}
