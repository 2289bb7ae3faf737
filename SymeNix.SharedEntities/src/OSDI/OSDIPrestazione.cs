/*
 * Holds one prestazione record: id, code, description and optional IdScheda, IdPercorso and
 * IdEvento links. Each setter stores its value and then calls OnPropertyChanged with the
 * property's name. DescrizioneCompleta builds a display string from Codice and Descrizione on
 * every read and is left out of Json.NET serialization.
 */
using SymeNix.Core.BaseClasses;
using Newtonsoft.Json;

namespace SymeNix.SharedEntities.OSDI
{
    public class OSDIPrestazione : BaseModel
    {
        #region Fields

        private int m_IdPrest;
        private int? m_IdScheda;
        private string m_Codice;
        private string m_Descrizione;
        private int? m_IdPercorso;
        private int? m_IdEvento;

        #endregion

        #region Properties

        public int IdPrest
        {
            get { return m_IdPrest; }
            set
            {
                m_IdPrest = value;
                OnPropertyChanged("IdPrest");
            }
        }

        /// <summary>
        /// IdScheda, IdPercorso and IdEvento are nullable, so a record without one of these links
        /// holds null rather than zero.
        /// </summary>
        public int? IdScheda
        {
            get { return m_IdScheda; }
            set
            {
                m_IdScheda = value;
                OnPropertyChanged("IdScheda");
            }
        }

        public string Codice
        {
            get { return m_Codice; }
            set
            {
                m_Codice = value;
                OnPropertyChanged("Codice");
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

        public int? IdPercorso
        {
            get { return m_IdPercorso; }
            set
            {
                m_IdPercorso = value;
                OnPropertyChanged("IdPercorso");
            }
        }

        public int? IdEvento
        {
            get { return m_IdEvento; }
            set
            {
                m_IdEvento = value;
                OnPropertyChanged("IdEvento");
            }
        }

        #endregion

        /// <summary>
        /// Has no setter and is excluded from JSON. Codice "A1" and Descrizione "Visita" give "A1
        /// Visita " with a trailing space, and string.Format turns a null part into an empty
        /// string, so a null Codice gives " Visita ". Setting Codice or Descrizione raises no
        /// notice for this property.
        /// </summary>
        [JsonIgnore]
        public string DescrizioneCompleta
        {
            get { return string.Format("{0} {1} ", m_Codice, m_Descrizione); }
        }
    }
}
