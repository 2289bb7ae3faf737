/*
 * Extends the base patient record with extra fields, follow-up state and events. It adds two
 * summary strings that include a part only when its value is present. It also provides access to
 * any public property by a name given at run time. GetValue, SetValue and HasValue share one
 * cached list of the runtime type's public properties, which is filled on the first lookup. Both
 * summary getters create an empty CampiExtra if none is set, so reading them can change the
 * object.
 */
#region Using Directives

using System;
using System.Linq;
using System.Data;
using System.Text;
using System.Collections.Generic;

using SymeNix.Core.Common;
using SymeNix.Core.Exceptions;

using SymeNix.SharedEntities.Eventi;
using SymeNix.SharedEntities.Autorizzazione;
using SymeNix.SharedEntities.Complicanze;

using SymeNix.SharedEntities.Terapia;
using SymeNix.SharedEntities.Devices;

using System.Reflection;
using SymeNix.SharedEntities.Properties;

#endregion

namespace SymeNix.SharedEntities.Anagrafica
{
	/// <summary>
	/// Classe per campi dinamici
	/// </summary>
	public abstract class AnagraficaDinamica : AnagraficaBase
	{
		#region Members

		private AnagraficaCampiExtra m_CampiExtra;

		/// <summary>
		/// Filled lazily from GetType(), so it also includes properties declared in derived
		/// classes. It is reused for the object's whole lifetime.
		/// </summary>
		private List<PropertyInfo> m_Properties;
		private StatoFollowUp m_StatoFollowUp;
		private List<EventoClient> m_Eventi;

		#endregion

		#region Properties

		public AnagraficaCampiExtra CampiExtra
		{
			get { return this.m_CampiExtra; }
			set
			{
				this.m_CampiExtra = value;
				this.OnPropertyChanged("CampiExtra");
			}
		}

        public string StringaDettaglio
        {
            get
            {
                // Assigned through the setter, so the first read of this getter with no extra
                // fields raises a CampiExtra change notification.
                if (CampiExtra == null)
                    CampiExtra = new AnagraficaCampiExtra();

                List<string> DettaglioPaziente = new List<string>();

                List<string> ls = new List<string>()
				{
					this.Nome,
					this.Cognome
				};

                // Only non-empty parts of Nome and Cognome are joined. With an empty Nome, the
                // resource therefore receives just the surname, with no leading space.
                DettaglioPaziente.Add(string.Format(Properties.Resources.ANAGRAFICA_DETTAGLIO_PAZIENTE, string.Join(" ", ls.Where(x => !string.IsNullOrEmpty(x)))));

                if (this.DDN != null)
                    DettaglioPaziente.Add(string.Format(Properties.Resources.ANAGRAFICA_DETTAGLIO_NASCITA, this.DDN.Value));

                if (this.GetEta() != null)
                    DettaglioPaziente.Add(string.Format(Properties.Resources.ANAGRAFICA_DETTAGLIO_ETA, this.GetEta()));

                if (!String.IsNullOrEmpty(CampiExtra.TipoDiabete))
                    DettaglioPaziente.Add(CampiExtra.TipoDiabete);

                if (CampiExtra.AnniDiabete != null)
                    DettaglioPaziente.Add(string.Format(Properties.Resources.ANAGRAFICA_DETTAGLIO_ANNI_DIABETE, CampiExtra.AnniDiabete.Value));

                if (CampiExtra.ScoreQ != null)
                {
                    // Scores are shown as "value/40", and a missing score is shown as "NC". For
                    // example, a current score of 32 with a previous year set but no previous
                    // score gives "32/40" followed by " (year: NC)".
                    string ScoreQDett = string.Format(Properties.Resources.ANAGRAFICA_DETTAGLIO_SCOREQ, (CampiExtra.ScoreQ.ScoreQAttuale != null) ? CampiExtra.ScoreQ.ScoreQAttuale.ToString() + "/40" : "NC");
                    if (CampiExtra.ScoreQ.AnnoPrec != null)
                        ScoreQDett += string.Format(" ({0}: {1})", CampiExtra.ScoreQ.AnnoPrec, (CampiExtra.ScoreQ.ScoreQAnnoPrec != null) ? CampiExtra.ScoreQ.ScoreQAnnoPrec.ToString() + "/40" : "NC");

                    DettaglioPaziente.Add(ScoreQDett);
                }

                return string.Join(", ", DettaglioPaziente);
            }
        }


