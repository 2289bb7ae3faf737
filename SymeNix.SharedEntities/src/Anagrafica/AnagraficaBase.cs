/*
 * Holds one patient's registry record as bindable properties. Each setter stores its value and
 * then calls the inherited OnPropertyChanged. Some setters also notify the computed properties
 * that read them: IdAna notifies CodicePaziente, Sesso notifies IsUomo and IsDonna, and DDN
 * notifies IsBambino, IsUomo and IsDonna. Age comes from DDN, measured either against a given date
 * or against today, and the child, man and woman flags are built on that age. The constructor sets
 * only Nome, so every other reference field starts null, every int field starts at 0 and every
 * nullable field starts without a value.
 */
#region Using Directives

using System;


#endregion

namespace SymeNix.SharedEntities.Anagrafica
{
	public class AnagraficaBase : Core.BaseClasses.BaseModel
	{
		#region Members

		/// <summary>
		/// Backing fields read and written only through the properties below. Nullable types let a
		/// value be absent, while the plain int identifiers read as 0 until they are set.
		/// </summary>
		private int m_IdAna;
		private string m_Nome;
		private string m_Cognome;
		private string m_CodCart;
		private string m_Sesso;
		private DateTime? m_DDN;

		private string m_Indirizzo;
		private string m_CodComune;
		private string m_CodUSL;
		private string m_Localita;

		private string m_Tel;
		private string m_TelLav;
		private string m_TelPers;
		private string m_Fax;
		private string m_Email;

		private string m_Opt1;
		private string m_Opt2;
		private string m_Opt3;
		private string m_Opt4;

		private int m_IdMMG;				// medico di medicina generale
		private string m_CodSanitario;		// Tessera sanitaria
		private string m_CodFiscale;		// Codice fiscale
		private string m_Esenzioni;			// Codice di esenzione

		private short? m_StatoCart;
		private DateTime? m_DataStatoCart;

		private short? m_IdProtocollo;		// ID protocollo nutrizionale
		
		private string m_Omonimo;

		private string m_CodComuneNascita;
		private short? m_ANStatoCivile;
		private short? m_ANProfessione;
		private short? m_ANScolarita;

		private string m_LuogoNascita;		// se presente, in alternativa al Codice Comune

		private short? m_StatoNascita;
		private short? m_StatoAss;
		private short? m_AnnoAccessoCad;

		private int m_IdFollowUp;
		private int m_IdOsdiFollowUp;		// obesità

		private short? m_PresenzaNota;

		private int m_IdCentro;
		private string m_IDMeter;
		#endregion
	
		#region Properties

		public int IdAna
		{
			get { return m_IdAna; }
			set
			{
				m_IdAna = value;
				// CodicePaziente is formatted from m_IdAna and has no setter, so this setter must
				// raise its notification or bound views would keep showing the old code.
				OnPropertyChanged("IdAna");
				OnPropertyChanged("CodicePaziente");
			}
		}

		public string Nome
		{
			get { return this.m_Nome; }
			set
			{
				this.m_Nome = value;
				this.OnPropertyChanged("Nome");
			}
		}

		public string Cognome
		{
			get { return this.m_Cognome; }
			set
			{
				this.m_Cognome = value;
				this.OnPropertyChanged("Cognome");
			}
		}

		public string CodCart
		{
			get { return this.m_CodCart; }
			set
			{
				this.m_CodCart = value;
				this.OnPropertyChanged("CodCart");
			}
		}

		public string Sesso
		{
			get { return m_Sesso; }
			set
			{
				m_Sesso = value;
				OnPropertyChanged("Sesso");
				// IsUomo and IsDonna both test Sesso, so they are renotified here. IsMaschio,
				// which also reads Sesso, is not.
				OnPropertyChanged("IsUomo");
				OnPropertyChanged("IsDonna");
			}
		}

		public DateTime? DDN
		{
			get { return this.m_DDN; }
			set
			{
				this.m_DDN = value;
				this.OnPropertyChanged("DDN");
				// IsBambino depends on the age computed from DDN, and IsUomo and IsDonna depend on
				// IsBambino, so all three can change whenever the birth date changes.
				this.OnPropertyChanged("IsBambino");
				this.OnPropertyChanged("IsUomo");
				this.OnPropertyChanged("IsDonna");
			}
		}

