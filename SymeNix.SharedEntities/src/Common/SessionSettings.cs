/*
 * Pairs a nullable InputRicercaPazienteIdCentro with a Changed flag that nothing here updates.
 */
namespace SymeNix.SharedEntities.Common
{
    public class SessionSettings
    {
        #region Public Properties

        public bool InputRicercaPazienteIdCentroChanged { get; set; }

        public int? InputRicercaPazienteIdCentro { get; set; }

        #endregion Public Properties
    }
}
