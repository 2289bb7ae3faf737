/*
 * Holds a user's data; the login id is required by the constructor, while name, login type and
 * administrator flag are plain settable properties that keep default values until set.
 */
namespace SymeNix.DatiComuni
{
	/// <summary>
	/// Summary description for DatiBaseUser.
	/// </summary>
	public sealed class DatiBaseUser
	{
		private int _idLogin;
		private string _nominativo;
		private int _tipoLogin;
		private bool _amministratore;

		public DatiBaseUser(int IdLogin)
		{
			_idLogin = IdLogin;
		}
		
		public int IdLogin
		{
			get {return _idLogin;}
			set {_idLogin = value;}
		}
		public string Nominativo
		{
			get {return _nominativo;}
			set {_nominativo = value;}
		}
		public int TipoLogin
		{
			get {return _tipoLogin;}
			set {_tipoLogin = value;}
		}
		public bool Amministratore
		{
			get {return _amministratore;}
			set {_amministratore = value;}
		}
	}
}
