/*
 * Holds one exam record that extends Complicanze.EsameStrumentale with many nullable measurement
 * fields, coded Int16 choices and a few text fields, and keeps the values computed from them
 * current for anything listening to property changes. Both constructors create four Esame objects
 * (Peso, Altezza, BSA, BMI) through their setters, and each setter hooks m_Esame_PropertyChanged
 * to the object it receives. When an Esame reporting IdValore -674 or -673 changes its Valore, the
 * handler recomputes BMI and BSA; IdValore -1286 makes it re-announce the four values divided by
 * BSA. Every other setter stores its value and raises OnPropertyChanged for its own name and for
 * each getter-only value that reads it. Getter-only values are recomputed on every read and return
 * null when an input is null.
 */
using System;
using SymeNix.SharedEntities.Esami;

namespace SymeNix.SharedEntities.Cardiologia
{
    /// <summary>
    /// Every change notification goes through the inherited OnPropertyChanged with a string name,
    /// so each string must match its property name exactly. Renaming a property without changing
    /// its string leaves listeners that match on the name without updates.
    /// </summary>
    public class CardioEco : Complicanze.EsameStrumentale
    {
        /// <summary>
        /// Assigns through the properties rather than the fields so that each Esame gets
        /// m_Esame_PropertyChanged attached. Without this, Peso, Altezza, BSA and BMI would be
        /// null, and any getter that reads BSA.Valore would throw.
        /// </summary>
        public CardioEco()
        {
            Peso = new Esame();
            Altezza = new Esame();
            BSA = new Esame();
            BMI = new Esame();
        }

        /// <summary>
        /// Builds this type from an existing base exam by copying its identification, date, result
        /// and report fields. The esame argument must be non-null. None of the fields declared in
        /// this class are copied: they start null, and the four Esame objects are new instances, as
        /// in the parameterless constructor.
        /// </summary>
        public CardioEco(Complicanze.EsameStrumentale esame)
        {
            IdSPD = esame.IdSPD;
            Descrizione = esame.Descrizione;
            Data = esame.Data;
            Risultato = esame.Risultato;
            Referto = esame.Referto;
            Codice = esame.Codice;
            CodiceRegionale = esame.CodiceRegionale;
            IdAna = esame.IdAna;
            IdPrest = esame.IdPrest;
            IdCentro = esame.IdCentro;
            IdCosto = esame.IdCosto;
            IdEvento = esame.IdEvento;
            PrestInterna = esame.PrestInterna;
            IdScheda = esame.IdScheda;
            EseguitoDa = esame.EseguitoDa;
            
            // The Esame objects are created after the copied fields, through the setters, so the
            // handler hookup is the same as in the parameterless constructor.
            Peso = new Esame();
            Altezza = new Esame();
            BSA = new Esame();
            BMI = new Esame();
        }

        #region Indicazione
        /// <summary>
        /// Nullable Int16 like the other coded choices below; null means nothing was recorded. The
        /// setter neither checks a range nor compares with the old value, so every assignment
        /// raises a notification, even one that repeats the current value.
        /// </summary>
        private Int16? m_Indicazione;
        public Int16? Indicazione
        {
            get { return m_Indicazione; }
            set
            {
                m_Indicazione = value;
                OnPropertyChanged("Indicazione");
            }
        }
        #endregion

        #region Congenito
        private Int16? m_Congenito;
        public Int16? Congenito
        {
            get { return m_Congenito; }
            set
            {
                m_Congenito = value;
                OnPropertyChanged("Congenito");
            }
        } 
        #endregion

        #region Qualita
        /// <summary>
        /// The region is named Qualita but the property is QualitaEsame, and the notification
        /// string follows the property name.
        /// </summary>
        private Int16? m_QualitaEsame;
        public Int16? QualitaEsame
        {
            get { return m_QualitaEsame; }
            set
            {
                m_QualitaEsame = value;
                OnPropertyChanged("QualitaEsame");
            }
        }
        #endregion

        #region TipoEsame
        private Int16? m_TipoEsame;
        public Int16? TipoEsame
        {
            get { return m_TipoEsame; }
            set
            {
                m_TipoEsame = value;
                OnPropertyChanged("TipoEsame");
            }
        }
        #endregion

        #region Parametri

        /// <summary>
        /// Private, unlike the other three Esame backing fields, so Peso can only be replaced
        /// through its setter and always gets the handler attached.
        /// </summary>
        private Esame m_Peso;
        public Esame Peso
        {
            get { return m_Peso; }
            // The value must be non-null: the hookup below dereferences it, so assigning null
            // throws a NullReferenceException after the field has already been overwritten and
            // "Peso" announced.
            set
            {
                m_Peso = value;
                OnPropertyChanged("Peso");

                // Removing the handler before adding it leaves at most one subscription on this
                // instance. Assigning the same Esame twice therefore still runs the handler only
                // once per Valore change, because delegates built from the same method and target
                // compare equal.
                m_Peso.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(m_Esame_PropertyChanged);
                m_Peso.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(m_Esame_PropertyChanged);
            }
        }

