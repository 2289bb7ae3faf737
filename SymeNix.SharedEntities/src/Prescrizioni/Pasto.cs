/*
 * Represents a meal slot with a name and a time in minutes, where a specific Orario overrides
 * OrarioDefault, and produces the text shown for it. Header shows the hh:mm time when UsaOrario is
 * true and the name otherwise. Every setter that feeds Header or OrarioString also announces them.
 */
using System;
using SymeNix.Core.BaseClasses;
using Newtonsoft.Json;

namespace SymeNix.SharedEntities.Prescrizioni
{
    public class Pasto : BaseModel
    {
         short m_IdPst;
        private short m_IdPasto;
        private string m_NomePasto;
        private short m_OrarioDefault;
        private short? m_Orario;
        private bool m_UsaOrario;
        private bool m_IsEditing;

        public Pasto()
        {
        }

        public short IdPst
        {
            get { return m_IdPst; }
            set { m_IdPst = value; OnPropertyChanged("IdPst"); }
        }

        public short IdPasto
        {
            get { return m_IdPasto; }
            set { m_IdPasto = value; OnPropertyChanged("IdPasto"); }
        }

        public string NomePasto
        {
            get { return m_NomePasto; }
            set { m_NomePasto = value; OnPropertyChanged("NomePasto"); OnPropertyChanged("Header"); }
        }

        public short OrarioDefault
        {
            get { return m_OrarioDefault; }
            set { m_OrarioDefault = value; OnPropertyChanged("OrarioDefault"); OnPropertyChanged("OrarioString"); OnPropertyChanged("Header"); }
        }

        public short? Orario
        {
            get { return m_Orario; }
            set { m_Orario = value; OnPropertyChanged("Orario"); OnPropertyChanged("OrarioString"); OnPropertyChanged("Header"); }
        }
        public bool UsaOrario
        {
            get { return m_UsaOrario; }
            set { m_UsaOrario = value; OnPropertyChanged("UsaOrario"); OnPropertyChanged("Header"); }
        }

        public string OrarioString
        {
            get
            {
                // Minutes are turned into a TimeSpan, so 450 gives 07:30. The hh format shows only
                // the hours part, so 1500 minutes prints 01:00.
                TimeSpan ts = TimeSpan.FromMinutes(Orario ?? OrarioDefault);
                return ts.ToString(@"hh\:mm");
            }
        }

        /// <summary>
        /// IsEditing does not feed Header or OrarioString, so it announces only itself.
        /// </summary>
        public bool IsEditing
        {
            get { return m_IsEditing; }
            set { m_IsEditing = value; OnPropertyChanged("IsEditing"); }
        }

        public string Header
        {
            // The name is shown whenever UsaOrario is false, even if NomePasto is null.
            get { string testo; testo = UsaOrario ? this.OrarioString : this.NomePasto; return testo; }
        }

    }
}
