/*
 * Holds one classification recorded for a patient: code ids, matching IdICD9CM_r ids, dates, a
 * value, a note and several short flags whose codes are listed beside their fields. Every settable
 * property stores its field and passes its own name to the inherited OnPropertyChanged; DataFine
 * and Permanente also pass IsPermanente. The JsonIgnore members are computed on read from other
 * fields and are left out of Newtonsoft.Json serialization.
 */
namespace SymeNix.SharedEntities.Complicanze
{
    #region Using Directives

    using SymeNix.Core.BaseClasses;

    using Newtonsoft.Json;

    using System;
    using System.Linq;

    #endregion Using Directives

    public class ClassificazioneGenerale : BaseModel
    {
        #region Private Fields

        private int m_IdSDC;

        private string m_DescrCompleta;

        /// <summary>
        /// Not nullable, so it holds DateTime.MinValue until assigned. DataInsorgenza falls back to
        /// it.
        /// </summary>
        private DateTime m_Data;

        /// <summary>
        /// Null when the user gave no onset date.
        /// </summary>
        private DateTime? m_DataInizio;

        /// <summary>
        /// Explicitly cleared to null by the constructor.
        /// </summary>
        private DateTime? m_DataFine;

        private int m_IdAna;

        private short m_IdScheda;

        /// <summary>
        /// Not nullable, so an unset value reads as 0.
        /// </summary>
        private int m_IdSCR; // IDClassificazione. l'ID della SchedaClassificazioneRadice

        private int m_IdCodice;

        private int? m_IdCodicePadre;

        private int? m_IdCentro;

        private int? m_IdEvento;

        /// <summary>
        /// Nullable, so null means not marked as repeated.
        /// </summary>
        private int? m_Ripetuto; // 1 se la classificazione è stata inserita più volte.

        private bool m_RicoveroOspedaliero;

        private float? m_Valore; // Valore della classificazione  Esempio: "Sindrome del piede diabetico sn
                                   // Ipercromia=10"

        private string m_Nota;

        /// <summary>
        /// Only -1 makes IsPermanente true. Null, 0 and 1 all give false.
        /// </summary>
        private short? m_Permanente; // -1 ad oltranza 1 si 0 no NULL si

        private string m_Descrizione;

        private short? m_Gruppo;

        /// <summary>
        /// The only short here that is not nullable, so it starts at 0.
        /// </summary>
        private short m_Ordine;

        private short? m_Ramo; // Es. 16=Vasi arteriosi 17=Piede 18=Rene 19=Neuropatia

        /// <summary>
        /// The constructor sets the three IdCodice_r values to 0, not null, so a new instance
        /// reports 0 for each.
        /// </summary>
        private int? m_IdCodice_r1;

        private int? m_IdCodice_r2;

        private int? m_IdCodice_r3;

        /// <summary>
        /// Unlike the IdCodice_r values, the three IdICD9CM_r values have no constructor default
        /// and start null.
        /// </summary>
        private int? m_IdICD9CM_r1;

        private int? m_IdICD9CM_r2;

        private int? m_IdICD9CM_r3;

        private string m_CodiceICD9CM;

        private int? m_IdPrest;

        private short? m_IdSchedaAssociata; // Id della scheda associata (es. scheda trattamento in
                                            // caso di intolleranza o scheda 28 quando conclusa la scuola
                                            // CD)

        private string m_CodiceAMD; // Codice di questa classificazione per il passaggio in
                                    // farmacia/glicemie

        private short? m_Visibile; // Non valorizzato=da visualizzare 1=non visualizzare
                                   // 2=nascosto perchè legato ad una scheda di un'altra lingua(vedi input comune)

        private short? m_StatoRemoto;

        private short? m_TipoDiab; // Es. 5= Intolleranza isolata

