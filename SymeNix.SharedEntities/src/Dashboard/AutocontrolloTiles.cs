/*
 * Holds the dashboard tiles for a current period and a comparison period, plus the targets and a
 * previous date range, and derives trend and status values from them. The constructor fills every
 * tile slot, and each setter stores its value and raises a change notification through BaseModel's
 * OnPropertyChanged. The Avanzamento properties compare a current tile with its Comp counterpart
 * and give 1, 0, -1, or null when data is missing. The Stato properties pass tile values and
 * AutocontrolloTarget limits to DashboardUtil, and StatoAverageInsulin builds on StatoHypo and
 * StatoHyper. Every derived property is JsonIgnore, so only the stored tiles, target and range are
 * serialized.
 */
using SymeNix.Core.BaseClasses;
using SymeNix.SharedEntities.DataManagement;
using Newtonsoft.Json;
using System;

namespace SymeNix.SharedEntities.Dashboard
{
    public class AutocontrolloTiles : BaseModel
    {
        #region Constructor
        /// <summary>
        /// Creates empty instances for all fourteen tile properties (seven current, seven
        /// comparison), the target and PreviousRange, so a fresh object has no null tiles. Each
        /// assignment goes through its setter, so every one raises a change notification. Setters
        /// can still receive null later, which is why the derived properties check for null.
        /// </summary>
        public AutocontrolloTiles()
        {
            this.GlucoseRangeTile = new GlucoseRangeTile();
            this.BGMeasurementsTile = new BGMeasurementsTile();
            this.HypoTile = new HypoTile();
            this.HyperGlicemicTile = new HyperGlicemicTile();
            this.AverageBGTile = new AverageBGTile();
            this.AverageInsulinTile = new AverageInsulinTile();
            this.AverageCarbTile = new AverageCarbTile();
            this.GlucoseRangeTileComp = new GlucoseRangeTile();
            this.BGMeasurementsTileComp = new BGMeasurementsTile();
            this.HypoTileComp = new HypoTile();
            this.HyperGlicemicTileComp = new HyperGlicemicTile();
            this.AverageBGTileComp = new AverageBGTile();
            this.AverageInsulinTileComp = new AverageInsulinTile();
            this.AverageCarbTileComp = new AverageCarbTile();
            this.AutocontrolloTarget = new AutocontrolloTarget();
            this.PreviousRange = new Common.DateRange();
        }
        #endregion

        #region Property
        private GlucoseRangeTile m_GlucoseRangeTile;

        public GlucoseRangeTile GlucoseRangeTile
        {
            get { return m_GlucoseRangeTile; }
            set { m_GlucoseRangeTile = value; OnPropertyChanged("GlucoseRangeTile"); }
        }

        private BGMeasurementsTile m_BGMeasurementsTile;

        public BGMeasurementsTile BGMeasurementsTile
        {
            get { return m_BGMeasurementsTile; }
            set { m_BGMeasurementsTile = value; OnPropertyChanged("BGMeasurementsTile"); }
        }

        private HypoTile m_HypoTile;

        public HypoTile HypoTile
        {
            get { return m_HypoTile; }
            set { m_HypoTile = value; OnPropertyChanged("HypoTile"); }
        }

        private HyperGlicemicTile m_HyperGlicemicTile;

        public HyperGlicemicTile HyperGlicemicTile
        {
            get { return m_HyperGlicemicTile; }
            set { m_HyperGlicemicTile = value; OnPropertyChanged("HyperGlicemicTile"); }
        }

        private AverageBGTile m_AverageBGTile;

        public AverageBGTile AverageBGTile
        {
            get { return m_AverageBGTile; }
            set { m_AverageBGTile = value; OnPropertyChanged("AverageBGTile"); }
        }

        private AverageInsulinTile m_AverageInsulinTile;

        public AverageInsulinTile AverageInsulinTile
        {
            get { return m_AverageInsulinTile; }
            set { m_AverageInsulinTile = value; OnPropertyChanged("AverageInsulinTile"); }
        }

        private AverageCarbTile m_AverageCarbTile;

        public AverageCarbTile AverageCarbTile
        {
            get { return m_AverageCarbTile; }
            set { m_AverageCarbTile = value; OnPropertyChanged("AverageCarbTile"); }
        }

