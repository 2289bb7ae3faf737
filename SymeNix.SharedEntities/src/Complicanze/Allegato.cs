namespace SymeNix.SharedEntities.Complicanze
{
    #region Using Directives

    using SymeNix.Core.BaseClasses;

    using Newtonsoft.Json;

    using System;
    using System.Windows.Media.Imaging;

    #endregion Using Directives

    /// <summary>
    /// A patient attachment. The byte arrays are ignored by JSON, so only the Base64 copies are
    /// serialized.
    /// </summary>
    public class Allegato : BaseModel
    {
        #region Private Fields

        private int m_IdSIA;

        private int m_IdAna;

        private DateTime m_Data;

        private short m_IdScheda;

        private string m_NomeFile;

        private string m_Descriz;

        private byte[] m_Anteprima;

        private string m_AnteprimaBase64;

        private BitmapImage m_ImgAnteprima;

        private string m_Estensione;

        private TipoAllegato m_TipoFile;

        private int? m_IdSAF;

        private byte[] m_Contenuto;

        private string m_ContenutoBase64;

        private bool m_Compresso;

        private string m_NomeFileCaricato;

        private BitmapImage m_ImgAnteprimaBig;

        private string m_NoteCaricamento;

        private bool m_Error;
        #endregion Private Fields

        #region Public Properties

        /// <summary>
        /// ID
        /// </summary>
        public int IdSIA
        {
            get
            {
                return this.m_IdSIA;
            }

            set
            {
                this.m_IdSIA = value;
                this.OnPropertyChanged("IdSIA");
            }
        }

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
        /// Data
        /// </summary>
        public DateTime Data
        {
            get
            {
                return this.m_Data;
            }

            set
            {
                this.m_Data = value;
                this.OnPropertyChanged("Data");
            }
        }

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
        /// Nome file
        /// </summary>
        public string NomeFile
        {
            get
            {
                return this.m_NomeFile;
            }

            set
            {
                this.m_NomeFile = value;
                this.OnPropertyChanged("NomeFile");
            }
        }

        /// <summary>
        /// Descrizione dell'allegato
        /// </summary>
        public string Descriz
        {
            get
            {
                return this.m_Descriz;
            }

            set
            {
                this.m_Descriz = value;
                this.OnPropertyChanged("Descriz");
            }
        }

        /// <summary>
        /// Campo che contiene l'anteprima "piccola". Se diverso da null allora non verrà caricato
        /// blob
        /// </summary>
        [JsonIgnore]
        public byte[] Anteprima
        {
            get
            {
                return this.m_Anteprima;
            }

            // Keeps AnteprimaBase64 in step with the bytes; null clears it. Setting
            // AnteprimaBase64 directly does not update the bytes.
            set
            {
                this.m_Anteprima = value;
                this.AnteprimaBase64 = value != null ? Convert.ToBase64String(value) : null;
                this.OnPropertyChanged("Anteprima");
            }
        }

        public string AnteprimaBase64
        {
            get
            {
                return this.m_AnteprimaBase64;
            }

            // Setting this directly leaves Anteprima unchanged, so the bytes and the Base64 text
            // can differ.
            set
            {
                this.m_AnteprimaBase64 = value;
                this.OnPropertyChanged("AnteprimaBase64");
            }
        }

        /// <summary>
        /// Campo per visualizzare l'anteprima piccola in UI (estratta da Anteprima)
        /// </summary>
        [JsonIgnore]
        public BitmapImage ImgAnteprima
        {
            get
            {
                return this.m_ImgAnteprima;
            }

            set
            {
                this.m_ImgAnteprima = value;
                this.OnPropertyChanged("ImgAnteprima");
            }
        }

        public string Estensione
        {
            get
            {
                return this.m_Estensione;
            }

            set
            {
                this.m_Estensione = value;
                this.OnPropertyChanged("Estensione");
            }
        }

        /// <summary>
        /// Tipo dell'allegato (in modo da poter riconoscere velocemente se non sono riuscito a
        /// caricare l'anteprima o se l'allegato è di tipo immagine)
        /// </summary>
        public TipoAllegato TipoFile
        {
            get
            {
                return this.m_TipoFile;
            }

            // Also raises IsImage, because IsImage is derived from TipoFile.
            set
            {
                this.m_TipoFile = value;
                this.OnPropertyChanged("TipoFile");
                this.OnPropertyChanged("IsImage");
            }
        }

        public int? IdSAF
        {
            get
            {
                return this.m_IdSAF;
            }

            set
            {
                this.m_IdSAF = value;
                this.OnPropertyChanged("IdSAF");
            }
        }

        /// <summary>
        /// Campo che contiene il contenuto dell'allegato  Se diverso da null allora non verrà
        /// caricato blob
        /// </summary>
        [JsonIgnore]
        public byte[] Contenuto
        {
            get
            {
                return this.m_Contenuto;
            }

            // Keeps ContenutoBase64 in step with the bytes. It also clears LocalFileName, because
            // contents loaded in memory replace any pending local file.
            set
            {
                this.m_Contenuto = value;
                this.ContenutoBase64 = value != null ? Convert.ToBase64String(value) : null;
                // LocalFileName raises no notification, and this line sets it to an empty string,
                // never null.
                this.LocalFileName = string.Empty;
                this.OnPropertyChanged("Contenuto");
            }
        }

        public string ContenutoBase64
        {
            get
            {
                return this.m_ContenutoBase64;
            }

            // Setting this directly leaves Contenuto and LocalFileName unchanged.
            set
            {
                this.m_ContenutoBase64 = value;
                this.OnPropertyChanged("ContenutoBase64");
            }
        }

        /// <summary>
        /// Utilizzato solo lato client per indicare se l'allegato dovrà essere compresso o meno
        /// prima di essere salvato
        /// </summary>
        public bool Compresso
        {
            get
            {
                return this.m_Compresso;
            }

            set
            {
                this.m_Compresso = value;
                this.OnPropertyChanged("Compresso");
            }
        }

        /// <summary>
        /// Utilizzato al momento del caricamento dell'allegato su DB. Se la dimensione del file è
        /// al disopra del massimo permesso, allora viene salvato il nome su file system e
        /// successivamente caricato con scrittura su m_Content
        /// </summary>
        public string LocalFileName { get; set; }

        public string NomeFileCaricato
        {
            get
            {
                return this.m_NomeFileCaricato;
            }

            set
            {
                this.m_NomeFileCaricato = value;
                this.OnPropertyChanged("NomeFileCaricato");
            }
        }

        /// <summary>
        /// Campo per visualizzare l'anteprima grande in UI dopo lo speudocaricamento (estratta da LocalFileName)
        /// </summary>
        [JsonIgnore]
        public BitmapImage ImgAnteprimaBig
        {
            get
            {
                return this.m_ImgAnteprimaBig;
            }

            set
            {
                this.m_ImgAnteprimaBig = value;
                this.OnPropertyChanged("ImgAnteprimaBig");
            }
        }

        [JsonIgnore]
        public string NoteCaricamento
        {
            get
            {
                return this.m_NoteCaricamento;
            }

            set
            {
                this.m_NoteCaricamento = value;
                this.OnPropertyChanged("NoteCaricamento");
            }
        }

        /// <summary>
        /// Indica se è un errore di caricamento o creazione anteprima
        /// </summary>
        public bool Error
        {
            get
            {
                return this.m_Error;
            }

            set
            {
                this.m_Error = value;
                this.OnPropertyChanged("Error");
            }
        }

        /// <summary>
        /// Only Jpeg counts as an image. Any other TipoAllegato value returns false.
        /// </summary>
        public bool IsImage
        {
            get
            {
                return this.TipoFile == TipoAllegato.Jpeg;
            }
        }
        #endregion Public Properties
    }
}
