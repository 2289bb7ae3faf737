/*
 * Links IdVisitaSpecialistica to an IdPrest and an IdFinestra through plain integer
 * auto-properties.
 */
namespace SymeNix.SharedEntities.Complicanze
{
    #region Using Directives


    #endregion Using Directives

    public class VisitaSpecialistica
    {
        #region Public Properties

        public int IdVisitaSpecialistica { get; set; }

        public int IdPrest { get; set; }

        public int IdFinestra { get; set; }

        #endregion Public Properties
    }
}
