/*
 * A plain parameter object with no notification. It carries the IdAna, IdGruppo, IdLab and
 * IdValore ids, a non-nullable Valore, a DataStart/DataEnd range, a single Data, an optional DDN
 * and IdEvento, and the GetStatoTerapia flag.
 */
using System;
using System.Collections.Generic;

namespace SymeNix.SharedEntities.Esami
{
    public class InputEsami
    {
        public InputEsami()
        {

        }

        #region Properties
        public int IdAna { get; set; }
        public int IdGruppo { get; set; }
        public int IdLab { get; set; }
        public int IdValore { get; set; }
        public double Valore { get; set; }
        /// <summary>
        /// Not set in the constructor, so it stays null unless a caller assigns a list.
        /// </summary>
        public List<int> IdValori { get; set; }
        public DateTime DataStart { get; set; }
        public DateTime DataEnd { get; set; }
        public DateTime Data { get; set; }
        public DateTime? DDN { get; set; }
        public bool GetStatoTerapia { get; set; }
        public int? IdEvento { get; set; }
        #endregion
    }
}
