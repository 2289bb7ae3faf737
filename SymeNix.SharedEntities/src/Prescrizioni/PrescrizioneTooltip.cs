/*
 * Groups a prescription date, an exam date, an optional value with its unit text, a note and a
 * list of FarmacoValore items. Each scalar setter raises a change notification under its own name.
 */
using SymeNix.Core.BaseClasses;
using System;
using System.Collections.ObjectModel;

namespace SymeNix.SharedEntities.Prescrizioni
{
    public class PrescrizioneTooltip : BaseModel
    {
        private DateTime m_DataPrescrizione;
        public DateTime DataPrescrizione
        {
            get { return m_DataPrescrizione; }
            set { m_DataPrescrizione = value; OnPropertyChanged("DataPrescrizione"); }
        }
        private DateTime m_DataEsame;
        public DateTime DataEsame
        {
            get { return m_DataEsame; }
            set { m_DataEsame = value; OnPropertyChanged("DataEsame"); }
        }
        /// <summary>
        /// Valore is nullable and UM is free text; nothing here pairs them, converts units or
        /// formats the value.
        /// </summary>
        private double? m_Valore;
        public double? Valore
        {
            get { return m_Valore; }
            set { m_Valore = value; OnPropertyChanged("Valore"); }
        }
        private string m_UM;
        public string UM
        {
            get { return m_UM; }
            set { m_UM = value; OnPropertyChanged("UM"); }
        }
        private string m_Nota;
        public string Nota
        {
            get { return m_Nota; }
            set { m_Nota = value; OnPropertyChanged("Nota"); }
        }
        /// <summary>
        /// There is no initializer, so Farmaci is null until assigned, and replacing it raises no
        /// notification.
        /// </summary>
        public ObservableCollection<FarmacoValore> Farmaci { get; set; }
    }
}
