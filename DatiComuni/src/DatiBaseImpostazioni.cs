/*
 * Pairs a user with a centre; both are set once by the constructor and exposed read-only, and null
 * arguments are stored as given.
 */
namespace SymeNix.DatiComuni
{
	/// <summary>
	/// Summary description for DatiBaseImpostazioni.
	/// </summary>
	public sealed class DatiBaseImpostazioni
	{
		private DatiBaseUser _user;
		private DatiBaseCentro _centro;

		public DatiBaseImpostazioni(DatiBaseUser User,DatiBaseCentro Centro)
		{
			_user = User;
			_centro = Centro;
		}
		public DatiBaseUser User
		{
			get{return _user;}
		}
		public DatiBaseCentro Centro
		{
			get{return _centro;}	
		}
	}
}
