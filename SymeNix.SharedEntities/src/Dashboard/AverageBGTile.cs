/*
 * Holds the numbers shown on three dashboard tiles: a glucose summary, carbohydrate intake and
 * insulin use. Each class derives from BaseModel and keeps each value in a private nullable
 * double. Each value is exposed through a property whose setter stores it and then calls
 * OnPropertyChanged with the property's name, so listeners hear of every assignment. Null is the
 * no-data state, and the constructors assign it through the setters.
 */
using SymeNix.Core.BaseClasses;
using Newtonsoft.Json;

namespace SymeNix.SharedEntities.Dashboard
{
    /// <summary>
    /// Glucose summary for one period. Any field may be null when no readings fall in the period.
    /// </summary>
    public class AverageBGTile : BaseModel
    {
        #region Constructor
        /// <summary>
        /// The chained assignment runs through the setters from right to left, so OnPropertyChanged
        /// is raised six times during construction, for EventsPerMonth first and AverageBG last.
        /// </summary>
        public AverageBGTile()
        {
            // Chained assignment sets every field listed to null; DeviazioneStandard already
            // starts as null.
            AverageBG = EstimatedA1C = Fasting = Premeal = Postmeal = EventsPerMonth = null;
        }
        #endregion

        #region Property

        private double? m_AverageBG;

        public double? AverageBG
        {
            get { return m_AverageBG; }
            // The setter does no comparison, so the notification fires on every assignment, even
            // when the value is the same. The string must match the property name exactly, so
            // renaming one without the other breaks the match.
            set { m_AverageBG = value; OnPropertyChanged("AverageBG"); }
        }

        private double? m_EstimatedA1C;

        public double? EstimatedA1C
        {
            get { return m_EstimatedA1C; }
            set { m_EstimatedA1C = value; OnPropertyChanged("EstimatedA1C"); }
        }
        
        private double? m_Fasting;

        public double? Fasting
        {
            get { return m_Fasting; }
            set { m_Fasting = value; OnPropertyChanged("Fasting"); }
        }
        
        private double? m_Premeal;

        public double? Premeal
        {
            get { return m_Premeal; }
            set { m_Premeal = value; OnPropertyChanged("Premeal"); }
        }

        private double? m_Postmeal;

        public double? Postmeal
        {
            get { return m_Postmeal; }
            set { m_Postmeal = value; OnPropertyChanged("Postmeal"); }
        }

        private double? m_EventsPerMonth;

        public double? EventsPerMonth
        {
            get { return m_EventsPerMonth; }
            set { m_EventsPerMonth = value; OnPropertyChanged("EventsPerMonth"); }
        }

        private double? m_DeviazioneStandard;

        public double? DeviazioneStandard
        {
            get { return m_DeviazioneStandard; }
            set { m_DeviazioneStandard = value; OnPropertyChanged("DeviazioneStandard"); }
        }

        #endregion
    }

    /// <summary>
    /// Average daily carbohydrate intake; null means no data.
    /// </summary>
    public class AverageCarbTile : BaseModel
    {
        #region Constructor

        public AverageCarbTile()
        {
            // Assigning through the property rather than the field raises a CarbPerDay
            // notification, even though the field already starts as null.
            this.CarbPerDay = null;
        }
        #endregion

        #region Property

        private double? m_CarbPerDay;

        public double? CarbPerDay
        {
            get { return m_CarbPerDay; }
            set { m_CarbPerDay = value; OnPropertyChanged("CarbPerDay"); }
        }

        #endregion
    }

    /// <summary>
    /// Daily insulin totals, overall and split by insulin kind.
    /// </summary>
    public class AverageInsulinTile : BaseModel
    {
        #region Constructor

        public AverageInsulinTile()
        {
            // This is the same right-to-left chain as the glucose tile: PremixPerDay, BolusPerDay,
            // BasalPerDay and then UnitsPerDay each get null, and each raises a notification.
            this.UnitsPerDay = BasalPerDay = BolusPerDay = PremixPerDay = null;
        }
        #endregion

        #region Property

        private double? m_UnitsPerDay;

        /// <summary>
        /// Whole-day total, stored apart from the three per-kind totals below; nothing here ties it
        /// to their sum.
        /// </summary>
        public double? UnitsPerDay
        {
            get { return m_UnitsPerDay; }
            set { m_UnitsPerDay = value; OnPropertyChanged("UnitsPerDay"); }
        }
        
        private double? m_BasalPerDay;

        public double? BasalPerDay
        {
            get { return m_BasalPerDay; }
            set { m_BasalPerDay = value; OnPropertyChanged("BasalPerDay"); }
        }

        private double? m_BolusPerDay;

        public double? BolusPerDay
        {
            get { return m_BolusPerDay; }
            set { m_BolusPerDay = value; OnPropertyChanged("BolusPerDay"); }
        }

        private double? m_PremixPerDay;

        public double? PremixPerDay
        {
            get { return m_PremixPerDay; }
            set { m_PremixPerDay = value; OnPropertyChanged("PremixPerDay"); }
        }

        #endregion
    }
}
