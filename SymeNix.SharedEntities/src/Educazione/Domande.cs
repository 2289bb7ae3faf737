/*
 * Describes one question: its text, its number, an answer type, two ids and the list of its
 * answers. The five backed properties notify bound views on each set, while numColRisp and risp
 * are plain auto-properties that raise no change event.
 */
using SymeNix.Core.BaseClasses;
using System.Collections.Generic;

namespace SymeNix.SharedEntities.Educazione
{
    public class Domande : BaseModel
    {
        string m_descrDom;
        int m_numDom;
        int m_tipoRisp;
        int m_IdEQ;
        int m_IdEQD;

        public string descrDom
        {
            get { return m_descrDom; }
            set
            {
                m_descrDom = value;
                OnPropertyChanged("descrDom");
            }
        }
        public int numDom
        {
            get { return m_numDom; }
            set
            {
                m_numDom = value;
                OnPropertyChanged("numDom");
            }
        }
        public int tipoRisp
        {
            get { return m_tipoRisp; }
            set
            {
                m_tipoRisp = value;
                OnPropertyChanged("tipoRisp");
            }
        }
        public int IdEQ
        {
            get { return m_IdEQ; }
            set
            {
                m_IdEQ = value;
                OnPropertyChanged("IdEQ");
            }
        }
        public int IdEQD
        {
            get { return m_IdEQD; }
            set
            {
                m_IdEQD = value;
                OnPropertyChanged("IdEQD");
            }
        }
        public int numColRisp { get; set;}
        public List<Risposte> risp { get; set; }

        public Domande()
            : base()
        {
            // The answer list is created here so callers can add Risposte straight away; replacing
            // risp later through its setter sends no notification.
            risp = new List<Risposte>();
        }
    }
}