        #region Comparison Period
        /// <summary>
        /// The Comp tiles hold the same metrics for the comparison period and serve as the baseline
        /// that each Avanzamento property compares the current tile against.
        /// </summary>
        private GlucoseRangeTile m_GlucoseRangeTileComp;

        public GlucoseRangeTile GlucoseRangeTileComp
        {
            get { return m_GlucoseRangeTileComp; }
            set { m_GlucoseRangeTileComp = value; OnPropertyChanged("GlucoseRangeTileComp"); }
        }

        private BGMeasurementsTile m_BGMeasurementsTileComp;

        public BGMeasurementsTile BGMeasurementsTileComp
        {
            get { return m_BGMeasurementsTileComp; }
            set { m_BGMeasurementsTileComp = value; OnPropertyChanged("BGMeasurementsTileComp"); }
        }

        private HypoTile m_HypoTileComp;

        public HypoTile HypoTileComp
        {
            get { return m_HypoTileComp; }
            set { m_HypoTileComp = value; OnPropertyChanged("HypoTileComp"); }
        }

        private HyperGlicemicTile m_HyperGlicemicTileComp;

        public HyperGlicemicTile HyperGlicemicTileComp
        {
            get { return m_HyperGlicemicTileComp; }
            set { m_HyperGlicemicTileComp = value; OnPropertyChanged("HyperGlicemicTileComp"); }
        }

        private AverageBGTile m_AverageBGTileComp;

        public AverageBGTile AverageBGTileComp
        {
            get { return m_AverageBGTileComp; }
            set { m_AverageBGTileComp = value; OnPropertyChanged("AverageBGTileComp"); }
        }

        private AverageInsulinTile m_AverageInsulinTileComp;

        public AverageInsulinTile AverageInsulinTileComp
        {
            get { return m_AverageInsulinTileComp; }
            set { m_AverageInsulinTileComp = value; OnPropertyChanged("AverageInsulinTileComp"); }
        }

        private AverageCarbTile m_AverageCarbTileComp;

        public AverageCarbTile AverageCarbTileComp
        {
            get { return m_AverageCarbTileComp; }
            set { m_AverageCarbTileComp = value; OnPropertyChanged("AverageCarbTileComp"); }
        }

        #endregion

        private AutocontrolloTarget m_AutocontrolloTarget;

        public AutocontrolloTarget AutocontrolloTarget
        {
            get { return m_AutocontrolloTarget; }
            set { m_AutocontrolloTarget = value; OnPropertyChanged("AutocontrolloTarget"); }
        }

        private Common.DateRange m_PreviousRange;

        public Common.DateRange PreviousRange
        {
            get { return m_PreviousRange; }
            set { m_PreviousRange = value; OnPropertyChanged("PreviousRange"); }
        }
        #endregion

        #region BG Measurements
        /// <summary>
        /// Trend of measurements per day against the comparison period: 1 when the current
        /// ValuePerDay is higher, -1 when lower, 0 when equal. It is null when either tile or
        /// either ValuePerDay is null, so a missing period gives no trend rather than a false 0.
        /// </summary>
        [JsonIgnore]
        public short? AvanzamentoBGMeasurements
        {
            get
            {
                // Equality is tested first on the nullable values, and only when they differ are
                // both converted to double and ordered; for example 4.0 vs 4.0 gives 0, 4.0 vs 3.0
                // gives 1, and 2.5 vs 3.0 gives -1.
                if (BGMeasurementsTile != null && BGMeasurementsTileComp != null &&
                BGMeasurementsTile.ValuePerDay != null && BGMeasurementsTileComp.ValuePerDay != null)
                    return Convert.ToInt16(BGMeasurementsTile.ValuePerDay == BGMeasurementsTileComp.ValuePerDay ? 0 : (Convert.ToDouble(BGMeasurementsTile.ValuePerDay) > Convert.ToDouble(BGMeasurementsTileComp.ValuePerDay) ? 1 : -1));
                else
                    return null;
            }
        }

