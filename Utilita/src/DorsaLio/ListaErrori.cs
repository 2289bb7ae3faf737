using System.Collections;

namespace DorsaLio
{
	/// <summary>
	/// Classe Per la Gestione con i messaggi di errore.
	/// E' possibile inizializzare la classe senza parametri se non ci sono messaggi di errore
	/// diversi da "Errore Generico"
	/// </summary>
	public class ListaErrori
	{
		private ArrayList _listaErrori;

		/// <summary>
		/// Crea un Oggetto con il messaggio di default 
		  /// cErrore(-9999,"Errore Generico.");
		/// </summary>
		public ListaErrori()
		{
			_listaErrori=new ArrayList(1);
		  _listaErrori.Add(new cErrore(-9999,"Errore Generico."));
		}

		/// <summary>
		/// Non sono ammessi 2 id di msg di errore uguali.
		/// in caso di errore ritorna il msg di default
		/// </summary>
		public cErrore GetErrore(int NumeroErrore,string Dove)
		{
			foreach (cErrore er in _listaErrori)
				if (er.NumError==NumeroErrore)
					return new cErrore(er.NumError,er.Descrizione,Dove);

			return new cErrore(-9999,"Errore Generico.",Dove);// msg di defalut
		}

		public string GetDescrizione(int NumeroErrore)
		{
			foreach (cErrore er in _listaErrori)
				if (er.NumError==NumeroErrore)
					return er.Descrizione;

			return "";
		}
	}
}
