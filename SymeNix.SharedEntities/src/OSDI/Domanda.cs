/*
 * Holds one Domanda: its ids, text, a short RisposteMultiple value, an optional chosen answer id,
 * a colour string and an observable collection of RispostaMultipla. Each setter stores its value
 * and then calls OnPropertyChanged with the property's name. The constructor fills Risposte with
 * an empty collection, so callers can add answers at once.
 */
using System.Collections.ObjectModel;
using SymeNix.Core.BaseClasses;

namespace SymeNix.SharedEntities.OSDI
{
    public class Domanda : BaseModel
    {
        #region Contructor

        public Domanda()
        {
            // Going through the setter means construction already raises one notice for Risposte;
            // replacing the collection later raises it again, while adding or removing items is
            // reported only by the ObservableCollection's own CollectionChanged event.
            Risposte = new ObservableCollection<RispostaMultipla>();
        }

        #endregion

        #region Fields

        private int m_IdDomanda;

        private int m_IdPercorso;

        private int m_IdSezione;

        private string m_DescrDomanda;

        /// <summary>
        /// Stored as a short here, while OSDIValore keeps a property of the same name as a bool, so
        /// copying between the two needs a conversion.
        /// </summary>
        private short m_RisposteMultiple;

        /// <summary>
        /// Nullable, so a Domanda with no chosen answer holds null rather than zero.
        /// </summary>
        private int? m_IdRispostaMultipla;

        /// <summary>
        /// Colore is a free string; nothing here checks its format.
        /// </summary>
        private string m_Colore;

        private ObservableCollection<RispostaMultipla> m_Risposte;

        #endregion

        #region Properties

        public int IdDomanda
        {
            get { return m_IdDomanda; }
            set
            {
                m_IdDomanda = value;
                OnPropertyChanged("IdDomanda");
            }
        }

        public int IdPercorso
        {
            get { return m_IdPercorso; }
            set
            {
                m_IdPercorso = value;
                OnPropertyChanged("IdPercorso");
            }
        }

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

        public short RisposteMultiple
        {
            get { return m_RisposteMultiple; }
            set
            {
                m_RisposteMultiple = value;
                OnPropertyChanged("RisposteMultiple");
            }
        }

        public int? IdRispostaMultipla
        {
            get { return m_IdRispostaMultipla; }
            set
            {
                m_IdRispostaMultipla = value;
                OnPropertyChanged("IdRispostaMultipla");
            }
        }

        public string Colore
        {
            get { return m_Colore; }
            set
            {
                m_Colore = value;
                OnPropertyChanged("Colore");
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

        #endregion
    }
}
