/*
 * Holds one percorso record with start, end and last-visit dates, four month intervals and a
 * nullable Stato, and derives follow-up state from them. Plain setters store a value and call
 * OnPropertyChanged; the Stato setter also raises notices for Patologico, Intervallo,
 * DataPrevista, Warning and WarningColor. Patologico classifies Stato, Intervallo picks one of the
 * four intervals from it and from the dates, DataPrevista adds that many months to
 * DataUltimaVisita, and WarningColor grades the result. Warning picks its interval on its own and
 * compares against DateTime.Now, while WarningColor compares against DateTime.Today.
 */
using System;
using SymeNix.Core.BaseClasses;
using Newtonsoft.Json;

namespace SymeNix.SharedEntities.OSDI
{
    public class Percorso : BaseModel
    {
        #region Fields

        private string m_DescrPercorso;
        private int m_IdPercorso;
        private int m_IdAna;
        private DateTime m_DataInizio;
        private DateTime? m_DataFine;
        private DateTime? m_DataUltimaVisita;
        private bool m_Eliminato;
        private int m_Flags;
        private int? m_IdPercorsoParent;
        private string m_Note;
        private short m_IntervalloN;
        private short m_IntervalloP;
        private short m_IntervalloNV;
        private short m_IntervalloPV;
        private bool? m_Permanente;
        private short? m_Stato;

        #endregion

        #region Properties

        public string DescrPercorso
        {
            get { return m_DescrPercorso; }
            set
            {
                m_DescrPercorso = value;
                OnPropertyChanged("DescrPercorso");
            }
        }

        public int IdPercorso
        {
            get { return m_IdPercorso; }
            set
            {
                m_IdPercorso = value;
                OnPropertyChanged("IdPercorso");
            }
        }

        public int IdAna
        {
            get { return m_IdAna; }
            set
            {
                m_IdAna = value;
                OnPropertyChanged("IdAna");
            }
        }

        public DateTime DataInizio
        {
            get { return m_DataInizio; }
            set
            {
                m_DataInizio = value;
                OnPropertyChanged("DataInizio");
            }
        }

        public DateTime? DataFine
        {
            get { return m_DataFine; }
            set
            {
                m_DataFine = value;
                OnPropertyChanged("DataFine");
            }
        }

        public DateTime? DataUltimaVisita
        {
            get { return m_DataUltimaVisita; }
            set
            {
                m_DataUltimaVisita = value;
                OnPropertyChanged("DataUltimaVisita");
            }
        }

        public bool Eliminato
        {
            get { return m_Eliminato; }
            set
            {
                m_Eliminato = value;
                OnPropertyChanged("Eliminato");
            }
        }

        public int Flags
        {
            get { return m_Flags; }
            set
            {
                m_Flags = value;
                OnPropertyChanged("Flags");
            }
        }

        public int? IdPercorsoParent
        {
            get { return m_IdPercorsoParent; }
            set
            {
                m_IdPercorsoParent = value;
                OnPropertyChanged("IdPercorsoParent");
            }
        }

        public string Note
        {
            get { return m_Note; }
            set
            {
                m_Note = value;
                OnPropertyChanged("Note");
            }
        }

        public short IntervalloN
        {
            get { return m_IntervalloN; }
            set
            {
                m_IntervalloN = value;
                OnPropertyChanged("IntervalloN");
            }
        }

        public short IntervalloP
        {
            get { return m_IntervalloP; }
            set
            {
                m_IntervalloP = value;
                OnPropertyChanged("IntervalloP");
            }
        }

        public short IntervalloNV
        {
            get { return m_IntervalloNV; }
            set
            {
                m_IntervalloNV = value;
                OnPropertyChanged("IntervalloNV");
            }
        }

        public short IntervalloPV
        {
            get { return m_IntervalloPV; }
            set
            {
                m_IntervalloPV = value;
                OnPropertyChanged("IntervalloPV");
            }
        }

        public bool? Permanente
        {
            get { return m_Permanente; }
            set
            {
                m_Permanente = value;
                OnPropertyChanged("Permanente");
            }
        }

