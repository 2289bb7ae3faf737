/*
 * Weight table sources, numbered 0 to 5 in declaration order.
 */
namespace SymeNix.SharedEntities.Pediatria
{
    public enum enumTabPi
    {
        CDC,
        OMS,
        Tanner,
        CacciariItalia,
        CacciariCentroNord,
        CacciariSud
    }
}
