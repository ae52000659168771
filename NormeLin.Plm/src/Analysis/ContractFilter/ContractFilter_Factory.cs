/*
 * Builds SQL queries on the PLM main connection that return contracts with their drawing counts,
 * and per-company lists of distinct casting and assembly ids. The two contract queries group
 * V_DWG_ALL rows by CNT_ID and CNT_NAM, key the filled table on Id and wrap it in a
 * ContractFilter_Table. On any exception they log the error and return null. The two count methods
 * return a DataView whose row count is the count, or null when cpyId is not positive. Both
 * contract methods store their adapter in the shared static _da, so each call replaces the one
 * kept by the call before.
 */
using System.Data;
using System.Data.SqlClient;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Enums;

namespace NormeLin.Plm.Analysis.ContractFilter
{
    public static class ContractFilter_Factory
    {
        /// <summary>
        /// Written by both contract queries; it holds only the adapter of the most recent call.
        /// </summary>
        private static System.Data.Common.DbDataAdapter _da = null;
        /// <summary>
        /// Returns one row per contract of the company, with the number of matching V_DWG_ALL rows
        /// in NbProject, or null on failure.
        /// </summary>
        public static ContractFilter_Table GetContractFilterTable(int cpyId, DrawingStatus[] projectStatus)
        {
            System.Data.Common.DbCommand cmd = null;
            ContractFilter_Table table = null;
            SP_DataTable dt = null;
            try
            {
                string sqlText = "";
                sqlText += "      SELECT ";
                sqlText += "      CNT_ID AS Id, ";
                sqlText += "      CNT_NAM AS [Nom], ";
                sqlText += "       COUNT(*) AS NbProject ";
                sqlText += "      FROM V_DWG_ALL ";

                sqlText += "      WHERE ";
                // cpyId is an int, so its text is only digits and an optional minus sign.
                sqlText += " CPY_ID = " + cpyId.ToString();

                // Only rows with dlt_id 0 and mgt_flg 1 are counted.
                sqlText += " AND dlt_id = '0' " +
                               "AND mgt_flg = '1' ";
                // When projectStatus is null no status condition is added and drawings of every
                // status are counted.
                if (!projectStatus.IsNull())
                {
                    sqlText += "AND dlt_id = '0' ";
                    sqlText += " AND DWG_STA IN (" + projectStatus.ToStringClause() + ")";
                }

                // Grouping gives one row per contract, for example contract 7 found on three
                // drawing rows yields Id 7, NbProject 3.
                sqlText += "      GROUP BY CNT_ID, CNT_NAM";
                sqlText += " ORDER BY CNT_NAM";

                cmd = ConnexionManager.PlmMain.GetCommand(sqlText);
                // dt is filled through the ref argument, and the returned adapter is kept in _da.
                _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
                // If one CNT_ID carried two names the grouping would give two rows with the same
                // Id, setting the key would throw, and the catch would return null.
                dt.PrimaryKey = new System.Data.DataColumn[] { dt.Columns["Id"] };

                table = new ContractFilter_Table(dt);
            }
            catch (System.Exception ex)
            {
                // Failures from building, running or keying the query all end here, so callers
                // must handle a null table.
                ValvoNia.Base.Log.WriteLog(LogEventType.Error, "ContractFilter_Factory.GetContractFilterTable : " + ex.Message);
                table = null;
            }
            return table;
        }

        /// <summary>
        /// Same result shape as GetContractFilterTable, limited to the listed contract ids and
        /// without the dlt_id, mgt_flg or status conditions.
        /// </summary>
        public static ContractFilter_Table GetContractFilterTableByContractIds(int cpyId,int[] contractIds)
        {
            System.Data.Common.DbCommand cmd = null;
            ContractFilter_Table table = null;
            SP_DataTable dt = null;
            try
            {
                string sqlText = "";
                sqlText += "      SELECT ";

                sqlText += "      CNT_ID AS Id, ";
                sqlText += "      CNT_NAM AS [Nom], ";
                sqlText += "       COUNT(1) AS NbProject ";
                sqlText += "      FROM V_DWG_ALL ";

                sqlText += "      WHERE ";
                sqlText += " CPY_ID = " + cpyId.ToString();
                sqlText += " AND ";
                sqlText += " CNT_ID IN (@CNT_IDS) ";

                sqlText += "      GROUP BY CNT_ID, CNT_NAM";
                sqlText += " ORDER BY CNT_NAM";

                cmd = ConnexionManager.PlmMain.GetCommand(sqlText);
                // The @CNT_IDS placeholder in the IN clause is bound to contractIds here, after
                // the command is created from the text.
                ConnexionManager.PlmMain.AddIntListParameter(cmd, "@CNT_IDS", contractIds);
                _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
                dt.PrimaryKey = new System.Data.DataColumn[] { dt.Columns["Id"] };

                table = new ContractFilter_Table(dt);
            }
            catch (System.Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(LogEventType.Error, "ContractFilter_Factory.GetContractFilterTableByContractIds : " + ex.Message);
                table = null;
            }
            return table;
        }


