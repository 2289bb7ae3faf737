/*
 * Models one glucose-lowering treatment type as a bindable object. Each setter stores its value
 * and then calls OnPropertyChanged with the property's own name, even when the new value equals
 * the old one.
 */
using SymeNix.Core.BaseClasses;
using Newtonsoft.Json;

namespace SymeNix.SharedEntities.Prescrizioni
{
    /// <summary>
    /// One type of glucose-lowering treatment, with a numeric TipoIns, a description, condition
    /// text and an ATC code.
    /// </summary>
    public class TipiTrattamentoIpoglicemizante : BaseModel
    {
        /// <summary>
        /// TipoIns is a non-nullable short, so an instance that was never set reads 0 rather than
        /// null.
        /// </summary>
        private short m_TipoIns;
        public short TipoIns
        {
            get { return m_TipoIns; }
            set { m_TipoIns = value; OnPropertyChanged("TipoIns"); }
        }
        /// <summary>
        /// No constructor sets the strings, so Descrizione, Condizione and CodATC stay null until
        /// assigned.
        /// </summary>
        private string m_Descrizione;
        public string Descrizione
        {
            get { return m_Descrizione; }
            set { m_Descrizione = value; OnPropertyChanged("Descrizione"); }
        }
        private string m_Condizione;
        public string Condizione
        {
            get { return m_Condizione; }
            set { m_Condizione = value; OnPropertyChanged("Condizione"); }
        }
        private string m_CodATC;
        public string CodATC
        {
            get { return m_CodATC; }
            set { m_CodATC = value; OnPropertyChanged("CodATC"); }
        }
    }
}