		public string Indirizzo
		{
			get { return m_Indirizzo; }
			set
			{
				m_Indirizzo = value;
				OnPropertyChanged("Indirizzo");
			}
		}

		public string CodComune
		{
			get { return m_CodComune; }
			set
			{
				m_CodComune = value;
				OnPropertyChanged("CodComune");
			}
		}

		public string CodUSL
		{
			get { return m_CodUSL; }
			set
			{
				m_CodUSL = value;
				OnPropertyChanged("CodUSL");
			}
		}

		public string Localita
		{
			get { return m_Localita; }
			set
			{
				m_Localita = value;
				OnPropertyChanged("Localita");
			}
		}

		public string Tel
		{
			get { return m_Tel; }
			set
			{
				m_Tel = value;
				OnPropertyChanged("Tel");
			}
		}

		public string TelLav
		{
			get { return m_TelLav; }
			set
			{
				m_TelLav = value;
				OnPropertyChanged("TelLav");
			}
		}

		public string TelPers
		{
			get { return m_TelPers; }
			set
			{
				m_TelPers = value;
				OnPropertyChanged("TelPers");
			}
		}

		public string Fax
		{
			get { return m_Fax; }
			set
			{
				m_Fax = value;
				OnPropertyChanged("Fax");
			}
		}

		public string Email
		{
			get { return m_Email; }
			set
			{
				m_Email = value;
				OnPropertyChanged("Email");
			}
		}

		public string Opt1
		{
			get { return m_Opt1; }
			set
			{
				m_Opt1 = value;
				OnPropertyChanged("Opt1");
			}
		}

		public string Opt2
		{
			get { return m_Opt2; }
			set
			{
				m_Opt2 = value;
				OnPropertyChanged("Opt2");
			}
		}

		public string Opt3
		{
			get { return m_Opt3; }
			set
			{
				m_Opt3 = value;
				OnPropertyChanged("Opt3");
			}
		}

		public string Opt4
		{
			get { return m_Opt4; }
			set
			{
				m_Opt4 = value;
				OnPropertyChanged("Opt4");
			}
		}

		public int IdMMG
		{
			get { return m_IdMMG; }
			set
			{
				m_IdMMG = value;
				OnPropertyChanged("IdMMG");
			}
		}

		public string CodSanitario
		{
			get { return m_CodSanitario; }
			set
			{
				m_CodSanitario = value;
				OnPropertyChanged("CodSanitario");
			}
		}

		public string CodFiscale
		{
			get { return m_CodFiscale; }
			set
			{
				m_CodFiscale = value;
				OnPropertyChanged("CodFiscale");
			}
		}

		public string Esenzioni
		{
			get { return m_Esenzioni; }
			set
			{
				m_Esenzioni = value;
				OnPropertyChanged("Esenzioni");
			}
		}

		public short? StatoCart
		{
			get { return m_StatoCart; }
			set
			{
				m_StatoCart = value;
				OnPropertyChanged("StatoCart");
			}
		}

		public DateTime? DataStatoCart
		{
			get { return m_DataStatoCart; }
			set
			{
				m_DataStatoCart = value;
				OnPropertyChanged("DataStatoCart");
			}
		}

		public short? IdProtocollo
		{
			get { return m_IdProtocollo; }
			set
			{
				m_IdProtocollo = value;
				OnPropertyChanged("IdProtocollo");
			}
		}

		public string Omonimo
		{
			get { return m_Omonimo; }
			set
			{
				m_Omonimo = value;
				OnPropertyChanged("Omonimo");
			}
		}

		public string CodComuneNascita
		{
			get { return m_CodComuneNascita; }
			set
			{
				m_CodComuneNascita = value;
				OnPropertyChanged("CodComuneNascita");
			}
		}

		public short? ANStatoCivile
		{
			get { return m_ANStatoCivile; }
			set
			{
				m_ANStatoCivile = value;
				OnPropertyChanged("ANStatoCivile");
			}
		}

		public short? ANProfessione
		{
			get { return m_ANProfessione; }
			set
			{
				m_ANProfessione = value;
				OnPropertyChanged("ANProfessione");
			}
		}

		public short? ANScolarita
		{
			get { return m_ANScolarita; }
			set
			{
				m_ANScolarita = value;
				OnPropertyChanged("ANScolarita");
			}
		}

