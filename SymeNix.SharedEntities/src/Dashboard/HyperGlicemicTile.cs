/*
 * Holds four nullable double figures for one tile. All are set to null in the constructor, so none
 * has a value until assigned, and each setter notifies with the property name.
 */
using SymeNix.Core.BaseClasses;
using Newtonsoft.Json;

namespace SymeNix.SharedEntities.Dashboard
{
    public class HyperGlicemicTile : BaseModel
    {
        public HyperGlicemicTile()
        {
            HighestValue = EventsPerMonth = SevereNum = EventsNum = null;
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

        private double? m_HighestValue;
        public double? HighestValue
        {
            get { return m_HighestValue; }
            set
            {
                m_HighestValue = value;
                OnPropertyChanged("HighestValue");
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
        /// A fixed 30 exposed as an instance property, so reading it needs an object. JsonIgnore
        /// keeps it out of serialized output, and nothing in this class uses it in a calculation.
        /// </summary>
        [JsonIgnore]
        public short EVENTS_MINUTES_INTERVAL
        {
            get { return 30; }
        }
    }
}
