/*
 * Two bindable records. PosizioniIniezione pairs a position id with its description.
 * PosizioniIniezioneDati carries a position id together with an Id_Insulin and an IdEQRD, names
 * also used by InsulinType and DomandaRisposta. No code here checks that those ids match existing
 * records.
 */
using SymeNix.Core.BaseClasses;


namespace SymeNix.SharedEntities.Educazione
{
    public class PosizioniIniezione : BaseModel
    {
        private int m_IdPosizione;
        private string m_Descrizione;

        public int IdPosizione
        {
            get { return m_IdPosizione; }
            set
            {
                m_IdPosizione = value;
                OnPropertyChanged("IdPosizione");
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
    }

    /// <summary>
    /// Holds ids only, with no text of its own; IdPosizione is the one field it shares with
    /// PosizioniIniezione.
    /// </summary>
    public class PosizioniIniezioneDati : BaseModel
    {
        private int m_IdPosizione;
        private int m_Id_Insulin;
        private int m_IdEQRD;

        public int IdPosizione
        {
            get { return m_IdPosizione; }
            set
            {
                m_IdPosizione = value;
                OnPropertyChanged("IdPosizione");
            }
        }

        public int Id_Insulin
        {
            get { return m_Id_Insulin; }
            set
            {
                m_Id_Insulin = value;
                OnPropertyChanged("Id_Insulin");
            }
        }

        public int IdEQRD
        {
            get { return m_IdEQRD; }
            set
            {
                m_IdEQRD = value;
                OnPropertyChanged("IdEQRD");
            }
        }
    }
}
