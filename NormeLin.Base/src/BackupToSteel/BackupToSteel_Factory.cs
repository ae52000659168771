/*
 * Reads plate-nesting data for the backup-to-steel test tables. One method returns an open reader
 * of nesting ids and rack numbers. The other sends a set of nesting ids to a stored procedure and
 * keeps the resulting adapter in m_adapter.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Data;

namespace NormeLin.Base.BackupToSteel
{
    public static partial class BackupToSteel_Factory
    {
        private static DbDataAdapter m_adapter;

        public static DbDataReader GetPlateNestingsReader()
        {
            // The query text has no placeholder, so the formatted string is just the plain select.
            string sQuery = string.Format(@"select NES_ID, RACK_NUM from T_Opr_BACKTOSTEEL_ROAD_TEST", (int)ValvoNia.Base.Enums.NestingType.Tole);

            return ConnexionManager.PlmMain.GetReader(sQuery);
        }

        public static DataTable GetPlateNestingInfos(HashSet<int> bradavanNesIds)
        {
            try
            {
                string sQuery = @"p_Opr_BACKTOSTEEL_ROAD_TEST_GET_INFOS";
                DbCommand dbCommand = ConnexionManager.PlmMain.GetCommand(sQuery);

                SP_DataTable table = null;
                ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(dbCommand, "NES_IDS", bradavanNesIds);
                m_adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref table);

                return table;
            }
            catch
            {
                // Any failure, including a failed cast or a database error, returns null, so
                // callers must test for null.
                return null;
            }
        }
    }
}
