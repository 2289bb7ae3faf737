/*
 * Extends DocQuery with an observable DocField list that the constructor creates empty.
 */
using System.Collections.ObjectModel;

namespace SymeNix.SharedEntities.Documenti
{
	public class DocQueryGruppo : DocQuery
	{
        public ObservableCollection<DocField> Fields;

		public DocQueryGruppo() : base()
		{
            Fields = new ObservableCollection<DocField>();
		}
	}
}