        /// <summary>
        /// A compact variant: the name and birth date are concatenated directly rather than passed
        /// through resources. A null Nome or Cognome concatenates as empty, which can leave a bare
        /// space. The date uses the current culture's short format and follows the name with no
        /// space. The diabetes years follow TipoDiabete in parentheses with no separator.
        /// </summary>
        public string StringaDettaglioBassa
        {
            get
            {
                if (CampiExtra == null)
                    CampiExtra = new AnagraficaCampiExtra();

                StringBuilder DettaglioPaziente = new StringBuilder();

                DettaglioPaziente.Append(this.Nome + " " + this.Cognome);

                if (this.DDN != null)
                    DettaglioPaziente.Append("(" + this.DDN.Value.ToShortDateString() + ")");

                if (this.GetEta() != null)
                    DettaglioPaziente.Append(", " + string.Format(Properties.Resources.ANAGRAFICA_DETTAGLIO_ETA, this.GetEta()));

                if (!String.IsNullOrEmpty(CampiExtra.TipoDiabete))
                    DettaglioPaziente.Append(", " + CampiExtra.TipoDiabete);

                if (CampiExtra.AnniDiabete != null)
                    DettaglioPaziente.Append("(" + CampiExtra.AnniDiabete.Value.ToString() + " " + Properties.Resources.ANAGRAFICA_ANNI + ")");

                if (CampiExtra.ScoreQ != null)
                {
                    string ScoreQDett = string.Format(Properties.Resources.ANAGRAFICA_DETTAGLIO_SCOREQ, (CampiExtra.ScoreQ.ScoreQAttuale != null) ? CampiExtra.ScoreQ.ScoreQAttuale.ToString() + "/40" : "NC");
                    if (CampiExtra.ScoreQ.AnnoPrec != null)
                        ScoreQDett += string.Format(" ({0}: {1})", CampiExtra.ScoreQ.AnnoPrec, (CampiExtra.ScoreQ.ScoreQAnnoPrec != null) ? CampiExtra.ScoreQ.ScoreQAnnoPrec.ToString() + "/40" : "NC");

                    DettaglioPaziente.Append(", " + ScoreQDett);
                }

                return DettaglioPaziente.ToString();
            }
        }

        #endregion

		#region Methods

		public T GetValue<T>(string PropertyName)
		{
			if (m_Properties == null)
				m_Properties = this.GetType().GetProperties().ToList();

			// Names are compared after lower-casing, so "nome" finds Nome. If two properties
			// differ only by case, the first one in the list wins. An unknown name throws
			// ThrownException.
			PropertyInfo pi = m_Properties.FirstOrDefault(p => p.Name.ToLower() == PropertyName.ToLower());

			if (pi == null)
                throw new ThrownException("La proprietà non è stata trovata", new { Obj = this, PropertyName = PropertyName });

			object Value = pi.GetValue(this, null);

			try
			{
				// This is an unboxing cast, so T must match the stored type: a short property read
				// as int throws InvalidCastException, which is rethrown with both type names.
				// Reading as object always succeeds.
				return (T)Value;
			}
			catch (InvalidCastException ex)
			{
                throw new ThrownException(string.Format("Errore di conversione per la proprietà {0}. Tipo proprietà: {1}, Tipo richiesto: {2}", PropertyName, pi.PropertyType.Name, typeof(T).Name), ex, new { Obj = this, PropertyName = PropertyName });
			}
		}

		public void SetValue<T>(string PropertyName, T PropertyValue)
		{
			if (m_Properties == null)
				m_Properties = this.GetType().GetProperties().ToList();

			PropertyInfo pi = m_Properties.FirstOrDefault(p => p.Name.ToLower() == PropertyName.ToLower());

			if (pi == null)
                throw new ThrownException("La proprietà non è stata trovata", new { Obj = this, PropertyName = PropertyName });

			Type t = pi.PropertyType;

			try
			{
				// The value goes through the property's own setter, so that setter's change
				// notifications fire as usual.
				pi.SetValue(this, PropertyValue, null);
			}
			catch (InvalidCastException ex)
			{
                throw new ThrownException(string.Format("Errore di conversione per la proprietà {0}. Tipo proprietà: {1}, Tipo richiesto: {2}", PropertyName, pi.PropertyType.Name, typeof(T).Name), ex, new { Obj = this, PropertyName = PropertyName });
			}
		}

		public bool HasValue(string PropertyName)
		{
			object Value = this.GetValue<object>(PropertyName);

			// Returns false for null and for any value whose ToString is empty. Values such as 0
			// or false still count as present. An unknown name throws instead of returning false.
			return (Value == null || string.IsNullOrEmpty(Value.ToString()) ? false : true);
		}

		public StatoFollowUp StatoFollowUp
		{
			get { return this.m_StatoFollowUp; }
			set
			{
				this.m_StatoFollowUp = value;
				this.OnPropertyChanged("StatoFollowUp");
			}
		}
		
		public List<EventoClient> Eventi
		{
			get { return this.m_Eventi; }
			set
			{
				this.m_Eventi = value;
				// Only replacing the whole list raises a notification; adding or removing items in
				// place does not.
				this.OnPropertyChanged("Eventi");
			}
		}

		#endregion
	}
}
