/*
 * Holds one insulin prescription: a type string, three nullable meal doses, a separately stored
 * Totale and a dictionary of named amounts. Totale is not computed from Colazione, Pranzo and
 * Cena, so it changes only when assigned. ToolTip is built from ListaFarmaci on each read and is
 * excluded from JSON.
 */
using System.Collections.Generic;
using System.Linq;
using SymeNix.Core.BaseClasses;
using Newtonsoft.Json;
using System.Text;

namespace SymeNix.SharedEntities.Dashboard
{
    public class PrescrizioneInsulinica : BaseModel
    {
        public PrescrizioneInsulinica()
        {
            TipoInsulina = string.Empty;
            ListaFarmaci = new Dictionary<string, double?>();
        }

        private string m_TipoInsulina;
        public string TipoInsulina
        {
            get { return m_TipoInsulina; }
            set
            {
                m_TipoInsulina = value;
                OnPropertyChanged("TipoInsulina");
            }
        }

        private double? m_Colazione;
        public double? Colazione
        {
            get { return m_Colazione; }
            set
            {
                m_Colazione = value;
                OnPropertyChanged("Colazione");
            }
        }

        private double? m_Pranzo;
        public double? Pranzo
        {
            get { return m_Pranzo; }
            set
            {
                m_Pranzo = value;
                OnPropertyChanged("Pranzo");
            }
        }

        private double? m_Cena;
        public double? Cena
        {
            get { return m_Cena; }
            set
            {
                m_Cena = value;
                OnPropertyChanged("Cena");
            }
        }

        private double? m_Totale;
        public double? Totale
        {
            get { return m_Totale; }
            set
            {
                m_Totale = value;
                OnPropertyChanged("Totale");
            }
        }

        /// <summary>
        /// Replacing the dictionary notifies "ListaFarmaci", but adding or changing entries does
        /// not, and no change notification is ever raised for ToolTip.
        /// </summary>
        private Dictionary<string, double?> m_ListaFarmaci;
        public Dictionary<string, double?> ListaFarmaci
        {
            get { return m_ListaFarmaci; }
            set
            {
                m_ListaFarmaci = value;
                OnPropertyChanged("ListaFarmaci");
            }
        }

        [JsonIgnore]
        public string ToolTip
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // Writes one line per entry in dictionary enumeration order; for example, key A
                // with value 4 gives "A - 4 unità". A null value prints as an empty amount.
                // AppendLine leaves a trailing newline, an empty dictionary gives an empty string,
                // and a null ListaFarmaci makes ToList throw.
                this.ListaFarmaci.ToList().ForEach(x => sb.AppendLine(string.Format("{0} - {1} unità", x.Key, x.Value)));
                return sb.ToString();
            }
        }
    }
}
