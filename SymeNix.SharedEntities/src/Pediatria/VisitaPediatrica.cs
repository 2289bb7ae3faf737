/*
 * Models pediatric visit measurements and derives BMI and growth velocity from them. ValoriVisita
 * holds one measurement set (date, ages, height, weight, head circumference) and computes BMI on
 * read. VisitaPediatrica holds the current visit plus EsamiPrecedenti, a list of ValoriVisita from
 * earlier visits. Its VelocitaCrescita compares the current height and Data with the latest
 * earlier visit falling four to twelve months before, giving a yearly height gain. Because BMI and
 * VelocitaCrescita have no backing fields, the setters of the values they read also raise change
 * notifications for them.
 */
using SymeNix.Core.BaseClasses;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SymeNix.SharedEntities.Pediatria
{
    /// <summary>
    /// Visita generalizzata, viene utilizzata sia per rappresentare il paziente attuale, sia i precedenti, e non compare come entità di visita
    /// (la visita sarà rappresentata da eventi Perinatologia).
    /// Serve a poter avere sempre disponibile un oggetto rappresentativo di una generica visita.
    /// </summary>
    public class ValoriVisita : BaseModel
    {
        private DateTime m_DataVisita;
        /// <summary>
        /// Ages are stored as given; nothing in this class derives them from DataVisita.
        /// </summary>
        private double m_EtaSettimane, m_EtaMesi;
        /// <summary>
        /// Null means no measurement. BMI returns null when either height or weight is null.
        /// </summary>
        private Nullable<double> m_Altezza, m_Peso, m_CirconfTesta, m_VelocitaCrescita;

        public DateTime DataVisita
        {
            get
            {
                return this.m_DataVisita;
            }
            set
            {
                this.m_DataVisita = value;
                OnPropertyChanged("DataVisita");
            }
        }
        public double EtaSettimane
        {
            get
            {
                return this.m_EtaSettimane;
            }
            set
            {
                this.m_EtaSettimane = value;
                OnPropertyChanged("EtaSettimane");
            }
        }
        public double EtaMesi
        {
            get
            {
                return this.m_EtaMesi;
            }
            set
            {
                this.m_EtaMesi = value;
                OnPropertyChanged("EtaMesi");
            }
        }

        public Nullable<double> Altezza
        {
            get
            {
                return this.m_Altezza;
            }
            set
            {
                this.m_Altezza = value;
                OnPropertyChanged("Altezza");
                // BMI has no backing field, so listeners are told to re-read it whenever height
                // changes. Peso's setter does the same.
                OnPropertyChanged("BMI");
            }
        }
        public Nullable<double> Peso
        {
            get
            {
                return this.m_Peso;
            }
            set
            {
                this.m_Peso = value;
                OnPropertyChanged("Peso");
                OnPropertyChanged("BMI");
            }
        }
        public Nullable<double> CirconfTesta
        {
            get
            {
                return this.m_CirconfTesta;
            }
            set
            {
                this.m_CirconfTesta = value;
                OnPropertyChanged("CirconfTesta");
            }
        }
        public Nullable<double> BMI
        {
            get
            {
                // Height is divided by 100, converting centimetres to metres before squaring. For
                // example, Peso 20 and Altezza 110 give 20 / 1.1² = 20 / 1.21 ≈ 16.53. An Altezza
                // of 0 passes the null check and gives positive infinity, or NaN when Peso is also
                // 0.
                if (Altezza == null || Peso == null)
                    return null;
                else
                    return Peso / Math.Pow(((double)Altezza / 100), 2);
            }
        }
        /// <summary>
        /// Unlike the VisitaPediatrica property of the same name, this value is stored as set and
        /// not computed here.
        /// </summary>
        public Nullable<double> VelocitaCrescita
        {
            get
            {
                return this.m_VelocitaCrescita;
            }
            set
            {
                this.m_VelocitaCrescita = value;
                OnPropertyChanged("VelocitaCrescita");
            }
        }
    }
    public class VisitaPediatrica : BaseModel
    {
        /// <summary>
        /// EsamiPrecedenti starts as an empty list, so VelocitaCrescita can filter it without a
        /// null check. GB and PH start at -1 rather than null.
        /// </summary>
        public VisitaPediatrica()
        {
            EsamiPrecedenti = new List<ValoriVisita>();
            GB = -1;
            PH = -1;
        }
        private int  m_IdAna;
        private DateTime m_Data;
        private Nullable<int> m_TipoPesoCalc, m_PesoCalc, m_EquFab, m_GB, m_PH, m_VT_Sx, m_VT_Dx, m_IdLab;
        private string m_Nota;
        private Nullable<double> m_Altezza, m_Peso, m_CirconfTesta;
        private enumTabCTesta m_TabCTesta;
        private enumTabPi m_TabPi;
        private enumTabBMI m_TabBMI;
        private List<ValoriVisita> m_EsamiPrecedenti;
        private Nullable<int> m_IdEvento;

        public int IdAna
        {
            get
            {
                return this.m_IdAna;
            }
            set
            {
                this.m_IdAna = value;
                OnPropertyChanged("IdAna");
            }
        }
        public DateTime Data
        {
            get
            {
                return this.m_Data;
            }
            set
            {
                this.m_Data = value;
                OnPropertyChanged("Data");
                // VelocitaCrescita is measured from Data, so it is notified here too.
                OnPropertyChanged("VelocitaCrescita");
            }
        }
        public Nullable<int> TipoPesoCalc
        {
            get
            {
                return this.m_TipoPesoCalc;
            }
            set
            {
                this.m_TipoPesoCalc = value;
                OnPropertyChanged("TipoPesoCalc");
            }
        }
        public Nullable<int> PesoCalc
        {
            get
            {
                return this.m_PesoCalc;
            }
            set
            {
                this.m_PesoCalc = value;
                OnPropertyChanged("PesoCalc");
            }
        }
        public enumTabCTesta TabCTesta
        {
            get
            {
                return this.m_TabCTesta;
            }
            set
            {
                this.m_TabCTesta = value;
                OnPropertyChanged("TabCTesta");
            }
        }
        public enumTabPi TabPi
        {
            get
            {
                return this.m_TabPi;
            }
            set
            {
                this.m_TabPi = value;
                OnPropertyChanged("TabPi");
            }
        }
        public enumTabBMI TabBMI
        {
            get
            {
                return this.m_TabBMI;
            }
            set
            {
                this.m_TabBMI = value;
                OnPropertyChanged("TabBMI");
            }
        }
        public Nullable<int> EquFab
        {
            get
            {
                return this.m_EquFab;
            }
            set
            {
                this.m_EquFab = value;
                OnPropertyChanged("EquFab");
            }
        }
        public Nullable<int> GB
        {
            get
            {
                return this.m_GB;
            }
            set
            {
                this.m_GB = value;
                OnPropertyChanged("GB");
            }
        }
        public Nullable<int> PH
        {
            get
            {
                return this.m_PH;
            }
            set
            {
                this.m_PH = value;
                OnPropertyChanged("PH");
            }
        }
        public Nullable<int> VT_Sx
        {
            get
            {
                return this.m_VT_Sx;
            }
            set
            {
                this.m_VT_Sx = value;
                OnPropertyChanged("VT_Sx");
            }
        }
        public Nullable<int> VT_Dx
        {
            get
            {
                return this.m_VT_Dx;
            }
            set
            {
                this.m_VT_Dx = value;
                OnPropertyChanged("VT_Dx");
            }
        }
        public string Nota
        {
            get
            {
                return this.m_Nota;
            }
            set
            {
                this.m_Nota = value;
                OnPropertyChanged("Nota");
            }
        }
        public Nullable<int> IdLab
        {
            get
            {
                return this.m_IdLab;
            }
            set
            {
                this.m_IdLab = value;
                OnPropertyChanged("IdLab");
            }
        }
        public Nullable<double> Altezza
        {
            get
            {
                return this.m_Altezza;
            }
            set
            {
                this.m_Altezza = value;
                OnPropertyChanged("Altezza");
                OnPropertyChanged("BMI");
                // Height feeds both BMI and VelocitaCrescita, so both computed properties are
                // notified. Peso notifies only BMI, because velocity ignores weight.
                OnPropertyChanged("VelocitaCrescita");
            }
        }
        public Nullable<double> Peso
        {
            get
            {
                return this.m_Peso;
            }
            set
            {
                this.m_Peso = value;
                OnPropertyChanged("Peso");
                OnPropertyChanged("BMI");
            }
        }
        public Nullable<double> CirconfTesta
        {
            get
            {
                return this.m_CirconfTesta;
            }
            set
            {
                this.m_CirconfTesta = value;
                OnPropertyChanged("CirconfTesta");
            }
        }
        public List<ValoriVisita> EsamiPrecedenti
        {
            get
            {
                return this.m_EsamiPrecedenti;
            }
            set
            {
                this.m_EsamiPrecedenti = value;
                OnPropertyChanged("EsamiPrecedenti");
                // Only assigning a new list notifies VelocitaCrescita; adding, removing or editing
                // entries in the existing list raises nothing here. If the list is set to null,
                // VelocitaCrescita throws whenever Altezza has a value.
                OnPropertyChanged("VelocitaCrescita");
            }
        }
        public Nullable<double> BMI
        {
            get
            {
                // This is the same computation as ValoriVisita.BMI, reading this visit's own
                // Altezza and Peso.
                if (Altezza == null || Peso == null)
                    return null;
                else
                    return Peso / Math.Pow(((double)Altezza / 100), 2);
            }
        }
        public Nullable<int> IdEvento
        {
            get
            {
                return this.m_IdEvento;
            }
            set
            {
                this.m_IdEvento = value;
                OnPropertyChanged("IdEvento");
            }
        }

        public Nullable<double> VelocitaCrescita
        {
            get
            {
                ValoriVisita visitaPrecedente;
                // Without a current height there is no velocity, and the earlier visits are not
                // examined.
                if (Altezza == null)
                    return null;
                // The window is inclusive: earlier visits that have a height and are dated from
                // one year up to four months before Data. Ordering by date and taking the last
                // element picks the most recent visit in the window, so visits closer than four
                // months are ignored. An empty result yields null below.
                visitaPrecedente= EsamiPrecedenti.Where(x => x.Altezza != null && x.DataVisita <= Data.AddMonths(-4) && x.DataVisita >= Data.AddYears(-1))
                                                .OrderBy(x => x.DataVisita).LastOrDefault();
                //COMPUTAZIONE VELOCITA' CRESCITA
                if (visitaPrecedente != null)
                {
                    // A previous height of 15 or less gives null; the code does not fall back to
                    // another visit in the window.
                    if (visitaPrecedente.Altezza > 15)
                    {
                        // Days between visits. For example, a current height of 100 and a previous
                        // height of 94 measured 182 days earlier give (100 - 94) / 182 * 365 ≈
                        // 12.03 height units per year.
                        TimeSpan datediff = this.Data.Subtract(visitaPrecedente.DataVisita);
                        // The chosen visit is at least four months before Data, so this difference
                        // is positive whenever a visit was found.
                        if (datediff.TotalDays > 0)
                            return (Altezza - visitaPrecedente.Altezza) / (datediff.TotalDays) * 365;
                    }
                }
                return null;
            }
        }
    }
}