        /// <summary>
        /// Public backing field. Code that writes m_Altezza directly skips both the "Altezza"
        /// notification and the handler hookup, so later Valore changes on that object would not
        /// recompute BMI or BSA. The handler reads this field directly.
        /// </summary>
        public Esame m_Altezza;
        public Esame Altezza
        {
            get { return m_Altezza; }
            // Same pattern as the Peso setter: store, announce, then hook the handler once. A null
            // value throws at the hookup.
            set
            {
                m_Altezza = value;
                OnPropertyChanged("Altezza");

                m_Altezza.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(m_Esame_PropertyChanged);
                m_Altezza.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(m_Esame_PropertyChanged);
            }
        }

        /// <summary>
        /// Whatever Esame is held here supplies the divisor for every _mmmq getter, which reads
        /// BSA.Valore. Its Valore is written by m_Esame_PropertyChanged when the -674/-673 case
        /// runs.
        /// </summary>
        public Esame m_BSA;
        public Esame BSA
        {
            get { return m_BSA; }
            // Same store, announce and hook pattern as the other Esame setters. Replacing the BSA
            // object does not announce the _mmmq values, even though they read it.
            set
            {
                m_BSA = value;
                OnPropertyChanged("BSA");

                m_BSA.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(m_Esame_PropertyChanged);
                m_BSA.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(m_Esame_PropertyChanged);
            }
        }

        /// <summary>
        /// Output of the handler in this class: m_Esame_PropertyChanged overwrites m_BMI.Valore
        /// whenever a -674 or -673 change arrives, so a value set by hand lasts only until the next
        /// such change.
        /// </summary>
        public Esame m_BMI;
        public Esame BMI
        {
            get { return m_BMI; }
            set
            {
                m_BMI = value;
                OnPropertyChanged("BMI");

                m_BMI.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(m_Esame_PropertyChanged);
                m_BMI.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(m_Esame_PropertyChanged);
            }
        }

        /// <summary>
        /// Runs for every property change on any Esame it was hooked to, but acts only on "Valore".
        /// It branches on the sender's IdValore: -674 and -673 recompute or clear BMI and BSA from
        /// m_Peso and m_Altezza, and -1286 re-announces the BSA-indexed getters. Any other
        /// IdValore, and any other property name, does nothing.
        /// </summary>
        private void m_Esame_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Valore")
            {
                // The cast assumes the sender is an Esame. In this class the handler is only
                // attached through the four Esame setters.
                switch ((sender as Esame).IdValore)
                {
                    // Both ids share one branch, so a change reported by either object refreshes
                    // both BMI and BSA.
                    case -674:
                    case -673:
                        // Both inputs are required. If either Valore is null, both outputs are
                        // cleared, so BMI and BSA are never left holding values from inputs that
                        // have since been emptied.
                        if (m_Altezza.Valore != null && m_Peso.Valore != null)
                        {
                            // Altezza.Valore is divided by 100 before squaring, so it is read in
                            // centimetres while Peso.Valore is used as is. Example: Peso 70 and
                            // Altezza 175 give 70 / 1.75² = 70 / 3.0625 ≈ 22.86. An Altezza of
                            // zero gives an infinite BMI rather than an exception, because this is
                            // double division.
                            m_BMI.Valore = (double)m_Peso.Valore / Math.Pow((double)m_Altezza.Valore / 100, 2);
                            // Square root of height times weight over 3600, with height left
                            // undivided here. Example: 175 × 70 = 12250, and 12250 / 3600 ≈ 3.403,
                            // whose square root is ≈ 1.845. Negative products would yield NaN from
                            // Math.Sqrt.
                            m_BSA.Valore = Math.Sqrt((double)m_Altezza.Valore * (double)m_Peso.Valore / 3600);
                        }
                        else
                        {
                            // Cleared together with BSA so the two outputs always agree on whether
                            // both inputs were present.
                            m_BMI.Valore = null;
                            m_BSA.Valore = null;
                        }
                        break;

                    // Each of the four getters announced here divides by BSA.Valore, so listeners
                    // are told to read them again. Any new getter that divides by BSA.Valore needs
                    // its name added to this list, or its displayed value will go stale.
                    case -1286:
                        OnPropertyChanged("RadiceAortica_mmmq");
                        OnPropertyChanged("AtrioSn_mmmq");
                        OnPropertyChanged("VSxDiastole_mmmq");
                        OnPropertyChanged("VolumeASx_mlmq");
                        break;

                }
            }
        } 
        #endregion

        /// <summary>
        /// Public field, so writing it directly skips the notification raised by
        /// ValoriEsamiModificati. No getter in this class reads the flag.
        /// </summary>
        public bool m_ValoriEsamiModificati;
        public bool ValoriEsamiModificati
        {
            get { return m_ValoriEsamiModificati; }
            set
            {
                m_ValoriEsamiModificati = value;
                OnPropertyChanged("ValoriEsamiModificati");
            }
        }

