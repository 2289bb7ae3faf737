/*
 * Carries one statistics row as a flat set of bindable properties: IdAna, TipoDiabete, a Valore
 * with its Data, Sesso and DDN, a RangeMin and RangeMax pair, Altezza, Peso and Fumatore,
 * IdCodice, first-visit and first-therapy dates with DiffDate, IdFarm and Descr, a group made of
 * DataCol, Colesterolo, HDL and Trigliceridi, and TipoIns. It holds no logic of its own. Every
 * setter stores the value and then calls OnPropertyChanged from BaseModel with the property's
 * name. Setters never compare old and new values, so assigning the same value again still raises a
 * notification. Callers fill each property on its own, and no property is computed from another.
 */
using SymeNix.Core.BaseClasses;
using System;

namespace SymeNix.SharedEntities.Statistiche
{
    public class IndicatoreDato : BaseModel
    {
        

        private int m_IdAna;
        public int IdAna
        {
            get { return m_IdAna; }
            set {
                m_IdAna = value;
                OnPropertyChanged(nameof(IdAna));
            }
        }


        private int m_TipoDiabete;
        public int TipoDiabete
        {
            get { return m_TipoDiabete; }
            set 
            {
                m_TipoDiabete = value;
                OnPropertyChanged(nameof(TipoDiabete));
            }
        }

        /// <summary>
        /// Nullable, so a row can carry no measurement; a null here is kept as is and nothing in
        /// this class substitutes zero for it.
        /// </summary>
        private double? m_Valore;
        public double? Valore
        {
            get { return m_Valore; }
            set 
            {
                m_Valore = value;
                OnPropertyChanged(nameof(Valore));
            }
        }

        /// <summary>
        /// The backing store is a private auto-property rather than a field; the public Data
        /// property reads and writes it exactly as it would a plain field.
        /// </summary>
        private DateTime? m_Data { get; set; }
        public DateTime? Data
        {
            get { return m_Data; }
            set
            {
                m_Data = value;
                OnPropertyChanged(nameof(Data));
            }
        }

        private string m_Sesso { get; set; }
        public string Sesso
        {
            get { return m_Sesso; }
            set
            {
                m_Sesso = value;
                OnPropertyChanged(nameof(Sesso));
            }
        }

        /// <summary>
        /// Not nullable: when never assigned it holds default(DateTime), which is
        /// DateTime.MinValue, and callers cannot tell that apart from a value that was really set.
        /// </summary>
        private DateTime m_DDN { get; set; }
        public DateTime DDN
        {
            get { return m_DDN; }
            set
            {
                m_DDN = value;
                OnPropertyChanged(nameof(DDN));
            }
        }

        /// <summary>
        /// RangeMax and RangeMin are independent floats that default to 0; nothing here checks that
        /// RangeMin stays at or below RangeMax.
        /// </summary>
        private float m_RangeMax { get; set; }
        public float RangeMax
        {
            get { return m_RangeMax; }
            set
            {
                m_RangeMax = value;
                OnPropertyChanged(nameof(RangeMax));
            }
        }

        private float m_RangeMin { get; set; }
        public float RangeMin
        {
            get { return m_RangeMin; }
            set
            {
                m_RangeMin = value;
                OnPropertyChanged(nameof(RangeMin));
            }
        }

        /// <summary>
        /// Unlike the other backing members, m_Altezza and m_Peso are public auto-properties, so
        /// writing them directly changes Altezza or Peso without any OnPropertyChanged call.
        /// </summary>
        public float m_Altezza { get; set; }
        public float Altezza
        {
            get { return m_Altezza; }
            set
            {
                m_Altezza = value;
                OnPropertyChanged(nameof(Altezza));
            }
        }

        public float m_Peso { get; set; }
        public float Peso
        {
            get { return m_Peso; }
            set
            {
                m_Peso = value;
                OnPropertyChanged(nameof(Peso));
            }
        }

        private int? m_Fumatore;
        public int? Fumatore
        {
            get { return m_Fumatore; }
            set
            {
                m_Fumatore = value;
                OnPropertyChanged(nameof(Fumatore));
            }
        }

        private int m_IdCodice;
        public int IdCodice
        {
            get { return m_IdCodice; }
            set
            {
                m_IdCodice = value;
                OnPropertyChanged(nameof(IdCodice));
            }
        }

        /// <summary>
        /// DataPrimaVisita and DataPrimaTerapia also default to DateTime.MinValue when unset, like
        /// DDN.
        /// </summary>
        private DateTime m_DataPrimaVisita { get; set; }
        public DateTime DataPrimaVisita
        {
            get { return m_DataPrimaVisita; }
            set
            {
                m_DataPrimaVisita = value;
                OnPropertyChanged(nameof(DataPrimaVisita));
            }
        }

        private DateTime m_DataPrimaTerapia { get; set; }
        public DateTime DataPrimaTerapia
        {
            get { return m_DataPrimaTerapia; }
            set
            {
                m_DataPrimaTerapia = value;
                OnPropertyChanged(nameof(DataPrimaTerapia));
            }
        }

        /// <summary>
        /// Only callers set this; the class never derives it from DataPrimaVisita or
        /// DataPrimaTerapia, so it stays 0 unless assigned.
        /// </summary>
        private int m_DiffDate;
        public int DiffDate
        {
            get { return m_DiffDate; }
            set
            {
                m_DiffDate = value;
                OnPropertyChanged(nameof(DiffDate));
            }
        }

        private int m_IdFarm;
        public int IdFarm
        {
            get { return m_IdFarm; }
            set
            {
                m_IdFarm = value;
                OnPropertyChanged(nameof(IdFarm));
            }
        }

        private string m_Descr;
        public string Descr
        {
            get { return m_Descr; }
            set
            {
                m_Descr = value;
                OnPropertyChanged(nameof(Descr));
            }
        }

        /// <summary>
        /// DataCol, Colesterolo, HDL and Trigliceridi are separate nullable values, and each may be
        /// null independently of the others and of Valore.
        /// </summary>
        private DateTime? m_DataCol { get; set; }
        public DateTime? DataCol
        {
            get { return m_DataCol; }
            set
            {
                m_DataCol = value;
                OnPropertyChanged(nameof(DataCol));
            }
        }
        private double? m_Colesterolo;
        public double? Colesterolo
        {
            get { return m_Colesterolo; }
            set
            {
                m_Colesterolo = value;
                OnPropertyChanged(nameof(Colesterolo));
            }
        }
        private double? m_HDL;
        public double? HDL
        {
            get { return m_HDL; }
            set
            {
                m_HDL = value;
                OnPropertyChanged(nameof(HDL));
            }
        }
        private double? m_Trigliceridi;
        public double? Trigliceridi
        {
            get { return m_Trigliceridi; }
            set
            {
                m_Trigliceridi = value;
                OnPropertyChanged(nameof(Trigliceridi));
            }
        }

        private int m_TipoIns;
        public int TipoIns
        {
            get { return m_TipoIns; }
            set
            {
                m_TipoIns = value;
                OnPropertyChanged(nameof(TipoIns));
            }
        }

    }
}
