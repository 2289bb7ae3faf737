/*
 * Aggregates the dashboard's tiles into one change-notifying model. The constructor gives every
 * tile property a fresh instance, so a new Dashboard holds no null tiles. The three
 * ComplicanzaTile properties are separate objects, not one shared tile. Tile setters notify only
 * when a tile is replaced; changes inside a tile go through that tile's own notifications.
 */
using System.Collections.Generic;
using SymeNix.Core.BaseClasses;

namespace SymeNix.SharedEntities.Dashboard
{
    public class Dashboard : BaseModel
    {
        public Dashboard()
        {
            AutocontrolloTiles = new AutocontrolloTiles();
            LabTile = new LabTile();
            MicroComplicanze = new ComplicanzaTile();
            MacroComplicanze = new ComplicanzaTile();
            OtherObservations = new ComplicanzaTile();
            // Starts empty, so it can be iterated without a null check.
            FarmaciPrescrizione = new List<PrescrizioneDashBord>();
        }

        private AutocontrolloTiles m_AutocontrolloTiles;
        public AutocontrolloTiles AutocontrolloTiles
        {
            get { return m_AutocontrolloTiles; }
            set
            {
                m_AutocontrolloTiles = value;
                OnPropertyChanged("AutocontrolloTiles");
            }
        }

        private LabTile m_LabTile;
        public LabTile LabTile
        {
            get { return m_LabTile; }
            set
            {
                m_LabTile = value;
                OnPropertyChanged("LabTile");
            }
        }

        private ComplicanzaTile m_MicroComplicanze;
        public ComplicanzaTile MicroComplicanze
        {
            get { return m_MicroComplicanze; }
            set
            {
                m_MicroComplicanze = value;
                OnPropertyChanged("MicroComplicanze");
            }
        }

        private ComplicanzaTile m_MacroComplicanze;
        public ComplicanzaTile MacroComplicanze
        {
            get { return m_MacroComplicanze; }
            set
            {
                m_MacroComplicanze = value;
                OnPropertyChanged("MacroComplicanze");
            }
        }

        private ComplicanzaTile m_OtherObservations;
        public ComplicanzaTile OtherObservations
        {
            get { return m_OtherObservations; }
            set
            {
                m_OtherObservations = value;
                OnPropertyChanged("OtherObservations");
            }
        }

        /// <summary>
        /// An auto-property over a plain List with no OnPropertyChanged call, so neither replacing
        /// the list nor adding items raises a change notification from this class.
        /// </summary>
        public List<PrescrizioneDashBord> FarmaciPrescrizione { get; set; }
    }
}
