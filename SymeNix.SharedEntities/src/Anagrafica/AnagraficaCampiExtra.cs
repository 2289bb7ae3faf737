/*
 * Holds extra patient values as bindable properties, each raising change notification when set.
 * AnniDiabete is not stored but is computed from DataDiabete against today, using the same
 * whole-year rule as age. That is why the DataDiabete setter also notifies AnniDiabete.
 */
#region Using Directives

using System;

using Newtonsoft.Json;
using SymeNix.SharedEntities.Eventi;

using SymeNix.SharedEntities.Autorizzazione;
using SymeNix.SharedEntities.Complicanze;

#endregion

namespace SymeNix.SharedEntities.Anagrafica
{
	public class AnagraficaCampiExtra : Core.BaseClasses.BaseModel
	{
		private string 			m_TipoDiabete;
		private int? 			m_IdTipoDiabete;
		private DateTime? 		m_DataDiabete;
		private ScoreQ			m_ScoreQ;
        private double?         m_Peso;
        private DateTime?       m_DataInizioGI;
		
		public string TipoDiabete
		{
			get { return m_TipoDiabete; }
			set
			{
				m_TipoDiabete = value;
				OnPropertyChanged("TipoDiabete");
			}
		}

		public int? IdTipoDiabete
		{
			get { return m_IdTipoDiabete; }
			set
			{
				m_IdTipoDiabete = value;
				OnPropertyChanged("IdTipoDiabete");
			}
		}

		public DateTime? DataDiabete
		{
			get { return m_DataDiabete; }
			set
			{
				m_DataDiabete = value;
				OnPropertyChanged("DataDiabete");
				// AnniDiabete has no setter and reads DataDiabete, so it is notified here to keep
				// bound views current.
				OnPropertyChanged("AnniDiabete");
			}
		}

		public ScoreQ ScoreQ
		{
			get { return m_ScoreQ; }
			set
			{
				m_ScoreQ = value;
				OnPropertyChanged("ScoreQ");
			}
		}

        public double? Peso
        {
            get { return m_Peso; }
            set
            {
                m_Peso = value;
                OnPropertyChanged("Peso");
            }
        }

		/// <summary>
		/// Excluded from Json.NET serialization. It has no backing field and is recomputed on every
		/// read.
		/// </summary>
		[JsonIgnore()]
		public int? AnniDiabete
		{
			get
			{
				int? anni = null;
				if(this.DataDiabete.HasValue)
				{
					DateTime oggi = DateTime.Today;
					// Example: DataDiabete in November and today in May ten years later gives 10.
					// Moving today back 10 years lands before November, so the result is 9. With
					// no DataDiabete the result stays null.
					anni = oggi.Year - this.DataDiabete.Value.Year;
					if(this.DataDiabete.Value > oggi.AddYears(-anni.Value))
						anni = anni - 1;
				}

				return anni;
			}
		}

        public DateTime? DataInizioGI
        {
            get { return m_DataInizioGI; }
            set
            {
                m_DataInizioGI = value;
                OnPropertyChanged("DataInizioGI");
            }
        }

    }
}
