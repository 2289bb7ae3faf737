/*
 * Holds filter choices as a change-notifying model: two pairs of dates, a Period string, a Compare
 * flag and a set of boolean flags. Every setter stores the value and calls OnPropertyChanged with
 * the property name. The class never validates or combines the values, so nothing here rejects any
 * combination of them.
 */
using System;
using SymeNix.Core.BaseClasses;

namespace SymeNix.SharedEntities.Dashboard
{
    public class FilterBar : BaseModel
    {
        public FilterBar()
        {
            // Period is the only member given a starting value, so it reads as an empty string
            // rather than null. The date properties start at DateTime.MinValue and the flags at
            // false.
            Period = String.Empty;
        }

        /// <summary>
        /// No setter here compares DataDa1 with DataA1 or DataDa2 with DataA2, so the dates can be
        /// stored in either order.
        /// </summary>
        private DateTime m_DataDa1;
        public DateTime DataDa1
        {
            get { return m_DataDa1; }
            set
            {
                m_DataDa1 = value;
                OnPropertyChanged("DataDa1");
            }
        }

        /// <summary>
        /// The second set of dates can be assigned whatever Compare holds; that flag neither clears
        /// nor enables these dates.
        /// </summary>
        private DateTime m_DataDa2;
        public DateTime DataDa2
        {
            get { return m_DataDa2; }
            set
            {
                m_DataDa2 = value;
                OnPropertyChanged("DataDa2");
            }
        }
        private DateTime m_DataA1;
        public DateTime DataA1
        {
            get { return m_DataA1; }
            set
            {
                m_DataA1 = value;
                OnPropertyChanged("DataA1");
            }
        }
        private DateTime m_DataA2;
        public DateTime DataA2
        {
            get { return m_DataA2; }
            set
            {
                m_DataA2 = value;
                OnPropertyChanged("DataA2");
            }
        }
        /// <summary>
        /// Period is a free string with no parsing here, and setting it does not update any of the
        /// four dates.
        /// </summary>
        private string m_Period;
        public string Period
        {
            get { return m_Period; }
            set
            {
                m_Period = value;
                OnPropertyChanged("Period");
            }
        }
        private bool m_Compare;
        public bool Compare
        {
            get { return m_Compare; }
            set
            {
                m_Compare = value;
                OnPropertyChanged("Compare");
            }
        }
        /// <summary>
        /// BeforeMeal, AfterMeal, NoTag, Fasting, Bedtime and Night are independent flags. Setting
        /// one clears none of the others, so any combination, including all false, can be stored.
        /// </summary>
        private bool m_BeforeMeal;
        public bool BeforeMeal
        {
            get { return m_BeforeMeal; }
            set
            {
                m_BeforeMeal = value;
                OnPropertyChanged("BeforeMeal");
            }
        }
        private bool m_AfterMeal;
        public bool AfterMeal
        {
            get { return m_AfterMeal; }
            set
            {
                m_AfterMeal = value;
                OnPropertyChanged("AfterMeal");
            }
        }
        private bool m_NoTag;
        public bool NoTag
        {
            get { return m_NoTag; }
            set
            {
                m_NoTag = value;
                OnPropertyChanged("NoTag");
            }
        }
        private bool m_Fasting;
        public bool Fasting
        {
            get { return m_Fasting; }
            set
            {
                m_Fasting = value;
                OnPropertyChanged("Fasting");
            }
        }
        private bool m_Bedtime;
        public bool Bedtime
        {
            get { return m_Bedtime; }
            set
            {
                m_Bedtime = value;
                OnPropertyChanged("Bedtime");
            }
        }
        private bool m_Night;
        public bool Night
        {
            get { return m_Night; }
            set
            {
                m_Night = value;
                OnPropertyChanged("Night");
            }
        }
        /// <summary>
        /// Carbohydrates and Insulins are likewise independent of each other and of the six flags
        /// above.
        /// </summary>
        private bool m_Carbohydrates;
        public bool Carbohydrates
        {
            get { return m_Carbohydrates; }
            set
            {
                m_Carbohydrates = value;
                OnPropertyChanged("Carbohydrates");
            }
        }
        private bool m_Insulins;
        public bool Insulins
        {
            get { return m_Insulins; }
            set
            {
                m_Insulins = value;
                OnPropertyChanged("Insulins");
            }
        }
    }
}
