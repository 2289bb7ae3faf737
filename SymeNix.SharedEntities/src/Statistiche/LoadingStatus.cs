/*
 * Stages of a statistics load, numbered 0 to 4 in order.
 */
namespace SymeNix.SharedEntities.Statistiche
{
  public enum LoadingStatus
  {
    NotLoading,
    ExecutingQuery,
    Calculating,
    Completed,
    Stopped
  }
}
