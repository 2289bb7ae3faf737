/*
 * Mirrors HyperGlicemicTile with LowestValue in place of HighestValue: four nullable doubles, all
 * null after construction, with each setter calling OnPropertyChanged with its name.
 */
using SymeNix.Core.BaseClasses;
using Newtonsoft.Json;

namespace SymeNix.SharedEntities.Dashboard
{
    public class HypoTile : BaseModel
    {
        public HypoTile()
        {
            // The chained assignment leaves every figure null, so a fresh tile reports no value
            // for any of them.
            LowestValue = EventsPerMonth = SevereNum = EventsNum = null;
        }

        private double? m_SevereNum;
        public double? SevereNum
        {
            get { return m_SevereNum; }
            set
            {
                m_SevereNum = value;
                OnPropertyChanged("SevereNum");
            }
        }

        private double? m_LowestValue;
        public double? LowestValue
        {
            get { return m_LowestValue; }
            set
            {
                m_LowestValue = value;
                OnPropertyChanged("LowestValue");
            }
        }

        private double? m_EventsNum;
        public double? EventsNum
        {
            get { return m_EventsNum; }
            set
            {
                m_EventsNum = value;
                OnPropertyChanged("EventsNum");
            }
        }

        private double? m_EventsPerMonth;
        public double? EventsPerMonth
        {
            get { return m_EventsPerMonth; }
            set
            {
                m_EventsPerMonth = value;
                OnPropertyChanged("EventsPerMonth");
            }
        }

        /// <summary>
        /// Returns 30 on each read. It is not serialized because of JsonIgnore and is not stored in
        /// a field, so it cannot differ between instances.
        /// </summary>
        [JsonIgnore]
        public short EVENTS_MINUTES_INTERVAL
        {
            get { return 30; }
        }
    }
}
