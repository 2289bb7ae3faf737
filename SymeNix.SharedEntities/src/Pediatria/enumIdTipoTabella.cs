/*
 * Identifies each reference growth table by source, measure and age range. Nessuna is -1, so it
 * lies outside the range of real tables. The other 38 members run from 0 to 37 through implicit
 * numbering.
 */
namespace SymeNix.SharedEntities.Pediatria
{
    public enum enumIdTipoTabella
    {
        Nessuna = -1,
        /// <summary>
        /// Later members take implicit consecutive values, so inserting or reordering one renumbers
        /// every member below it. Example: adding a member here would move TANNER_EtaVCrescita from
        /// 37 to 38.
        /// </summary>
        CDC_EtaPeso0_3 = 0,
        CDC_EtaPeso2_20,
        CDC_EtaLunghezza0_3,
        CDC_EtaAltezza2_20,
        CDC_LunghezzaPeso,
        CDC_AltezzaPeso,
        CDC_BMI2_20,
        OMS_EtaPeso0_13Sett,
        OMS_EtaPeso0_5,
        OMS_EtaPeso5_10,
        OMS_EtaLunghezza0_13Sett,
        OMS_EtaLunghezza0_2,
        OMS_EtaAltezza2_5,
        OMS_EtaAltezza5_19,
        OMS_LunghezzaPeso,
        OMS_AltezzaPeso,
        OMS_BMI0_13Sett,
        OMS_BMI0_2,
        OMS_BMI2_5,
        OMS_BMI5_19,
        TANNER_EtaPeso0_2,
        TANNER_EtaPeso2_19,
        TANNER_EtaLunghezza0_2,
        TANNER_EtaAltezza2_19,
        CACCIARIITALIA_EtaAltezza2_19,
        CACCIARIITALIA_EtaPeso2_19,
        CACCIARIITALIA_EtaBMI2_19,
        CACCIARINORD_EtaAltezza2_19,
        CACCIARINORD_EtaPeso2_19,
        CACCIARINORD_EtaBMI2_19,
        CACCIARISUD_EtaAltezza2_19,
        CACCIARISUD_EtaPeso2_19,
        CACCIARISUD_EtaBMI2_19,
        COLE_CutOff2_18,
        CDC_EtaCTesta0_3,
        OMS_EtaCTesta0_13Sett,
        OMS_EtaCTesta0_5,
        TANNER_EtaVCrescita // Per la velocità di crescita
    }
}