        #region RadiceAortica_mm
        /// <summary>
        /// The setter also announces RadiceAortica_mmmq because that getter divides this value by
        /// BSA.Valore.
        /// </summary>
        private Double? m_RadiceAortica_mm;
        public Double? RadiceAortica_mm
        {
            get { return m_RadiceAortica_mm; }
            set
            {
                m_RadiceAortica_mm = value;
                OnPropertyChanged("RadiceAortica_mm");
                OnPropertyChanged("RadiceAortica_mmmq");
            }
        }
        #endregion

        #region RadiceAortica_mmmq
        /// <summary>
        /// Computed on every read and never stored. Returns null if either input is null; the BSA
        /// object itself must be non-null or the read throws. Example: 30 / 1.845 ≈ 16.26. A
        /// BSA.Valore of zero yields infinity, not null.
        /// </summary>
        public Double? RadiceAortica_mmmq
        {
            get
            {
                if (RadiceAortica_mm == null || BSA.Valore == null)
                    return null;
                return RadiceAortica_mm / BSA.Valore;
            }
        } 
        #endregion

        #region AtrioSn_mm
        /// <summary>
        /// Paired with AtrioSn_mmmq, which the setter announces alongside this property.
        /// </summary>
        private Double? m_AtrioSn_mm;
        public Double? AtrioSn_mm
        {
            get { return m_AtrioSn_mm; }
            set
            {
                m_AtrioSn_mm = value;
                OnPropertyChanged("AtrioSn_mm");
                OnPropertyChanged("AtrioSn_mmmq");
            }
        }
        #endregion

        #region AtrioSn_mmmq
        /// <summary>
        /// Same division as RadiceAortica_mmmq: AtrioSn_mm over BSA.Valore, null when either is
        /// missing. Example: 40 / 1.845 ≈ 21.68.
        /// </summary>
        public Double? AtrioSn_mmmq
        {
            get
            {
                if (AtrioSn_mm == null || BSA.Valore == null)
                    return null;
                return AtrioSn_mm / BSA.Valore;
            }
        } 
        #endregion

        #region VSxDiastole_mm
        private Double? m_VSxDiastole_mm;
        public Double? VSxDiastole_mm
        {
            get { return m_VSxDiastole_mm; }
            set
            {
                // Three names are raised because both VSxDiastole_mmmq and Accorciamento read this
                // value. Dropping either notification would leave a bound view showing an outdated
                // result.
                m_VSxDiastole_mm = value;
                OnPropertyChanged("VSxDiastole_mm");
                OnPropertyChanged("VSxDiastole_mmmq");
                OnPropertyChanged("Accorciamento");
            }
        }
        #endregion

        #region VSxDiastole_mmmq
        /// <summary>
        /// AtrioSn-style indexing of the diastolic value. Example: 50 / 1.845 ≈ 27.10. Null if
        /// VSxDiastole_mm or BSA.Valore is null.
        /// </summary>
        public Double? VSxDiastole_mmmq
        {
            get
            {
                if (VSxDiastole_mm == null || BSA.Valore == null)
                    return null;
                return VSxDiastole_mm / BSA.Valore;
            }
        } 
        #endregion

        #region VSxSistole_mm
        private Double? m_VSxSistole_mm;
        public Double? VSxSistole_mm
        {
            get { return m_VSxSistole_mm; }
            set
            {
                // Only Accorciamento reads this value, so there is no indexed companion to
                // announce.
                m_VSxSistole_mm = value;
                OnPropertyChanged("VSxSistole_mm");
                OnPropertyChanged("Accorciamento");
            }
        }
        #endregion

        #region Setto_mm
        /// <summary>
        /// Stored as entered. No getter in this class reads Setto_mm or ParetePosteriore_mm, so
        /// their setters announce only themselves.
        /// </summary>
        private Double? m_Setto_mm;
        public Double? Setto_mm
        {
            get { return m_Setto_mm; }
            set
            {
                m_Setto_mm = value;
                OnPropertyChanged("Setto_mm");
            }
        }
        #endregion
        
        #region ParetePosteriore_mm
        private Double? m_ParetePosteriore_mm;
        public Double? ParetePosteriore_mm
        {
            get { return m_ParetePosteriore_mm; }
            set
            {
                m_ParetePosteriore_mm = value;
                OnPropertyChanged("ParetePosteriore_mm");
            }
        }
        #endregion

        #region Accorciamento
        /// <summary>
        /// Relies on lifted nullable arithmetic instead of an explicit null check: if either
        /// diameter is null, the difference and so the result are null. Example: VSxDiastole_mm 50
        /// and VSxSistole_mm 32 give (50 − 32) × 100 / 50 = 36. A VSxDiastole_mm of zero divides a
        /// double by zero and returns infinity or NaN rather than throwing.
        /// </summary>
        public Double? Accorciamento
        {
            get
            {
                Double coefficiente = 100;
                Double? quantitativo = (VSxDiastole_mm - VSxSistole_mm) * coefficiente;
                return quantitativo / VSxDiastole_mm;
            }
        }
        #endregion