        private short? m_ClassificazioneNormale; // 1 se la classificazione è associata ad una SchedaClassificazioneGenerale con TipoContenuto =1

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Assigns through the properties, so each of these steps already raises change
        /// notification during construction.
        /// </summary>
        public ClassificazioneGenerale()
        {
            // A value of 0 here differs from null for code that checks HasValue.
            this.IdCodice_r1 = 0;
            this.IdCodice_r2 = 0;
            this.IdCodice_r3 = 0;
            // The chained assignment runs right to left: Descrizione, then Nota, then
            // DescrCompleta all become string.Empty. This lets Valorizzabile and DescrizioneValore
            // run on a new instance without a null Descrizione.
            this.DescrCompleta = this.Nota = this.Descrizione = string.Empty;
            // Also raises IsPermanente through the DataFine setter.
            this.DataFine = null;
        }

        #endregion Public Constructors

        #region Public Properties

        /// <summary>
        /// ID univoco nella tabella SchedaDatiClassificazione
        /// </summary>
        public int IdSDC
        {
            get
            {
                return this.m_IdSDC;
            }

            set
            {
                this.m_IdSDC = value;
                this.OnPropertyChanged("IdSDC");
            }
        }

        /// <summary>
        /// Indicazione (complessa) sull classificazione. Es. intro/in uscita/ ecc.
        /// </summary>
        public string DescrCompleta
        {
            get
            {
                return this.m_DescrCompleta;
            }

            // DescrizioneValore reads this field but is not re-notified here.
            set
            {
                this.m_DescrCompleta = value;
                this.OnPropertyChanged("DescrCompleta");
            }
        }

        /// <summary>
        /// Data di inserimento della classificazione
        /// </summary>
        public DateTime Data
        {
            get
            {
                return this.m_Data;
            }

            // DataInsorgenza depends on this value, but listeners of DataInsorgenza are not
            // notified.
            set
            {
                this.m_Data = value;
                this.OnPropertyChanged("Data");
            }
        }

        /// <summary>
        /// Data insorgenza indentificata dall'utente
        /// </summary>
        public DateTime? DataInizio
        {
            get
            {
                return this.m_DataInizio;
            }

            // DataInsorgenza is not re-notified when DataInizio changes, so a bound DataInsorgenza
            // keeps its old value until refreshed.
            set
            {
                this.m_DataInizio = value;
                this.OnPropertyChanged("DataInizio");
            }
        }

        public DateTime? DataFine
        {
            get
            {
                return this.m_DataFine;
            }

            // IsPermanente is notified here as well, although its getter reads only m_Permanente.
            set
            {
                this.m_DataFine = value;
                this.OnPropertyChanged("DataFine");
                this.OnPropertyChanged("IsPermanente");
            }
        }

        /// <summary>
        /// ID del paziente
        /// </summary>
        public int IdAna
        {
            get
            {
                return this.m_IdAna;
            }

            set
            {
                this.m_IdAna = value;
                this.OnPropertyChanged("IdAna");
            }
        }

        /// <summary>
        /// Numero di scheda (es. 19=Colonscopia 30=TAC ocoronarie)
        /// </summary>
        public short IdScheda
        {
            get
            {
                return this.m_IdScheda;
            }

            set
            {
                this.m_IdScheda = value;
                this.OnPropertyChanged("IdScheda");
            }
        }

        /// <summary>
        /// ID della SchedaClassificazioneRadice del codice.
        /// </summary>
        public int IdSCR
        {
            get
            {
                return this.m_IdSCR;
            }

            set
            {
                this.m_IdSCR = value;
                this.OnPropertyChanged("IdSCR");
            }
        }

        /// <summary>
        /// Id del codice descrittivo all'interno della tabella Codice/ICD9CM SchedaClassificazione
        /// </summary>
        public int IdCodice
        {
            get
            {
                return this.m_IdCodice;
            }

            set
            {
                this.m_IdCodice = value;
                this.OnPropertyChanged("IdCodice");
            }
        }

        public int? IdCodicePadre
        {
            get
            {
                return this.m_IdCodicePadre;
            }

            set
            {
                this.m_IdCodicePadre = value;
                this.OnPropertyChanged("IdCodicePadre");
            }
        }

