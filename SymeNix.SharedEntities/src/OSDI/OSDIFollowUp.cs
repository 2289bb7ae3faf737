/*
 * Holds one centre's follow-up setup: its identifiers, a description, an optional IdAna and the
 * list of OSDIFollowUpCentriPercorsi entries it covers. Every setter stores the new value first
 * and then calls OnPropertyChanged, inherited from BaseModel, with the property's name, so
 * listeners read the updated value.
 */
using System.Collections.Generic;
using SymeNix.Core.BaseClasses;

namespace SymeNix.SharedEntities.OSDI
{
    /// <summary>
    /// A follow-up setup for a centre, listing the pathways it covers with their intervals.
    /// </summary>
    public class OSDIFollowUp : BaseModel
    {
        #region Fields

        #region OSDIFollowUp Info

        /// <summary>
        /// No list is created here, so this stays null until FollowUpCentriPercorsi is assigned.
        /// </summary>
        private List<OSDIFollowUpCentriPercorsi> m_FollowUpCentriPercorsi;

        #endregion

        #region Private vars

        private int m_IdOSDIFollowUp;
        private int m_IdCentro;
        private string m_Descrizione;
        private int? m_IdAna;

        #endregion

        #endregion

        #region Properties

        #region OSDIFollowUp Info

        public List<OSDIFollowUpCentriPercorsi> FollowUpCentriPercorsi
        {
            get { return m_FollowUpCentriPercorsi; }
            set
            {
                m_FollowUpCentriPercorsi = value;
                // Fires only when the whole list is replaced; adding or removing items in the
                // existing list raises nothing.
                OnPropertyChanged("FollowUpCentriPercorsi");
            }
        }

        #endregion

        public int IdOSDIFollowUp
        {
            get { return m_IdOSDIFollowUp; }
            set
            {
                m_IdOSDIFollowUp = value;
                // The string must match the property name exactly, or listeners keyed on the name
                // miss the change.
                OnPropertyChanged("IdOSDIFollowUp");
            }
        }

        public int IdCentro
        {
            get { return m_IdCentro; }
            set
            {
                m_IdCentro = value;
                OnPropertyChanged("IdCentro");
            }
        }

        public string Descrizione
        {
            get { return m_Descrizione; }
            set
            {
                m_Descrizione = value;
                OnPropertyChanged("Descrizione");
            }
        }

        /// <summary>
        /// Nullable: null means no IdAna value is stored for this follow-up.
        /// </summary>
        public int? IdAna
        {
            get { return m_IdAna; }
            set
            {
                m_IdAna = value;
                OnPropertyChanged("IdAna");
            }
        }

        #endregion
    }
}
