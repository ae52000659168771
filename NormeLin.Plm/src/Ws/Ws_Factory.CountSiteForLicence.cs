/*
 * Builds SQL text for the shared ConnexionManager.PlmMain connection and runs it through the
 * ConnectionFlavorBase and ConnectionMsSqlBase helpers. Every method casts PlmMain to reach those
 * helpers, and the methods share no other state. The methods that return DbDataReader leave the
 * reader open, so the caller must close it. The DbRowCommand builders bind parameters to column
 * names of a Ws_Row with DataRowVersion.Current, so their values come from the row and not from
 * literals.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Plm;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace NormeLin.Plm.Ws {
    public static partial class Ws_Factory {

        /// <summary>
        /// Runs a single select made only of scalar subqueries, so the result is one row with one
        /// column per alias. Each alias becomes a key in the returned dictionary, for example
        /// "SiteNumber" mapped to the count of sit rows.
        /// </summary>
        public static Dictionary<string, int> CountSiteForLicence(bool savingConnection = false) {
            string query = string.Empty;
            query += ("select ");
            query += (Environment.NewLine);
            query += ("(select COUNT(org.orc_id) from credit_panel.dbo.org where org.orc_version_number=001) as OrgNumber ");
            query += (Environment.NewLine);
            query += (",(select COUNT(con.con_id) from credit_panel.dbo.con) as ContactNumber ");
            query += (Environment.NewLine);
            query += (",(select COUNT(ua.aspnet_Users_UserId) from common_base.dbo.aspnet_Users as ua where ua.aspnet_Users_IsDelete=0 and ua.aspnet_Users_IsGeneric=0 and ua.aspnet_Users_IsForWf=0 ");
            query += (Environment.NewLine);
            // The date bound is the first day of the current week under the server's DATEFIRST
            // setting. If datepart(dw) gives 4 today, then 1-4 = -3 days are added to today's
            // date. The group by key is fixed to 0 by the filter, so it yields at most one group.
            // If no user matches, the subquery returns no row and UserNumber comes back NULL.
            query += ("and ua.aspnet_Users_creat_date>dateadd(day,1-datepart(dw, getdate()),cast(getdate() as date)) group by ua.aspnet_Users_IsGeneric) as UserNumber ");
            query += (Environment.NewLine);
            query += (",(select COUNT(can.can_id) from credit_panel.dbo.can) as CandidateNumber ");
            query += (Environment.NewLine);
            query += (",(select COUNT(sit.sit_id) from credit_panel.dbo.sit) as SiteNumber ");
            query += (Environment.NewLine);
            query += (",(select COUNT(us.use_id) from credit_panel.dbo.use) as AgentOrganisationSite ");
            query += (Environment.NewLine);
            // When savingConnection is true, the command comes from GetCommandOnSavingConnection.
            // Otherwise it comes from the ordinary GetCommand.
            DbCommand cmd = (savingConnection ? ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommandOnSavingConnection(query) : ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(query));
            SP_DataTable dt = null;
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPTableEtDataAdapter(cmd, ref dt);
            var data = new Dictionary<string, int>();
            // Only the first row is read, and an empty result gives an empty dictionary.
            // Dictionary.Add throws on a repeated key, so every alias in the query must stay
            // distinct.
            if(dt.Rows.Count > 0 && dt.Columns.Count > 0) foreach(DataColumn c in dt.Columns) data.Add(c.ColumnName, dt.Rows[0][c.ColumnName].ToInt32(0));
            return data;
        }

        public static void Save(Ws_Table tblWS) {
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).SaveTable(aav, tblWS);
        }

        /// <summary>
        /// ExecuteScalar yields the first column of the first row, and the query has no order by,
        /// so one of several matching ppm_id values is returned with no set order. When nothing
        /// matches, ExecuteScalar returns null, which is converted with ToInt32(-1).
        /// </summary>
        public static int GetShotBlastingForGroup(int grpId) {
            var query = "select ppm.ppm_id from [mce].dbo.ppm where ppm.ppm_group_id=7" + Environment.NewLine;
            query += "and ppm.ppm_id in (select ggr.ggr_ppm_id from [mce].dbo.ggr where ggr.ggr_grp_id=" + grpId.ToString() + " and ggr.ggr_delete=0) #SqlServer#" + 7.ToString();
            return ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(query).ExecuteScalar().ToInt32(-1);
        }

        /// <summary>
        /// Follows mef to wa through mce_id, then on to we, wwo and wp. It returns one row per wwo
        /// value under that mef, with the wp code beside it. mefId is written into the text through
        /// string.Format's {0} placeholder.
        /// </summary>
        public static DbDataReader GetReaderForWsProcessing(int mefId) {
            var sb = new StringBuilder();
            sb.AppendLine("select wp.wp_code,wwo.wwo_value,wwo.wwo_wp_id from [mce].dbo.wwo");
            sb.AppendLine("inner join [mce].dbo.wp on wwo_wp_id=wp.wp_id");
            sb.AppendLine("inner join [mce].dbo.we on we.we_id=wwo.wwo_we_id");
            sb.AppendLine("inner join [mce].dbo.wa on wa.wa_id=we.we_wa_id");
            sb.AppendLine("inner join [mce].dbo.mef on mef.mef_mce_id=wa.wa_mce_id");
            sb.AppendLine("where mef.mef_id={0}");
            return ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetReader(string.Format(sb.ToString(), mefId));
        }

        /// <summary>
        /// The two id lists go in as table parameters read by the two "select * from" subqueries. A
        /// wsp must match a listed type, be linked to cpyId through wsps, and appear in
        /// wsParamIdList. The inner join on wsps can return the same wsp more than once if it has
        /// several wsps rows for that company. Rows come back sorted by wsp_code.
        /// </summary>
        public static DbDataReader GetByType(List<int> typeList, int cpyId, List<int> wsParamIdList) {
            DbCommand cmd = default;
            string query = "";
            query += ("select wsp_id,wsp_code,wsp_wspt_id,wsp_mss_id,wsp_cet_id,wsp_wspt_level ");
            query += (Environment.NewLine);
            query += ("from wsp");
            query += (Environment.NewLine);
            query += ("inner join wspt on wsp_wspt_id=wspt_id ");
            query += (Environment.NewLine);
            query += ("inner join wsps on wsps.wsps_wsp_id  = wsp.wsp_id ");
            query += (Environment.NewLine);
            query += ("where wsp_delete=0 ");
            query += (Environment.NewLine);
            query += ("and wsp.wsp_wspt_id in (select * from @ENUM_WSP_TYPE) ");
            query += (Environment.NewLine);
            query += ("and wsps.wsps_cpy_id=@PARAM_CPY_ID ");
            query += (Environment.NewLine);
            query += ("and wsp_id in (select * from @TABLE_PARAM) ");
            query += (Environment.NewLine);
            query += ("order by wsp.wsp_code");
            query += (Environment.NewLine);
            cmd = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(query);
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddIntParameter(cmd, "@PARAM_CPY_ID", cpyId);
            ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(cmd, "@ENUM_WSP_TYPE", typeList);
            ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(cmd, "@TABLE_PARAM", wsParamIdList);
            return ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetReader(cmd);
        }

        /// <summary>
        /// The nested subquery takes the wsl that this wsp points to through wsp_wsl_id and reads
        /// that wsl's wsp_id_sel. A row is therefore returned only when this wsp has no wwo and is
        /// itself the one selected by its own wsl. The wsp id is not fixed in the text but is taken
        /// from the wsp_id column of the row when the command runs.
        /// </summary>
        public static DbRowCommand GetCommandForReInitWsParam(Ws_Row wsRow) {
            DbCommand cmd = default;
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("select wsp_id,wsp_code,wsp_wspt_id,wsp_mss_id,wsp_cet_id,wsp_wspt_level ");
            sb.AppendLine("from [mce_detail].dbo.wsp");
            sb.AppendLine("inner join [mce_detail].dbo.wspt on wsp_wspt_id=wspt_id");
            sb.AppendLine("where wsp_id=@PARAM_WSP_ID ");
            sb.AppendLine("and wsp_wwo_id is null");
            sb.AppendLine("and wsp_id in ");
            sb.AppendLine("( ");
            sb.AppendLine("select wsp_id_sel from [mce_detail].dbo.wsl ");
            sb.AppendLine("where wsl_id in ");
            sb.AppendLine("( ");
            sb.AppendLine("select wsp_wsl_id from [mce_detail].dbo.wsp ");
            sb.AppendLine("where wsp_id=@PARAM_WSP_ID and wsp_wwo_id is null ");
            sb.AppendLine(") ");
            sb.AppendLine(") ");
            cmd = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(sb.ToString());
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(cmd, "@PARAM_WSP_ID", DbType.Int32, "wsp_id", DataRowVersion.Current);
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(cmd, "@PARAM_MODIF_DATE", DbType.DateTime, "wsp_modif_date", DataRowVersion.Current);
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(cmd, "@PARAM_MODIF_USER_ID", DbType.Int32, "wsp_modif_user_id", DataRowVersion.Current);
            return new DbRowCommand(cmd, wsRow);
        }

        public static DbRowCommand GetCommandForSetWsParamValue(Ws_Row wsRow, string paramName, DbType paramType, object value) {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("update [mce_detail].dbo.wsp ");
            // The target column depends on paramType. Date and DateTime write wsp_datetime_date,
            // Int32 writes wsp_integer_num, and Xml writes wsp_text_value. Any other type, for
            // example String or Decimal, falls through to wsp_value_define.
            if((paramType == DbType.Date) || (paramType == DbType.DateTime)) sb.AppendLine("set wsp_datetime_date = @PARAM_VALUE where wsp_id=@PARAM_WSP_ID ");
            else if(paramType == DbType.Int32) sb.AppendLine("set wsp_integer_num = @PARAM_VALUE where wsp_id=@PARAM_WSP_ID ");
            else if(paramType == DbType.Xml) sb.AppendLine("set wsp_text_value = @PARAM_VALUE where wsp_id=@PARAM_WSP_ID ");
            else sb.AppendLine("set wsp_value_define = @PARAM_VALUE where wsp_id=@PARAM_WSP_ID ");
            var cmd = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(sb.ToString());
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(cmd, "@PARAM_WSP_ID", DbType.Int32, "wsp_id", DataRowVersion.Current);
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(cmd, "@PARAM_PARAM_NAME", DbType.String, paramName);
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(cmd, "@PARAM_VALUE", paramType, value);
            return new DbRowCommand(cmd, wsRow);
        }

        /// <summary>
        /// Checks in two steps. First it looks for mva rows with mms 2 whose element id equals
        /// wsId. Only if none exist does it look for rows with mms 1 whose mos id equals wsId. It
        /// returns true as soon as either query has any row.
        /// </summary>
        public static bool WsAlreadyUse(int wsId) {
            string query;
            DbCommand cmd;
            bool result = false;
            query = "";
            query += ("select val.mva_id ");
            query += (Environment.NewLine);
            query += ("from mce_master.dbo.mva as val ");
            query += (Environment.NewLine);
            query += ("where val.mva_mop_id =7 ");
            query += (Environment.NewLine);
            query += ("and val.mva_element_id=@PARAM_MOS_ID ");
            query += (Environment.NewLine);
            // The maximum is taken over the whole mva table, not per element. A row for this
            // element counts only if its version equals the highest version found anywhere in the
            // table.
            query += ("and val.mva_version_number=(select max (mva.mva_version_number) from mce_master.dbo.mva)");
            query += (Environment.NewLine);
            query += ("and val.mva_mms_id=2 ");
            query += (Environment.NewLine);
            cmd = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(query);
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(cmd, "@PARAM_MOS_ID", DbType.Int32, wsId);
            DbDataReader dr = null;
            try {
                dr = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetReader(cmd);
                result = dr.HasRows;
                if(!result) {
                    // The first reader is closed before the second command runs, because an open
                    // reader can stop a second command from executing on the same connection.
                    dr.Close();
                    query = "";
                    query += ("select val.mva_id ");
                    query += (Environment.NewLine);
                    query += ("from mce_master.dbo.mva as val ");
                    query += (Environment.NewLine);
                    query += ("where val.mva_mop_id =7 ");
                    query += (Environment.NewLine);
                    query += ("and val.mva_mos_id=@PARAM_MOS_ID ");
                    query += (Environment.NewLine);
                    query += ("and val.mva_version_number=(select max (mva.mva_version_number) from mce_master.dbo.mva)");
                    query += (Environment.NewLine);
                    query += ("and val.mva_mms_id=1 ");
                    query += (Environment.NewLine);
                    cmd = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(query);
                    ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(cmd, "@PARAM_MOS_ID", DbType.Int32, wsId);
                    dr = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetReader(cmd);
                    result = dr.HasRows;
                }
            } finally {
                // dr holds whichever reader was opened last. It is closed here on every path,
                // including when the first query matched and the method returns true.
                if(dr != null) {
                    dr.Close();
                    dr.Dispose();
                }
            }
            return result;
        }
    }
}
