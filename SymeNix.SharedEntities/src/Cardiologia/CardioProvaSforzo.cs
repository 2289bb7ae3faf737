/*
 * Extends an instrumental exam record with the fields of an exercise test, grouped by phase: the
 * test's reason and type, baseline readings, the readings at the stop point, recovery readings and
 * a result code. A second constructor builds the test from a generic exam by copying the shared
 * base fields through their setters, and it leaves every test-specific field null. Each property
 * stores its value and then announces its own name. FC85 is the only computed value: it is derived
 * from FCMaxTeorica and announced by that property's setter.
 */
using SymeNix.SharedEntities.Complicanze;

namespace SymeNix.SharedEntities.Cardiologia
{
    public class CardioProvaSforzo : EsameStrumentale
    {
        /// <summary>
        /// The parameterless constructor leaves every base field and every test field at its
        /// default value.
        /// </summary>
        public CardioProvaSforzo() { }

        /// <summary>
        /// esame must not be null, because each of its members is read at once. Any other state of
        /// the source is not carried over by this constructor.
        /// </summary>
        public CardioProvaSforzo(EsameStrumentale esame)
        {
            // The copy goes through the property setters, so each assignment also raises a change
            // notification on the new instance.
            this.IdSPD = esame.IdSPD;
            this.Descrizione = esame.Descrizione;
            this.Data = esame.Data;
            this.Risultato = esame.Risultato;
            this.Referto = esame.Referto;
            this.Codice = esame.Codice;
            this.CodiceRegionale = esame.CodiceRegionale;
            this.IdAna = esame.IdAna;
            this.IdPrest = esame.IdPrest;
            this.IdCentro = esame.IdCentro;
            this.IdCosto = esame.IdCosto;
            this.IdEvento = esame.IdEvento;
            this.PrestInterna = esame.PrestInterna;
            this.IdScheda = esame.IdScheda;
            // After the copy, all fields declared in this class are still null, so a test built
            // this way starts with no readings.
            this.EseguitoDa = esame.EseguitoDa;
        }

        #region Members

        /// <summary>
        /// All fields are nullable, so null keeps "not recorded" apart from a reading of 0.
        /// </summary>
        private short? m_MotivoEsame;
        private short? m_TipoEsame;

        /// <summary>
        /// The baseline group holds short codes for findings and double values for measured
        /// numbers; PA1 and PA2 form a pair of readings.
        /// </summary>
        private short? m_BasaleSintomi;
        private short? m_BasaleRitmo;
        private double? m_BasaleFC;
        private short? m_BasaleConduzione;
        private short? m_BasaleSTT;
        private double? m_BasalePA1;
        private double? m_BasalePA2;


        /// <summary>
        /// The stop group records the point at which the test ended, together with the readings
        /// taken there.
        /// </summary>
        private short? m_StopMinuto;
        private short? m_StopMotivo;
        private short? m_StopSintomi;
        /// <summary>
        /// The _stadio and _mm suffixes mark threshold fields. Each one is stored apart from the
        /// finding it belongs to, and nothing ties the two together.
        /// </summary>
        private short? m_StopSintomiSoglia_stadio;
        private short? m_StopSTT;
        private short? m_StopSTTSoglia_stadio;
        private double? m_StopSTTSoglia_mm;
        private short? m_StopRitmo;
        private short? m_StopConduzione;
        private double? m_StopFC;
        private double? m_StopPA1;
        private double? m_StopPA2;
        /// <summary>
        /// StopDP is stored as entered. Nothing computes it from StopFC or StopPA1, and changing
        /// those fields leaves it as it is.
        /// </summary>
        private double? m_StopDP;

        /// <summary>
        /// The recovery group repeats the baseline findings after the test and adds
        /// RecuperoSTTNormalizzato as a separate code.
        /// </summary>
        private short? m_RecuperoSintomi;
        private short? m_RecuperoRitmo;
        private short? m_RecuperoConduzione;
        private short? m_RecuperoSTT;
        private short? m_RecuperoSTTNormalizzato;
        private short? m_RisultatoProva;

        /// <summary>
        /// FCMaxTeorica is the only input that feeds a computed property, FC85.
        /// </summary>
        private double? m_FCMaxTeorica;
        private double? m_FCRaggiunta;

        #endregion

        #region Propriet√†

        public short? MotivoEsame
        {
          get
          {
            return this.m_MotivoEsame;
          }
          set
          {
            this.m_MotivoEsame = value;
            OnPropertyChanged("MotivoEsame");
          }
        }

        public short? TipoEsame
        {
          get
          {
            return this.m_TipoEsame;
          }
          set
          {
            this.m_TipoEsame = value;
            OnPropertyChanged("TipoEsame");
          }
        }

        public short? BasaleSintomi
        {
            get { return this.m_BasaleSintomi; }
            set
            {
                this.m_BasaleSintomi = value;
                OnPropertyChanged("BasaleSintomi");
            }
        }

        public short? BasaleRitmo
        {
            get { return this.m_BasaleRitmo; }
            set
            {
                this.m_BasaleRitmo = value;
                OnPropertyChanged("BasaleRitmo");
            }
        }

        public double? BasaleFC
        {
            get { return this.m_BasaleFC; }
            set
            {
                this.m_BasaleFC = value;
                OnPropertyChanged("BasaleFC");
            }
        }

        public short? BasaleConduzione
        {
            get { return this.m_BasaleConduzione; }
            set
            {
                this.m_BasaleConduzione = value;
                OnPropertyChanged("BasaleConduzione");
            }
        }

