/*
 * Defines the iModulo contract, made of Start, Activate, Close and a settable Parent, and the
 * abstract Modulo base. Modulo stores the patient, environment settings and user settings passed
 * to its constructor and exposes them read-only. Derived classes supply the three methods, and
 * Parent is an untyped reference that stays null until set.
 */
namespace SymeNix.DatiComuni
{
    /// <summary>
	/// Summary description for Modulo.
	/// </summary>
	public abstract class Modulo : iModulo
	{
		protected DatiBasePaziente _paziente;
		protected DatiBaseImpostazioniAmbiente _impostazioniAmbiente;
		protected DatiBaseImpostazioni _impostazioni;
		private object _parent;
		#region iModulo Members

		public Modulo(DatiBaseImpostazioniAmbiente ImpostazioniAmbiente,DatiBaseImpostazioni Impostazioni,DatiBasePaziente Paziente)
		{
			_paziente = Paziente;
			_impostazioniAmbiente = ImpostazioniAmbiente;
			_impostazioni = Impostazioni;
		}
        public DatiBasePaziente DatiBasePaziente
		{
			get{return _paziente;}
		}
		public DatiBaseImpostazioniAmbiente DatiBaseImpostazioniAmbiente
		{
			get{return _impostazioniAmbiente;}
		}
		public DatiBaseImpostazioni DatiBaseImpostazioni
		{
			get{return _impostazioni;}
		}
		public abstract void Start();
		public abstract void Activate();
		public abstract void Close();

		public object Parent
		{
			get
			{
				return _parent;
			}
			set
			{
				_parent = value;
			}
		}

		#endregion
	}

	public interface iModulo
	{
		void Start();
		void Activate();
		void Close();
		object Parent{get;set;}
	}
}
