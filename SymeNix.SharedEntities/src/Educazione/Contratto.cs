using SymeNix.Core.BaseClasses;
using System;
using System.Collections.Generic;

namespace SymeNix.SharedEntities.Educazione
{
    //variabili necessarie alla visualizzazione dei moduli disponibili per creaziONE/modifica del contratto PAZIENTE


    /// <summary>
    /// Classe ERSATZ che rappresenta metodi di primo livello
    /// </summary>
    public class Contratto1 : BaseModel
    {        
        /// <summary>
        /// Top level of the three-level method tree shown when a contract is created or edited. The
        /// levels are linked by the IdMetodoPadre ids on the child classes.
        /// </summary>
        private bool m_Selected1;
        public int IdMetodo1 { set; get; }
        public int IdEP { set; get; }
        public int IdEPD { get; set; }
        public string NomeMetodo1 { get; set; }
        /// <summary>
        /// contratto2 is never initialised here, so it stays null until a caller assigns a list.
        /// </summary>
        public List<Contratto2> contratto2 { get; set; }

        public bool Selected1
        {
            get
            {
                return m_Selected1;
            }
            set
            {
                m_Selected1 = value;
                OnPropertyChanged("Selected1");
            }
        }
    }
    /// <summary>
    /// Classe ERSATZ che rappresenta metodi di secondo livello
    /// </summary>
    public class Contratto2 : BaseModel
    {        
        private bool m_Selected2;
        private bool m_IsExpanded;
        public int IdMetodo2 { set; get; }
        /// <summary>
        /// Id of the parent Contratto1 method.
        /// </summary>
        public int IdMetodoPadre1 { get; set; }
        public string NomeMetodo2 { get; set; }
        public List<Contratto3> contratto3 { get; set; }

        public bool Selected2
        {
            get
            {
                return m_Selected2;
            }
            set
            {
                m_Selected2 = value;
                OnPropertyChanged("Selected2");
            }
        }
        public bool IsExpanded
        {
            get
            {
                return m_IsExpanded;
            }
            set
            {
                m_IsExpanded = value;
                OnPropertyChanged("IsExpanded");
            }
        }
    }
    /// <summary>
    /// classe ERSATZ che rappresenta metodi di terzo livello
    /// </summary>
    public class Contratto3 : BaseModel
    {        
        private bool m_Selected3;
        private bool m_IsExpanded;
        public int IdMetodo3 { set; get; }
        /// <summary>
        /// Id of the parent Contratto2 method.
        /// </summary>
        public int IdMetodoPadre2 { get; set; }
        public string NomeMetodo3 { get; set; }
        
        public bool Selected3
        {
            get
            {
                return m_Selected3;
            }
            set
            {
                m_Selected3 = value;
                OnPropertyChanged("Selected3");
            }
        }
        public bool IsExpanded
        {
            get
            {
                // The getter always returns true, whatever was stored, so third-level nodes always
                // show as expanded.
                return true;
            }
            set
            {
                m_IsExpanded = value;
                OnPropertyChanged("IsExpanded");
            }
        }
    }

    /// <summary>
    /// Tale classe ERSATZ mi permette di mantenere un contratto di nuova creazione in corso, ma di non eseguire il commit finale fino a che tutto non è andato a buon fine
    /// Attualmente facilita la gestione dell'interfaccia utente dei contratti.
    /// </summary>
    public class Metodi : ICloneable
    {
        /// <summary>
        /// Snapshot of one selected method path, with one id for each level.
        /// </summary>
        public int IdMetodo1 { get; set; }
        public int IdMetodo2 { get; set; }
        public int IdMetodo3 { get; set; }

        /// <summary>
        /// All members are ints, so this field copy gives a fully independent Metodi.
        /// </summary>
        public object Clone()
        {
            Metodi m = new Metodi();
            m.IdMetodo1 = this.IdMetodo1;
            m.IdMetodo2 = this.IdMetodo2;
            m.IdMetodo3 = this.IdMetodo3;
            return m;
        }
    }
}
