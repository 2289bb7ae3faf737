/*
 * Logical operators starting at 1: AND 1, OR 2, NOTOR 3.
 */
namespace SymeNix.SharedEntities.Statistiche
{
  public enum Operatori
  {
    AND = 1,
    OR,
    NOTOR
  }
}
