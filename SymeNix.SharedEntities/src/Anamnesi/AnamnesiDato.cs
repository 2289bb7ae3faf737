/*
 * Gathers one anamnesis sheet: scalar fields, two owned sub-objects, a Ridi sub-object watched for
 * changes, and six observable lists of related entries. The constructor pre-fills every list and
 * both sub-objects so callers can add to them at once without null checks. The Ridi setter hooks
 * the new instance's change event, so an edit inside Ridi refreshes the computed IsRidiVisibile
 * flag on this sheet. Setters for ordinary fields store the value and announce the property's own
 * name.
 */
using System;
using System.Collections.ObjectModel;
using SymeNix.Core.BaseClasses;
using SymeNix.SharedEntities.Complicanze;

namespace SymeNix.SharedEntities.Anamnesi
{
    public class AnamnesiDato : BaseModel
    {
        /// <summary>
        /// Ridi, NotaAnamnesiRemota, DataPresuntaParto and the id fields are left unset, so Ridi is
        /// null and IsRidiVisibile is false on a new sheet.
        /// </summary>
        public AnamnesiDato()
        {
            this.AnamnesiDiabetologica = new ObservableCollection<AnamnesiDiabetologica>();
            this.AnamnesiFamiliare = new ObservableCollection<AnamnesiFamiliare>();
            this.AnamnesiRemota = new ObservableCollection<AnamnesiRemota>();
            this.AnamnesiGravidanza = new ObservableCollection<AnamnesiGravidanza>();

            ListaClassificazioni = new ObservableCollection<ClassificazioneGenerale>();
            StoricoClassificazioni = new ObservableCollection<ClassificazioneGenerale>();

            this.AnamnesiFisiologica = new AnamnesiFisiologica();
            this.StileDiVita = new StileDiVita();

            // The assignment chains right to left: Testo receives the empty string first, and then
            // Descrizione receives the same value.
            Descrizione = Testo = string.Empty;
            // Stato starts at -2 rather than null, so code that tests HasValue on a new sheet
            // finds a value.
            Stato = -2;
        }

        #region Members

        private Int16 m_IdScheda;
        private String m_Descrizione;
        private DateTime m_Data;
        private String m_Testo;
        private String m_NotaAnamnesiRemota;
        /// <summary>
        /// Stato is nullable even though the constructor gives it a value, so it can still be
        /// cleared to null later.
        /// </summary>
        private Int16? m_Stato;
        private Int32 m_IdAna;
        private Int32? m_IdCentro;
        private Int32? m_IdEvento;
        private Int32 m_StatoSincronizzazione;
        private DateTime? m_DataPresuntaParto;
        private StileDiVita m_StileDiVita;
        private AnamnesiFisiologica m_AnamnesiFisiologica;
        private Ridi m_Ridi;

        #endregion

        #region Proprietà

        public Int16 IdScheda
        {
            get { return m_IdScheda; }
            set
            {
                m_IdScheda = value;
                OnPropertyChanged("IdScheda");
            }
        }

        public String Descrizione
        {
            get { return m_Descrizione; }
            set
            {
                m_Descrizione = value;
                OnPropertyChanged("Descrizione");
            }
        }

        public DateTime Data
        {
            get { return m_Data; }
            set
            {
                m_Data = value;
                OnPropertyChanged("Data");
                // IsEmpty is announced with Data, so anything bound to it re-reads after a date
                // change.
                OnPropertyChanged("IsEmpty");
            }
        }

        public String Testo
        {
            get { return m_Testo; }
            set
            {
                m_Testo = value;
                OnPropertyChanged("Testo");
            }
        }

        public String NotaAnamnesiRemota
        {
            get { return m_NotaAnamnesiRemota; }
            set
            {
                m_NotaAnamnesiRemota = value;
                OnPropertyChanged("NotaAnamnesiRemota");
            }
        }

        public Int16? Stato
        {
            get { return m_Stato; }
            set
            {
                m_Stato = value;
                OnPropertyChanged("Stato");
            }
        }

