/*
 * Represents one leaf criterion in the condition tree that NodoGruppo builds. It records
 * IdCriterio and IdGruppoCondizione, its Descrizione and OperandoDescrizione texts, the QueryItem
 * entries that hold its parameters, and an IsDateValid flag. Its ToString supplies the text that
 * NodoGruppo.ToString places between operators.
 */
using SymeNix.Core;
using SymeNix.Core.BaseClasses;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SymeNix.SharedEntities.Statistiche
{
    public class NodoCriterio : BaseModel, Nodo
    {

        private int m_IdCriterio;
        public int IdCriterio
        {
            get { return m_IdCriterio; }
            set { m_IdCriterio = value; OnPropertyChanged(nameof(IdCriterio)); }
        }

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


        private string m_Descrizione;
        public string Descrizione
        {

            get { return m_Descrizione; }
            set
            {
                m_Descrizione = value;
                OnPropertyChanged(nameof(Descrizione));
            }
        }

        private string m_OperandoDescrizione;
        public string OperandoDescrizione
        {

            get { return m_OperandoDescrizione; }
            set
            {
                m_OperandoDescrizione = value;
                OnPropertyChanged(nameof(OperandoDescrizione));
            }
        }


        /// <summary>
        /// The list starts null and stays null until a caller assigns one.
        /// </summary>
        private List<QueryItem> m_QueryItems;
        public List<QueryItem> QueryItems
        {
            get { return m_QueryItems; }
            set
            {
                m_QueryItems = value;
                OnPropertyChanged(nameof(QueryItems));
            }
        }

        private bool m_IsDateValid;
        public bool IsDateValid
        {
            get { return m_IsDateValid; }
            set
            {
                m_IsDateValid = value;
                OnPropertyChanged(nameof(IsDateValid));
            }
        }


        /// <summary>
        /// Drops the first comma-separated element of Descrizione and joins the rest again with
        /// commas. For example "A,B,C" gives "B,C", and "A" gives an empty string. Descrizione must
        /// not be null, because Split is called on it directly.
        /// </summary>
        public override string ToString()
        {
            var descrizioni = Descrizione.Split(',');
            var descrizioneCriterio = "";
            if (descrizioni.Count() > 0)
            {
                for (int index = 0; index < descrizioni.Count(); index++)
                {
                    // Index 0 is skipped, index 1 is appended with no leading comma, and each
                    // later index gets a comma in front, so the result never starts with a
                    // separator.
                    if (index > 0)
                    {
                        if (index > 1)
                        {
                            descrizioneCriterio += ",";
                        }

                        descrizioneCriterio += descrizioni[index];
                    }

                }
            }
            return descrizioneCriterio;
        }
    }
}
