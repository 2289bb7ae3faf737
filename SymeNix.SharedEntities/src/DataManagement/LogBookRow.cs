/*
 * Groups one date's readings as lists of lists of Glicemia and Insulina items. Neither list is
 * created here, so both stay null until assigned.
 */
using SymeNix.Core.BaseClasses;
using System;
using SymeNix.Core.Common;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace SymeNix.SharedEntities.DataManagement
{
    public class LogBookRow : BaseModel
    {
        private DateTime m_Data;

        public DateTime Data
        {
            get { return m_Data; }
            set { m_Data = value; OnPropertyChanged("Data"); }
        }

        /// <summary>
        /// Only assigning a new outer list raises a notification; adding or changing inner items
        /// through the list raises none.
        /// </summary>
        private List<List<Glicemia>> m_ValoriGlicemia;

        public List<List<Glicemia>> ValoriGlicemia
        {
            get { return m_ValoriGlicemia; }
            set { m_ValoriGlicemia = value; OnPropertyChanged("ValoriGlicemia"); }
        }



        private List<List<Insulina>> m_ValoriInsulina;


        public List<List<Insulina>> ValoriInsulina
        {
            get { return m_ValoriInsulina; }
            set { m_ValoriInsulina = value; OnPropertyChanged("ValoriInsulina"); }
        }
    }
}
