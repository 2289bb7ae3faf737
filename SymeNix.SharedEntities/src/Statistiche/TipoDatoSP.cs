/*
 * Parameter data types; eUndefined is 0, and the others follow it from 1 to 7.
 */
namespace SymeNix.SharedEntities.Statistiche
{
  public enum TipoDatoSP
  {
    eUndefined = 0,
    eInt32,
    eInt16,
    eDouble,
    eSingle,
    eVarchar,
    eDate,
    eChar
  }
}
