/*
 * Builds SQL queries on the PLM main connection that return drawings grouped by DWG_ID and
 * DWG_CDE, with the number of matching V_DWG_ALL rows in NbProject. One overload selects by
 * company, optional contract and status. The other selects by an explicit list of drawing ids.
 * Both key the filled table on Id, wrap it in a DrawingFilter_Table and keep the adapter in the
 * static _da. On any exception they log and return null.
 */
using System.Data.SqlClient;
using ValvoNia.Base.Enums;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Analysis.DrawingFilter
{
    public static class DrawingFilter_Factory
    {
        /// <summary>
        /// Shared by both overloads; it holds only the adapter of the most recent call.
        /// </summary>
        private static System.Data.Common.DbDataAdapter _da = null;
        /// <summary>
        /// Both comId and cntId filter on CNT_ID when positive, so two different positive values
        /// match no rows.
        /// </summary>
        public static DrawingFilter_Table GetDrawingFilterTable(int cpyId, int comId, int cntId, DrawingStatus[] drawingStatus)
        {
            System.Data.Common.DbCommand cmd = null;
            SP_DataTable dt = null;

            try
            {
                string sqlText = "";
                sqlText += "      SELECT ";
                sqlText += "      DWG_ID AS Id, ";
                sqlText += "      DWG_CDE AS [Nom], ";
                sqlText += "       COUNT(*) AS NbProject ";
                sqlText += "      FROM V_DWG_ALL ";

                sqlText += "      WHERE ";
                sqlText += " CPY_ID = " + cpyId.ToString();

                // Zero or a negative comId adds no contract condition.
                if (comId > 0)
                {
                    sqlText += "  AND ";
                    sqlText += " CNT_ID = " + comId.ToString();
                }

                if (cntId > 0)
                {
                    sqlText += "  AND ";
                    sqlText += " CNT_ID = " + cntId.ToString();
                }

                sqlText += " AND dlt_id = '0' ";
                sqlText += "AND mgt_flg = '1' ";
                // A null drawingStatus adds no status condition, so drawings of every status are
                // included.
                if (!drawingStatus.IsNull())
                {
                    sqlText += " AND DwgSta IN (" + drawingStatus.ToStringClause() + ")";
                }

                // For example drawing 12 with code A found on two rows yields Id 12, NbProject 2.
                sqlText += "      GROUP BY DWG_ID, DWG_CDE ";
                sqlText += " ORDER BY DWG_CDE";

                cmd = ConnexionManager.PlmMain.GetCommand(sqlText);

                _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
                dt.PrimaryKey = new System.Data.DataColumn[] { dt.Columns["Id"] };

                return new DrawingFilter_Table(dt);
            }
            catch (System.Exception ex)
            {
                // The "(4)" marks the four-argument overload in the log.
                ValvoNia.Base.Log.WriteLog(LogEventType.Error, "DrawingFilter_Factory.GetDrawingFilterTable(4) : " + ex.Message);
                return null;
            }
           
        }

        /// <summary>
        /// Selects the listed drawing ids with DLT_ID 0, across all companies, narrowed to one
        /// contract only when comId is positive.
        /// </summary>
        public static DrawingFilter_Table GetDrawingFilterTable(int comId, int[] dwgIds)
        {
            SP_DataTable dt = null;

            try
            {
                string sqlText = "";
                sqlText += "      SELECT ";
                sqlText += "      DWG_ID AS Id, ";
                sqlText += "      DWG_CDE AS [Nom], ";
                sqlText += "       COUNT(1) AS NbProject ";
                sqlText += "      FROM V_DWG_ALL ";

                sqlText += "      WHERE ";

                sqlText += $"  DLT_ID = '0' ";
                sqlText += $" AND DWG_ID IN (@DWG_IDS) ";

                if(comId > 0)
                    sqlText +=" AND CNT_ID = " + comId.ToString();

                // This query has no ORDER BY, so the rows come back in no set order.
                sqlText += $" GROUP BY DWG_ID, DWG_CDE ";

                var cmd = ConnexionManager.PlmMain.GetCommand(sqlText);

                // Binds the dwgIds list to the @DWG_IDS placeholder used in the IN clause.
                ConnexionManager.PlmMain.AddIntListParameter(cmd, "@DWG_IDS", dwgIds);
                _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
                dt.PrimaryKey = new System.Data.DataColumn[] { dt.Columns["Id"] };

                return new DrawingFilter_Table(dt);
            }
            catch (System.Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(LogEventType.Error, "DrawingFilter_Factory.GetDrawingFilterTable(2) : " + ex.Message);
                return null;
            }
        }
    }
}
