/*
 * Holds one pediatric growth-chart table: axis units, value ranges, grid steps and a list of
 * DPPercentili rows, each with an X-axis value and optional L, S, M, percentile and BMI-threshold
 * columns. Once Percentili is loaded, CaricaCurve turns every column that has any non-zero value
 * into a point array keyed by the Curve enum, then builds one cSplines object per array; Curve and
 * Splines stay null until it runs or they are assigned. checkRangeX and checkRangeM compare a
 * value with the first and last rows, so their answers only make sense when Percentili is
 * non-empty and sorted by the compared column. Every setter raises OnPropertyChanged with its
 * property name. SubTabellaPediatria reuses the whole table shape and adds only a sub-table id.
 */
using SymeNix.Core.BaseClasses;
using SymeNix.Core.DataSource;
using SymeNix.Core.Exceptions;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SymeNix.SharedEntities.Pediatria
{
    /// <summary>
    /// Apart from CaricaCurve, every property is a plain stored value. CaricaCurve reads only
    /// Percentili, so the range, increment and division properties have no effect on the curves it
    /// builds.
    /// </summary>
    public class TabellaPediatria : BaseModel
    {
        private enumIdTipoTabella m_IdTipoTabella;
        private string m_Descrizione;
        private enumTipoTab m_TipoTab;
        private string m_Sesso;
        private string m_UMAsseX;
        private string m_UMAsseY;
        private int m_x_UmDatiSuUmScala;
        private int m_y_UmDatiSuUmScala;
        private int m_NumDecimali_X;
        private double m_MinValX;
        private double m_MaxValX;
        private double m_MinValY;
        private double m_MaxValY;
        private double m_IncrementoOriz;
        private double m_IncrementoVert;
        private int m_NumColDivX;
        private int m_NumColDivY;
        /// <summary>
        /// Nested sub-tables. Because SubTabellaPediatria derives from this class, each sub-table
        /// also has its own SubTabelle, Percentili and curve dictionaries.
        /// </summary>
        private List<SubTabellaPediatria> m_SubTabelle;
        /// <summary>
        /// Rows in chart order. CaricaCurve writes row n into index n of every point array, and the
        /// range checks read only the first and last entries.
        /// </summary>
        private List<DPPercentili> m_Percentili;
        /// <summary>
        /// Set only by CaricaCurve or the setter. Each Curve key maps to a PointD array of length
        /// Percentili.Count, with X taken from ValAsseX and Y from that key's column.
        /// </summary>
        private Dictionary<Curve, PointD[]> m_Curve;
        [JsonIgnore]//Variabile temporanea che viene esclusa dal passaggio su DB
        private Dictionary<Curve, cSplines> m_Splines;

        public enumIdTipoTabella IdTipoTabella
        {
            get
            {
                return this.m_IdTipoTabella;
            }
            set
            {
                this.m_IdTipoTabella = value;
                OnPropertyChanged("IdTipoTabella");
            }
        }
        public string Descrizione
        {
            get
            {
                return this.m_Descrizione;
            }
            set
            {
                this.m_Descrizione = value;
                OnPropertyChanged("Descrizione");
            }
        }
        public enumTipoTab TipoTab
        {
            get
            {
                return this.m_TipoTab;
            }
            set
            {
                this.m_TipoTab = value;
                OnPropertyChanged("TipoTab");
            }
        }
        public string Sesso
        {
            get
            {
                return this.m_Sesso;
            }
            set
            {
                this.m_Sesso = value;
                OnPropertyChanged("Sesso");
            }
        }
        public string UMAsseX
        {
            get
            {
                return this.m_UMAsseX;
            }
            set
            {
                this.m_UMAsseX = value;
                OnPropertyChanged("UMAsseX");
            }
        }
        public string UMAsseY
        {
            get
            {
                return this.m_UMAsseY;
            }
            set
            {
                this.m_UMAsseY = value;
                OnPropertyChanged("UMAsseY");
            }
        }
        public int x_UmDatiSuUmScala
        {
            get
            {
                return this.m_x_UmDatiSuUmScala;
            }
            set
            {
                this.m_x_UmDatiSuUmScala = value;
                OnPropertyChanged("x_UmDatiSuUmScala");
            }
        }
        public int y_UmDatiSuUmScala
        {
            get
            {
                return this.m_y_UmDatiSuUmScala;
            }
            set
            {
                this.m_y_UmDatiSuUmScala = value;
                OnPropertyChanged("y_UmDatiSuUmScala");
            }
        }
        public int NumDecimali_X
        {
            get
            {
                return this.m_NumDecimali_X;
            }
            set
            {
                this.m_NumDecimali_X = value;
                OnPropertyChanged("NumDecimali_X");
            }
        }
        public double MinValX
        {
            get
            {
                return this.m_MinValX;
            }
            set
            {
                this.m_MinValX = value;
                OnPropertyChanged("MinValX");
            }
        }
        public double MaxValX
        {
            get
            {
                return this.m_MaxValX;
            }
            set
            {
                this.m_MaxValX = value;
                OnPropertyChanged("MaxValX");
            }
        }
        public double MinValY
        {
            get
            {
                return this.m_MinValY;
            }
            set
            {
                this.m_MinValY = value;
                OnPropertyChanged("MinValY");
            }
        }
        public double MaxValY
        {
            get
            {
                return this.m_MaxValY;
            }
            set
            {
                this.m_MaxValY = value;
                OnPropertyChanged("MaxValY");
            }
        }
        public double IncrementoOriz
        {
            get
            {
                return this.m_IncrementoOriz;
            }
            set
            {
                this.m_IncrementoOriz = value;
                OnPropertyChanged("IncrementoOriz");
            }
        }
        public double IncrementoVert
        {
            get
            {
                return this.m_IncrementoVert;
            }
            set
            {
                this.m_IncrementoVert = value;
                OnPropertyChanged("IncrementoVert");
            }
        }
        public int NumColDivX
        {
            get
            {
                return this.m_NumColDivX;
            }
            set
            {
                this.m_NumColDivX = value;
                OnPropertyChanged("NumColDivX");
            }
        }
        public int NumColDivY
        {
            get
            {
                return this.m_NumColDivY;
            }
            set
            {
                this.m_NumColDivY = value;
                OnPropertyChanged("NumColDivY");
            }
        }
        public List<SubTabellaPediatria> SubTabelle
        {
            get
            {
                return this.m_SubTabelle;
            }
            set
            {
                this.m_SubTabelle = value;
                OnPropertyChanged("SubTabelle");
            }
        }
        public List<DPPercentili> Percentili
        {
            get
            {
                return this.m_Percentili;
            }
            set
            {
                this.m_Percentili = value;
                OnPropertyChanged("Percentili");
            }
        }
        /// <summary>
        /// Verifica se il valore è compreso fra i valori X della tabella
        /// </summary>
        /// <param name="valore"></param>
        /// <returns></returns>
        public bool checkRangeX(double valore)
        {
            // The bounds are inclusive and come from the first and last rows, not from a min/max
            // scan. With rows at X 0, 1 and 2, the value 2 returns true and 2.01 returns false. An
            // empty Percentili makes First() throw InvalidOperationException, and a null list
            // throws as well.
            if (valore >= this.Percentili.First().ValAsseX && valore <= this.Percentili.Last().ValAsseX)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Verifica se il valore è compreso fra i valori M della tabella
        /// </summary>
        /// <param name="valore"></param>
        /// <returns></returns>
        public bool checkRangeM(double valore)
        {
            // This is the same inclusive first/last test on the nullable M column. If the first or
            // last row has no M value, the lifted comparison with null is false, so every input
            // returns false.
            if (valore >= this.Percentili.First().M && valore <= this.Percentili.Last().M)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Rappresenta l'equazione che interpola tra le curve da visualizzare
        /// </summary>
        public Dictionary<Curve, PointD[]> Curve
        {
            get
            {
                return this.m_Curve;
            }
            set
            {
                this.m_Curve = value;
                OnPropertyChanged("Curve");
            }
        }
        /// <summary>
        /// Splines exist only in memory. After deserialization this property is null until
        /// CaricaCurve runs again, whereas Curve carries no such attribute.
        /// </summary>
        [JsonIgnore]//Variabile temporanea che viene esclusa dal passaggio su DB
        public Dictionary<Curve, cSplines> Splines
        {
            get
            {
                return this.m_Splines;
            }
            set
            {
                this.m_Splines = value;
                OnPropertyChanged("Splines");
            }
        }
        /// <summary>
        /// Call this after Percentili is set, and call it again whenever the rows change, because
        /// the Percentili setter does not touch Curve or Splines.
        /// </summary>
        public void CaricaCurve()
        {
            try
            {
                // Both dictionaries are replaced on every call, so a second run rebuilds
                // everything instead of hitting duplicate keys. Their setters raise change
                // notifications here, before any array is filled.
                this.Curve = new Dictionary<Curve, PointD[]>();
                this.Splines = new Dictionary<Curve, cSplines>();
                // A column gets a curve when at least one row has a non-null, non-zero value. A
                // column that is zero or missing in every row gets no key, so readers must use
                // ContainsKey. A null Percentili throws here and is rewrapped below.
                if (Percentili.Any(x => x.L != null && x.L.Value != 0))
                    this.Curve.Add(SymeNix.SharedEntities.Pediatria.Curve.L, new PointD[Percentili.Count]);
                if (Percentili.Any(x => x.S != null && x.S.Value != 0))
                    this.Curve.Add(SymeNix.SharedEntities.Pediatria.Curve.S, new PointD[Percentili.Count]);
                if (Percentili.Any(x => x.M != null && x.M.Value != 0))
                    this.Curve.Add(SymeNix.SharedEntities.Pediatria.Curve.M, new PointD[Percentili.Count]);
                if (Percentili.Any(x => x.C3 != null && x.C3.Value != 0))
                    this.Curve.Add(SymeNix.SharedEntities.Pediatria.Curve.C3, new PointD[Percentili.Count]);
                if (Percentili.Any(x => x.C5 != null && x.C5.Value != 0))
                    this.Curve.Add(SymeNix.SharedEntities.Pediatria.Curve.C5, new PointD[Percentili.Count]);
                if (Percentili.Any(x => x.C10 != null && x.C10.Value != 0))
                    this.Curve.Add(SymeNix.SharedEntities.Pediatria.Curve.C10, new PointD[Percentili.Count]);
                if (Percentili.Any(x => x.C15 != null && x.C15.Value != 0))
                    this.Curve.Add(SymeNix.SharedEntities.Pediatria.Curve.C15, new PointD[Percentili.Count]);
                if (Percentili.Any(x => x.C25 != null && x.C25.Value != 0))
                    this.Curve.Add(SymeNix.SharedEntities.Pediatria.Curve.C25, new PointD[Percentili.Count]);
                if (Percentili.Any(x => x.C50 != null && x.C50.Value != 0))
                    this.Curve.Add(SymeNix.SharedEntities.Pediatria.Curve.C50, new PointD[Percentili.Count]);
                if (Percentili.Any(x => x.C75 != null && x.C75.Value != 0))
                    this.Curve.Add(SymeNix.SharedEntities.Pediatria.Curve.C75, new PointD[Percentili.Count]);
                if (Percentili.Any(x => x.C85 != null && x.C85.Value != 0))
                    this.Curve.Add(SymeNix.SharedEntities.Pediatria.Curve.C85, new PointD[Percentili.Count]);
                if (Percentili.Any(x => x.C90 != null && x.C90.Value != 0))
                    this.Curve.Add(SymeNix.SharedEntities.Pediatria.Curve.C90, new PointD[Percentili.Count]);
                if (Percentili.Any(x => x.C95 != null && x.C95.Value != 0))
                    this.Curve.Add(SymeNix.SharedEntities.Pediatria.Curve.C95, new PointD[Percentili.Count]);
                if (Percentili.Any(x => x.C97 != null && x.C97.Value != 0))
                    this.Curve.Add(SymeNix.SharedEntities.Pediatria.Curve.C97, new PointD[Percentili.Count]);
                if (Percentili.Any(x => x.BMI16 != null && x.BMI16.Value != 0))
                    this.Curve.Add(SymeNix.SharedEntities.Pediatria.Curve.BMI16, new PointD[Percentili.Count]);
                if (Percentili.Any(x => x.BMI17 != null && x.BMI17.Value != 0))
                    this.Curve.Add(SymeNix.SharedEntities.Pediatria.Curve.BMI17, new PointD[Percentili.Count]);
                if (Percentili.Any(x => x.BMI18_5 != null && x.BMI18_5.Value != 0))
                    this.Curve.Add(SymeNix.SharedEntities.Pediatria.Curve.BMI18_5, new PointD[Percentili.Count]);
                if (Percentili.Any(x => x.BMI25 != null && x.BMI25.Value != 0))
                    this.Curve.Add(SymeNix.SharedEntities.Pediatria.Curve.BMI25, new PointD[Percentili.Count]);
                if (Percentili.Any(x => x.BMI30 != null && x.BMI30.Value != 0))
                    this.Curve.Add(SymeNix.SharedEntities.Pediatria.Curve.BMI30, new PointD[Percentili.Count]);
                if (Percentili.Any(x => x.BMI35 != null && x.BMI35.Value != 0))
                    this.Curve.Add(SymeNix.SharedEntities.Pediatria.Curve.BMI35, new PointD[Percentili.Count]);
                // This row position is captured by the lambda below. It matches the array index
                // because List.ForEach visits rows in list order and i is incremented once per
                // row.
                int i = 0;
                // Once a column has a curve, every row adds a point, including rows whose value is
                // zero. A row whose value is null in a used column makes .Value throw
                // InvalidOperationException, which surfaces as the wrapped ThrownException.
                this.Percentili.ForEach(x => {
                    if (this.Curve.ContainsKey(SymeNix.SharedEntities.Pediatria.Curve.L))
                        this.Curve[SymeNix.SharedEntities.Pediatria.Curve.L][i] = new PointD(x.ValAsseX, x.L.Value);
                    if (this.Curve.ContainsKey(SymeNix.SharedEntities.Pediatria.Curve.S))
                        this.Curve[SymeNix.SharedEntities.Pediatria.Curve.S][i] = new PointD(x.ValAsseX, x.S.Value);
                    if (this.Curve.ContainsKey(SymeNix.SharedEntities.Pediatria.Curve.M))
                        this.Curve[SymeNix.SharedEntities.Pediatria.Curve.M][i] = new PointD(x.ValAsseX, x.M.Value);
                    if (this.Curve.ContainsKey(SymeNix.SharedEntities.Pediatria.Curve.C3))
                        this.Curve[SymeNix.SharedEntities.Pediatria.Curve.C3][i] = new PointD(x.ValAsseX, x.C3.Value);
                    if (this.Curve.ContainsKey(SymeNix.SharedEntities.Pediatria.Curve.C5))
                        this.Curve[SymeNix.SharedEntities.Pediatria.Curve.C5][i] = new PointD(x.ValAsseX, x.C5.Value);
                    if (this.Curve.ContainsKey(SymeNix.SharedEntities.Pediatria.Curve.C10))
                        this.Curve[SymeNix.SharedEntities.Pediatria.Curve.C10][i] = new PointD(x.ValAsseX, x.C10.Value);
                    if (this.Curve.ContainsKey(SymeNix.SharedEntities.Pediatria.Curve.C15))
                        this.Curve[SymeNix.SharedEntities.Pediatria.Curve.C15][i] = new PointD(x.ValAsseX, x.C15.Value);
                    if (this.Curve.ContainsKey(SymeNix.SharedEntities.Pediatria.Curve.C25))
                        this.Curve[SymeNix.SharedEntities.Pediatria.Curve.C25][i] = new PointD(x.ValAsseX, x.C25.Value);
                    if (this.Curve.ContainsKey(SymeNix.SharedEntities.Pediatria.Curve.C50))
                        this.Curve[SymeNix.SharedEntities.Pediatria.Curve.C50][i] = new PointD(x.ValAsseX, x.C50.Value);
                    if (this.Curve.ContainsKey(SymeNix.SharedEntities.Pediatria.Curve.C75))
                        this.Curve[SymeNix.SharedEntities.Pediatria.Curve.C75][i] = new PointD(x.ValAsseX, x.C75.Value);
                    if (this.Curve.ContainsKey(SymeNix.SharedEntities.Pediatria.Curve.C85))
                        this.Curve[SymeNix.SharedEntities.Pediatria.Curve.C85][i] = new PointD(x.ValAsseX, x.C85.Value);
                    if (this.Curve.ContainsKey(SymeNix.SharedEntities.Pediatria.Curve.C90))
                        this.Curve[SymeNix.SharedEntities.Pediatria.Curve.C90][i] = new PointD(x.ValAsseX, x.C90.Value);
                    if (this.Curve.ContainsKey(SymeNix.SharedEntities.Pediatria.Curve.C95))
                        this.Curve[SymeNix.SharedEntities.Pediatria.Curve.C95][i] = new PointD(x.ValAsseX, x.C95.Value);
                    if (this.Curve.ContainsKey(SymeNix.SharedEntities.Pediatria.Curve.C97))
                        this.Curve[SymeNix.SharedEntities.Pediatria.Curve.C97][i] = new PointD(x.ValAsseX, x.C97.Value);
                    if (this.Curve.ContainsKey(SymeNix.SharedEntities.Pediatria.Curve.BMI16))
                        this.Curve[SymeNix.SharedEntities.Pediatria.Curve.BMI16][i] = new PointD(x.ValAsseX, x.BMI16.Value);
                    if (this.Curve.ContainsKey(SymeNix.SharedEntities.Pediatria.Curve.BMI17))
                        this.Curve[SymeNix.SharedEntities.Pediatria.Curve.BMI17][i] = new PointD(x.ValAsseX, x.BMI17.Value);
                    if (this.Curve.ContainsKey(SymeNix.SharedEntities.Pediatria.Curve.BMI18_5))
                        this.Curve[SymeNix.SharedEntities.Pediatria.Curve.BMI18_5][i] = new PointD(x.ValAsseX, x.BMI18_5.Value);
                    if (this.Curve.ContainsKey(SymeNix.SharedEntities.Pediatria.Curve.BMI25))
                        this.Curve[SymeNix.SharedEntities.Pediatria.Curve.BMI25][i] = new PointD(x.ValAsseX, x.BMI25.Value);
                    if (this.Curve.ContainsKey(SymeNix.SharedEntities.Pediatria.Curve.BMI30))
                        this.Curve[SymeNix.SharedEntities.Pediatria.Curve.BMI30][i] = new PointD(x.ValAsseX, x.BMI30.Value);
                    if (this.Curve.ContainsKey(SymeNix.SharedEntities.Pediatria.Curve.BMI35))
                        this.Curve[SymeNix.SharedEntities.Pediatria.Curve.BMI35][i] = new PointD(x.ValAsseX, x.BMI35.Value);
                    i++;
                });
                // Splines are built only after every array is complete: one per Curve key, each
                // constructed from that key's filled PointD array.
                foreach (KeyValuePair<Curve, PointD[]> curva in this.Curve)
                    this.Splines.Add(curva.Key, new cSplines(curva.Value));
            }
            catch (ThrownException)
            {
                // Exceptions already of the application's own type are rethrown unchanged, so they
                // are not wrapped a second time.
                throw;
            }
            catch (Exception ex)
            {
                // Any other failure, such as a null Percentili or a missing value in a used
                // column, is wrapped with the original as the inner exception. Curve and Splines
                // may then hold partly built content.
                throw new ThrownException("Errore nella creazione delle curve", ex);
            }
        }
    }//TabellaPediatria

    /// <summary>
    /// Inherits every table property and CaricaCurve, and adds only the IdSubTabella identifier
    /// with its change notification.
    /// </summary>
    public class SubTabellaPediatria : TabellaPediatria
    {
        private enumIdSubTabella m_IdSubTabella;

        public enumIdSubTabella IdSubTabella
        {
            get
            {
                return this.m_IdSubTabella;
            }
            set
            {
                this.m_IdSubTabella = value;
                OnPropertyChanged("IdSubTabella");
            }
        }
    }
}