        [JsonIgnore]
        public bool Warning
        {
            get
            {
                // A -1 in either IntervalloP or IntervalloN turns the warning off before any date
                // is looked at; the V intervals get no such check.
                if (IntervalloP == -1 || IntervalloN == -1)
                {
                    return false;
                }

                DateTime? compareDate = null;
                short intervallo = IntervalloN;
                short intervalloP = IntervalloP;


                // With no DataFine, or with a last visit after it, the V intervals are compared
                // against DataUltimaVisita. Otherwise the base intervals are compared against
                // DataFine. A null DataUltimaVisita makes the lifted > false, so that case takes
                // the else branch.
                if (DataFine == null || DataUltimaVisita > DataFine)
                {
                    intervallo = IntervalloNV;
                    intervalloP = IntervalloPV;
                    compareDate = DataUltimaVisita;
                }
                else
                {
                    compareDate = DataFine;
                }

                // A pathological Stato (-2, -1 or 1, as in Patologico) uses the pathological
                // interval; any other Stato uses the normal one.
                if (Stato != null)
                {
                    if (Stato != -2 && Stato != -1 && Stato != 1)
                        return compareDate < DateTime.Now.AddMonths((-intervallo));

                    // Here Stato is -2, -1 or 1. Example: with intervalloP 3 and compareDate four
                    // months ago, compareDate is earlier than now minus three months, so the
                    // result is true. If compareDate is null, the lifted < is false and so is the
                    // result.
                    return compareDate < DateTime.Now.AddMonths((-intervalloP));
                }

                // Without a Stato, a null date and default(DateTime) both give false, and only the
                // normal interval is used.
                if (compareDate != default(DateTime) && compareDate != null)
                    return compareDate < DateTime.Now.AddMonths((-intervallo));

                return false;
            }
        }

        /// <summary>
        /// Not serialized; nothing in this class reads or sets it.
        /// </summary>
        [JsonIgnore]
        public int SortPosition { get; set; }

        [JsonIgnore]
        public bool IsEmpty
        {
            // WarningColor returns 2 in this same state whenever a positive Intervallo exists.
            get { return DataUltimaVisita == null; }
        }

        [JsonIgnore]
        public short Followup
        {
            // Only Permanente == true selects IntervalloP; false and null both give IntervalloN.
            // Unlike Intervallo, it ignores Stato, the dates and the V intervals.
            get { return Permanente == true ? IntervalloP : IntervalloN; }
        }

        /// <summary>
        /// Setting Stato also notifies every property derived from it so bound views refresh them
        /// together.
        /// </summary>
        public short? Stato
        {
            get { return m_Stato; }
            set
            {
                m_Stato = value;
                OnPropertyChanged("Stato");
                OnPropertyChanged("Patologico");
                OnPropertyChanged("Intervallo");
                OnPropertyChanged("DataPrevista");
                OnPropertyChanged("Warning");
                OnPropertyChanged("WarningColor");
            }
        }

        public bool? Patologico
        {
            get
            {
                // A null Stato gives null rather than false, so a test like Patologico == true
                // treats an unknown Stato as not pathological, as Intervallo does. Stato 1 gives
                // true; Stato 0 or 2 gives false.
                if (Stato == null)
                    return null;

                return Stato == -2 || Stato == -1 || Stato == 1;
            }
        }

        public short? Intervallo
        {
            get
            {
                // Starts from IntervalloP only when Patologico is true; a null or non-pathological
                // Stato starts from IntervalloN.
                short intervallo = Patologico == true ? IntervalloP : IntervalloN;

                // Same date rule as Warning: with no DataFine, or a last visit after it, the V
                // interval of the same kind replaces the base one.
                if (DataFine == null || DataUltimaVisita > DataFine)
                    intervallo = Patologico == true ? IntervalloPV : IntervalloNV;

                // Zero or negative becomes null, which makes DataPrevista null and WarningColor 0.
                // Example: Stato -1, no DataFine and IntervalloPV 4 give 4; IntervalloPV 0 gives
                // null.
                return intervallo > 0 ? intervallo : (short?)null;
            }
        }

        public DateTime? DataPrevista
        {
            // AddMonths clamps to the end of the target month, so a last visit on the 31st plus an
            // Intervallo of 1 lands on the last day of a shorter next month.
            get { return (Intervallo == null || DataUltimaVisita == null) ? null : (DateTime?)DataUltimaVisita.Value.AddMonths((int)Intervallo.Value); }
        }

        /// <summary>
        /// Returns 0 when there is no positive interval, 2 when there is one but no last visit, 3
        /// when the expected date is before today, and 1 otherwise. The checks run in this order,
        /// so a missing interval takes precedence over a missing visit.
        /// </summary>
        public int WarningColor
        {
            get
            {
                if (Intervallo == null)
                    return 0;
                if (DataUltimaVisita == null)
                    return 2;

                // DataPrevista cannot be null here, because both of its inputs were checked above.
                // An expected date equal to today still gives 1, since only a strictly earlier
                // date counts.
                if (DataPrevista != null && DataPrevista.Value < DateTime.Today)
                    return 3;
                else
                    return 1;
            }
        }

        #endregion
    }
}
