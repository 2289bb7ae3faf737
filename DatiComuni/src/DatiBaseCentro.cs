/*
 * Plain holder for a centre's numeric id and description; both can be set freely and nothing
 * checks their values.
 */
namespace SymeNix.DatiComuni
{
	/// <summary>
	/// Summary description for DatiBaseCentro.
	/// </summary>
	public sealed class DatiBaseCentro
	{
		public DatiBaseCentro()
		{
		}

		private int _idCentro;
		private string _descrizioneCentro;
		
		public int IdCentro
		{
			get {return _idCentro;}
			set {_idCentro = value;}
		}
		public string DescrizioneCentro
		{
			get {return _descrizioneCentro;}
			set {_descrizioneCentro = value;}
		}
	}
}
