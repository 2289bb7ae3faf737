/*
 * Holds the editable fields of a Programma as a BaseModel subclass. Each public property wraps a
 * private field and, on every set, passes its own name to the inherited OnPropertyChanged. The
 * constructor seeds defaults through those setters, so notifications are raised during
 * construction too.
 */
using System;
using SymeNix.Core.BaseClasses;

namespace SymeNix.SharedEntities.Educazione
{
    public class Programma : BaseModel
    {
        private int m_numeroAppuntamenti;
        /// <summary>
        /// The setter raises the notification on every assignment, with no check for an unchanged
        /// value; the same holds for each property below.
        /// </summary>
        public int numeroAppuntamenti
        {
            get
            {
                return m_numeroAppuntamenti;
            }
            set
            {
                m_numeroAppuntamenti = value;
                OnPropertyChanged("numeroAppuntamenti");
            }
        }

        private int m_IdEPP;
        public int IdEPP
        {
            get
            {
                 return m_IdEPP;
            }
            set
            {
                 m_IdEPP = value;
                 OnPropertyChanged("IdEPP");
            }
        }

        private int m_IdEPD;
        public int IdEPD
        {
            get
            {
                 return m_IdEPD;
            }
            set
            {
                 m_IdEPD = value;
                 OnPropertyChanged("IdEPD");
            }
        }

        private int m_IdEP;
        public int IdEP
        {
            get
            {
                 return m_IdEP;
            }
            set
            {
                 m_IdEP = value;
                 OnPropertyChanged("IdEP");
            }
        }

        private Nullable<int> m_numeroPrezenze;
        /// <summary>
        /// Nullable, unlike the other counts, so null stays distinct from zero; the constructor
        /// sets no default, so it starts as null.
        /// </summary>
        public Nullable<int> numeroPrezenze
        {
            get
            {
                 return m_numeroPrezenze;
            }
            set
            {
                 m_numeroPrezenze = value;
                 OnPropertyChanged("numeroPrezenze");
            }
        }

        private int m_cadenza;
        public int cadenza
        {
            get
            {
                 return m_cadenza;
            }
            set
            {
                 m_cadenza = value;
                 OnPropertyChanged("cadenza");
            }
        }

        private string m_nota;
        public string nota
        {
            get
            {
                return m_nota;
            }
            set
            {
                m_nota = value;
                OnPropertyChanged("nota");
            }
        }

        private string m_dettaglio;
        public string dettaglio
        {
            get
            {
                return m_dettaglio;
            }
            set
            {
                m_dettaglio = value;
                OnPropertyChanged("dettaglio");
            }
        }

        private string m_dettagliopresenze;
        /// <summary>
        /// The backing field's name differs in case from the property; the notification string must
        /// match the property name dettaglioPresenze, not the field.
        /// </summary>
        public string dettaglioPresenze
        {
            get
            {
                return m_dettagliopresenze;
            }
            set
            {
                m_dettagliopresenze = value;
                OnPropertyChanged("dettaglioPresenze");
            }
        }

        public Programma()
        {
            // Both counts start at 1 rather than 0; IdEPP, IdEPD and IdEP stay 0, and nota and
            // dettaglioPresenze stay null until set.
            this.numeroAppuntamenti = 1;
            this.cadenza = 1;
            // Fill-in text template whose underscores are blanks for date, time and place; the two
            // Environment.NewLine values leave an empty line before the closing sentence, with
            // line-break characters that depend on the running platform.
            this.dettaglio = "Gli incontri avranno inizio il giorno __/__/____ alle ore __:__ presso __________________" + Environment.NewLine + Environment.NewLine + "Al termine del percorso educativo è previsto un incontro di verifica che si ripeterà a tre/sei/nove/dodici mesi";
        }
    }
}
