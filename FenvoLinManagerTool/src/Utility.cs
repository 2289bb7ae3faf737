namespace FenvoLinManagerTool
{
    static class Utility
    {
        /// <summary>Archive of the generic update written to the FENVOLIN drive.</summary>
        public const string FW_GEN_TAR = "aggiornaGEN.tar.gz";

        /// <summary>Pseudo meter id whose enabling commits the list of enabled meters.</summary>
        public const int SANOFI_EXTRACCESS_APP_VERSION = 250;

        /// <summary>Meter ids of the gateway's meter list.</summary>
        public enum MeterID
        {
            STAREXTRA = 10,
            MYSTARPLUS = 11,
            LIFESCAN_ONETOUCH = 30,
            ROCHEMOBILE = 60,
            MENARINI_GLUCOMEN = 70,
            WELLION_GALILEO = 80,
            WELLION_LUNA_DUO = 81,
            WELLION_GALILEO_BTE = 82
        }

        /// <summary>Negative results of the meter driver.</summary>
        public enum ErrDriverCode
        {
            SC_PREVIEW_MODE = -100
        }
    }
}
