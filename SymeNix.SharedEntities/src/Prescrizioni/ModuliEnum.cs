/*
 * Modules numbered explicitly from 1 to 4, so 0 has no name.
 */
namespace SymeNix.SharedEntities.Prescrizioni
{
  public enum ModuliEnum
  {
    Esami = 1,
    Terapie = 2,
    Anagrafica = 3,
    Complicanze = 4
  }
}
