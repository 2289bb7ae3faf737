/*
 * BMI table sources, numbered 0 to 4 in declaration order.
 */
namespace SymeNix.SharedEntities.Pediatria
{
    public enum enumTabBMI
    {
        CDC,
        OMS,
        CacciariItalia,
        CacciariCentroNord,
        CacciariSud
    }
}
