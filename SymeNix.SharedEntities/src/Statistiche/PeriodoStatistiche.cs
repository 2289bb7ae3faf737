namespace SymeNix.SharedEntities.Statistiche
{
  /// <summary>
  /// NO_PERIOD is 0, the default; later members count on from 1.
  /// </summary>
  public enum PeriodoStatistiche
  {
    NO_PERIOD = 0,
    SIX_MONTHS = 1,       //entrati negli ultimi 6 ms
    ONE_YEARS,           //ultimo anno
    TWO_YEARS,           //ultimi 2 anni
    FIVE_YEARS,          //ultimi 5 anni
    CUSTOM              //personalizzabile
  }
}