        #region MassaVSx_g
        /// <summary>
        /// Stored, not computed, and independent of MassaVSx_gm27: setting one neither updates nor
        /// announces the other.
        /// </summary>
        private Double? m_MassaVSx_g;
        public Double? MassaVSx_g
        {
            get { return m_MassaVSx_g; }
            set
            {
                m_MassaVSx_g = value;
                OnPropertyChanged("MassaVSx_g");
            }
        }
        #endregion

        #region MassaVSx_gm27
        /// <summary>
        /// Held as given. Nothing here derives it from MassaVSx_g, Altezza or BSA.
        /// </summary>
        private Double? m_MassaVSx_gm27;
        public Double? MassaVSx_gm27
        {
            get { return m_MassaVSx_gm27; }
            set
            {
                m_MassaVSx_gm27 = value;
                OnPropertyChanged("MassaVSx_gm27");
            }
        }
        #endregion

        #region VSxTelediastolico
        private Double? m_VSxTelediastolico;
        public Double? VSxTelediastolico
        {
            get { return m_VSxTelediastolico; }
            set
            {
                // FrazioneEiezione is announced too, because that getter uses this value both in
                // the difference and as the divisor.
                m_VSxTelediastolico = value;
                OnPropertyChanged("VSxTelediastolico");
                OnPropertyChanged("FrazioneEiezione");
            }
        }
        #endregion

        #region VSxTelesistolico
        private Double? m_VSxTelesistolico;
        public Double? VSxTelesistolico
        {
            get { return m_VSxTelesistolico; }
            set
            {
                // Announces FrazioneEiezione, which subtracts this value.
                m_VSxTelesistolico = value;
                OnPropertyChanged("VSxTelesistolico");
                OnPropertyChanged("FrazioneEiezione");
            }
        } 
        #endregion

        #region FrazioneEiezione
        /// <summary>
        /// Works like Accorciamento: null propagates from either input through lifted operators,
        /// with no explicit check.
        /// </summary>
        public Double? FrazioneEiezione
        {
            get
            {
                // Int32 here, unlike the Double in Accorciamento; multiplying by a Double? widens
                // it, so the result is the same double ratio scaled by 100.
                Int32 coefficiente = 100;
                Double? quantitativo = (VSxTelediastolico - VSxTelesistolico) * coefficiente;
                // Example: VSxTelediastolico 120 and VSxTelesistolico 50 give (120 − 50) × 100 /
                // 120 ≈ 58.33. A VSxTelediastolico of zero yields infinity or NaN.
                return quantitativo / VSxTelediastolico;
            }
        }
        #endregion

        #region VolumeASx_ml
        private Double? m_VolumeASx_ml;
        public Double? VolumeASx_ml
        {
            get { return m_VolumeASx_ml; }
            set
            {
                // Announces VolumeASx_mlmq so the BSA-indexed figure refreshes together with the
                // raw value.
                m_VolumeASx_ml = value;
                OnPropertyChanged("VolumeASx_ml");
                OnPropertyChanged("VolumeASx_mlmq");
            }
        } 
        #endregion

        #region VolumeASx_mlmq
        /// <summary>
        /// Same rule as the other indexed getters: null if VolumeASx_ml or BSA.Valore is null,
        /// otherwise the quotient, e.g. 60 / 1.845 ≈ 32.52. It is re-announced both from the
        /// VolumeASx_ml setter and from the -1286 case of m_Esame_PropertyChanged.
        /// </summary>
        public Double? VolumeASx_mlmq
        {
            get
            {
                if (VolumeASx_ml == null || BSA.Valore == null)
                    return null;
                return VolumeASx_ml / BSA.Valore;
            }
        }
        #endregion

        #region AtrioDx
        /// <summary>
        /// Stored and announced as given. This class gives the number no meaning and checks no
        /// range.
        /// </summary>
        private Int16? m_AtrioDx;
        public Int16? AtrioDx
        {
            get { return m_AtrioDx; }
            set
            {
                m_AtrioDx = value;
                OnPropertyChanged("AtrioDx");
            }
        }
        #endregion
        
        #region VentricoloDx
        private Int16? m_VentricoloDx;
        public Int16? VentricoloDx
        {
            get { return m_VentricoloDx; }
            set
            {
                m_VentricoloDx = value;
                OnPropertyChanged("VentricoloDx");
            }
        }
        #endregion

        #region Masse
        private Int16? m_Masse;
        public Int16? Masse
        {
            get { return m_Masse; }
            set
            {
                m_Masse = value;
                OnPropertyChanged("Masse");
            }
        }
        #endregion

        #region Versamento
        private Int16? m_Versamento;
        public Int16? Versamento
        {
            get { return m_Versamento; }
            set
            {
                m_Versamento = value;
                OnPropertyChanged("Versamento");
            }
        }
        #endregion

        #region Contrattilita
        private Int16? m_Contrattilita;
        public Int16? Contrattilita
        {
            get { return m_Contrattilita; }
            set
            {
                m_Contrattilita = value;
                OnPropertyChanged("Contrattilita");
            }
        }
        #endregion

