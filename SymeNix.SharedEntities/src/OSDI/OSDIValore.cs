/*
 * Holds question data tied to an IdVisitaPercorso: section and question ids, the question text, an
 * optional chosen answer id, a list of RispostaMultipla and two display values, CanCheck and a WPF
 * FontWeight. Each setter stores the value and then calls OnPropertyChanged with the property's
 * name. The constructor sets only CanCheck, to true; Risposte stays null until assigned.
 */
using System.Collections.ObjectModel;
using SymeNix.Core.BaseClasses;
using System.Windows;

namespace SymeNix.SharedEntities.OSDI
{
    public class OSDIValore : BaseModel
    {
        #region Fields

        private int m_IdSezione;
        private string m_DescrDomanda;
        private int m_IdVisitaPercorso;
        private int m_IdDomanda;
        private int? m_IdRispostaMultipla;
        /// <summary>
        /// Unlike Domanda.Risposte, this collection is not created by the constructor, so code
        /// reading it must expect null.
        /// </summary>
        private ObservableCollection<RispostaMultipla> m_Risposte;
        private bool m_RisposteMultiple;
        private bool m_CanCheck;

        /// <summary>
        /// FontWeight is the System.Windows struct, so this entity depends on the WPF assemblies;
        /// it holds the struct's default until set.
        /// </summary>
        private FontWeight m_FontWeight;


        #endregion

        #region Contructor

        public OSDIValore()
        {
            // Goes through the setter, so construction raises one notice for CanCheck; without it
            // the bool would start false.
            CanCheck = true;
        }

        #endregion

        #region Properties

        public int IdSezione
        {
            get { return m_IdSezione; }
            set
            {
                m_IdSezione = value;
                OnPropertyChanged("IdSezione");
            }
        }

        public string DescrDomanda
        {
            get { return m_DescrDomanda; }
            set
            {
                m_DescrDomanda = value;
                OnPropertyChanged("DescrDomanda");
            }
        }

        public int IdVisitaPercorso
        {
            get { return m_IdVisitaPercorso; }
            set
            {
                m_IdVisitaPercorso = value;
                OnPropertyChanged("IdVisitaPercorso");
            }
        }

        public int IdDomanda
        {
            get { return m_IdDomanda; }
            set
            {
                m_IdDomanda = value;
                OnPropertyChanged("IdDomanda");
            }
        }

        /// <summary>
        /// Nullable, so null means no answer id is recorded for this row.
        /// </summary>
        public int? IdRispostaMultipla
        {
            get { return m_IdRispostaMultipla; }
            set
            {
                m_IdRispostaMultipla = value;
                OnPropertyChanged("IdRispostaMultipla");
            }
        }

        public ObservableCollection<RispostaMultipla> Risposte
        {
            get { return m_Risposte; }
            set
            {
                m_Risposte = value;
                OnPropertyChanged("Risposte");
            }
        }

        public bool RisposteMultiple
        {
            get { return m_RisposteMultiple; }
            set
            {
                m_RisposteMultiple = value;
                OnPropertyChanged("RisposteMultiple");
            }
        }

        public bool CanCheck
        {
            get { return m_CanCheck; }
            set
            {
                m_CanCheck = value;
                OnPropertyChanged("CanCheck");
            }
        }

        public FontWeight FontWeight
        {
            get { return m_FontWeight; }
            set
            {
                m_FontWeight = value;
                OnPropertyChanged("FontWeight");
            }
        }

        #endregion
    }
}
