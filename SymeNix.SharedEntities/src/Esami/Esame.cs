/*
 * Holds one lab result as a bindable model: IdAna, IdValore, date, measured value, reference
 * range, note, lab, event, sync state and therapy state, with each setter raising
 * OnPropertyChanged through BaseModel. Stato and StatoDashboard work out where Valore sits against
 * RangeMin and RangeMax. The setters of those three also signal Stato, so bound views re-read it.
 * IdEsamiDaCalcolare and TerapiaImpostabile depend only on IdValore and map it through fixed code
 * tables to a list of other IdValore codes and to a yes/no flag. All four computed members carry
 * JsonIgnore, so Newtonsoft serialization skips them.
 */
using SymeNix.Core.BaseClasses;
using SymeNix.SharedEntities.Prescrizioni;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace SymeNix.SharedEntities.Esami
{
    public class Esame : BaseModel
    {
        /// <summary>
        /// The chained assignment sets all five nullable properties to null through their setters,
        /// so each one raises its notification, and Stato is signalled three times. The null passes
        /// from right to left, from short? to int? to double?.
        /// </summary>
        public Esame()
        {
            Valore =
            RangeMax =
            RangeMin =
            IdEvento =
            IdLab = default(short?);
        }

        #region Properties
        private int m_IdAna;
        public int IdAna
        {
            get { return m_IdAna; }
            set { m_IdAna = value; OnPropertyChanged("IdAna"); }
        }

        private int m_IdValore;
        public int IdValore
        {
            get { return m_IdValore; }
            set { m_IdValore = value; OnPropertyChanged("IdValore"); }
        }

        private System.DateTime m_Data;
        public System.DateTime Data
        {
            get { return m_Data; }
            set { m_Data = value; OnPropertyChanged("Data"); }
        }

        private double? m_Valore;
        public double? Valore
        {
            get { return m_Valore; }
            set
            {
                m_Valore = value;
                OnPropertyChanged("Valore");
                OnPropertyChanged("Stato");
            }
        }

        private double? m_RangeMax;
        public double? RangeMax
        {
            get { return m_RangeMax; }
            // Like the Valore setter, this also signals Stato. No setter signals StatoDashboard.
            set
            {
                m_RangeMax = value;
                OnPropertyChanged("RangeMax");
                OnPropertyChanged("Stato");
            }
        }

        private double? m_RangeMin;
        public double? RangeMin
        {
            get { return m_RangeMin; }
            set
            {
                m_RangeMin = value;
                OnPropertyChanged("RangeMin");
                OnPropertyChanged("Stato");
            }
        }

        private string m_Nota;
        public string Nota
        {
            get { return m_Nota; }
            set { m_Nota = value; OnPropertyChanged("Nota"); }
        }


        private short? m_IdLab;
        public short? IdLab
        {
            get { return m_IdLab; }
            set { m_IdLab = value; OnPropertyChanged("IdLab"); }
        }

        private int? m_IdEvento;
        public int? IdEvento
        {
            get { return m_IdEvento; }
            set { m_IdEvento = value; OnPropertyChanged("IdEvento"); }
        }

        private int m_StatoSincronizzazione;
        public int StatoSincronizzazione
        {
            get { return m_StatoSincronizzazione; }
            set { m_StatoSincronizzazione = value; OnPropertyChanged("StatoSincronizzazione"); }
        }

        private bool m_Calcolato;
        public bool Calcolato
        {
            get { return m_Calcolato; }
            set
            {
                m_Calcolato = value;
                OnPropertyChanged("Calcolato");
            }
        }

        private StatoTerapia m_StatoTerapia;
        public StatoTerapia StatoTerapia
        {
            get { return m_StatoTerapia; }
            set
            {
                m_StatoTerapia = value;
                OnPropertyChanged("StatoTerapia");
            }
        }

        [JsonIgnore]
        private string m_Lab;
        public string Lab
        {
            get { return m_Lab; }
            set
            {
                m_Lab = value;
                OnPropertyChanged("Lab");
            }
        }

        /// <summary>
        /// Builds a new list on every read, using IdValore alone. Codes that are not in the switch
        /// give an empty list, never null. The order of entries follows the order of the Add calls.
        /// </summary>
        [JsonIgnore]
        public List<int> IdEsamiDaCalcolare
        {
            get
            {
                switch (IdValore)
                {
                    case -633:
                    case -184:
                    case -183:
                        {
                            // For example, -183 or -184 gives [-1347, -1838], while -633 gives
                            // [-1347] only.
                            List<int> idEsamiDaCalcolare = new List<int>() { -1347 };

                            if (IdValore == -183 || IdValore == -184)
                                idEsamiDaCalcolare.Add(-1838);

                            return idEsamiDaCalcolare;
                        }

                    case -2017:
                    case -2016:
                    case -1268:
                        {
                            // -2017 gives [-3020], -2016 gives [-3020, -1838], and -1268 gives
                            // [-3020, -1838, -184].
                            List<int> idEsamiDaCalcolare = new List<int>() { -3020 };

                            if (IdValore == -2016)
                                idEsamiDaCalcolare.Add(-1838);

                            if (IdValore == -1268)
                            {
                                idEsamiDaCalcolare.Add(-1838);
                                idEsamiDaCalcolare.Add(-184);
                            }

                            return idEsamiDaCalcolare;
                        }

                    case -1265:
                    case -392:
                    case -317:
                        {
                            // -1265 gives [-317, -1357], while -392 and -317 give [-1357].
                            List<int> idEsamiDaCalcolare = new List<int>();

                            if (IdValore == -1265)
                                idEsamiDaCalcolare.Add(-317);

                            idEsamiDaCalcolare.Add(-1357);
                            return idEsamiDaCalcolare;
                        }

                    case -1261:
                    case -207:
                        return new List<int>() { -579 };

                    // -1651 and -231 map to each other.
                    case -1651:
                        return new List<int>() { -231 };

                    case -231:
                        return new List<int>() { -1651 };

                    case -3005:
                    case -1271:
                    case -204:
                        {
                            // -1271 gives [-1820] only. -3005 gives [-808, -1531, -1532]. -204
                            // adds -1820 and -1369 after those three, so it gives five codes.
                            List<int> idEsamiDaCalcolare = new List<int>();

                            if (IdValore != -1271)
                            {
                                idEsamiDaCalcolare.Add(-808);
                                idEsamiDaCalcolare.Add(-1531);
                                idEsamiDaCalcolare.Add(-1532);
                            }
                            else
                                idEsamiDaCalcolare.Add(-1820);

                            if (IdValore == -204)
                            {
                                idEsamiDaCalcolare.Add(-1820);
                                idEsamiDaCalcolare.Add(-1369);
                            }

                            return idEsamiDaCalcolare;
                        }

                    case -673:
                        return new List<int>() { -808, -928, -1532, -1279, -1286, -1277 };

                    case -674:
                        return new List<int>() { -928, -1278, -1279, -1280, -1281, -1282, -1283, -1286 };

                    case -920:
                        return new List<int>() { -1369 };

                    case -1346:
                    case -1345:
                    case -766:
                    case -700:
                        {
                            // -700 gives [-1025, -1369], and the other three cases give [-1025].
                            List<int> idEsamiDaCalcolare = new List<int>() { -1025 };

                            if (IdValore == -700)
                                idEsamiDaCalcolare.Add(-1369);

                            return idEsamiDaCalcolare;
                        }

                    case -1288:
                    case -1287:
                    case -1286:
                    case -1284:
                        return new List<int>() { -1285 };
                }

                // This is the result for any IdValore not listed above, including 0.
                return new List<int>();
            }
        }

        /// <summary>
        /// Returns null when Valore is missing. RangeMin is tested first, so a value that is below
        /// a minimum set above the maximum gives SottoMin. A missing bound, or a RangeMax of
        /// exactly 0, sets no limit on that side. For example, Valore 5 with RangeMin 1 and
        /// RangeMax 0 gives InRange.
        /// </summary>
        [JsonIgnore]
        public StatoEsameInRange? Stato
        {
            get
            {
                if (!Valore.HasValue)
                    return null;

                if (RangeMin.HasValue && Valore < RangeMin)
                    return StatoEsameInRange.SottoMin;

                if (RangeMax.HasValue && RangeMax != 0 && Valore > RangeMax)
                    return StatoEsameInRange.SopraMax;

                return StatoEsameInRange.InRange;
            }
        }

        /// <summary>
        /// Gives the same kind of answer as Stato, as -1, 1 or 0, but uses lifted comparisons. A
        /// null bound makes its comparison false and so counts as in range. RangeMax 0 is a real
        /// limit here, so Valore 5 with RangeMax 0 gives 1, while Stato gives InRange.
        /// </summary>
        [JsonIgnore]
        public int? StatoDashboard
        {
            get
            {
                if (!Valore.HasValue)
                    return null;

                if (Valore < RangeMin)
                    return -1;

                if (Valore > RangeMax)
                    return 1;

                return 0;
            }
        }

        /// <summary>
        /// True only when IdValore is one of these eleven codes. The list is rebuilt on every read.
        /// </summary>
        [JsonIgnore]
        public bool TerapiaImpostabile
        {
            get
            {
                return new List<int>() { -1651, -231, -686, -685, -204, -808, -1347, -185, -3020, -1267, -3005 }.Contains(IdValore);
            }
        }

        #endregion

        /// <summary>
        /// The values Stato returns. InRange is 0, the value a default enum instance holds.
        /// </summary>
        public enum StatoEsameInRange
        {
            InRange = 0,
            SopraMax = 1,
            SottoMin = 2
        }
    }
}
