/*
 * Data types a statistics condition can take, implicitly numbered 0 to 5.
 */
using System;

namespace SymeNix.SharedEntities.Statistiche
{
  public enum ConditionTypeStat
  {
    String,
    Int32,
    Int16,
    DateTime,
    Boolean,
    UgualeDiverso
  }
}
