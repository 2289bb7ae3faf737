/*
 * Models one record keyed by IdScheda and tied to IdAna, with its classifications, exams and
 * linked follow-up data, as a bindable BaseModel that is also serialized with Newtonsoft.Json.
 * Setters raise PropertyChanged for their own name and, where a read-only property depends on
 * them, for that property too, such as Data for IsEmpty and IconaBase64 for IconaBitMap.
 * Properties marked JsonIgnore stay out of the JSON. The icon travels as the IconaBase64 string
 * and is turned into a BitmapImage on read. ClassificazioniAttive and ClassificazioniAttiveConNota
 * rebuild their text from the classification lists on every read.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using SymeNix.Core.BaseClasses;
using SymeNix.SharedEntities.Educazione;
using Newtonsoft.Json;
using System.Text;
using System.Windows.Media.Imaging;

namespace SymeNix.SharedEntities.Complicanze
{
    public class Complicanza : BaseModel
    {
        #region Dati Scheda
        private short m_IdScheda;
        public short IdScheda
        {
            get { return m_IdScheda; }
            set
            {
                m_IdScheda = value;
                OnPropertyChanged("IdScheda");
            }
        }

        private string m_Descrizione;
        public string Descrizione
        {
            get { return m_Descrizione; }
            set { m_Descrizione = value; 
            OnPropertyChanged("Descrizione"); }
        }

        private DateTime m_Data;
        public DateTime Data
        {
            get { return m_Data; }
            set { m_Data = value; 
            OnPropertyChanged("Data");
            // IsEmpty reads Data, so its bindings are told to refresh whenever the date is set;
            // ShowSmall is re-announced alongside it.
            OnPropertyChanged("IsEmpty");
            OnPropertyChanged("ShowSmall");
            }
        }

		[JsonIgnore]
        public bool IsEmpty
        {
            // IdScheda 99 is never reported empty. For any other value the record counts as empty
            // while Data still equals DateTime.MinValue, the default for a DateTime never
            // assigned.
            get { return IdScheda == 99 ? false : Data.Equals(DateTime.MinValue); }
        }
        
        private bool m_ShowSmall;
        public bool ShowSmall
        {
            get { return m_ShowSmall; }
            set { m_ShowSmall = value; 
            OnPropertyChanged("ShowSmall");
            }
        }

        private string m_Testo;
        public string Testo
        {
            get { return m_Testo; }
            set { m_Testo = value; 
            OnPropertyChanged("Testo");
            }
        }

        private short? m_Stato;
        public short? Stato
        {
            get { return m_Stato; }
            set { m_Stato = value; 
            OnPropertyChanged("Stato");
            }
        }

        private ObservableCollection<ClassificazioneGenerale> m_Classificazioni;
        public ObservableCollection<ClassificazioneGenerale> Classificazioni
        {
            get { return m_Classificazioni; }
            set { m_Classificazioni = value;
            OnPropertyChanged("Classificazioni");
            }
        }

        /// <summary>
        /// Auto-property: assigning it raises no PropertyChanged, unlike the other collections.
        /// ClassificazioniAttive reads from it only the entries with no DataFine.
        /// </summary>
        public ObservableCollection<ClassificazioneGenerale> StoricoDiagnosi { get; set; }
        
        [JsonIgnore]
        public bool HasVisitaSpecialistica
        {
            get {
                // True only when the list exists and at least one exam has its own
                // HasVisitaSpecialistica set; a null or empty list gives false.
                if(EsamiStrumentali != null && EsamiStrumentali.Any())
                    if(EsamiStrumentali.Any(x => x.HasVisitaSpecialistica))
                        return true;
                return false;
            }
        }

        private ObservableCollection<EsameStrumentale> m_EsamiStrumentali;
        public ObservableCollection<EsameStrumentale> EsamiStrumentali
        {
            get { return m_EsamiStrumentali; }
            set { m_EsamiStrumentali = value; 
            OnPropertyChanged("EsamiStrumentali");
            // HasVisitaSpecialistica is announced only when the whole collection is replaced;
            // adding an exam or changing an exam's flag does not raise it from here.
            OnPropertyChanged("HasVisitaSpecialistica");
            }
        }

        private int m_IdAna;
        public int IdAna
        {
            get { return m_IdAna; }
            set { m_IdAna = value; 
            OnPropertyChanged("IdAna");
            }
        }

        private int? m_IdCentro;
        public int? IdCentro
        {
            get { return m_IdCentro; }
            set { m_IdCentro = value;
            OnPropertyChanged("IdCentro");
            }
        }

        private int? m_IdEvento;
        public int? IdEvento
        {
            get { return m_IdEvento; }
            set { m_IdEvento = value;
            OnPropertyChanged("IdEvento");
            }
        }

        private bool m_Visibile;
        public bool Visibile
        {
            get { return m_Visibile; }
            set { m_Visibile = value;
            OnPropertyChanged("Visibile");
            }
        }

        private int? m_Ordinamento;
        public int? Ordinamento
        {
            get { return m_Ordinamento; }
            set { m_Ordinamento = value; 
            OnPropertyChanged("Ordinamento");
            }
        }

        [JsonIgnore]
        public bool IsEditableAdmin
        {
            get
            {
                // The constructor sets IdScheda to 999, so a freshly created record is editable
                // until a lower IdScheda is assigned.
                return IdScheda >= 999; 
            }
        }

        private byte[] m_Icona;
        /// <summary>
        /// The raw bytes are left out of JSON. IconaBase64 is the serialized form of the icon, and
        /// IconaBitMap decodes only that string, never these bytes.
        /// </summary>
        [JsonIgnore]
        public byte[] Icona
        {
            get { return m_Icona; }
            set { m_Icona = value; 
            OnPropertyChanged("Icona");
            }
        }

        private string m_IconaBase64;
        public string IconaBase64
        {
            get { return m_IconaBase64; }
            set { m_IconaBase64 = value;
            OnPropertyChanged("IconaBase64");
            // IconaBitMap is built from IconaBase64, so its bindings must reload whenever the
            // string changes.
            OnPropertyChanged("IconaBitMap");
            }
        }

        public Complicanza()
        {
            // Starting at 999 makes IsEditableAdmin true and, with IconaBase64 empty, makes
            // IconaBitMap fall back to a resource image. The empty strings keep Descrizione and
            // Testo from being null.
            IdScheda = 999;
            Descrizione = Testo = string.Empty;
            IconaBase64 = string.Empty;
        }

        [JsonIgnore]
        public BitmapImage IconaBitMap
        {
            get {
				// Each read decodes the string anew and returns a new BitmapImage. A string that
				// is not valid Base64 makes Convert.FromBase64String throw FormatException.
				if (!string.IsNullOrEmpty(IconaBase64))
				{
					using (var buffer = new MemoryStream(Convert.FromBase64String(IconaBase64)))
					{
						BitmapImage bitMapImage = new BitmapImage();
						bitMapImage.BeginInit();
						// OnLoad makes the image read the whole stream during EndInit. Without it
						// the image would read later, after the using block has disposed the
						// stream.
						bitMapImage.CacheOption = BitmapCacheOption.OnLoad;
						bitMapImage.StreamSource = buffer;
						bitMapImage.EndInit();
						return bitMapImage;
					}
				}
				else
				{
					// With no embedded icon, the image comes from a pack resource named after
					// IdScheda, so IdScheda 12 loads 12.png from the Images/Complicanze folder of
					// the Complicanze assembly. Any IdScheda of 1000 or more shares one fixed
					// image.
					if (IdScheda < 1000)
						return new BitmapImage(new Uri(string.Format("/Complicanze;component/Images/Complicanze/{0}.png", IdScheda), UriKind.RelativeOrAbsolute));
					else
						return new BitmapImage(new Uri("/Complicanze;component/Images/Complicanze/8.png", UriKind.RelativeOrAbsolute));
				}
            }
        }

        private int m_StatoSincronizzazione;

        /// <summary>
        /// Stato di sincronizzazione dell'oggetto sul database remoto
        /// </summary>
        public int StatoSincronizzazione
        {
            get { return m_StatoSincronizzazione; }
            set
            {
                m_StatoSincronizzazione = value;
                OnPropertyChanged("StatoSincronizzazione");
            }
        }

        private StatoFollowUpItem m_StatoFollowUp;
        /// <summary>
        /// Left out of JSON, so a deserialized record has this set to null until it is assigned.
        /// </summary>
        [JsonIgnore]
        public StatoFollowUpItem StatoFollowUp
        {
            get { return m_StatoFollowUp; }
            set { m_StatoFollowUp = value;
            OnPropertyChanged("StatoFollowUp");
            }
        }

        /// <summary>
        /// Plain auto-property for ordering in memory; it is not serialized and raises no
        /// notification.
        /// </summary>
        [JsonIgnore]
        public int SortPosition { get; set; }
        #endregion

        [JsonIgnore]
        public string ClassificazioniAttiveConNota {
            get
            {
                // Puts each active classification on its own line, then Testo when it is not
                // empty; AppendLine ends every line with Environment.NewLine. Two classifications
                // and a Testo give three lines. With none of them the builder stays empty and the
                // property returns null rather than an empty string.
                StringBuilder sb = new StringBuilder();
                ClassificazioniAttive.ForEach(x => sb.AppendLine(x));
                if (!string.IsNullOrEmpty(Testo))
                    sb.AppendLine(Testo);
                if (string.IsNullOrEmpty(sb.ToString()))
                    return null;
                return sb.ToString();
            }
        }

        [JsonIgnore]
        public List<string> ClassificazioniAttive {
            get
            {
                // Built fresh on each read from every entry of Classificazioni, then only those
                // StoricoDiagnosi entries whose DataFine is null. Either list may be null and is
                // then skipped, so the result is never null but may be empty.
                var result = new List<string>();
                if(Classificazioni!=null)
                    foreach(var classificazione in Classificazioni)
                    {
                        result.Add(classificazione.DescrizioneValore);
                    }

                if (StoricoDiagnosi != null)
                    foreach (var classificazione in StoricoDiagnosi.Where(x => x.DataFine == null))
                    {
                        result.Add(classificazione.DescrizioneValore);
                    }
                return result;
            }
        }

        private PiedeDatoInfo m_PiedeDatoInfo;
        public PiedeDatoInfo PiedeDatoInfo
        {
            get { return m_PiedeDatoInfo; }
            set { m_PiedeDatoInfo = value;
            OnPropertyChanged("PiedeDatoInfo");
            }
        }

        private Ipoglicemia m_Ipoglicemia;
        public Ipoglicemia Ipoglicemia
        {
            get { return m_Ipoglicemia; }
            set { m_Ipoglicemia = value;
            OnPropertyChanged("Ipoglicemia");
            }
        }

        private bool m_IsIpoglicemiaVisible;
        public bool IsIpoglicemiaVisible
        {
            get { return m_IsIpoglicemiaVisible; }
            set { m_IsIpoglicemiaVisible = value;
            OnPropertyChanged("IsIpoglicemiaVisible");
            }
        }

        private char? m_Sesso;
        public char? Sesso
        {
            get { return m_Sesso; }
            set { m_Sesso = value;
            OnPropertyChanged("Sesso");
            }
        }

        private NeuroIndagine m_NeuroIndagine;
        public NeuroIndagine NeuroIndagine
        {
            get { return m_NeuroIndagine; }
            set { m_NeuroIndagine = value;
            OnPropertyChanged("NeuroIndagine");
            }
        }

        /// <summary>
        /// The List properties from here raise PropertyChanged only when replaced; a List, unlike
        /// ObservableCollection, reports no adds or removals.
        /// </summary>
        private List<Questionario> m_Questionari;
        public List<Questionario> Questionari
        {
            get { return m_Questionari; }
            set { m_Questionari = value;
            OnPropertyChanged("Questionari");
            }
        }

        private List<Percorso> m_Percorsi;
        public List<Percorso> Percorsi
        {
            get { return m_Percorsi; }
            set { m_Percorsi = value;
            OnPropertyChanged("Percorsi");
            }
        }

        private List<List<Contratto1>> m_Metodi;
        public List<List<Contratto1>> Metodi
        {
            get { return m_Metodi; }
            set { m_Metodi = value;
            OnPropertyChanged("Metodi");
            }
        }

        private List<Programma> m_Programmi;
        public List<Programma> Programmi
        {
            get { return m_Programmi; }
            set { m_Programmi = value;
            OnPropertyChanged("Programmi");
            }
        }
     

        private bool m_IsSelected;
        /// <summary>
        /// Selection state is kept in memory only and is not serialized.
        /// </summary>
        [JsonIgnore]
        public bool IsSelected
        {
            get { return m_IsSelected; }
            set { m_IsSelected = value;
            OnPropertyChanged("IsSelected");
            }
        }

        private bool m_HasAllegati;
        public bool HasAllegati
        {
            get { return m_HasAllegati; }
            set { m_HasAllegati = value;
            OnPropertyChanged("HasAllegati");
            }
        }
    }
}
