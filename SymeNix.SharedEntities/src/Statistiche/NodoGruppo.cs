/*
 * Forms the inner nodes of a condition tree. Each group holds child nodes, which are criteria or
 * further groups, in an observable collection and combines them with one operator. ToString walks
 * the tree recursively: string.Join calls each child's ToString, so the root group produces the
 * text of the whole expression. A new group starts with id 0, operator AND and an empty child
 * list.
 */
using SymeNix.Core.BaseClasses;
using System.Collections.ObjectModel;
using System.Linq;

namespace SymeNix.SharedEntities.Statistiche
{
    public class NodoGruppo : BaseModel, Nodo
    {


        private int m_IdGruppoCondizione;
        public int IdGruppoCondizione
        {
            get { return m_IdGruppoCondizione; }
            set
            {
                m_IdGruppoCondizione = value;
                OnPropertyChanged(nameof(IdGruppoCondizione));
            }
        }

        private Operatori m_Operatore;
        public Operatori Operatore
        {
            get { return m_Operatore; }
            set
            {
                m_Operatore = value;
                OnPropertyChanged(nameof(Operatore));
            }
        }

        /// <summary>
        /// This nullable id is never read by this class, so ToString takes the tree's shape from
        /// NodiFigli and not from IdPadre.
        /// </summary>
        private int? m_IdPadre;
        public int? IdPadre
        {
            get { return m_IdPadre; }
            set
            {
                m_IdPadre = value;
                OnPropertyChanged(nameof(IdPadre));
            }
        }

        /// <summary>
        /// Assigning a new collection replaces the whole child list. The value must not be null,
        /// because HaCriteri and ToString enumerate it directly.
        /// </summary>
        private ObservableCollection<Nodo> m_NodiFigli;
        public ObservableCollection<Nodo> NodiFigli
        {
            get { return m_NodiFigli; }
            set
            {
                m_NodiFigli = value;
                OnPropertyChanged(nameof(NodiFigli));
            }
        }

        public NodoGruppo()
        {
            IdGruppoCondizione = 0;
            Operatore = Operatori.AND;
            NodiFigli = new ObservableCollection<Nodo>();
        }

        /// <summary>
        /// True when a criterion stands somewhere below this group.
        /// </summary>
        private bool HaCriteri()
        {
            // Recursion stops at the first criterion found. A group that holds only empty groups
            // returns false, however deeply they nest.
            return NodiFigli.Any(x => x is NodoCriterio || (x is NodoGruppo && (x as NodoGruppo).HaCriteri()));
        }

        /// <summary>
        /// Nested groups with no criterion below them are dropped, so "( A AND ( ) )" never
        /// appears. For example, two criteria A and B under OR give "( A OR B )".
        /// </summary>
        public override string ToString()
        {
            // Any operator other than NOTOR joins the children with its own enum name, so AND
            // gives "( A AND B )". When no child qualifies, the result is "(  )".
            if (Operatore != Operatori.NOTOR)
            {
                return (string.Format
                                              ("( {0} )",
                                              string.Join
                                                        (string.Format(" {0} ", Operatore),
                                                        NodiFigli.Where(x => (x is NodoCriterio ||
                                                                             (x is NodoGruppo && (x as NodoGruppo).HaCriteri())))
                                                        )));
            }
            else
            {
                // NOTOR puts its own name in front and joins the children with OR, so criteria A
                // and B give "NOTOR ( A OR B )".
                return (string.Format
                                              ("{0} ( {1} )",
                                              Operatore,
                                              string.Join
                                                        (string.Format(" {0} ", Operatori.OR),
                                                        NodiFigli.Where(x => (x is NodoCriterio ||
                                                                             (x is NodoGruppo && (x as NodoGruppo).HaCriteri())))
                                                        )));


            }
        }


    }
}
