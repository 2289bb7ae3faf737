/*
 * Holds one exam entry tied to a record by IdAna, IdScheda and related identifiers, with its date,
 * result, report text, codes and prices. It is a BaseModel whose setters raise PropertyChanged for
 * their own name. Two read-only properties format Codice and Descrizione for display. Properties
 * marked JsonIgnore, from Note down to DescrOrigine plus the two formatted descriptions, are left
 * out of JSON, so the serialized form keeps the identifiers, codes, Data, Risultato, Referto and
 * HasVisitaSpecialistica.
 */
using System;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;
using SymeNix.Core.BaseClasses;

namespace SymeNix.SharedEntities.Complicanze
{
    public class EsameStrumentale : BaseModel
    {
        private int m_IdSPD;
        public int IdSPD
        {
            get { return m_IdSPD; }
            set { m_IdSPD = value;
            OnPropertyChanged("IdSPD");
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

        [JsonIgnore]
        public string DescrizioneCompleta
        {
            get
            {
                // Reads the fields directly: Codice "A1" with Descrizione "Eco" gives "A1 Eco ",
                // trailing space included, and a null field prints as nothing. The setters of
                // Codice and Descrizione raise only their own names, so they do not refresh
                // bindings to this property.
                return string.Format("{0} {1} ",m_Codice,m_Descrizione);
            }
        }

        [JsonIgnore]
        public string DescrizioneConCodice
        {
            get
            {
                // Same inputs in the other order, giving "Eco [A1]"; a null Codice leaves empty
                // brackets.
                return string.Format("{0} [{1}]", m_Descrizione, m_Codice);
            }
        }

        private DateTime m_Data;
        public DateTime Data
        {
            get { return m_Data; }
            set { m_Data = value;
            OnPropertyChanged("Data");
            }
        }

        private Int16? m_Risultato;
        public Int16? Risultato
        {
            get { return m_Risultato; }
            set { m_Risultato = value;
            OnPropertyChanged("Risultato");
            }
        }

        private string m_Referto;
        public string Referto
        {
            get { return m_Referto; }
            set { m_Referto = value;
            OnPropertyChanged("Referto");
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

        private string m_CodiceRegionale;
        /// <summary>
        /// CodiceRegionale is serialized, while the separate CodReg further down is not; no code
        /// here copies one into the other.
        /// </summary>
        public string CodiceRegionale
        {
            get { return m_CodiceRegionale; }
            set { m_CodiceRegionale = value;
            OnPropertyChanged("CodiceRegionale");
            }
        }

        private int m_IdAna;
        public int IdAna
        {
            get { return m_IdAna; }
            set { m_IdAna = value; 
            OnPropertyChanged("IdAna");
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

        private int? m_IdCentro;
        public int? IdCentro
        {
            get { return m_IdCentro; }
            set { m_IdCentro = value;
            OnPropertyChanged("IdCentro");
            }
        }

        private int? m_IdCosto;
        public int? IdCosto
        {
            get { return m_IdCosto; }
            set { m_IdCosto = value;
            OnPropertyChanged("IdCosto");
            }
        }

        private int? m_IdEvento;
        public int? IdEvento
        {
            get { return m_IdEvento; }
            set { m_IdEvento = value;
            OnPropertyChanged("IdEvento");
            }
        }

        private Int16? m_PrestInterna;
        public Int16? PrestInterna
        {
            get { return m_PrestInterna; }
            set { m_PrestInterna = value;
            OnPropertyChanged("PrestInterna");
            }
        }

        private Int16? m_IdScheda;
        public Int16? IdScheda
        {
            get { return m_IdScheda; }
            set { m_IdScheda = value;
            OnPropertyChanged("IdScheda");
            }
        }

        private int? m_EseguitoDa;
        public int? EseguitoDa
        {
            get { return m_EseguitoDa; }
            set { m_EseguitoDa = value;
            OnPropertyChanged("EseguitoDa");
            }
        }

        public EsameStrumentale()
        {
            Descrizione = string.Empty;
            // Risultato starts null, meaning no result. Descrizione starts empty, so it is never
            // null on a new instance, though the other strings are.
            Risultato = null;
        }

        private string m_Note;
        /// <summary>
        /// From here down to DescrOrigine every property is excluded from JSON, so these values are
        /// lost across a serialize and deserialize round trip.
        /// </summary>
        [JsonIgnore]
        public string Note
        {
            get { return m_Note; }
            set { m_Note = value;
            OnPropertyChanged("Note");
            }
        }

        private Decimal? m_Prezzo;
        [JsonIgnore]
        public Decimal? Prezzo
        {
            get { return m_Prezzo; }
            set { m_Prezzo = value;
            OnPropertyChanged("Prezzo");
            }
        }

        private Decimal? m_Prezzo2;
        [JsonIgnore]
        public Decimal? Prezzo2
        {
            get { return m_Prezzo2; }
            set { m_Prezzo2 = value;
            OnPropertyChanged("Prezzo2");
            }
        }

        private string m_CodiceAMD;
        [JsonIgnore]
        public string CodiceAMD
        {
            get { return m_CodiceAMD; }
            set { m_CodiceAMD = value;
            OnPropertyChanged("CodiceAMD");
            }
        }

        private string m_CodReg;
        [JsonIgnore]
        public string CodReg
        {
            get { return m_CodReg; }
            set { m_CodReg = value;
            OnPropertyChanged("CodReg");
            }
        }

        private string m_CostoPeriodo;
        [JsonIgnore]
        public string CostoPeriodo
        {
            get { return m_CostoPeriodo; }
            set { m_CostoPeriodo = value; 
            OnPropertyChanged("CostoPeriodo");
            }
        }

        private string m_Spiegazione;
        [JsonIgnore]
        public string Spiegazione
        {
            get { return m_Spiegazione; }
            set { m_Spiegazione = value; 
            OnPropertyChanged("Spiegazione");
            }
        }

        private string m_DescrOrigine;
        [JsonIgnore]
        public string DescrOrigine
        {
            get { return m_DescrOrigine; }
            set { m_DescrOrigine = value; OnPropertyChanged("DescrOrigine"); }
        }

        private bool m_HasVisitaSpecialistica;
        /// <summary>
        /// Stored per exam and serialized. Complicanza.HasVisitaSpecialistica is true when any exam
        /// in its list has this set, but setting it here does not notify the owning Complicanza.
        /// </summary>
        public bool HasVisitaSpecialistica
        {
            get { return m_HasVisitaSpecialistica; }
            set { m_HasVisitaSpecialistica = value; OnPropertyChanged("HasVisitaSpecialistica"); }
        }
    }
}
