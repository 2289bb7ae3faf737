/*
 * Holds the settings of one exam value as a bindable model. Each property with a backing field
 * stores the value and then raises OnPropertyChanged, inherited from BaseModel, with its own name.
 * A few getters derive what they return instead of handing back the stored field: DescrCompleta
 * joins Descrizione and UM, Formato falls back to a default pattern, and ValMax hides a
 * zero-to-zero range. The constructor sets starting values, while the Esami collection sits
 * outside the notification scheme.
 */
using SymeNix.Core.BaseClasses;
using System.Collections.ObjectModel;

namespace SymeNix.SharedEntities.Esami
{
    public class EsameImpostazione : BaseModel
    {
        #region Costructor

        /// <summary>
        /// The chained assignments give Descrizione and UM empty strings, so DescrCompleta starts
        /// as an empty string rather than null. ValMax, ValMin and IdPrest start null, and
        /// Calcolato and IsReminderAmd start false. Each assignment runs through its setter, so
        /// each raises a notification during construction. Fields not set here, such as
        /// DescrOrigine and CodiceAMD, stay null; Formato still reads as its default.
        /// </summary>
        public EsameImpostazione()
        {
            Descrizione =
            UM = string.Empty;
            ValMax =
            ValMin =
            IdPrest = default(int?);
            Calcolato =
            IsReminderAmd = default(bool);
        }
        #endregion Costructor

        #region Properties

        private int m_IdValore;
        public int IdValore
        {
            get { return m_IdValore; }
            // The name is passed as a literal, so it must match the property name exactly or bound
            // views will not refresh; the same holds for every setter below.
            set { m_IdValore = value; OnPropertyChanged("IdValore"); }
        }

        private string m_Descrizione;
        public string Descrizione
        {
            get { return m_Descrizione; }
            set { m_Descrizione = value; OnPropertyChanged("Descrizione"); }
        }

        /// <summary>
        /// Read-only and notified by neither Descrizione nor UM, so a bound view will not refresh
        /// when either changes. Example: "Glucose" and "mg/dl" give "Glucose [mg/dl]"; a null or
        /// empty UM gives Descrizione alone.
        /// </summary>
        public string DescrCompleta
        {
            get
            {
                return string.IsNullOrEmpty(UM) ? Descrizione : string.Format("{0} [{1}]", Descrizione, UM);
            }
        }

        private string m_DescrOrigine;
        public string DescrOrigine
        {
            get { return m_DescrOrigine; }
            set { m_DescrOrigine = value; OnPropertyChanged("DescrOrigine"); }
        }


        private string m_UM;
        public string UM
        {
            get { return m_UM; }
            set { m_UM = value; OnPropertyChanged("UM"); }
        }

        private string m_Formato;
        public string Formato
        {
            // A null Formato reads as "###0.00", so a reader never gets null even when none is
            // stored.
            get { return m_Formato ?? "###0.00"; }
            set { m_Formato = value; OnPropertyChanged("Formato"); }
        }

        private double? m_ValMax;
        public double? ValMax
        {
            // A range of 0 to 0 reads as no maximum; ValMin has no such rule and keeps 0.
            get { return (m_ValMax == 0 && m_ValMin == 0) ? null : m_ValMax; }
            // Stores the raw value. For example, set ValMax and ValMin to 0 and ValMax reads null.
            // Setting ValMin to 5 afterwards makes ValMax read 0 again, yet only "ValMin" is
            // raised.
            set { m_ValMax = value; OnPropertyChanged("ValMax"); }
        }

        private double? m_ValMin;
        public double? ValMin
        {
            get { return m_ValMin; }
            // Changing ValMin can change what ValMax returns, but this setter notifies only
            // ValMin.
            set { m_ValMin = value; OnPropertyChanged("ValMin"); }
        }

        private int? m_IdPrest;
        public int? IdPrest
        {
            get { return m_IdPrest; }
            set { m_IdPrest = value; OnPropertyChanged("IdPrest"); }
        }

        private bool m_Calcolato;
        public bool Calcolato
        {
            get { return m_Calcolato; }
            set { m_Calcolato = value; OnPropertyChanged("Calcolato"); }
        }

        private string m_CodiceAMD;
        public string CodiceAMD
        {
            get { return m_CodiceAMD; }
            set
            {
                m_CodiceAMD = value;
                OnPropertyChanged("CodiceAMD");
            }
        }

        private string m_CodiceTariffa;
        public string CodiceTariffa
        {
            get { return m_CodiceTariffa; }
            set { m_CodiceTariffa = value; OnPropertyChanged("CodiceTariffa"); }
        }

        private double? m_RangeMax;
        /// <summary>
        /// Nothing relates RangeMin to RangeMax or to ValMin and ValMax. Any of them may be null,
        /// and no order between minimum and maximum is checked.
        /// </summary>
        public double? RangeMax
        {
            get { return m_RangeMax; }
            set { m_RangeMax = value; OnPropertyChanged("RangeMax"); }
        }

        private double? m_RangeMin;
        public double? RangeMin
        {
            get { return m_RangeMin; }
            set { m_RangeMin = value; OnPropertyChanged("RangeMin"); }
        }

        private short? m_Posizione;
        public short? Posizione
        {
            get { return m_Posizione; }
            set { m_Posizione = value; OnPropertyChanged("Posizione"); }
        }

        private bool m_IsReminderAmd;
        public bool IsReminderAmd
        {
            get
            {
                return m_IsReminderAmd;
            }
            set
            {
                m_IsReminderAmd = value;
                OnPropertyChanged("IsReminderAmd");
            }
        }

        private int? m_IdSottoGruppo;
        /// <summary>
        /// IdSottoGruppo and SottoGruppo are assigned independently, so nothing keeps the id and
        /// the name in step.
        /// </summary>
        public int? IdSottoGruppo
        {
            get
            {
                return m_IdSottoGruppo;
            }
            set
            {
                m_IdSottoGruppo = value;
                OnPropertyChanged("IdSottoGruppo");
            }
        }

        private string m_SottoGruppo;
        public string SottoGruppo
        {
            get
            {
                return m_SottoGruppo;
            }
            set
            {
                m_SottoGruppo = value;
                OnPropertyChanged("SottoGruppo");
            }
        }


        /// <summary>
        /// Plain auto-property with no change notification and no initial value, so it is null
        /// until assigned.
        /// </summary>
        public ObservableCollection<Esame> Esami
        {
            get;
            set;
        }

        private double? m_Prezzo;
        /// <summary>
        /// Like the other numeric properties, it is nullable and is neither checked nor rounded on
        /// assignment.
        /// </summary>
        public double? Prezzo
        {
            get { return m_Prezzo; }
            set { m_Prezzo = value; OnPropertyChanged("Prezzo"); }
        }

        #endregion Properties
    }
}
