/*
 * Holds one answer option: its text, a Selezionato flag, its own IdRispostaMultipla and the
 * IdDomanda it refers to. Each setter stores the value and then calls OnPropertyChanged with the
 * property's name.
 */
using SymeNix.Core.BaseClasses;


namespace SymeNix.SharedEntities.OSDI
{
    public class RispostaMultipla : BaseModel
    {
        #region Fields

        private string m_DescrRisposta;
        private bool m_Selezionato;
        private int m_IdDomanda;
        private int m_IdRispostaMultipla;

        #endregion

        #region Properties

        public string DescrRisposta
        {
            get { return m_DescrRisposta; }
            set
            {
                m_DescrRisposta = value;
                OnPropertyChanged("DescrRisposta");
            }
        }

        /// <summary>
        /// Selezionato is per instance; nothing here clears the other options of the same Domanda
        /// when one is selected.
        /// </summary>
        public bool Selezionato
        {
            get { return m_Selezionato; }
            set
            {
                m_Selezionato = value;
                OnPropertyChanged("Selezionato");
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

        public int IdRispostaMultipla
        {
            get { return m_IdRispostaMultipla; }
            set
            {
                m_IdRispostaMultipla = value;
                OnPropertyChanged("IdRispostaMultipla");
            }
        }
        #endregion
    }
}
