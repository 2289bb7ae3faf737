/*
 * Shared static settings: the connection-string name and engine type in use, mg/dL bounds, and ID
 * groups from two definition tables. The current name and engine start as the SQL pair and are
 * public, writable fields.
 */
using SymeNix.Core.BaseClasses;

namespace SymeNix.Core
{
    public static class Constants
    {
        private static string SQLConnectionName = "EtWebConnectionString_SQL";
        private static string ORACLEConnectionName = "EtWebConnectionString_ORACLE";
        public static string CurrentConnectionName = SQLConnectionName;
        public static DBEngineType CurrentDBEngineType = DBEngineType.SQL;

        public static float LOW_BG_MGDL = 10;
        public static float HIGH_BG_MGDL = 999;

        //Tabella Def_ConfigurazioneFarmaco
        public static readonly int[] ID_INSULINE = new int[] { 20, 21, 22, 23, 26, 28, 32, 150, 152 };
        /// <summary>
        /// The basal, bolus and premix groups do not overlap, and together they hold exactly the
        /// IDs in ID_INSULINE, so keep all four in step when an ID is added.
        /// </summary>
        public static readonly int[] ID_BASALI = new int[] { 21, 22, 23, 152 };
        public static readonly int[] ID_BOLI = new int[] { 20, 28, 32, 150 };
        public static readonly int[] ID_PREMIX = new int[] { 26 };

        //Tabella Def_Carboidrati
        public static readonly int[] ID_CARBOHYDRATES = new int[] { 29, 110, 111, 112, 113 };

    }
}