        public Int32 IdAna
        {
            get { return m_IdAna; }
            set
            {
                m_IdAna = value;
                OnPropertyChanged("IdAna");
            }
        }

        public Int32? IdCentro
        {
            get { return m_IdCentro; }
            set
            {
                m_IdCentro = value;
                OnPropertyChanged("IdCentro");
            }
        }

        public Int32? IdEvento
        {
            get { return m_IdEvento; }
            set
            {
                m_IdEvento = value;
                OnPropertyChanged("IdEvento");
            }
        }

        public Int32 StatoSincronizzazione
        {
            get { return m_StatoSincronizzazione; }
            set
            {
                m_StatoSincronizzazione = value;
                OnPropertyChanged("StatoSincronizzazione");
            }
        }

        public DateTime? DataPresuntaParto
        {
            get { return m_DataPresuntaParto; }
            set
            {
                m_DataPresuntaParto = value;
                OnPropertyChanged("DataPresuntaParto");
            }
        }

        public StileDiVita StileDiVita
        {
            get { return this.m_StileDiVita; }
            set
            {
                this.m_StileDiVita = value;
                OnPropertyChanged("StileDiVita");
            }
        }

        public AnamnesiFisiologica AnamnesiFisiologica
        {
            get { return this.m_AnamnesiFisiologica; }
            set
            {
                m_AnamnesiFisiologica = value;
                OnPropertyChanged("AnamnesiFisiologica");
            }
        }

        /// <summary>
        /// The flag is computed each time it is read. With Ridi null the result is false. With Ridi
        /// set and only NumFratelli = 2 the result is true. With all three fields null the result
        /// is false.
        /// </summary>
        public Boolean IsRidiVisibile
        {
            get
            {
                if (m_Ridi != null)
                {
                    if (m_Ridi.NumFratelli != null || m_Ridi.NumSorelle != null || m_Ridi.IdGemello != null)
                        return true;
                }

                return false;
            }
        }

        public Ridi Ridi
        {
            get { return this.m_Ridi; }
            set
            {
                // A previous Ridi keeps its handler when another one, or null, is assigned.
                m_Ridi = value;
                OnPropertyChanged("Ridi");
                // IsRidiVisibile is announced here because swapping the whole Ridi object can
                // change its result without any field inside Ridi changing.
                OnPropertyChanged("IsRidiVisibile");

                if (m_Ridi != null)
                {
                    // The handler is removed before it is added, so assigning the same instance
                    // twice leaves exactly one subscription, not two.
                    m_Ridi.PropertyChanged -= Ridi_PropertyChanged;
                    m_Ridi.PropertyChanged += Ridi_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// This method needs a non-null PropertyName, because Equals is called on it directly.
        /// </summary>
        private void Ridi_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only the three fields that IsRidiVisibile reads cause it to be announced again;
            // changes to other Ridi fields are ignored.
            if (e.PropertyName.Equals("NumFratelli") || e.PropertyName.Equals("NumSorelle") || e.PropertyName.Equals("IdGemello"))
                OnPropertyChanged("IsRidiVisibile");
        }

        /// <summary>
        /// These lists have plain auto-properties, so putting a new list in place of an old one
        /// raises no notification, unlike the fields above.
        /// </summary>
        public ObservableCollection<AnamnesiDiabetologica> AnamnesiDiabetologica { get; set; }
        public ObservableCollection<AnamnesiFamiliare> AnamnesiFamiliare { get; set; }
        public ObservableCollection<AnamnesiRemota> AnamnesiRemota { get; set; }
        public ObservableCollection<AnamnesiGravidanza> AnamnesiGravidanza { get; set; }
        public ObservableCollection<ClassificazioneGenerale> ListaClassificazioni { get; set; }
        public ObservableCollection<ClassificazioneGenerale> StoricoClassificazioni { get; set; }

        #endregion
    }
}
