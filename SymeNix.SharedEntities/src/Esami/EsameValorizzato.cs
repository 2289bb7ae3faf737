/*
 * A plain, non-notifying set of an IdValore, an optional value and its date.
 */
using System;

namespace SymeNix.SharedEntities.Esami
{
    public class EsameValorizzato
    {
        #region Properties
        public int IdValore { get; set; }
        public double? Valore { get; set; }
        public DateTime Data { get; set; }
        #endregion
    }
}