		public string LuogoNascita
		{
			get { return m_LuogoNascita; }
			set
			{
				m_LuogoNascita = value;
				OnPropertyChanged("LuogoNascita");
			}
		}

		public short? StatoNascita
		{
			get { return m_StatoNascita; }
			set
			{
				m_StatoNascita = value;
				OnPropertyChanged("StatoNascita");
			}
		}

		public short? StatoAss
		{
			get { return m_StatoAss; }
			set
			{
				m_StatoAss = value;
				OnPropertyChanged("StatoAss");
			}
		}

		public short? AnnoAccessoCad
		{
			get { return m_AnnoAccessoCad; }
			set
			{
				m_AnnoAccessoCad = value;
				OnPropertyChanged("AnnoAccessoCad");
			}
		}

		public int IdFollowUp
		{
			get { return m_IdFollowUp; }
			set
			{
				m_IdFollowUp = value;
				OnPropertyChanged("IdFollowUp");
			}
		}

		public int IdOSDIFollowUp
		{
			get { return m_IdOsdiFollowUp; }
			set
			{
				m_IdOsdiFollowUp = value;
				OnPropertyChanged("IdOSDIFollowUp");
			}
		}

		public short? PresenzaNota
		{
			get { return m_PresenzaNota; }
			set
			{
				m_PresenzaNota = value;
				OnPropertyChanged("PresenzaNota");
			}
		}		

		public int IdCentro
		{
			get { return m_IdCentro; }
			set
			{
				m_IdCentro = value;
				OnPropertyChanged("IdCentro");
			}
		}

		public string IDMeter
		{
			get { return m_IDMeter; }
			set
			{
				m_IDMeter = value;
				OnPropertyChanged("IDMeter");
			}
		}
		
		#endregion

		#region Contructors

		public AnagraficaBase()
		{
			// Assigned through the property, so a Nome change notification fires while the object
			// is being constructed.
			this.Nome = string.Empty;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Returns null when DDN has no value. Otherwise it takes the difference in calendar years
		/// and lowers it by one when the birthday has not yet been reached by data. The comparison
		/// uses full DateTime values, so time of day also counts.
		/// </summary>
		public int? GetEta(DateTime data)
		{
			int? eta = null;
			if (this.DDN.HasValue)
			{
				// Example: born on 15 June and evaluated on 1 March twenty-four years later, the
				// difference is 24. Moving data back 24 years lands on 1 March of the birth year,
				// which is before DDN, so the result becomes 23.
				eta = data.Year - this.DDN.Value.Year;

				// controllo se è già transcorso il compleanno quest'anno
				if ((this.DDN.HasValue) && (this.DDN.Value > data.AddYears(-eta.Value)))
				{
					eta = eta - 1;
				}
			}

			return eta;
		}

		/// <summary>
		/// ritorna l'età dell'assistito in data odierna
		/// problemi relativi ai bisestili
		/// </summary>
		public int? GetEta()
		{
			// Because this uses DateTime.Today, the result, and every property built on it, can
			// change from one day to the next without any notification.
			return GetEta(DateTime.Today);
		}

		public bool IsBambino
		{
			get
			{
				int? eta = GetEta();
				// The comparison uses a lifted nullable, so a missing age compares false and a
				// patient with no DDN is never a child. For example, an age of 11 gives true and
				// an age of 12 gives false.
				return (eta < 12 && eta != null);
			}
		}

		public bool IsUomo
		{
			// Compares exactly and case-sensitively with "M". A male under 12 is therefore neither
			// IsUomo nor IsDonna, and a Sesso other than "M" or "F" makes both false.
			get { return (this.Sesso == "M" && !this.IsBambino); }
		}

		public bool IsDonna
		{
			get { return (this.Sesso == "F" && !this.IsBambino); }
		}

		public bool IsMaschio
		{
			// Unlike IsUomo, this ignores age, so a male child is IsMaschio but not IsUomo.
			get { return (this.Sesso == "M"); }
		}

		public string CodicePaziente
		{
			// "D7" pads to at least seven digits: 42 becomes "0000042", longer numbers are not
			// cut, and -42 becomes "-0000042".
			get { return this.m_IdAna.ToString("D7"); }	// con 0 davanti
		}
		#endregion
	}
}
