/*
 * Holds glucose-range figures as nullable ints and derives a combined Normal value and a
 * TileStatus from them. The constructor sets all five stored values to null, so each stays null
 * until assigned. The derived properties are JsonIgnore and are recomputed on every read.
 */
using SymeNix.Core.BaseClasses;
using SymeNix.Core.Utilities;
using Newtonsoft.Json;

namespace SymeNix.SharedEntities.Dashboard
{
    public class GlucoseRangeTile : BaseModel
    {
        public GlucoseRangeTile()
        {
            Hyper = Hypo = NormalUp = NormalDown = InRange = null;
        }

        private int? m_Hyper;
        public int? Hyper
        {
            get { return m_Hyper; }
            set
            {
                m_Hyper = value;
                OnPropertyChanged("Hyper");
            }
        }

        private int? m_NormalUp;
        public int? NormalUp
        {
            get { return m_NormalUp; }
            set
            {
                m_NormalUp = value;
                OnPropertyChanged("NormalUp");
            }
        }

        private int? m_NormalDown;
        public int? NormalDown
        {
            get { return m_NormalDown; }
            set
            {
                m_NormalDown = value;
                OnPropertyChanged("NormalDown");
            }
        }

        private int? m_Hypo;
        public int? Hypo
        {
            get { return m_Hypo; }
            set
            {
                m_Hypo = value;
                OnPropertyChanged("Hypo");
            }
        }

        private int? m_InRange;
        public int? InRange
        {
            get { return m_InRange; }
            set
            {
                m_InRange = value;
                OnPropertyChanged("InRange");
            }
        }

        /// <summary>
        /// Sums NormalDown, NormalUp and InRange only when all three are present; for example, 10,
        /// 15 and 50 give 75. If any of them is null, the result is null. Hyper and Hypo are not
        /// part of the sum.
        /// </summary>
        [JsonIgnore]
        public int? Normal
        {
            get
            {
                int? retVal = null;
                if (m_NormalDown.HasValue && NormalUp.HasValue && InRange.HasValue)
                {
                    retVal = m_NormalDown + NormalUp + InRange;
                }
                return retVal;
            }
        }

        [JsonIgnore]
        public TileStatus Stato
        {
            // Passes Normal, which may be null, to DashboardUtil.GetStatoGlucoseRange and returns
            // its result unchanged.
            get { return DashboardUtil.GetStatoGlucoseRange(Normal); }
        }

    }
}
