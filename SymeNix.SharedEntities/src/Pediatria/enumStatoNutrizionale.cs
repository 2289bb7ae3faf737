/*
 * Three nutritional states with implicit values: Obeso 0, Sovrappeso 1, Normale 2.
 */
namespace SymeNix.SharedEntities.Pediatria
{
    public enum enumStatoNutrizionale
    {
        Obeso,
        Sovrappeso,
        Normale
    }
}