        #region VSxGeometria
        private Int16? m_VSxGeometria;
        public Int16? VSxGeometria
        {
            get { return m_VSxGeometria; }
            set
            {
                m_VSxGeometria = value;
                OnPropertyChanged("VSxGeometria");
            }
        }
        #endregion

        #region CinesiSettoAntBasale
        /// <summary>
        /// First of sixteen Cinesi fields. Each one is an independent nullable Int16 with its own
        /// notification, accepts any Int16, and feeds no getter in this class.
        /// </summary>
        private Int16? m_CinesiSettoAntBasale;
        public Int16? CinesiSettoAntBasale
        {
            get { return m_CinesiSettoAntBasale; }
            set
            {
                m_CinesiSettoAntBasale = value;
                OnPropertyChanged("CinesiSettoAntBasale");
            }
        }
        #endregion

        #region CinesiSettoInfBasale
        private Int16? m_CinesiSettoInfBasale;
        public Int16? CinesiSettoInfBasale
        {
            get { return m_CinesiSettoInfBasale; }
            set
            {
                m_CinesiSettoInfBasale = value;
                OnPropertyChanged("CinesiSettoInfBasale");
            }
        }
        #endregion

        #region CinesiPareteInfBasale
        private Int16? m_CinesiPareteInfBasale;
        public Int16? CinesiPareteInfBasale
        {
            get { return m_CinesiPareteInfBasale; }
            set
            {
                m_CinesiPareteInfBasale = value;
                OnPropertyChanged("CinesiPareteInfBasale");
            }
        }
        #endregion

        #region CinesiParetePostBasale
        private Int16? m_CinesiParetePostBasale;
        public Int16? CinesiParetePostBasale
        {
            get { return m_CinesiParetePostBasale; }
            set
            {
                m_CinesiParetePostBasale = value;
                OnPropertyChanged("CinesiParetePostBasale");
            }
        }
        #endregion

        #region CinesiPareteLatBasale
        private Int16? m_CinesiPareteLatBasale;
        public Int16? CinesiPareteLatBasale
        {
            get { return m_CinesiPareteLatBasale; }
            set
            {
                m_CinesiPareteLatBasale = value;
                OnPropertyChanged("CinesiPareteLatBasale");
            }
        }
        #endregion

        #region CinesiPareteAntBasale
        private Int16? m_CinesiPareteAntBasale;
        public Int16? CinesiPareteAntBasale
        {
            get { return m_CinesiPareteAntBasale; }
            set
            {
                m_CinesiPareteAntBasale = value;
                OnPropertyChanged("CinesiPareteAntBasale");
            }
        } 
        #endregion

        #region CinesiSettoAntMedio
        private Int16? m_CinesiSettoAntMedio;
        public Int16? CinesiSettoAntMedio
        {
            get { return m_CinesiSettoAntMedio; }
            set
            {
                m_CinesiSettoAntMedio = value;
                OnPropertyChanged("CinesiSettoAntMedio");
            }
        }
        #endregion

        #region CinesiSettoInfMedio
        private Int16? m_CinesiSettoInfMedio;
        public Int16? CinesiSettoInfMedio
        {
            get { return m_CinesiSettoInfMedio; }
            set
            {
                m_CinesiSettoInfMedio = value;
                OnPropertyChanged("CinesiSettoInfMedio");
            }
        }
        #endregion

        #region CinesiPareteInfMedia
        private Int16? m_CinesiPareteInfMedia;
        public Int16? CinesiPareteInfMedia
        {
            get { return m_CinesiPareteInfMedia; }
            set
            {
                m_CinesiPareteInfMedia = value;
                OnPropertyChanged("CinesiPareteInfMedia");
            }
        }
        #endregion

        #region CinesiParetePostMedia
        private Int16? m_CinesiParetePostMedia;
        public Int16? CinesiParetePostMedia
        {
            get { return m_CinesiParetePostMedia; }
            set
            {
                m_CinesiParetePostMedia = value;
                OnPropertyChanged("CinesiParetePostMedia");
            }
        }
        #endregion

        #region CinesiPareteLatMedia
        private Int16? m_CinesiPareteLatMedia;
        public Int16? CinesiPareteLatMedia
        {
            get { return m_CinesiPareteLatMedia; }
            set
            {
                m_CinesiPareteLatMedia = value;
                OnPropertyChanged("CinesiPareteLatMedia");
            }
        }
        #endregion

        #region CinesiPareteAntMedia
        private Int16? m_CinesiPareteAntMedia;
        public Int16? CinesiPareteAntMedia
        {
            get { return m_CinesiPareteAntMedia; }
            set
            {
                m_CinesiPareteAntMedia = value;
                OnPropertyChanged("CinesiPareteAntMedia");
            }
        }
        #endregion

        #region CinesiApiceSettale
        private Int16? m_CinesiApiceSettale;
        public Int16? CinesiApiceSettale
        {
            get { return m_CinesiApiceSettale; }
            set
            {
                m_CinesiApiceSettale = value;
                OnPropertyChanged("CinesiApiceSettale");
            }
        }
        #endregion

