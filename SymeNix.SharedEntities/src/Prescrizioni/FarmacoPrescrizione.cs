/*
 * Models one drug within a prescription, together with its per-meal dose entries, and derives a
 * daily unit total from them. The FarmaciValori setter hooks the PropertyChanged event of each
 * FarmacoValore. A change to any entry's Valore therefore comes back through
 * UpdateUnitaGiornaliereValue as a UnitaGiornaliere notification. Reading UnitaGiornaliere
 * recomputes the sum and writes it into UnitaTotali. The insulin flags test the inherited TipoIns
 * against values of Farmaco.Tipo, and each setter stores its value and then calls
 * OnPropertyChanged with the property name.
 */
using SymeNix.Core.BaseClasses;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace SymeNix.SharedEntities.Prescrizioni
{
    public class FarmacoPrescrizione : Farmaco
    {
        private FarmaciMotivazione m_FarmacoMotivazione;
        private string m_FarmacoPosologia;
        private string m_Posologia;
        private int m_IdPrescr;
        private int m_IdAna;
        private string m_CodicePA;
        private short? m_Continuativo;
        private short? m_EventoAvverso;
        private short? m_EffettoCollaterale;
        private string m_PrincipioAttivo;
        private int? m_FrequenzaVolte;
        private double? m_UnitaTotali;
        /// <summary>
        /// Kept out of JSON, while the IsSomma property, which has no JsonIgnore, carries the same
        /// value. Assigning this public field directly skips the IsSomma notification.
        /// </summary>
        [JsonIgnore]
        public bool? m_IsSomma;
        private ObservableCollection<FarmacoValore> m_FarmaciValori;

        #region "Specializzazione per usare almeno il salvataggio in JSON"
        /// <summary>
        /// The collection is assigned through the property, not the field, so the setter runs and
        /// the empty collection already has its CollectionChanged handler before any entry is
        /// added.
        /// </summary>
        public FarmacoPrescrizione()
        {
         FarmaciValori = new ObservableCollection<FarmacoValore>();
        }

        #endregion



        public FarmaciMotivazione FarmacoMotivazione
        {
            get { return m_FarmacoMotivazione; }
            set { m_FarmacoMotivazione = value; OnPropertyChanged("FarmacoMotivazione"); }
        }


        public string FarmacoPosologia
        {
            get { return m_FarmacoPosologia; }
            set { m_FarmacoPosologia = value; OnPropertyChanged("FarmacoPosologia"); }
        }
        public string Posologia
        {
            get { return m_Posologia; }
            set { m_Posologia = value; OnPropertyChanged("Posologia"); }
        }

        public int IdPrescr
        {
            get { return m_IdPrescr; }
            set { m_IdPrescr = value; OnPropertyChanged("IdPrescr"); }
        }

        public int IdAna
        {
            get { return m_IdAna; }
            set { m_IdAna = value; OnPropertyChanged("IdAna"); }
        }

        public string CodicePA
        {
            get { return m_CodicePA; }
            set { m_CodicePA = value; OnPropertyChanged("CodicePA"); }
        }


        public short? Continuativo
        {
            get { return m_Continuativo; }
            set { m_Continuativo = value; OnPropertyChanged("Continuativo"); }
        }

        public short? EventoAvverso
        {
            get { return m_EventoAvverso; }
            set { m_EventoAvverso = value; OnPropertyChanged("EventoAvverso"); }
        }

        public short? EffettoCollaterale
        {
            get { return m_EffettoCollaterale; }
            set { m_EffettoCollaterale = value; OnPropertyChanged("EffettoCollaterale"); }
        }

        public string PrincipioAttivo
        {
            get { return m_PrincipioAttivo; }
            set { m_PrincipioAttivo = value; OnPropertyChanged("PrincipioAttivo"); }
        }

        public int? FrequenzaVolte
        {
            get { return m_FrequenzaVolte; }
            set { m_FrequenzaVolte = value; OnPropertyChanged("FrequenzaVolte"); }
        }

        public double? UnitaTotali
        {
            get { return m_UnitaTotali; }
            set { m_UnitaTotali = value; OnPropertyChanged("UnitaTotali"); }
        }

        public bool? IsSomma
        {
            get { return m_IsSomma; }
            set { m_IsSomma = value; OnPropertyChanged("IsSomma"); }
        }

        [JsonIgnore]
        public double? UnitaGiornaliere
        {
            // Sums Valore over the entries whose IdFarm matches this drug. LINQ's Sum over double?
            // skips nulls, so values 4, null and 6 give 10. If no matching entry has a value, the
            // result stays 0. Reading this property also overwrites UnitaTotali with the same
            // number, which raises the UnitaTotali notification.
            get
            {
                double? unitaGiornaliere = 0;
                // When TipoIns is not below 1000, the getter returns null and leaves UnitaTotali
                // untouched.
                if (TipoIns < 1000)
                {
                    if (FarmaciValori.FirstOrDefault(x => x.IdFarm == IdFarm &&  x.Valore != null)!=null)
                    {
                        unitaGiornaliere = FarmaciValori.Where(x => x.IdFarm == IdFarm).Sum(x => x.Valore);
                    }
                    this.UnitaTotali = unitaGiornaliere;
                    return unitaGiornaliere;
                }
               return null;
            }
        }
        /// <summary>
        /// Replacing the collection attaches a CollectionChanged handler to the new one and
        /// subscribes every entry already in it. It then announces both FarmaciValori and
        /// UnitaGiornaliere, because the sum depends on the new entries.
        /// </summary>
        public ObservableCollection<FarmacoValore> FarmaciValori
        {
            get { return m_FarmaciValori; }
            set
            {
                m_FarmaciValori = value;
                m_FarmaciValori.CollectionChanged += (s, e) =>
                {
                    // Items put in place (Add, Replace) get the handler and items taken out (Remove,
                    // Replace) lose it; a Reset names no items, so cleared items keep theirs.
                    if (e.NewItems != null)
                    {
                        e.NewItems.Cast<FarmacoValore>().ToList().ForEach(t => t.PropertyChanged += UpdateUnitaGiornaliereValue);

                    }
                    if (e.OldItems != null)
                    {
                        e.OldItems.Cast<FarmacoValore>().ToList().ForEach(t => t.PropertyChanged -= UpdateUnitaGiornaliereValue);
                    }
                };
                // Entries present before the handler was attached raised no CollectionChanged
                // event, so they are subscribed here one by one.
                m_FarmaciValori.ToList().ForEach(t => t.PropertyChanged += UpdateUnitaGiornaliereValue);
                OnPropertyChanged("FarmaciValori");
                OnPropertyChanged("UnitaGiornaliere");
            }
        }
        /// <summary>
        /// Only a change of Valore alters the daily sum, so changes to other FarmacoValore
        /// properties are ignored.
        /// </summary>
        void UpdateUnitaGiornaliereValue(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("Valore"))
            {
                OnPropertyChanged("UnitaGiornaliere");
            }
        }

        [JsonIgnore] 
        public bool HasInsulinaBasale
        {
            get
            {
                // True only when TipoIns equals one of the two listed Farmaco.Tipo values.
                return new short?[] { (short)Farmaco.Tipo.InsulinaBasaleAgliAnaloghi, (short)Farmaco.Tipo.InsulinaBasaleUmana }.Contains(TipoIns);
            }
        }

        [JsonIgnore] 
        public bool HasInsulinaPrandiale
        {
            get
            {
                // Same test as HasInsulinaBasale, made against the other two listed Farmaco.Tipo
                // values.
                return new short?[] { (short)Farmaco.Tipo.InsulinaRapidaAnalogoAultraInsulina, (short)Farmaco.Tipo.InsulinaRapidaUmana }.Contains(TipoIns);
            }
        }


    }


}
