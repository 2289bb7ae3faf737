/*
 * Groups the data for one indicator type: IdTipo and Tipo, two ValoriIndicatore sets named TipoUno
 * and TipoDue, three Formato strings and three Testo strings. The constructor creates both
 * ValoriIndicatore objects, so callers can fill in their values without allocating them first. The
 * strings start null. Every setter stores the value and notifies.
 */
using SymeNix.Core.BaseClasses;

namespace SymeNix.SharedEntities.Statistiche
{
    public class TipoIndicatore : BaseModel
    {
        /// <summary>
        /// Both objects are assigned through their setters, so each one is non-null after
        /// construction unless a caller later assigns null.
        /// </summary>
        public TipoIndicatore()
        {
            TipoUno = new ValoriIndicatore();
            TipoDue = new ValoriIndicatore();
        }

        private int m_IdTipo;
        public int IdTipo
        {
            get { return m_IdTipo; }
            set
            {
                m_IdTipo = value;
                OnPropertyChanged(nameof(IdTipo));
            }
        }

        private string m_Tipo;
        public string Tipo
        {
            get { return m_Tipo; }
            set
            {
                m_Tipo = value;
                OnPropertyChanged(nameof(Tipo));
            }
        }

        /// <summary>
        /// Assigning a new ValoriIndicatore replaces the object and notifies for TipoUno. Changes
        /// to properties inside that object are notified by the object itself, not by this class.
        /// </summary>
        private ValoriIndicatore m_TipoUno;
        public ValoriIndicatore TipoUno
        {
            get { return m_TipoUno; }
            set
            {
                m_TipoUno = value;
                OnPropertyChanged(nameof(TipoUno));
            }
        }

        private ValoriIndicatore m_TipoDue;
        public ValoriIndicatore TipoDue
        {
            get { return m_TipoDue; }
            set
            {
                m_TipoDue = value;
                OnPropertyChanged(nameof(TipoDue));
            }
        }

        /// <summary>
        /// Formato1 to Formato3 and Testo1 to Testo3 are plain strings that this class never parses
        /// or applies.
        /// </summary>
        private string m_Formato1;
        public string Formato1
        {
            get { return m_Formato1; }
            set
            {
                m_Formato1 = value;
                OnPropertyChanged(nameof(Formato1));
            }
        }

        private string m_Formato2;
        public string Formato2
        {
            get { return m_Formato2; }
            set
            {
                m_Formato2 = value;
                OnPropertyChanged(nameof(Formato2));
            }
        }

        private string m_Formato3;
        public string Formato3
        {
            get { return m_Formato3; }
            set
            {
                m_Formato3 = value;
                OnPropertyChanged(nameof(Formato3));
            }
        }

        private string m_Testo1;
        public string Testo1
        {
            get { return m_Testo1; }
            set
            {
                m_Testo1 = value;
                OnPropertyChanged(nameof(Testo1));
            }
        }

        private string m_Testo2;
        public string Testo2
        {
            get { return m_Testo2; }
            set
            {
                m_Testo2 = value;
                OnPropertyChanged(nameof(Testo2));
            }
        }

        private string m_Testo3;
        public string Testo3
        {
            get { return m_Testo3; }
            set
            {
                m_Testo3 = value;
                OnPropertyChanged(nameof(Testo3));
            }
        }
    }
}