        #region CinesiApiceInferiore
        private Int16? m_CinesiApiceInferiore;
        public Int16? CinesiApiceInferiore
        {
            get { return m_CinesiApiceInferiore; }
            set
            {
                m_CinesiApiceInferiore = value;
                OnPropertyChanged("CinesiApiceInferiore");
            }
        }
        #endregion

        #region CinesiApiceLaterale
        private Int16? m_CinesiApiceLaterale;
        public Int16? CinesiApiceLaterale
        {
            get { return m_CinesiApiceLaterale; }
            set
            {
                m_CinesiApiceLaterale = value;
                OnPropertyChanged("CinesiApiceLaterale");
            }
        }
        #endregion

        #region CinesiApiceAnteriore
        private Int16? m_CinesiApiceAnteriore;
        public Int16? CinesiApiceAnteriore
        {
            get { return m_CinesiApiceAnteriore; }
            set
            {
                m_CinesiApiceAnteriore = value;
                OnPropertyChanged("CinesiApiceAnteriore");
            }
        }
        #endregion

        #region Mitrale
        /// <summary>
        /// Kept separately from the free-text ProtesiMitralica; setting one leaves the other
        /// unchanged.
        /// </summary>
        private Int16? m_Mitrale;
        public Int16? Mitrale
        {
            get { return m_Mitrale; }
            set
            {
                m_Mitrale = value;
                OnPropertyChanged("Mitrale");
            }
        }
        #endregion

        #region ProtesiMitralica
        /// <summary>
        /// Free text; null and empty strings are both stored as given, with no trimming or check.
        /// </summary>
        private String m_ProtesiMitralica;
        public String ProtesiMitralica
        {
            get { return m_ProtesiMitralica; }
            set
            {
                m_ProtesiMitralica = value;
                OnPropertyChanged("ProtesiMitralica");
            }
        }
        #endregion

        #region MPHT
        /// <summary>
        /// Stored independently: MPHTArea is not computed from MPHT here, and changing MPHT does
        /// not announce MPHTArea.
        /// </summary>
        private Double? m_MPHT;
        public Double? MPHT
        {
            get { return m_MPHT; }
            set
            {
                m_MPHT = value;
                OnPropertyChanged("MPHT");
            }
        }
        #endregion

        #region MPHTArea
        private Double? m_MPHTArea;
        public Double? MPHTArea
        {
            get { return m_MPHTArea; }
            set
            {
                m_MPHTArea = value;
                OnPropertyChanged("MPHTArea");
            }
        }
        #endregion

        #region MPMean
        private Double? m_MPMean;
        public Double? MPMean
        {
            get { return m_MPMean; }
            set
            {
                m_MPMean = value;
                OnPropertyChanged("MPMean");
            }
        }
        #endregion

        #region MVTI
        /// <summary>
        /// Same as MPHT and MPHTArea: MVTI and MVTIArea are both set from outside, and neither
        /// setter announces the other.
        /// </summary>
        private Double? m_MVTI;
        public Double? MVTI
        {
            get { return m_MVTI; }
            set
            {
                m_MVTI = value;
                OnPropertyChanged("MVTI");
            }
        }
        #endregion

        #region MVTIArea
        private Double? m_MVTIArea;
        public Double? MVTIArea
        {
            get { return m_MVTIArea; }
            set
            {
                m_MVTIArea = value;
                OnPropertyChanged("MVTIArea");
            }
        }
        #endregion

        #region MEA1
        private Double? m_MEA1;
        public Double? MEA1
        {
            get { return m_MEA1; }
            set
            {
                // MEA3 is announced as well, because MEA3 divides MEA1 by MEA2.
                m_MEA1 = value;
                OnPropertyChanged("MEA1");
                OnPropertyChanged("MEA3");
            }
        }
        #endregion

        #region MEA2
        private Double? m_MEA2;
        public Double? MEA2
        {
            get { return m_MEA2; }
            set
            {
                // Announces MEA3, for which this value is the divisor.
                m_MEA2 = value;
                OnPropertyChanged("MEA2");
                OnPropertyChanged("MEA3");
            }
        }
        #endregion

        #region MEA3
        /// <summary>
        /// Checks both inputs for null explicitly before dividing. Example: MEA1 0.8 and MEA2 0.6
        /// give ≈ 1.33. An MEA2 of zero returns infinity, or NaN when both are zero, rather than
        /// null.
        /// </summary>
        public Double? MEA3
        {
            get
            {
                if (MEA1 == null || MEA2 == null)
                    return null;
                return MEA1 / MEA2;
            }
        }
        #endregion

        #region MEE1
        private Double? m_MEE1;
        public Double? MEE1
        {
            get { return m_MEE1; }
            set
            {
                // Announces MEE3, which reads this value as the dividend.
                m_MEE1 = value;
                OnPropertyChanged("MEE1");
                OnPropertyChanged("MEE3");
            }
        }
        #endregion

        #region MEE2
        private Double? m_MEE2;
        public Double? MEE2
        {
            get { return m_MEE2; }
            set
            {
                m_MEE2 = value;
                OnPropertyChanged("MEE2");
                OnPropertyChanged("MEE3");
            }
        }
        #endregion

