/*
 * Head-circumference table sources: CDC is 0 and OMS is 1.
 */
namespace SymeNix.SharedEntities.Pediatria
{
    public enum enumTabCTesta
    {
        CDC,
        OMS
    }
}
