/*
 * Identifies sub-tables; Nessuna is -1, so the three real entries run from 0 to 2.
 */
namespace SymeNix.SharedEntities.Pediatria
{
    public enum enumIdSubTabella
    {
        Nessuna = -1,
        OMS_EtaPeso0_2 = 0,
        OMS_EtaPeso2_5,
        OMS_EtaAltezza5_10
    }
}
