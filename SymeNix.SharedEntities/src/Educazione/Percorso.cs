/*
 * Holds one path record: its description, a tipoDiab value, several ids, a start date and an
 * optional end date, a nullable giudizio and a score. It also turns the giudizio into tooltip
 * text. Percorsi only wraps a list of these records, created empty. Most properties raise
 * PropertyChanged on set, but dataInizio is a plain auto-property and raises none.
 */
using SymeNix.Core.BaseClasses;
using System;
using System.Collections.Generic;

namespace SymeNix.SharedEntities.Educazione
{
    public class Percorso : BaseModel
    {
        private string m_descrPercorso;
        private int m_tipoDiab;
        private int m_IdEP;
        private int m_IdEPD;
        private int m_IdEPDati;
        /// <summary>
        /// A null end date and a null giudizio are both allowed, and ToolTipPunteggio has to cope
        /// with the null judgement.
        /// </summary>
        private DateTime? m_dataFine;
        private int? m_giudizio;
        private int m_punteggio;
        private string m_ToolTipPunteggio;

        public string descrPercorso
        {
            get { return m_descrPercorso; }
            set
            {
                m_descrPercorso = value;
                OnPropertyChanged("descrPercorso");
            }
        }
        public int tipoDiab
        {
            get { return m_tipoDiab; }
            set
            {
                m_tipoDiab = value;
                OnPropertyChanged("tipoDiab");
            }
        }
        public int IdEP
        {
            get { return m_IdEP; }
            set
            {
                m_IdEP = value;
                OnPropertyChanged("IdEP");
            }
        }
        public int IdEPD
        {
            get { return m_IdEPD; }
            set
            {
                m_IdEPD = value;
                OnPropertyChanged("IdEPD");
            }
        }
        public int IdEPDati
        {
            get { return m_IdEPDati; }
            set
            {
                m_IdEPDati = value;
                OnPropertyChanged("IdEPDati");
            }
        }
        public DateTime dataInizio { get; set; }
        public DateTime? dataFine
        {
            get { return m_dataFine; }
            set
            {
                m_dataFine = value;
                OnPropertyChanged("dataFine");
            }
        }
        public int? giudizio
        {
            get { return m_giudizio; }
            set
            {
                m_giudizio = value;
                OnPropertyChanged("giudizio");
            }
        }
        public int punteggio
        {
            get { return m_punteggio; }
            set
            {
                m_punteggio = value;
                OnPropertyChanged("punteggio");
            }
        }

        public string ToolTipPunteggio
        {
            get
            {
                // Values 0 to 3 overwrite the backing field with a fixed text. For null or any
                // other value the switch matches nothing, and the getter returns whatever the
                // field last held: giudizio 1 gives "Esito positivo", and after giudizio becomes
                // null the same text is still returned.
                switch (giudizio)
                {
                    case 0: m_ToolTipPunteggio = "Percorso incompleto"; break;
                    case 1: m_ToolTipPunteggio = "Esito positivo"; break;
                    case 2: m_ToolTipPunteggio = "Esito metà e metà"; break;
                    case 3: m_ToolTipPunteggio = "Esito negativo"; break;
                }
                return m_ToolTipPunteggio;
            }
            // A value set here only shows while giudizio is outside 0 to 3, since a matching
            // judgement overwrites it on the next read.
            set
            {
                m_ToolTipPunteggio = value;
                OnPropertyChanged("ToolTipPunteggio");
            }
        }
    }

    public class Percorsi
    {
        public List<Percorso> percorsi { get; set; }

        public Percorsi()
        {
            // The list starts empty, so percorsi is never null on a new Percorsi.
            percorsi = new List<Percorso>();
        }
    }
}
