/*
 * Kinds of growth table, numbered explicitly from 1 to 13.
 */
namespace SymeNix.SharedEntities.Pediatria
{
    public enum enumTipoTab
    {
        /// <summary>
        /// The numbering starts at 1, so no member is 0 and default(enumTipoTab) matches no named
        /// value.
        /// </summary>
        AltezzaEtà = 1,
        BMI = 2,
        PesoEtà = 3,
        CirconferenzaTesta = 4,
        LunghezzaEtà = 5,
        AltezzaPeso = 6,
        LunghezzaPeso = 7,
        LunghezzaSettimane = 8,
        PesoSettimane = 9,
        BMISettimane = 10,
        CTestaSettimane = 11,
        CTestaMesi = 12,
        VelCrescita = 13,
    }
}
