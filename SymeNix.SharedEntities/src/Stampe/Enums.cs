/*
 * Print options for the two anamnesis groups and for prescriptions, all implicitly numbered.
 */
namespace SymeNix.SharedEntities.Stampe
{
  public enum StampeAnamnesi
  {
    AnRec = 0,
    AnRecAnamnesiFisiologica,
    AnRecStileDiVita,
    AnRecNote,
    AnRecGravidanza,

    /// <summary>
    /// Numbering continues from the previous group, so AnRem is 5 and AnRemGravidanza is 10.
    /// </summary>
    AnRem,
    AnRemAnamnesiDiabetologica,
    AnRemAnamnesiFamiliare,
    AnRemNote,
    AnRemAnamnesiRemota,
    AnRemGravidanza,

  }

  public enum StampePrescrizioni
  {
    Terapia,
    Dieta,
    Presidi
  }
}
