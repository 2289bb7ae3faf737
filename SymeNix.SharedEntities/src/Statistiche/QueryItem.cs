/*
 * Describes one parameter of a criterion. It links to a criterion and a query by id, and it holds
 * a DBField, a DBTable and a Value as strings, plus a ParameterType of type TipoDatoSP.
 * NodoCriterio keeps a list of these in its QueryItems property.
 */
using SymeNix.Core.BaseClasses;

namespace SymeNix.SharedEntities.Statistiche
{
    public class QueryItem : BaseModel
    {

        /// <summary>
        /// ParameterType reads as eUndefined until a caller assigns something else.
        /// </summary>
        public QueryItem()
        {
            ParameterType = TipoDatoSP.eUndefined;

        }

        private int m_IdQueryItem;
        public int IdQueryItem
        {
            get { return m_IdQueryItem; }
            set { m_IdQueryItem = value; OnPropertyChanged(nameof(IdQueryItem)); }
        }

        private int m_IdCriterio;
        public int IdCriterio
        {
            get { return m_IdCriterio; }
            set { m_IdCriterio = value; OnPropertyChanged(nameof(IdCriterio)); }
        }

        private string m_IdQuery;
        public string IdQuery
        {
            get { return m_IdQuery; }
            set { m_IdQuery = value; OnPropertyChanged(nameof(IdQuery)); }
        }

        private string m_DBField;
        public string DBField
        {
            get { return m_DBField; }
            set { m_DBField = value; OnPropertyChanged(nameof(DBField)); }
        }

        private string m_DBTable;
        public string DBTable
        {
            get { return m_DBTable; }
            set { m_DBTable = value; OnPropertyChanged(nameof(DBTable)); }
        }

        private string m_Value;
        public string Value
        {
            get { return m_Value; }
            set { m_Value = value; OnPropertyChanged(nameof(Value)); }
        }

        /// <summary>
        /// Unlike the other members, this auto-property raises no OnPropertyChanged when it is set.
        /// </summary>
        public TipoDatoSP ParameterType { get; set; }
    }
}
