/*
 * Holds one diet prescription as a change-notifying model: body measurements, six numbered pairs
 * of calorie and carbohydrate slots, exercise, frequency, a note and link ids. A collection of
 * DietaValore items feeds two derived totals, CalSum and CarbSum, which are left out of JSON. The
 * DietaValori setter hooks both the collection and each item. Adding or removing an item, or
 * editing an item's Cal or Carb, then raises a change for the matching total through SommaTotale.
 * The constructor assigns the collection through that setter, so the hooks are in place from the
 * start.
 */
using SymeNix.Core.BaseClasses;
using SymeNix.SharedEntities.Annotation;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace SymeNix.SharedEntities.Prescrizioni
{
    public class PrescrizioneDieta : BaseModel
    {

        public PrescrizioneDieta()
        {
            // Note starts as an empty string rather than null. The chained assignment below sets
            // the listed nullable numbers to null explicitly, and since every assignment in the
            // chain goes through its setter, each raises its own change notification.
            Note = string.Empty;
            Peso = Altezza = BMI = PesoRag = FabKcal = Cal1 = Carb1 = Cal2 = Carb2 = Cal3 = Carb3 = Cal4 = Carb4 = Cal5 = Carb5 = Cal6 = Carb6 = Esercizio = Frequenza = null;
            
            
            // Assigning through the property rather than the field is what attaches the collection
            // and item handlers; writing m_DietaValori directly would leave CalSum and CarbSum
            // without notifications.
            DietaValori = new ObservableCollection<DietaValore>();

        }

        private int m_IdAna;
        public int IdAna
        {
            get { return m_IdAna; }
            set { m_IdAna = value; OnPropertyChanged("IdAna"); }
        }
        private DateTime m_Data;
        public DateTime Data
        {
            get { return m_Data; }
            set { m_Data = value; OnPropertyChanged("Data"); }
        }
        /// <summary>
        /// CalTot is stored on its own: nothing here ties it to CalSum, so it does not follow edits
        /// to DietaValori.
        /// </summary>
        private short? m_CalTot;
        public short? CalTot
        {
            get { return m_CalTot; }
            set { m_CalTot = value; OnPropertyChanged("CalTot"); }
        }
        /// <summary>
        /// Cal1 through Cal6 and Carb1 through Carb6 are plain stored pairs; neither CalSum nor
        /// CarbSum reads them.
        /// </summary>
        private short? m_Cal1;
        public short? Cal1
        {
            get { return m_Cal1; }
            set { m_Cal1 = value; OnPropertyChanged("Cal1"); }
        }
        private short? m_Carb1;
        public short? Carb1
        {
            get { return m_Carb1; }
            set { m_Carb1 = value; OnPropertyChanged("Carb1"); }
        }
        private short? m_Cal2;
        public short? Cal2
        {
            get { return m_Cal2; }
            set { m_Cal2 = value; OnPropertyChanged("Cal2"); }
        }
        private short? m_Carb2;
        public short? Carb2
        {
            get { return m_Carb2; }
            set { m_Carb2 = value; OnPropertyChanged("Carb2"); }
        }
        private short? m_Cal3;
        public short? Cal3
        {
            get { return m_Cal3; }
            set { m_Cal3 = value; OnPropertyChanged("Cal3"); }
        }
        private short? m_Carb3;
        public short? Carb3
        {
            get { return m_Carb3; }
            set { m_Carb3 = value; OnPropertyChanged("Carb3"); }
        }
        private short? m_Cal4;
        public short? Cal4
        {
            get { return m_Cal4; }
            set { m_Cal4 = value; OnPropertyChanged("Cal4"); }
        }
        private short? m_Carb4;
        public short? Carb4
        {
            get { return m_Carb4; }
            set { m_Carb4 = value; OnPropertyChanged("Carb4"); }
        }
        private short? m_Cal5;
        public short? Cal5
        {
            get { return m_Cal5; }
            set { m_Cal5 = value; OnPropertyChanged("Cal5"); }
        }
        private short? m_Carb5;
        public short? Carb5
        {
            get { return m_Carb5; }
            set { m_Carb5 = value; OnPropertyChanged("Carb5"); }
        }
        private short? m_Cal6;
        public short? Cal6
        {
            get { return m_Cal6; }
            set { m_Cal6 = value; OnPropertyChanged("Cal6"); }
        }
        private short? m_Carb6;
        public short? Carb6
        {
            get { return m_Carb6; }
            set { m_Carb6 = value; OnPropertyChanged("Carb6"); }
        }
        private short? m_Esercizio;
        public short? Esercizio
        {
            get { return m_Esercizio; }
            set { m_Esercizio = value; OnPropertyChanged("Esercizio"); }
        }
        private short? m_Frequenza;
        public short? Frequenza
        {
            get { return m_Frequenza; }
            set { m_Frequenza = value; OnPropertyChanged("Frequenza"); }
        }
        private string m_Note;
        public string Note
        {
            get { return m_Note; }
            set { m_Note = value; OnPropertyChanged("Note"); }
        }
        private int? m_IdCentro;
        public int? IdCentro
        {
            get { return m_IdCentro; }
            set { m_IdCentro = value; OnPropertyChanged("IdCentro"); }
        }
        private int? m_IdEvento;
        public int? IdEvento
        {
            get { return m_IdEvento; }
            set { m_IdEvento = value; OnPropertyChanged("IdEvento"); }
        }
        private int? m_FabKcal;
        public int? FabKcal
        {
            get { return m_FabKcal; }
            set { m_FabKcal = value; OnPropertyChanged("FabKcal"); }
        }
        private double? m_Peso;
        public double? Peso
        {
            get { return m_Peso; }
            set { m_Peso = value; OnPropertyChanged("Peso"); }
        }
        private double? m_Altezza;
        public double? Altezza
        {
            get { return m_Altezza; }
            set { m_Altezza = value; OnPropertyChanged("Altezza"); }
        }
        private double? m_BMI;
        public double? BMI
        {
            get { return m_BMI; }
            set { m_BMI = value; OnPropertyChanged("BMI"); }
        }
        private double? m_PesoRag;
        public double? PesoRag
        {
            get { return m_PesoRag; }
            set { m_PesoRag = value; OnPropertyChanged("PesoRag"); }
        }
        /// <summary>
        /// formHB and CalTot are not in the constructor's reset chain; as nullable fields they
        /// start null anyway.
        /// </summary>
        private double? m_formHB;
        public double? formHB
        {
            get { return m_formHB; }
            set { m_formHB = value; OnPropertyChanged("formHB"); }
        }
        private int m_StatoSincronizzazione;
        public int StatoSincronizzazione
        {
            get { return m_StatoSincronizzazione; }
            set { m_StatoSincronizzazione = value; OnPropertyChanged("StatoSincronizzazione"); }
        }



        /// <summary>
        /// JsonIgnore keeps this derived value out of serialized output. It is null when the list
        /// is empty, when its first item is null, or when every item's Cal is null. Otherwise null
        /// values are skipped, so Cal values 300, null and 450 give 750.
        /// </summary>
        [JsonIgnore]
        public int? CalSum
        {
            get
            {
                if (DietaValori.FirstOrDefault() != null)
                {
                    if (DietaValori.Any(x => x.Cal != null))
                    {
                        return DietaValori.Sum(x => x.Cal);
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Unlike CalSum, this only checks that a first item exists, so a non-empty list whose Carb
        /// values are all null sums to 0, not null. For example, Carb 40, null and 25 give 65,
        /// while an empty list gives null.
        /// </summary>
        [JsonIgnore]
        public int? CarbSum
        {
            get
            {
                if (DietaValori.FirstOrDefault() != null)
                {
                    return DietaValori.Sum(x => x.Carb);
                }
                else
                {
                    return null;
                }
            }
        }

        private ObservableCollection<DietaValore> m_DietaValori;
        public ObservableCollection<DietaValore> DietaValori
        {
            get { return m_DietaValori; }
            set
            {
                m_DietaValori = value;
                // Subscribes to the new collection so that items added or put in place later also
                // report Cal and Carb edits. Removed or replaced items are unsubscribed, so they stop
                // raising total changes on this object. Every change of the list changes the totals.
                m_DietaValori.CollectionChanged += (s, e) =>
                {
                    if (e.NewItems != null)
                    {
                        e.NewItems.Cast<DietaValore>().ToList().ForEach(t => t.PropertyChanged += SommaTotale);
                    }

                    if (e.OldItems != null)
                    {
                        e.OldItems.Cast<DietaValore>().ToList().ForEach(t => t.PropertyChanged -= SommaTotale);
                    }
                    OnPropertyChanged("CalSum");
                    OnPropertyChanged("CarbSum");
                };
                // Items already in the assigned collection raise no CollectionChanged, so they are
                // subscribed here; without this step, edits to preloaded values would not refresh
                // CalSum or CarbSum.
                m_DietaValori.ToList().ForEach(t => t.PropertyChanged += SommaTotale);
                OnPropertyChanged("DietaValori");
            }
        }
        /// <summary>
        /// Relays item property changes: a Cal edit raises CalSum and a Carb edit raises CarbSum,
        /// while any other property name is ignored. The name match uses string.Equals, which is an
        /// exact ordinal, case-sensitive comparison.
        /// </summary>
        private void SommaTotale(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if(e.PropertyName.Equals("Cal"))
                OnPropertyChanged("CalSum");
            if(e.PropertyName.Equals("Carb"))
                OnPropertyChanged("CarbSum");
        }
    }
}
