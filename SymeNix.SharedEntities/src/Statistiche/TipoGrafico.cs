/*
 * Chart layouts for statistics, each given an explicit value from 0 to 7 in order.
 */
using System;

namespace SymeNix.SharedEntities.Statistiche
{
  public enum TipoGrafico
  {
    TortaSingola = 0,
    TorteTipiDiabete = 1,
    TorteTipiDiabeteRaggruppa = 2,
    TorteSiNoTipiDiabete = 3,
    BarreSingoloGrafico = 4,
    BarreTipiDiDiabete = 5,
    Range = 6,
    RangeSoloTipo2 = 7
  }
}
