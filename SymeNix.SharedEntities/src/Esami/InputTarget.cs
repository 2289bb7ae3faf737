/*
 * A plain parameter object that pairs IdAna with an optional Data. Data stays null unless a caller
 * sets it.
 */
using System;

namespace SymeNix.SharedEntities.Esami
{
    public class InputTarget
    {
        public InputTarget()
        {
        }

        #region Properties
        public int IdAna { get; set; }
        public DateTime? Data { get; set; }
        #endregion
    }
}