        /// <summary>
        /// Status of the measurements tile, worked out by DashboardUtil.GetStatoBGMeasurements from
        /// the target's BGNumPerDay and the current ValuePerDay. The comparison tile plays no part
        /// here.
        /// </summary>
        [JsonIgnore]
        public SymeNix.Core.BaseClasses.TileStatus StatoBGMeasurements
        {
            get
            {
                short? autocontrolloBGNumPerDay = null;
                double? BGMeasurementsValuePerDay = null;

                // Both inputs are read only when the target and the tile both exist, so a missing
                // target also withholds the tile value and the utility receives two nulls.
                if (AutocontrolloTarget != null && BGMeasurementsTile != null)
                {
                    autocontrolloBGNumPerDay = AutocontrolloTarget.BGNumPerDay;
                    BGMeasurementsValuePerDay = BGMeasurementsTile.ValuePerDay;
                }

                return Core.Utilities.DashboardUtil.GetStatoBGMeasurements(autocontrolloBGNumPerDay, BGMeasurementsValuePerDay);
            }
        }
        #endregion

        #region Hypo

        /// <summary>
        /// Trend of the EventsNum count against the comparison period, following the same rule as
        /// the measurements trend; for example 5 events now vs 3 before gives 1, and a null count
        /// on either side gives null.
        /// </summary>
        [JsonIgnore]
        public short? AvanzamentoHypo
        {
            get
            {
                if (HypoTile != null && HypoTileComp != null &&
                    HypoTile.EventsNum != null && HypoTileComp.EventsNum != null)
                    return Convert.ToInt16(HypoTile.EventsNum == HypoTileComp.EventsNum ? 0 : (Convert.ToDouble(HypoTile.EventsNum) > Convert.ToDouble(HypoTileComp.EventsNum) ? 1 : -1));
                else
                    return null;
            }

        }

        /// <summary>
        /// Status of the hypo tile, from the tile's SevereNum and EventsPerMonth and the target's
        /// HypoEvents. StatoAverageInsulin also reads this value, so a change here changes that
        /// status too.
        /// </summary>
        [JsonIgnore]
        public SymeNix.Core.BaseClasses.TileStatus StatoHypo
        {
            get
            {
                double? sevEvetsBelowNormal = null;
                short? autocontrolloHypoEvents = null;
                double? eventsPerMonth = null;

                // When either the tile or the target is null, all three arguments stay null and
                // GetStatoHypo alone decides what status that case gets.
                if (HypoTile != null && AutocontrolloTarget != null)
                {
                    sevEvetsBelowNormal = HypoTile.SevereNum;
                    autocontrolloHypoEvents = AutocontrolloTarget.HypoEvents;
                    eventsPerMonth = HypoTile.EventsPerMonth;
                }

                return Core.Utilities.DashboardUtil.GetStatoHypo(sevEvetsBelowNormal, autocontrolloHypoEvents, eventsPerMonth);
            }
        }
        #endregion

        #region Hyper

        /// <summary>
        /// Trend of the hyper tile's EventsNum against the comparison period, computed like the
        /// hypo trend: higher now gives 1, lower gives -1, equal gives 0, and any missing tile or
        /// count gives null.
        /// </summary>
        [JsonIgnore]
        public short? AvanzamentoHyper
        {
            get
            {
                if (HyperGlicemicTile != null && HyperGlicemicTileComp != null &&
                   HyperGlicemicTile.EventsNum != null && HyperGlicemicTileComp.EventsNum != null)
                    return Convert.ToInt16(HyperGlicemicTile.EventsNum == HyperGlicemicTileComp.EventsNum ? 0 : (Convert.ToDouble(HyperGlicemicTile.EventsNum) > Convert.ToDouble(HyperGlicemicTileComp.EventsNum) ? 1 : -1));
                else
                    return null;
            }
        }

        /// <summary>
        /// Status of the hyper tile, from the tile's SevereNum and EventsPerMonth and the target's
        /// HyperEvents. All three arguments stay null unless both the tile and the target exist.
        /// </summary>
        [JsonIgnore]
        public SymeNix.Core.BaseClasses.TileStatus StatoHyper
        {
            get
            {
                double? sevEventsAbavoNormal = null;
                short? eventsExpect2 = null;
                double? eventsPerMonth = null;

                if (HyperGlicemicTile != null && AutocontrolloTarget != null)
                {
                    sevEventsAbavoNormal = HyperGlicemicTile.SevereNum;
                    eventsExpect2 = AutocontrolloTarget.HyperEvents;
                    eventsPerMonth = HyperGlicemicTile.EventsPerMonth;
                }

                return Core.Utilities.DashboardUtil.GetStatoHyper(sevEventsAbavoNormal, eventsExpect2, eventsPerMonth);
            }
        }
        #endregion