        #region MEE3
        /// <summary>
        /// Mirrors MEA3 with MEE1 over MEE2, e.g. 8 / 10 = 0.8. Only the MEE1 and MEE2 setters
        /// announce it.
        /// </summary>
        public Double? MEE3
        {
            get
            {
                if (MEE1 == null || MEE2 == null)
                    return null;
                return MEE1 / MEE2;
            }
        }
        #endregion

        #region MDT
        /// <summary>
        /// Plain stored value; no getter reads MDT.
        /// </summary>
        private Double? m_MDT;
        public Double? MDT
        {
            get { return m_MDT; }
            set
            {
                m_MDT = value;
                OnPropertyChanged("MDT");
            }
        }
        #endregion

        #region Tricuspide
        private Int16? m_Tricuspide;
        public Int16? Tricuspide
        {
            get { return m_Tricuspide; }
            set
            {
                m_Tricuspide = value;
                OnPropertyChanged("Tricuspide");
            }
        }
        #endregion
        
        #region TRIVmax
        /// <summary>
        /// TRIVmax, TRIPmax and TRIPmean are each stored as entered; none is derived from another
        /// in this class.
        /// </summary>
        private Double? m_TRIVmax;
        public Double? TRIVmax
        {
            get { return m_TRIVmax; }
            set
            {
                m_TRIVmax = value;
                OnPropertyChanged("TRIVmax");
            }
        }
        #endregion

        #region TRIPmax
        private Double? m_TRIPmax;
        public Double? TRIPmax
        {
            get { return m_TRIPmax; }
            set
            {
                m_TRIPmax = value;
                OnPropertyChanged("TRIPmax");
            }
        }
        #endregion

        #region TRIPmean
        private Double? m_TRIPmean;
        public Double? TRIPmean
        {
            get { return m_TRIPmean; }
            set
            {
                m_TRIPmean = value;
                OnPropertyChanged("TRIPmean");
            }
        }
        #endregion

        #region TRIPHT
        /// <summary>
        /// TRIPHTArea is a separate stored value, not computed from TRIPHT, and this setter does
        /// not announce it.
        /// </summary>
        private Double? m_TRIPHT;
        public Double? TRIPHT
        {
            get { return m_TRIPHT; }
            set
            {
                m_TRIPHT = value;
                OnPropertyChanged("TRIPHT");
            }
        }
        #endregion

        #region TRIPHTArea
        private Double? m_TRIPHTArea;
        public Double? TRIPHTArea
        {
            get { return m_TRIPHTArea; }
            set
            {
                m_TRIPHTArea = value;
                OnPropertyChanged("TRIPHTArea");
            }
        }
        #endregion

        #region Aorta
        private Int16? m_Aorta;
        public Int16? Aorta
        {
            get { return m_Aorta; }
            set
            {
                m_Aorta = value;
                OnPropertyChanged("Aorta");
            }
        }
        #endregion

        #region ProtesiAortica
        /// <summary>
        /// Free text like ProtesiMitralica, stored as given.
        /// </summary>
        private String m_ProtesiAortica;
        public String ProtesiAortica
        {
            get { return m_ProtesiAortica; }
            set
            {
                m_ProtesiAortica = value;
                OnPropertyChanged("ProtesiAortica");
            }
        }
        #endregion

        #region LVO
        /// <summary>
        /// LVO, LVOVmax and LVOVTI are plain stored values; no getter combines them.
        /// </summary>
        private Double? m_LVO;
        public Double? LVO
        {
            get { return m_LVO; }
            set
            {
                m_LVO = value;
                OnPropertyChanged("LVO");
            }
        }
        #endregion

        #region LVOVmax
        private Double? m_LVOVmax;
        public Double? LVOVmax
        {
            get { return m_LVOVmax; }
            set
            {
                m_LVOVmax = value;
                OnPropertyChanged("LVOVmax");
            }
        }
        #endregion

        #region LVOVTI
        private Double? m_LVOVTI;
        public Double? LVOVTI
        {
            get { return m_LVOVTI; }
            set
            {
                m_LVOVTI = value;
                OnPropertyChanged("LVOVTI");
            }
        }
        #endregion

        #region AoVmax
        /// <summary>
        /// The Ao values, along with EFVelRatio, ResistenzaVAo and StrokeWorkLoss after them, are
        /// all set from outside. This class computes none of them, even where they sit beside
        /// values they might relate to.
        /// </summary>
        private Double? m_AoVmax;
        public Double? AoVmax
        {
            get { return m_AoVmax; }
            set
            {
                m_AoVmax = value;
                OnPropertyChanged("AoVmax");
            }
        }
        #endregion

        #region AoVTI
        private Double? m_AoVTI;
        public Double? AoVTI
        {
            get { return m_AoVTI; }
            set
            {
                m_AoVTI = value;
                OnPropertyChanged("AoVTI");
            }
        }
        #endregion

        #region AoPmean
        private Double? m_AoPmean;
        public Double? AoPmean
        {
            get { return m_AoPmean; }
            set
            {
                m_AoPmean = value;
                OnPropertyChanged("AoPmean");
            }
        }
        #endregion

