/*
 * Holds a patient's identity data and keeps the age in step with the birth date through the
 * DataNascita setter.
 */
using System;

namespace SymeNix.DatiComuni
{
	/// <summary>
	/// Summary description for DatiBasePaziente.
	/// </summary>
	public sealed class DatiBasePaziente
	{
		public DatiBasePaziente()
		{

		}

		private int _idAnagrafica;
		private string _nome;
		private string _cognome;
		private string _sesso;
		private DateTime _dataNascita;
		private int _eta;

        public static int CalcolaEta(DateTime dataNascita)
		{
			int ritorno=0;
			try
			{
				DateTime dataRiferimento = DateTime.Today;
				DateTime compleanno = DateTime.MinValue;
				try
				{
					// A 29 February birth makes this constructor throw in a non-leap year, so the
					// birthday is taken as 1 March, and on 28 February the age is still one less.
					compleanno = new DateTime(dataRiferimento.Year,dataNascita.Month,dataNascita.Day);
				}
				catch
				{
					compleanno = new DateTime(dataRiferimento.Year,3,1);
				}
				if (dataRiferimento.CompareTo(compleanno)>=0)
					ritorno=(dataRiferimento.Year-dataNascita.Year);
				else
					ritorno=(dataRiferimento.Year-dataNascita.Year-1);
			}
			catch
			{
				ritorno = -1;
			}
			return ritorno;

		}
		
		public int IdAnagrafica
		{
			get {return _idAnagrafica;}
			set {_idAnagrafica = value;}
		}
		public string Nome
		{
			get {return _nome;}
			set {_nome = value;}
		}
		public string Cognome
		{
			get {return _cognome;}
			set {_cognome = value;}
		}
		public string Sesso
		{
			get {return _sesso;}
			set {_sesso = value;}
		}
		public DateTime DataNascita
		{
			get {return _dataNascita;}
			set 
			{
				_dataNascita = value;
				// Eta is computed only when the birth date is set, against that day's date, so it
				// does not update as time passes.
				_eta = DatiBasePaziente.CalcolaEta(_dataNascita);
			}
		}
		public int Eta
		{
			get {return _eta;}
		}

	}
}
