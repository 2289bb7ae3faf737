/*
 * Holds one product record: identifying codes, description, visibility and cancellation flags,
 * price and cost, pack size, stock and minimum lot, classification ids, manufacturer details and a
 * favourite mark. Every property is a stored value whose setter raises a change notification under
 * its own name. Nothing is derived or validated here.
 */
using SymeNix.Core.BaseClasses;
using System;

namespace SymeNix.SharedEntities.Prescrizioni
{
    public class PresidioDiabete : BaseModel
    {
        /// <summary>
        /// Codice, IdProdotto, Descrizione and Confezione share names with PrescrizionePresidio,
        /// but no code here copies values between the two types.
        /// </summary>
        private string m_Codice;
        public string Codice
        {
            get { return m_Codice; }
            set { m_Codice = value; OnPropertyChanged("Codice"); }
        }
        private int m_IdProdotto;
        public int IdProdotto
        {
            get { return m_IdProdotto; }
            set { m_IdProdotto = value; OnPropertyChanged("IdProdotto"); }
        }
        private string m_Descrizione;
        public string Descrizione
        {
            get { return m_Descrizione; }
            set { m_Descrizione = value; OnPropertyChanged("Descrizione"); }
        }
        /// <summary>
        /// Visibile and Annullato are nullable shorts rather than booleans. This type assigns no
        /// meaning to their values, and null stays distinct from 0.
        /// </summary>
        private short? m_Visibile;
        public short? Visibile
        {
            get { return m_Visibile; }
            set { m_Visibile = value; OnPropertyChanged("Visibile"); }
        }
        /// <summary>
        /// Prezzo and Costo are separate nullable doubles; neither is computed from the other or
        /// from Confezione.
        /// </summary>
        private double? m_Prezzo;
        public double? Prezzo
        {
            get { return m_Prezzo; }
            set { m_Prezzo = value; OnPropertyChanged("Prezzo"); }
        }
        private int? m_Confezione;
        public int? Confezione
        {
            get { return m_Confezione; }
            set { m_Confezione = value; OnPropertyChanged("Confezione"); }
        }
        private double? m_Costo;
        public double? Costo
        {
            get { return m_Costo; }
            set { m_Costo = value; OnPropertyChanged("Costo"); }
        }
        private string m_CentroCosto;
        public string CentroCosto
        {
            get { return m_CentroCosto; }
            set { m_CentroCosto = value; OnPropertyChanged("CentroCosto"); }
        }
        /// <summary>
        /// Giacenza and LottoMinimo are stored independently, with no check that either is
        /// non-negative or that one bounds the other.
        /// </summary>
        private int? m_Giacenza;
        public int? Giacenza
        {
            get { return m_Giacenza; }
            set { m_Giacenza = value; OnPropertyChanged("Giacenza"); }
        }
        private int? m_LottoMinimo;
        public int? LottoMinimo
        {
            get { return m_LottoMinimo; }
            set { m_LottoMinimo = value; OnPropertyChanged("LottoMinimo"); }
        }
        private string m_CodiceATC;
        public string CodiceATC
        {
            get { return m_CodiceATC; }
            set { m_CodiceATC = value; OnPropertyChanged("CodiceATC"); }
        }
        private string m_Commercio;
        public string Commercio
        {
            get { return m_Commercio; }
            set { m_Commercio = value; OnPropertyChanged("Commercio"); }
        }
        private short? m_Annullato;
        public short? Annullato
        {
            get { return m_Annullato; }
            set { m_Annullato = value; OnPropertyChanged("Annullato"); }
        }
        /// <summary>
        /// DataAgg stays null until set; no setter here updates it when other properties change.
        /// </summary>
        private DateTime? m_DataAgg;
        public DateTime? DataAgg
        {
            get { return m_DataAgg; }
            set { m_DataAgg = value; OnPropertyChanged("DataAgg"); }
        }
        private int? m_IdCentro;
        public int? IdCentro
        {
            get { return m_IdCentro; }
            set { m_IdCentro = value; OnPropertyChanged("IdCentro"); }
        }
        private int? m_IdCat;
        public int? IdCat
        {
            get { return m_IdCat; }
            set { m_IdCat = value; OnPropertyChanged("IdCat"); }
        }
        private int? m_IdTipo;
        public int? IdTipo
        {
            get { return m_IdTipo; }
            set { m_IdTipo = value; OnPropertyChanged("IdTipo"); }
        }
        /// <summary>
        /// CodFarmaco, TipoFarmaco, CodDitta and Ditta are free strings, and this type does not
        /// keep CodDitta and Ditta in step.
        /// </summary>
        private string m_CodFarmaco;
        public string CodFarmaco
        {
            get { return m_CodFarmaco; }
            set { m_CodFarmaco = value; OnPropertyChanged("CodFarmaco"); }
        }

        private string m_TipoFarmaco;
        public string TipoFarmaco
        {
            get { return m_TipoFarmaco; }
            set { m_TipoFarmaco = value; OnPropertyChanged("TipoFarmaco"); }
        }


        private string m_CodDitta;
        public string CodDitta
        {
            get { return m_CodDitta; }
            set { m_CodDitta = value; OnPropertyChanged("CodDitta"); }
        }

        private string m_Ditta;
        public string Ditta
        {
            get { return m_Ditta; }
            set { m_Ditta = value; OnPropertyChanged("Ditta"); }
        }
        /// <summary>
        /// Preferito is non-nullable, so a new record starts with it set to false.
        /// </summary>
        private bool m_Preferito;
        public bool Preferito
        {
            get { return m_Preferito; }
            set { m_Preferito = value; OnPropertyChanged("Preferito"); }
        }
    }
}
