/*
 * Holds one prescription row for the dashboard: an IdFarm key, a description, a nullable amount
 * for each daily time slot, a total and a TipoIns value. Each setter stores its value and raises a
 * change notification through BaseModel. The slot and total getters return null whenever the
 * stored value is zero, so readers see zero and missing alike while the field still keeps the
 * zero.
 */
using SymeNix.Core.BaseClasses;
using Newtonsoft.Json;

namespace SymeNix.SharedEntities.Dashboard
{
    public class PrescrizioneDashBord : BaseModel
    {
        private int m_IdFarm;
        private string m_Descrizione;
        private double? m_Colazione;
        private double? m_SPMattutino;
        private double? m_Pranzo;
        private double? m_Merenda;
        private double? m_Cena;
        private double? m_PrimaDiCoricarsi;
        private double? m_Notte;
        private double? m_Totale;
        public int IdFarm
        {
            get { return m_IdFarm; }
            set { m_IdFarm = value; OnPropertyChanged("IdFarm"); }
        }
        public string Descrizione
        {
            get { return m_Descrizione; }
            set { m_Descrizione = value; OnPropertyChanged("Descrizione"); }
        }
        public double? Colazione
        {
            // For example, setting Colazione to 0 stores 0 but reads back as null, while 4.5 reads
            // back as 4.5.
            get { return m_Colazione == 0?null:m_Colazione; }
            set { m_Colazione = value; OnPropertyChanged("Colazione"); }
        }
        public double? SPMattutino
        {
            get { return m_SPMattutino == 0 ? null : m_SPMattutino; }
            set { m_SPMattutino = value; OnPropertyChanged("SPMattutino"); }
        }
        public double? Pranzo
        {
            get { return m_Pranzo == 0 ? null : m_Pranzo; }
            set { m_Pranzo = value; OnPropertyChanged("Pranzo"); }
        }
        public double? Merenda
        {
            get { return m_Merenda == 0 ? null : m_Merenda; }
            set { m_Merenda = value; OnPropertyChanged("Merenda"); }
        }
        public double? Cena
        {
            get { return m_Cena == 0 ? null : m_Cena; }
            set { m_Cena = value; OnPropertyChanged("Cena"); }
        }
        public double? PrimaDiCoricarsi
        {
            get { return m_PrimaDiCoricarsi == 0 ? null : m_PrimaDiCoricarsi; }
            set { m_PrimaDiCoricarsi = value; OnPropertyChanged("PrimaDiCoricarsi"); }
        }
        public double? Notte
        {
            get { return m_Notte == 0 ? null : m_Notte; }
            set { m_Notte = value; OnPropertyChanged("Notte"); }
        }
        /// <summary>
        /// Totale is stored as given and is not summed from the slot values, so it can disagree
        /// with them. It also reads back a stored zero as null.
        /// </summary>
        public double? Totale
        {
            get { return m_Totale ==0 ? null : m_Totale; }
            set { m_Totale = value; OnPropertyChanged("Totale"); }
        }
        public short? m_TipoIns;

        public short? TipoIns
        {
            get { return m_TipoIns; }
            set { m_TipoIns = value; OnPropertyChanged("TipoIns"); }
        }

    }
}
