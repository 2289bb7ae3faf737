/*
 * Holds one questionnaire: texts, type and layout numbers, ids, a date, a section, a maximum
 * score, two double thresholds and a list of Domanda. Only punteggio, numeroRisposte and
 * numeroDomande call OnPropertyChanged when set; the other auto-properties change without notice.
 * The constructor creates an empty dom list.
 */
using System;
using System.Collections.Generic;
using SymeNix.Core.BaseClasses;

namespace SymeNix.SharedEntities.OSDI
{
    public class Questionario : BaseModel
    {
        #region Fields

        private int m_punteggio;
        private int m_numeroRisposte;
        private int m_numeroDomande;

        public string descrQuest { get; set; }
        public string testoQuest { get; set; }
        public int tipoQuest { get; set; }
        public int IdPercorso { get; set; }
        public int IdIQ { get; set; }
        public int layoutQuest { get; set; }
        public DateTime data { get; set; }
        public int sezione { get; set; }
        public int punteggioMax { get; set; }

        public int punteggio 
        {
            get
            {
                return m_punteggio;
            }
            set
            {
                m_punteggio = value;
                base.OnPropertyChanged("punteggio");
            }
        }

        public int numeroRisposte 
        {
            get
            {
                return m_numeroRisposte;
            }
            set
            {
                m_numeroRisposte = value;
                base.OnPropertyChanged("numeroRisposte");
            }
        }

        public int numeroDomande 
        {
            get
            {
                return m_numeroDomande;
            }
            set
            {
                m_numeroDomande = value;
                base.OnPropertyChanged("numeroDomande");
            }
        }

        // soglie
        public double rossoGiallo { get; set; }
        /// <summary>
        /// Nothing here compares these thresholds with punteggio or punteggioMax, and nothing
        /// enforces an order between the two.
        /// </summary>
        public double gialloVerde { get; set; }

        public string nomeTipoQuest { get; set; }
        /// <summary>
        /// A plain List, unlike Sezione.Domande, so adding or removing items raises no notice;
        /// replacing the list raises none either.
        /// </summary>
        public List<Domanda> dom { get; set; }

        #endregion

        #region Constructor

        public Questionario () {
            this.dom = new List<Domanda>();
        }

        #endregion
    }
}