        #region AoPmax
        private Double? m_AoPmax;
        public Double? AoPmax
        {
            get { return m_AoPmax; }
            set
            {
                m_AoPmax = value;
                OnPropertyChanged("AoPmax");
            }
        }
        #endregion

        #region AreaAo_cmq
        private Double? m_AreaAo_cmq;
        public Double? AreaAo_cmq
        {
            get { return m_AreaAo_cmq; }
            set
            {
                m_AreaAo_cmq = value;
                OnPropertyChanged("AreaAo_cmq");
            }
        }
        #endregion

        #region AreaAo_cmqmq
        /// <summary>
        /// Unlike the _mmmq getters, this indexed area is a stored value: it does not read BSA and
        /// is not re-announced when BSA changes.
        /// </summary>
        private Double? m_AreaAo_cmqmq;
        public Double? AreaAo_cmqmq
        {
            get { return m_AreaAo_cmqmq; }
            set
            {
                m_AreaAo_cmqmq = value;
                OnPropertyChanged("AreaAo_cmqmq");
            }
        }
        #endregion

        #region EFVelRatio
        private Double? m_EFVelRatio;
        public Double? EFVelRatio
        {
            get { return m_EFVelRatio; }
            set
            {
                m_EFVelRatio = value;
                OnPropertyChanged("EFVelRatio");
            }
        }
        #endregion

        #region ResistenzaVAo
        private Double? m_ResistenzaVAo;
        public Double? ResistenzaVAo
        {
            get { return m_ResistenzaVAo; }
            set
            {
                m_ResistenzaVAo = value;
                OnPropertyChanged("ResistenzaVAo");
            }
        }
        #endregion

        #region StrokeWorkLoss
        private Double? m_StrokeWorkLoss;
        public Double? StrokeWorkLoss
        {
            get { return m_StrokeWorkLoss; }
            set
            {
                m_StrokeWorkLoss = value;
                OnPropertyChanged("StrokeWorkLoss");
            }
        }
        #endregion
        
        #region Polmonare
        private Int16? m_Polmonare;
        public Int16? Polmonare
        {
            get { return m_Polmonare; }
            set
            {
                m_Polmonare = value;
                OnPropertyChanged("Polmonare");
            }
        }
        #endregion

        #region RVO
        /// <summary>
        /// RVO, RVOVmax, RVOVTI, POLVmax and POLVTI are independent stored values with single-name
        /// notifications.
        /// </summary>
        private Double? m_RVO;
        public Double? RVO
        {
            get { return m_RVO; }
            set
            {
                m_RVO = value;
                OnPropertyChanged("RVO");
            }
        }
        #endregion

        #region RVOVmax
        private Double? m_RVOVmax;
        public Double? RVOVmax
        {
            get { return m_RVOVmax; }
            set
            {
                m_RVOVmax = value;
                OnPropertyChanged("RVOVmax");
            }
        }
        #endregion

        #region RVOVTI
        private Double? m_RVOVTI;
        public Double? RVOVTI
        {
            get { return m_RVOVTI; }
            set
            {
                m_RVOVTI = value;
                OnPropertyChanged("RVOVTI");
            }
        }
        #endregion

        #region POLVmax
        private Double? m_POLVmax;
        public Double? POLVmax
        {
            get { return m_POLVmax; }
            set
            {
                m_POLVmax = value;
                OnPropertyChanged("POLVmax");
            }
        }
        #endregion

        #region POLVTI
        private Double? m_POLVTI;
        public Double? POLVTI
        {
            get { return m_POLVTI; }
            set
            {
                m_POLVTI = value;
                OnPropertyChanged("POLVTI");
            }
        }
        #endregion

        #region ShuntQpQs
        /// <summary>
        /// Stored ratio; it is not derived from the RVO or LVO values here.
        /// </summary>
        private Double? m_ShuntQpQs;
        public Double? ShuntQpQs
        {
            get { return m_ShuntQpQs; }
            set
            {
                m_ShuntQpQs = value;
                OnPropertyChanged("ShuntQpQs");
            }
        }
        #endregion

        #region PA1
        /// <summary>
        /// PA1 and PA2 are independent stored values with no combined getter.
        /// </summary>
        private Double? m_PA1;
        public Double? PA1
        {
            get { return m_PA1; }
            set
            {
                m_PA1 = value;
                OnPropertyChanged("PA1");
            }
        }
        #endregion

        #region PA2
        private Double? m_PA2;
        public Double? PA2
        {
            get { return m_PA2; }
            set
            {
                m_PA2 = value;
                OnPropertyChanged("PA2");
            }
        }
        #endregion

        #region Fc
        /// <summary>
        /// Last stored field. Like the others, it notifies on every set, including a set to the
        /// same value.
        /// </summary>
        private Double? m_Fc;
        public Double? Fc
        {
            get { return m_Fc; }
            set
            {
                m_Fc = value;
                OnPropertyChanged("Fc");
            }
        }
        #endregion
    }
}
