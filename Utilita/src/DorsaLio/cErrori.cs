/*
 * cErrore holds an error number, its description and a settable location. cErrori collects cErrore
 * objects in insertion order and acts as its own enumerator, so foreach walks the list through the
 * shared _pos cursor that GetEnumerator resets.
 */
using System;
using System.Collections;

namespace DorsaLio
{
	/// <summary>
	/// Descrizione di riepilogo per cError.
	/// </summary>
	public class cErrore
	{
		private int _numErrore=0;
		public int NumError {get{return _numErrore;}}

		private string _descErrore="";
		public string Descrizione {get{return  _descErrore;}}

		private string _dove="";
		public string Dove {
			get{return  _dove;}
			set{_dove=value;}
		} // descrivere il posto dove è accaduto l'errore

		public cErrore(int NumeroErrore,string Descrizione)
		{
			this._numErrore=NumeroErrore;
			this._descErrore=Descrizione;
		}

		public cErrore(int NumeroErrore,string Descrizione,string Dove):this(NumeroErrore,Descrizione)
		{
			this._dove=Dove;
		}

	}


	public class cErrori : System.Collections.IEnumerator,System.Collections.IEnumerable
	{
		private ArrayList _errori;
		/// <summary>
		/// Add and CancellaErrori keep this equal to the list's Count.
		/// </summary>
		private int _numeroErrori;
		private int _pos=-1;

		public cErrori()
		{
			this._errori = new ArrayList();
			this._numeroErrori=0;
		}


		public cErrore GetErrore(int Indice)
		{
			// An index at or past the count gives null; a negative index reaches the ArrayList
			// indexer, which throws.
			if (Indice>=this._numeroErrori)
				return null;

			return (cErrore)this._errori[Indice];
		}

		public void CancellaErrori()
		{
			this._errori.Clear();
			this._numeroErrori=0;
		}

		public void Add(cErrore er)
		{
			this._errori.Add(er);
			this._numeroErrori+=1;
		}

		public int NumeroErrori{get {return this._numeroErrori;}} 


		#region "interfacce IEnumerator e IEnumerable"
		public void Reset() // IEnumerator
		{
			_pos=-1;
		}

		public bool MoveNext()// IEnumerator
		{
			_pos+=1;
			// True while _pos is below Count: with two errors, positions 0 and 1 return true and
			// position 2 returns false.
			return ((_pos+1)<=this._errori.Count);
		}

		public object Current{get { return this._errori[_pos]; }} // IEnumerator

		#endregion

		public IEnumerator GetEnumerator(){Reset(); return this;} // IEnumerable

	}
}