        public short? BasaleSTT
        {
            get { return this.m_BasaleSTT; }
            set
            {
                this.m_BasaleSTT = value;
                OnPropertyChanged("BasaleSTT");
            }
        }

        public double? BasalePA1
        {
            get { return this.m_BasalePA1; }
            set
            {
                this.m_BasalePA1 = value;
                OnPropertyChanged("BasalePA1");
            }
        }

        public double? BasalePA2
        {
            get { return this.m_BasalePA2; }
            set
            {
                this.m_BasalePA2 = value;
                OnPropertyChanged("BasalePA2");
            }
        }


        public short? StopMinuto
        {
            get { return this.m_StopMinuto; }
            set
            {
                this.m_StopMinuto = value;
                OnPropertyChanged("StopMinuto");
            }
        }

        public short? StopMotivo
        {
            get { return this.m_StopMotivo; }
            set
            {
                this.m_StopMotivo = value;
                OnPropertyChanged("StopMotivo");
            }
        }

        public short? StopSintomi
        {
            get { return this.m_StopSintomi; }
            set
            {
                this.m_StopSintomi = value;
                OnPropertyChanged("StopSintomi");
            }
        }

        public short? StopSintomiSoglia_stadio
        {
            get { return this.m_StopSintomiSoglia_stadio; }
            set
            {
                this.m_StopSintomiSoglia_stadio = value;
                OnPropertyChanged("StopSintomiSoglia_stadio");
            }
        }

        public short? StopSTT
        {
            get { return this.m_StopSTT; }
            set
            {
                this.m_StopSTT = value;
                OnPropertyChanged("StopSTT");
            }
        }

        public short? StopSTTSoglia_stadio
        {
            get { return this.m_StopSTTSoglia_stadio; }
            set
            {
                this.m_StopSTTSoglia_stadio = value;
                OnPropertyChanged("StopSTTSoglia_stadio");
            }
        }

        public double? StopSTTSoglia_mm
        {
            get { return this.m_StopSTTSoglia_mm; }
            set
            {
                this.m_StopSTTSoglia_mm = value;
                OnPropertyChanged("StopSTTSoglia_mm");
            }
        }

        public short? StopRitmo
        {
            get { return this.m_StopRitmo; }
            set
            {
                this.m_StopRitmo = value;
                OnPropertyChanged("StopRitmo");
            }
        }

        public short? StopConduzione
        {
            get { return this.m_StopConduzione; }
            set
            {
                this.m_StopConduzione = value;
                OnPropertyChanged("StopConduzione");
            }
        }

        public double? StopFC
        {
            get { return this.m_StopFC; }
            set
            {
                this.m_StopFC = value;
                OnPropertyChanged("StopFC");
            }
        }

        public double? StopPA1
        {
            get { return this.m_StopPA1; }
            set
            {
                this.m_StopPA1 = value;
                OnPropertyChanged("StopPA1");
            }
        }

        public double? StopPA2
        {
            get { return this.m_StopPA2; }
            set
            {
                this.m_StopPA2 = value;
                OnPropertyChanged("StopPA2");
            }
        }

        public double? StopDP
        {
            get { return this.m_StopDP; }
            set
            {
                this.m_StopDP = value;
                OnPropertyChanged("StopDP");
            }
        }


        public short? RecuperoSintomi
        {
            get { return this.m_RecuperoSintomi; }
            set
            {
                this.m_RecuperoSintomi = value;
                OnPropertyChanged("RecuperoSintomi");
            }
        }

        public short? RecuperoRitmo
        {
            get { return this.m_RecuperoRitmo; }
            set
            {
                this.m_RecuperoRitmo = value;
                OnPropertyChanged("RecuperoRitmo");
            }
        }

        public short? RecuperoConduzione
        {
            get { return this.m_RecuperoConduzione; }
            set
            {
                this.m_RecuperoConduzione = value;
                OnPropertyChanged("RecuperoConduzione");
            }
        }

        public short? RecuperoSTT
        {
            get { return this.m_RecuperoSTT; }
            set
            {
                this.m_RecuperoSTT = value;
                OnPropertyChanged("RecuperoSTT");
            }
        }

        public short? RecuperoSTTNormalizzato
        {
            get { return this.m_RecuperoSTTNormalizzato; }
            set
            {
                this.m_RecuperoSTTNormalizzato = value;
                OnPropertyChanged("RecuperoSTTNormalizzato");
            }
        }

        public short? RisultatoProva
        {
            get { return this.m_RisultatoProva; }
            set
            {
                this.m_RisultatoProva = value;
                OnPropertyChanged("RisultatoProva");
            }
        }

        public double? FCMaxTeorica
        {
          get { return this.m_FCMaxTeorica; }
          set
          {
            this.m_FCMaxTeorica = value;
            OnPropertyChanged("FCMaxTeorica");
            // FC85 has no field or setter of its own, so this setter must announce it as well, or
            // any view bound to FC85 would keep showing the old value.
            OnPropertyChanged("FC85");
          }
        }

        public double? FC85
        {
          // The nullable multiply carries null through. With FCMaxTeorica = 180 the result is 153,
          // and with FCMaxTeorica null the result is null.
          get { return FCMaxTeorica * 0.85; }
        }

        /// <summary>
        /// FCRaggiunta is stored on its own; it is never compared with FC85 or FCMaxTeorica inside
        /// this class.
        /// </summary>
        public double? FCRaggiunta
        {
            get { return this.m_FCRaggiunta; }
            set
            {
                this.m_FCRaggiunta = value;
                OnPropertyChanged("FCRaggiunta");
            }
        }

        #endregion
    }
}
