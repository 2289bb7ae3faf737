/*
 * Groups a section id and description with an observable collection of Domanda and a separate list
 * of OSDIValore. Each setter stores its value and then calls OnPropertyChanged with the property's
 * name. The constructor creates an empty Domande collection, while OSDIValori stays null until
 * assigned.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using SymeNix.Core.BaseClasses;

namespace SymeNix.SharedEntities.OSDI
{
    public class Sezione : BaseModel
    {
        #region Fields

        #region Private Fields

        private int m_IdSezione;

        private string m_DescrSezione;

        private ObservableCollection<Domanda> m_Domande;

        #endregion

        #region Copy

        /// <summary>
        /// A plain List, so adding or removing entries raises no notice; only replacing the whole
        /// list calls OnPropertyChanged.
        /// </summary>
        private List<OSDIValore> m_OSDIValori;

        #endregion

        #endregion

        #region Constructor

        public Sezione()
        {
            Domande = new ObservableCollection<Domanda>();
        }

        #endregion

        #region Properties

        public int IdSezione
        {
            get { return m_IdSezione; }
            set
            {
                m_IdSezione = value;
                OnPropertyChanged("IdSezione");
            }
        }

        public string DescrSezione
        {
            get { return m_DescrSezione; }
            set
            {
                m_DescrSezione = value;
                OnPropertyChanged("DescrSezione");
            }
        }

        public ObservableCollection<Domanda> Domande
        {
            get { return m_Domande; }
            set
            {
                m_Domande = value;
                OnPropertyChanged("Domande");
            }
        }

        public List<OSDIValore> OSDIValori
        {
            get { return m_OSDIValori; }
            set
            {
                m_OSDIValori = value;
                OnPropertyChanged("OSDIValori");
            }
        }

        #endregion
    }
}
