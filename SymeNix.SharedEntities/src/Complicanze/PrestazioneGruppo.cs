/*
 * A Prestazione carrying its group's IdSPR, NomeGruppo and IdCentroruppo as auto-properties.
 */
namespace SymeNix.SharedEntities.Complicanze
{
    public class PrestazioneGruppo : Prestazione
    {
        public int IdSPR { get; set; }

        public string NomeGruppo { get; set; }

        public int? IdCentroruppo { get; set; }
    }
}