        #region Average Insulin
        /// <summary>
        /// Status of the average insulin tile. It stays NonDisponibile when the tile is null, and
        /// otherwise combines UnitsPerDay with the hypo and hyper statuses.
        /// </summary>
        [JsonIgnore]
        public SymeNix.Core.BaseClasses.TileStatus StatoAverageInsulin
        {
            get
            {
                Core.BaseClasses.TileStatus res = Core.BaseClasses.TileStatus.NonDisponibile;


                if (AverageInsulinTile != null)
                {
                    var averageInsulinPerDay = AverageInsulinTile.UnitsPerDay;
                    // StatoHypo and StatoHyper are recomputed on each read, so this status follows
                    // any change to the hypo or hyper tiles or to the target.
                    var statoHypo = StatoHypo;
                    var statoHyper = StatoHyper;
                    res = Core.Utilities.DashboardUtil.GetStatoAverageInsulin(averageInsulinPerDay,
                        statoHypo, statoHyper);
                }


                return res;
            }
        }

        /// <summary>
        /// Trend of daily insulin units against the comparison period. Unlike the other trends,
        /// both UnitsPerDay values must exceed 0.01, with null counted as 0. For example 30 vs 28
        /// gives 1, 28 vs 30 gives -1, and 30 vs 0 or null gives null.
        /// </summary>
        [JsonIgnore]
        public short? AvanzamentoAverageInsulin
        {
            get
            {
                // The result starts at 0 so that equal doses fall through both comparisons below
                // and return 0.
                short? res = 0;
                if (AverageInsulinTile != null && AverageInsulinTileComp != null && 
                    (AverageInsulinTile.UnitsPerDay ?? 0) > 0.01 && (AverageInsulinTileComp.UnitsPerDay ?? 0) > 0.01)
                {
                    if (AverageInsulinTile.UnitsPerDay > AverageInsulinTileComp.UnitsPerDay)
                        res = 1;
                    else if (AverageInsulinTile.UnitsPerDay < AverageInsulinTileComp.UnitsPerDay)
                        res = -1;
                }
                else
                    res = null;
                return res;
            }
        }
        #endregion

        #region Average BG
        /// <summary>
        /// Status of the average glucose tile. It stays NonDisponibile when the tile is null;
        /// otherwise it passes AverageBG with the target's NormalDown, NormalUp, Hypo and Hyper
        /// limits to GetStatoAverageBG.
        /// </summary>
        [JsonIgnore]
        public SymeNix.Core.BaseClasses.TileStatus StatoAverageBG
        {
            get
            {
                Core.BaseClasses.TileStatus res = Core.BaseClasses.TileStatus.NonDisponibile;


                if (AverageBGTile != null)
                    res = Core.Utilities.DashboardUtil.GetStatoAverageBG(AverageBGTile.AverageBG,
                        AutocontrolloTarget.NormalDown, AutocontrolloTarget.NormalUp, AutocontrolloTarget.Hypo, AutocontrolloTarget.Hyper);

                return res;
            }
        }

        
        /// <summary>
        /// Trend of AverageBG against the comparison period: 1 when higher, -1 when lower, 0 when
        /// equal, and null when either tile or either value is missing.
        /// </summary>
        [JsonIgnore]
        public short? AvanzamentoAverageBG
        {
            get
            {
                if (AverageBGTile != null && AverageBGTileComp != null &&
                   AverageBGTile.AverageBG != null && AverageBGTileComp.AverageBG != null)
                    return Convert.ToInt16(AverageBGTile.AverageBG == AverageBGTileComp.AverageBG ? 0 : (Convert.ToDouble(AverageBGTile.AverageBG) > Convert.ToDouble(AverageBGTileComp.AverageBG) ? 1 : -1));
                else
                    return null;
            }
        }
        #endregion
    }
}
