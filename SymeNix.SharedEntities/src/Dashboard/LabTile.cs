/*
 * Holds lab exam reminders plus two counts and derives a TileStatus from the share of exams done.
 * Stato reads only the two counts, not EsamiLaboratorio; it is recomputed on each read and left
 * out of JSON.
 */
using System.Collections.ObjectModel;
using SymeNix.Core.BaseClasses;
using SymeNix.SharedEntities.Esami;
using Newtonsoft.Json;

namespace SymeNix.SharedEntities.Dashboard
{
    public class LabTile : BaseModel
    {
        public LabTile()
        {
            EsamiLaboratorio = new ObservableCollection<Reminder>();
            EsamiDaSostenere = EsamiSostenuti = null;
        }

        public ObservableCollection<Reminder> EsamiLaboratorio { get; set; }

        private int? m_EsamiSostenuti;
        public int? EsamiSostenuti
        {
            get { return m_EsamiSostenuti; }
            set
            {
                m_EsamiSostenuti = value;
                OnPropertyChanged("EsamiSostenuti");
            }
        }

        private int? m_EsamiDaSostenere;
        public int? EsamiDaSostenere
        {
            get { return m_EsamiDaSostenere; }
            set
            {
                m_EsamiDaSostenere = value;
                OnPropertyChanged("EsamiDaSostenere");
            }
        }

        [JsonIgnore]
        public TileStatus Stato
        {
            get
            {
                // A null or zero EsamiDaSostenere fails this test, which also avoids dividing by
                // zero, and yields NODATAGRAY.
                if (this.EsamiDaSostenere > 0)
                {
                    // Integer division on nullable ints: 4 of 5 gives 80, which is YELLOW; 9 of 10
                    // gives 90, which is LIGHTGREEN; and 1 of 3 gives 33, which is RED. A null
                    // EsamiSostenuti makes the result null, so every comparison is false and the
                    // result is RED.
                    int? percentualeDaEseguire = ((EsamiSostenuti * 100) / EsamiDaSostenere);
                    if (percentualeDaEseguire > 80)
                    {
                        return TileStatus.LIGHTGREEN;
                    }
                    else if (percentualeDaEseguire >= 50 && percentualeDaEseguire <= 80)
                    {
                        return TileStatus.YELLOW;
                    }
                    else
                    {
                        return TileStatus.RED;
                    }
                }
                else
                {
                    return TileStatus.NODATAGRAY;
                }
            }
        }
    }
}
