/*
 * Holds one nullable value, ValuePerDay, which starts at null. AutocontrolloTiles treats null as
 * no data, giving no trend for the measurements tile.
 */
using SymeNix.Core.BaseClasses;
using Newtonsoft.Json;

namespace SymeNix.SharedEntities.Dashboard
{
    public class BGMeasurementsTile : BaseModel
    {
        #region Constructor
        public BGMeasurementsTile()
        {
            this.ValuePerDay = null;
        }
        #endregion

        #region Property

        private double? m_ValuePerDay;

        public double? ValuePerDay
        {
            get { return m_ValuePerDay; }
            set { m_ValuePerDay = value; OnPropertyChanged("ValuePerDay"); }
        }
        #endregion
    }
}
