/*
 * Holds a patient's device prescription with its date, plan validity, optional instrument,
 * pharmacy, note and event, plus a list of PrescrizionePresidio lines. IsValiditaPiano is derived
 * from ValiditaPiano and IdStrumento, and both of their setters raise it so that bound views
 * refresh.
 */
using SymeNix.Core.BaseClasses;
using Newtonsoft.Json;
using System.Collections.ObjectModel;
using System;

namespace SymeNix.SharedEntities.Prescrizioni
{
    public class PrescrizionePresidi : BaseModel
    {
        public PrescrizionePresidi()
        {
            ValiditaPiano = 0;
            PresidiDiabete = new ObservableCollection<PrescrizionePresidio>();
        }

        private DateTime m_Data;
        public DateTime Data
        {
            get { return m_Data; }
            set { m_Data = value; OnPropertyChanged("Data"); }
        }
        private int m_IdAna;
        public int IdAna
        {
            get { return m_IdAna; }
            set { m_IdAna = value; OnPropertyChanged("IdAna"); }
        }
        /// <summary>
        /// True when ValiditaPiano is non-zero or an instrument id is set; for example,
        /// ValiditaPiano 0 with IdStrumento 7 still gives true, and only 0 with null gives false.
        /// It is excluded from JSON.
        /// </summary>
        [JsonIgnore]
        public bool IsValiditaPiano
        {
            get
            {
                if (ValiditaPiano != 0 || IdStrumento != null)
                    return true;
                else return false;
            }
        }
        private short m_ValiditaPiano;
        public short ValiditaPiano
        {
            get { return m_ValiditaPiano; }
            set { m_ValiditaPiano = value; OnPropertyChanged("ValiditaPiano"); OnPropertyChanged("IsValiditaPiano"); }
        }

        /// <summary>
        /// Read-only view of the same backing field as ValiditaPiano. It raises no change
        /// notification of its own, and as a public getter it is still written out by Json.NET.
        /// </summary>
        public short ValiditaPiano2
        {
            get
            {
                return m_ValiditaPiano;
            }

        }

        private int? m_IdStrumento;
        public int? IdStrumento
        {
            get { return m_IdStrumento; }
            set { m_IdStrumento = value; OnPropertyChanged("IdStrumento"); OnPropertyChanged("IsValiditaPiano"); }
        }
        private int? m_IdFarmacia;
        public int? IdFarmacia
        {
            get { return m_IdFarmacia; }
            set { m_IdFarmacia = value; OnPropertyChanged("IdFarmacia"); }
        }
        private string m_Nota;
        public string Nota
        {
            get { return m_Nota; }
            set { m_Nota = value; OnPropertyChanged("Nota"); }
        }
        /// <summary>
        /// Plain auto-property: replacing the list raises no notification. The constructor supplies
        /// an empty one, so it is non-null until someone assigns null.
        /// </summary>
        public ObservableCollection<PrescrizionePresidio> PresidiDiabete { get; set; }

        private int? m_IdEvento;
        public int? IdEvento
        {
            get
            {
                return m_IdEvento;
            }

            set
            {
                m_IdEvento = value;
                OnPropertyChanged("IdEvento");
            }
        }
    }
}