        public int? IdCentro
        {
            get
            {
                return this.m_IdCentro;
            }

            set
            {
                this.m_IdCentro = value;
                this.OnPropertyChanged("IdCentro");
            }
        }

        public int? IdEvento
        {
            get
            {
                return this.m_IdEvento;
            }

            set
            {
                this.m_IdEvento = value;
                this.OnPropertyChanged("IdEvento");
            }
        }

        /// <summary>
        /// 1 se la classificazione è stata inserita più volte.
        /// </summary>
        public int? Ripetuto
        {
            get
            {
                return this.m_Ripetuto;
            }

            set
            {
                this.m_Ripetuto = value;
                this.OnPropertyChanged("Ripetuto");
            }
        }

        public bool RicoveroOspedaliero
        {
            get
            {
                return this.m_RicoveroOspedaliero;
            }

            set
            {
                this.m_RicoveroOspedaliero = value;
                this.OnPropertyChanged("RicoveroOspedaliero");
            }
        }

        public float? Valore
        {
            get
            {
                return this.m_Valore;
            }

            // Neither DescrizioneValore nor Valorizzabile is re-notified when Valore changes.
            set
            {
                this.m_Valore = value;
                this.OnPropertyChanged("Valore");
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
                this.OnPropertyChanged("Nota");
            }
        }

        public short? Permanente
        {
            get
            {
                return this.m_Permanente;
            }

            // Raises IsPermanente because that getter is computed from this value.
            set
            {
                this.m_Permanente = value;
                this.OnPropertyChanged("Permanente");
                this.OnPropertyChanged("IsPermanente");
            }
        }

        public string Descrizione
        {
            get
            {
                return this.m_Descrizione;
            }

            // Valorizzabile depends on this text but is not re-notified. Assigning null here makes
            // Valorizzabile throw.
            set
            {
                this.m_Descrizione = value;
                this.OnPropertyChanged("Descrizione");
            }
        }

        public short? Gruppo
        {
            get
            {
                return this.m_Gruppo;
            }

            set
            {
                this.m_Gruppo = value;
                this.OnPropertyChanged("Gruppo");
            }
        }

        public short Ordine
        {
            get
            {
                return this.m_Ordine;
            }

            set
            {
                this.m_Ordine = value;
                this.OnPropertyChanged("Ordine");
            }
        }

        public short? Ramo
        {
            get
            {
                return this.m_Ramo;
            }

            set
            {
                this.m_Ramo = value;
                this.OnPropertyChanged("Ramo");
            }
        }

        /// <summary>
        /// Reads 0 on a new instance because of the constructor.
        /// </summary>
        public int? IdCodice_r1
        {
            get
            {
                return this.m_IdCodice_r1;
            }

            set
            {
                this.m_IdCodice_r1 = value;
                this.OnPropertyChanged("IdCodice_r1");
            }
        }

        public int? IdCodice_r2
        {
            get
            {
                return this.m_IdCodice_r2;
            }

            set
            {
                this.m_IdCodice_r2 = value;
                this.OnPropertyChanged("IdCodice_r2");
            }
        }

        public int? IdCodice_r3
        {
            get
            {
                return this.m_IdCodice_r3;
            }

            set
            {
                this.m_IdCodice_r3 = value;
                this.OnPropertyChanged("IdCodice_r3");
            }
        }

        public int? IdICD9CM_r1
        {
            get
            {
                return this.m_IdICD9CM_r1;
            }

            set
            {
                this.m_IdICD9CM_r1 = value;
                this.OnPropertyChanged("IdICD9CM_r1");
            }
        }

        public int? IdICD9CM_r2
        {
            get
            {
                return this.m_IdICD9CM_r2;
            }

            set
            {
                this.m_IdICD9CM_r2 = value;
                this.OnPropertyChanged("IdICD9CM_r2");
            }
        }

        public int? IdICD9CM_r3
        {
            get
            {
                return this.m_IdICD9CM_r3;
            }

            set
            {
                this.m_IdICD9CM_r3 = value;
                this.OnPropertyChanged("IdICD9CM_r3");
            }
        }

