/*
 * Stores one search criterion as properties that raise change notification on each set. It holds a
 * field name, a Condizioni value, an untyped value, an Operatori value, and two flags named for
 * opening and closing parentheses. It performs no validation or evaluation itself.
 */
#region Using Directives


#endregion

namespace SymeNix.SharedEntities.Anagrafica
{
	public class CampoRicerca : Core.BaseClasses.BaseModel
	{
		#region Members

		private string m_NomeCampo;
		private Condizioni m_Condizione;
		/// <summary>
		/// Typed as object, so any value, boxed if needed, is accepted with no check against the
		/// type of the named field.
		/// </summary>
		private object m_Valore;
		private Operatori m_Operatore;
		private bool m_ApriParentesi;
		private bool m_ChiudiParentesi;
		private bool m_IsAddCondizione;

		#endregion

		#region Properties

		public string NomeCampo
		{
			get { return this.m_NomeCampo; }
			set
			{
				this.m_NomeCampo = value;
				this.OnPropertyChanged("NomeCampo");
			}
		}

		public Condizioni Condizione 
		{
			get { return this.m_Condizione; }
			set
			{
				this.m_Condizione = value;
				this.OnPropertyChanged("Condizione");
			}
		}

		public object Valore
		{
			get { return this.m_Valore; }
			set
			{
				this.m_Valore = value;
				this.OnPropertyChanged("Valore");
			}
		}

		public Operatori Operatore
		{
			get { return this.m_Operatore; }
			set
			{
				this.m_Operatore = value;
				this.OnPropertyChanged("Operatore");
			}
		}

		public bool ApriParentesi
		{
			get { return this.m_ApriParentesi; }
			set
			{
				this.m_ApriParentesi = value;
				this.OnPropertyChanged("ApriParentesi");
			}
		}

		public bool ChiudiParentesi
		{
			get { return this.m_ChiudiParentesi; }
			set
			{
				this.m_ChiudiParentesi = value;
				this.OnPropertyChanged("ChiudiParentesi");
			}
		}

		public bool IsAddCondizione
		{
			get { return this.m_IsAddCondizione; }
			set
			{
				this.m_IsAddCondizione = value;
				this.OnPropertyChanged("IsAddCondizione");
			}
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Leaves every field at its default: null name and value, both enums at their zero value,
		/// and all flags false.
		/// </summary>
		public CampoRicerca()
		{
		}

		#endregion
	}
}
