/*
 * Comparison operators for conditions, numbered 0 to 7 in order.
 */
namespace SymeNix.SharedEntities.Statistiche
{
  public enum CondizioniStat
  {
    Uguale,
    Diverso,
    Maggiore,
    MaggioreUguale,
    Minore,
    MinoreUguale,
    Like,
    Compreso
  }
}
