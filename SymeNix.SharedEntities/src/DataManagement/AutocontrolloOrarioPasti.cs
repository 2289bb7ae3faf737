/*
 * Holds one record for an IdAna and a date, with one nullable short value for each time slot of
 * the day; each setter raises a change notification. Fasting derives a single value from these
 * slots by taking the first one that is set, in a fixed order.
 */
using System;
using SymeNix.Core.BaseClasses;

namespace SymeNix.SharedEntities.DataManagement
{
    public class AutoControlloOrarioPasti : BaseModel
    {
        private int m_IdAna;

        public int IdAna
        {
            get { return m_IdAna; }
            set { m_IdAna = value; OnPropertyChanged("IdAna"); }
        }

        private DateTime m_Data;

        public DateTime Data
        {
            get { return m_Data; }
            set { m_Data = value; OnPropertyChanged("Data"); }
        }

        private short? m_Alba;

        public short? Alba
        {
            get { return m_Alba; }
            set { m_Alba = value; OnPropertyChanged("Alba"); }
        }

        private short? m_PreColazione;

        public short? PreColazione
        {
            get { return m_PreColazione; }
            set { m_PreColazione = value; OnPropertyChanged("PreColazione"); }
        }

        private short? m_PostColazione;

        public short? PostColazione
        {
            get { return m_PostColazione; }
            set { m_PostColazione = value; OnPropertyChanged("PostColazione"); }
        }

        private short? m_PrePranzo;

        public short? PrePranzo
        {
            get { return m_PrePranzo; }
            set { m_PrePranzo = value; OnPropertyChanged("PrePranzo"); }
        }

        private short? m_PostPranzo;

        public short? PostPranzo
        {
            get { return m_PostPranzo; }
            set { m_PostPranzo = value; OnPropertyChanged("PostPranzo"); }
        }

        private short? m_PreCena;

        public short? PreCena
        {
            get { return m_PreCena; }
            set { m_PreCena = value; OnPropertyChanged("PreCena"); }
        }

        private short? m_PostCena;

        public short? PostCena
        {
            get { return m_PostCena; }
            set { m_PostCena = value; OnPropertyChanged("PostCena"); }
        }

        private short? m_BedTime;

        public short? BedTime
        {
            get { return m_BedTime; }
            set { m_BedTime = value; OnPropertyChanged("BedTime"); }
        }

        /// <summary>
        /// Fine is the only slot that Fasting never reads.
        /// </summary>
        private short? m_Fine;

        public short? Fine
        {
            get { return m_Fine; }
            set { m_Fine = value; OnPropertyChanged("Fine"); }
        }

        private short? m_Notte;

        public short? Notte
        {
            get { return m_Notte; }
            set { m_Notte = value; OnPropertyChanged("Notte"); }
        }

        private short? m_Merenda;

        public short? Merenda
        {
            get { return m_Merenda; }
            set { m_Merenda = value; OnPropertyChanged("Merenda"); }
        }

        private short? m_Spuntino;

        public short? Spuntino
        {
            get { return m_Spuntino; }
            set { m_Spuntino = value; OnPropertyChanged("Spuntino"); }
        }

        /// <summary>
        /// Returns the first non-null slot in the order Alba, PreColazione, PostColazione,
        /// Spuntino, PrePranzo, PostPranzo, Merenda, PreCena, PostCena, BedTime, Notte, or 0 when
        /// all of them are null. For example, with Alba null and PreColazione 95, it gives 95. This
        /// order is not the declaration order. A value held only in Fine gives 0. Because Fasting
        /// has no setter, it raises no change notification when the slots change.
        /// </summary>
        public short Fasting
        {
            get
            {
                return Alba ?? PreColazione ?? PostColazione ?? Spuntino ?? PrePranzo ?? PostPranzo ?? Merenda ?? PreCena ?? PostCena ?? BedTime ?? Notte ?? 0;
            }
        }
    }
}