        /// <summary>
        /// Returns a view with one row per distinct DORREVIK_ID in DRT_STOCK_HISTORY_REFERENCES
        /// whose GED_ID belongs to a project of the company, so its Count is the casting count.
        /// </summary>
        public static System.Data.DataView GetCastingCount(int cpyId)
        {
            SP_DataTable dt = null;
            System.Data.Common.DbCommand cmd = null;
            // A cpyId of zero or below leaves cmd null, and the method then returns null without
            // querying.
            if (cpyId > 0)
            {
                string sqlText = "";
                sqlText += "    SELECT ";
                sqlText += "    DORREVIK_ID ";
                sqlText += "    FROM DRT_STOCK_HISTORY_REFERENCES ";

                sqlText += "   WHERE GED_ID IN ( ";
                sqlText += "   SELECT GED_ID FROM [V_PRJ_PROJECT] ";
                sqlText += "   INNER JOIN  PLM_PROJECT ON V_PRJ_PROJECT.PRJ_ID = PLM_PROJECT.PRJ_ID ";

                // Projects are kept only when DLT_ID equals the integer value of
                // DataRowState.Unchanged.
                sqlText += "   WHERE DLT_ID = " + ((int)DataRowState.Unchanged).ToString() + "";
                
                // The company id is bound as a typed Int32 parameter rather than written into the
                // text.
                sqlText += "   AND CPY_ID = @CPY_ID)";
                // Grouping by DORREVIK_ID gives one row per stock id, so the view's row count is the
                // number of distinct castings.
                sqlText += "  GROUP BY DORREVIK_ID ";

                cmd = ConnexionManager.PlmMain.GetCommand(sqlText);
                ConnexionManager.PlmMain.AddParameter(cmd, "@CPY_ID", DbType.Int32, cpyId);
            }
            if (cmd != null)
            {
                // This call is not inside a try block, so database errors reach the caller instead
                // of turning into null.
                ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt, false);
                return new System.Data.DataView(dt);
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// Works like GetCastingCount, but yields one row per distinct ASM_ID in PLM_ASSEMBLY whose
        /// RES_ID belongs to a project of the company.
        /// </summary>
        public static System.Data.DataView GetConsumableCount(int cpyId)
        {
            System.Data.Common.DbCommand cmd = null;
            string sqlText = "";
            SP_DataTable dt = null;
            if (cpyId > 0)
            {
                sqlText += "    SELECT ";
                sqlText += "    ASM_ID ";
                sqlText += "    FROM PLM_ASSEMBLY  ";

                sqlText += "     WHERE RES_ID IN ( ";
                sqlText += "     SELECT RES_ID FROM V_PRJ_PROJECT ";
                sqlText += "     INNER JOIN  PLM_PROJECT ON PLM_PROJECT.PRJ_ID = V_PRJ_PROJECT.PRJ_ID  ";
                sqlText += "     WHERE  DLT_ID = " + ((int)DataRowState.Unchanged).ToString() + "";
                sqlText += "     AND CPY_ID = @CPY_ID)";
                sqlText += "     GROUP BY ASM_ID ";

                cmd = ConnexionManager.PlmMain.GetCommand(sqlText);
                ConnexionManager.PlmMain.AddIntParameter(cmd, "@CPY_ID", cpyId);
            }

            // cmd is only set when cpyId is positive, so a zero or negative id returns null.
            if (cmd != null)
            {
                ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt, false);
                return new System.Data.DataView(dt);
            }
            else return null;
        }
    }
}
