/*
 * Describes one prescribed device line: product code and id, description, quantity, duration,
 * dosage text, pack and unit, period, delivery date, and links to centre, instrument and event.
 * Each setter stores its value and raises a change notification under the property's own name. The
 * type holds no logic beyond that and the constructor defaults.
 */
using SymeNix.Core.BaseClasses;
using System;

namespace SymeNix.SharedEntities.Prescrizioni
{
    public class PrescrizionePresidio : BaseModel
    {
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
        private int m_Quantita;
        public int Quantita
        {
            get { return m_Quantita; }
            set { m_Quantita = value; OnPropertyChanged("Quantita"); }
        }
        /// <summary>
        /// Durata is nullable, but the constructor sets it to 0, so a new line starts with a zero
        /// duration rather than null.
        /// </summary>
        private short? m_Durata;
        public short? Durata
        {
            get { return m_Durata; }
            set { m_Durata = value; OnPropertyChanged("Durata"); }
        }
        private int? m_IdCentro;
        public int? IdCentro
        {
            get { return m_IdCentro; }
            set { m_IdCentro = value; OnPropertyChanged("IdCentro"); }
        }
        private string m_Posologia;
        public string Posologia
        {
            get { return m_Posologia; }
            set { m_Posologia = value; OnPropertyChanged("Posologia"); }
        }
        /// <summary>
        /// This shares its name with the plan-level field on PrescrizionePresidi, but nothing here
        /// copies or checks one against the other; the same holds for IdStrumento and IdEvento.
        /// </summary>
        private short m_ValiditaPiano;
        public short ValiditaPiano
        {
            get { return m_ValiditaPiano; }
            set { m_ValiditaPiano = value; OnPropertyChanged("ValiditaPiano"); }
        }
        private int? m_IdStrumento;
        public int? IdStrumento
        {
            get { return m_IdStrumento; }
            set { m_IdStrumento = value; OnPropertyChanged("IdStrumento"); }
        }
        private int? m_Confezione;
        public int? Confezione
        {
            get { return m_Confezione; }
            set { m_Confezione = value; OnPropertyChanged("Confezione"); }
        }
        private int? m_Unita;
        public int? Unita
        {
            get { return m_Unita; }
            set { m_Unita = value; OnPropertyChanged("Unita"); }
        }
        private int? m_IdPeriodo;
        public int? IdPeriodo
        {
            get { return m_IdPeriodo; }
            set { m_IdPeriodo = value; OnPropertyChanged("IdPeriodo"); }
        }
        /// <summary>
        /// DataConsegna stays null until it is assigned; the constructor leaves it alone.
        /// </summary>
        private DateTime? m_DataConsegna;
        public DateTime? DataConsegna
        {
            get { return m_DataConsegna; }
            set { m_DataConsegna = value; OnPropertyChanged("DataConsegna"); }
        }
        private int? m_IdEvento;
        public int? IdEvento
        {
            get
            {
                return m_IdEvento;
            }

            set
            {
                m_IdEvento = value;
                OnPropertyChanged("IdEvento");
            }
        }

        /// <summary>
        /// Sets Quantita, Durata and ValiditaPiano through their setters, so each raises a
        /// notification even though Quantita and ValiditaPiano already held 0.
        /// </summary>
        public PrescrizionePresidio()
        {
            Quantita = 0;
            Durata = 0;
            ValiditaPiano = 0;
        }
    }
}
