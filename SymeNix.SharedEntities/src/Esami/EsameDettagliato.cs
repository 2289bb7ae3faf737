/*
 * Extends Esame with name, unit, ValMin/ValMax and format, all as plain properties that raise no
 * change notification.
 */
namespace SymeNix.SharedEntities.Esami
{
    public class EsameDettagliato : Esame
    {
        #region Properties
        public string NomeEsame { get; set; }
        public string UnitaDiMisura { get; set; }
        public double? ValMin { get; set; }
        public double? ValMax { get; set; }
        public string Formato { get; set; }
        #endregion
    }
}