        public string CodiceICD9CM
        {
            get
            {
                return this.m_CodiceICD9CM;
            }

            set
            {
                this.m_CodiceICD9CM = value;
                this.OnPropertyChanged("CodiceICD9CM");
            }
        }

        public int? IdPrest
        {
            get
            {
                return this.m_IdPrest;
            }

            set
            {
                this.m_IdPrest = value;
                this.OnPropertyChanged("IdPrest");
            }
        }

        public short? IdSchedaAssociata
        {
            get
            {
                return this.m_IdSchedaAssociata;
            }

            set
            {
                this.m_IdSchedaAssociata = value;
                this.OnPropertyChanged("IdSchedaAssociata");
            }
        }

        public string CodiceAMD
        {
            get
            {
                return this.m_CodiceAMD;
            }

            set
            {
                this.m_CodiceAMD = value;
                this.OnPropertyChanged("CodiceAMD");
            }
        }

        /// <summary>
        /// The codes listed beside m_Visibile are not checked anywhere in this class.
        /// </summary>
        public short? Visibile
        {
            get
            {
                return this.m_Visibile;
            }

            set
            {
                this.m_Visibile = value;
                this.OnPropertyChanged("Visibile");
            }
        }

        public short? StatoRemoto
        {
            get
            {
                return this.m_StatoRemoto;
            }

            set
            {
                this.m_StatoRemoto = value;
                this.OnPropertyChanged("StatoRemoto");
            }
        }

        public short? TipoDiab
        {
            get
            {
                return this.m_TipoDiab;
            }

            set
            {
                this.m_TipoDiab = value;
                this.OnPropertyChanged("TipoDiab");
            }
        }

        /// <summary>
        /// Indica se la classificazione fa parte dell'inserimento normale o se fa parte solo della
        /// visita specialistica
        /// </summary>
        public short? ClassificazioneNormale
        {
            // Stores the short as given. No check restricts it to the value 1 described beside the
            // field.
            get
            {
                return this.m_ClassificazioneNormale;
            }

            set
            {
                this.m_ClassificazioneNormale = value;
                this.OnPropertyChanged("ClassificazioneNormale");
            }
        }

        /// <summary>
        /// Stringa da visualizzare ai fini del debugging
        /// </summary>
        [JsonIgnore]
        public string DescrizioneValore
        {
            get
            {
                // Concatenates the fields directly. With DescrCompleta "Piede" and Valore 10 it
                // gives "Piede 10"; with Valore null it gives "Piede " with a trailing space. The
                // float is formatted with the current culture, so 2.5 can read "2,5".
                return this.m_DescrCompleta + " " + this.m_Valore;
            }
        }

        /// <summary>
        /// Computed from Descrizione, so it is left out of JSON.
        /// </summary>
        [JsonIgnore]
        public bool Valorizzabile
        {
            get
            {
                // True when Descrizione holds an '=' character, for example "Ipercromia=10" gives
                // true and "Ipercromia" gives false.
                return this.Descrizione.Contains('=');
            }
        }
        #endregion Public Properties

        #region Calculated properties

        /// <summary>
        /// Ritorna la data di insorgenza (DataInizio se valorizzata altrimenti la data di inserimento)
        /// </summary>
        [JsonIgnore]
        public DateTime DataInsorgenza
        {
            get
            {
                // Example: DataInizio null and Data set to a given day gives that day; a set
                // DataInizio always wins.
                return this.DataInizio ?? this.Data;
            }
        }

        /// <summary>
        /// Ritorna se la classificazione è permanente (Permanente = -1)
        /// </summary>
        [JsonIgnore]
        public bool IsPermanente
        {
            get
            {
                // Example: Permanente -1 gives true; Permanente 1 or null gives false.
                if (this.m_Permanente == -1)
                {
                    return true;
                }

                return false;
            }
        }
        #endregion Calculated properties
    }
}
