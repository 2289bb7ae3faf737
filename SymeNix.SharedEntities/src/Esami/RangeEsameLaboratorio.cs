/*
 * A reference range for one IdValore at one IdLab, with a description, unit and optional min/max.
 * Each setter raises OnPropertyChanged through BaseModel. Unlike in Esame, the range setters
 * signal no computed property.
 */
using SymeNix.Core.BaseClasses;

namespace SymeNix.SharedEntities.Esami
{
    public class RangeEsameLaboratorio : BaseModel
    {
        private int m_IdLab;
        public int IdLab
        {
            get { return m_IdLab; }
            set { m_IdLab = value; OnPropertyChanged("IdLab"); }
        }

        private int m_IdValore;
        public int IdValore
        {
            get { return m_IdValore; }
            set { m_IdValore = value; OnPropertyChanged("IdValore"); }
        }

        /// <summary>
        /// This backing field is shared by Descrizione and DescrizioneCompleta.
        /// </summary>
        private string m_Descrizione;
        /// <summary>
        /// Always joins the two parts with a space. "X" and "mg/dl" give "X mg/dl", a null UM gives
        /// "X " with a trailing space, and a null Descrizione gives " mg/dl". It is not signalled
        /// when either part changes.
        /// </summary>
        public string DescrizioneCompleta
        {
            get
            {
                return m_Descrizione + " " + UM;
            }
        }

        public string Descrizione
        {
            get { return m_Descrizione; }
            set { m_Descrizione = value; OnPropertyChanged("Descrizione"); }
        }

        private string m_UM;
        public string UM
        {
            get { return m_UM; }
            set { m_UM = value; OnPropertyChanged("UM"); }
        }

        private double? m_RangeMin;
        public double? RangeMin
        {
            get { return m_RangeMin; }
            set { m_RangeMin = value; OnPropertyChanged("RangeMin"); }
        }

        private double? m_RangeMax;
        public double? RangeMax
        {
            get { return m_RangeMax; }
            set { m_RangeMax = value; OnPropertyChanged("RangeMax"); }
        }
    }
}
