namespace SymeNix.SharedEntities.Common
{
    #region Using Directives

    using System;

    #endregion Using Directives

    /// <summary>
    /// Utilizzato con le chiamate di tipo crud (ad esclusione della select) per avere informazioni
    /// aggiuntive sul risultato ottenuto dalla stored procedure
    /// </summary>
    public class InfoResult
    {
        #region Public Properties

        /// <summary>
        /// Returned by create, update and delete calls. The nullable fields stay null when the
        /// procedure gives no value back.
        /// </summary>
        public int RowsAffected { get; set; }

        public int? IdLoginInput { get; set; }

        public DateTime? DataInput { get; set; }

        #endregion Public Properties
    }
}
