/*
 * Holds MediaDiValore, MinDiValore, MaxDiValore and DevStDiValore for a set of values, along with
 * a TotPaz count and an IdAna. The four statistic getters return the stored number rounded to two
 * decimals, while the setters keep full precision.
 */
using SymeNix.Core.BaseClasses;
using System;

namespace SymeNix.SharedEntities.Statistiche
{
    public class RisultatoStatistiche : BaseModel
    {
        

        private double m_MediaDiValore;
        public double MediaDiValore
        {
            // Math.Round rounds half to even by default. For example 3.14159 becomes 314.159, then
            // 314, then 3.14, while 0.125 becomes 12.5, then 12, then 0.12. Rounding happens on
            // every read, so the field keeps the exact value.
            get { return Math.Round(m_MediaDiValore * 100.0) / 100.0; }
            set
            {
                m_MediaDiValore = value;
                OnPropertyChanged(nameof(MediaDiValore));
            }
        }

        private double m_MinDiValore;
        public double MinDiValore
        {
            get { return Math.Round(m_MinDiValore * 100.0) / 100.0; }
            set
            {
                m_MinDiValore = value;
                OnPropertyChanged(nameof(MinDiValore));
            }
        }

        private double m_MaxDiValore;
        public double MaxDiValore
        {
            get { return Math.Round(m_MaxDiValore * 100.0) / 100.0; }
            set
            {
                m_MaxDiValore = value;
                OnPropertyChanged(nameof(MaxDiValore));
            }
        }

        private double m_DevStDiValore;
        public double DevStDiValore
        {
            get { return Math.Round(m_DevStDiValore * 100.0) / 100.0; }
            set
            {
                m_DevStDiValore = value;
                OnPropertyChanged(nameof(DevStDiValore));
            }
        }

        private double m_TotPaz;
        public double TotPaz
        {
            // A double like the others, but this getter returns it without rounding.
            get { return m_TotPaz; }
            set
            {
                m_TotPaz = value;
                OnPropertyChanged(nameof(TotPaz));
            }
        }

        private int m_IdAna;
        public int IdAna
        {
            get { return m_IdAna; }
            set
            {
                m_IdAna = value;
                OnPropertyChanged(nameof(IdAna));
            }
        }

        
    }
}
