/*
 * Holds one detail row of a prescription as a change-notifying model. Each setter stores the value
 * in its backing field and then calls OnPropertyChanged with a literal name, with no check for an
 * unchanged value. A misspelled literal would therefore notify the wrong property.
 */
using SymeNix.Core.BaseClasses;

namespace SymeNix.SharedEntities.Common
{
    public class RicettaRossaDato : BaseModel
    {
        /// <summary>
        /// IdAna and IdRicetta repeat the parent's keys on every row; nothing in this class ties
        /// them to a RicettaRossa instance.
        /// </summary>
        private int m_IdAna;
        public int IdAna
        {
            get { return m_IdAna; }
            set
            {
                m_IdAna = value;
                OnPropertyChanged("IdAna");
            }
        }

        private int m_IdRicetta;
        public int IdRicetta
        {
            get { return m_IdRicetta; }
            set
            {
                m_IdRicetta = value;
                OnPropertyChanged("IdRicetta");
            }
        }

        /// <summary>
        /// Posizione is a plain int defaulting to 0. No range, and no uniqueness among rows, is
        /// enforced here.
        /// </summary>
        private int m_Posizione;
        public int Posizione
        {
            get { return m_Posizione; }
            set
            {
                m_Posizione = value;
                OnPropertyChanged("Posizione");
            }
        }

        /// <summary>
        /// Both flags default to false and are independent of Esenzione, which is a separate
        /// string.
        /// </summary>
        private bool m_DaStampare;
        public bool DaStampare
        {
            get { return m_DaStampare; }
            set
            {
                m_DaStampare = value;
                OnPropertyChanged("DaStampare");
            }
        }

        private bool m_EsenzioneRipetuta;
        public bool EsenzioneRipetuta
        {
            get { return m_EsenzioneRipetuta; }
            set
            {
                m_EsenzioneRipetuta = value;
                OnPropertyChanged("EsenzioneRipetuta");
            }
        }

        private string m_Descrizione;
        public string Descrizione
        {
            get { return m_Descrizione; }
            set
            {
                m_Descrizione = value;
                OnPropertyChanged("Descrizione");
            }
        }

        /// <summary>
        /// Nullable, so a row can leave the count blank, which is distinct from an explicit 0.
        /// </summary>
        private int? m_Confezioni;
        public int? Confezioni
        {
            get { return m_Confezioni; }
            set
            {
                m_Confezioni = value;
                OnPropertyChanged("Confezioni");
            }
        }

        private string m_Esenzione;
        public string Esenzione
        {
            get { return m_Esenzione; }
            set
            {
                m_Esenzione = value;
                OnPropertyChanged("Esenzione");
            }
        }

        /// <summary>
        /// NotaFar and CodNota are two independent strings; setting one does not touch the other.
        /// </summary>
        private string m_NotaFar;
        public string NotaFar
        {
            get { return m_NotaFar; }
            set
            {
                m_NotaFar = value;
                OnPropertyChanged("NotaFar");
            }
        }

        private string m_CodNota;
        public string CodNota
        {
            get { return m_CodNota; }
            set
            {
                m_CodNota = value;
                OnPropertyChanged("CodNota");
            }
        }

        /// <summary>
        /// Nullable int. It stays null until assigned, since nothing in this class sets it.
        /// </summary>
        private int? m_BookmarkDet;
        public int? BookmarkDet
        {
            get { return m_BookmarkDet; }
            set
            {
                m_BookmarkDet = value;
                OnPropertyChanged("BookmarkDet");
            }
        }
    }
}
