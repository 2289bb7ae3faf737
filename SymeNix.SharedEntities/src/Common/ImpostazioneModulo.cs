/*
 * Holds one module setting: short IdFunzione and IdScelta keys, a float Valore, a string ValoreStr
 * and Testo, plus IdCentro and Id. Setting these properties sends no notifications.
 */
namespace SymeNix.SharedEntities.Common
{
    #region Using Directives


    #endregion Using Directives

    public class ImpostazioneModulo
    {
        #region Public Constructors

        public ImpostazioneModulo()
        {
        }

        #endregion Public Constructors

        #region Public Properties

        public short IdFunzione { get; set; }

        public short IdScelta { get; set; }

        public string ValoreStr { get; set; }

        public string Testo { get; set; }

        public int IdCentro { get; set; }

        public float Valore { get; set; }

        public int Id { get; set; }

        #endregion Public Properties
    }
}
