/*
 * Builds SQL text and runs it on the main PLM connection to read feedback rows for export,
 * returning them as FeedbackFbkCsl_Table wrappers or plain DataTables. Each method puts together
 * its query, gets a DbCommand from ConnexionManager.PlmMain cast to ConnectionFlavorBase, binds
 * named parameters, then fills a table through GetSPTableEtDataAdapter or GetSP. The adapter from
 * each read is stored in the class's shared dataAdapter field, so every call replaces the one
 * before it. Several reads keep only ids above a caller-supplied last id, so passing the highest
 * id already read returns only newer rows. GetGarvevanBarFeedbackExport starts its batch with the
 * text from GetGarvevanFeedbackExportPreQuery.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Text;
using ValvoNia.Cad;
using ValvoNia.Base;
using ValvoNia.Services.Cad;
using Jalvavel.Logic.Objects;
using Jalvavel.Processes;
using Jalvavel.Processes.Base;
using ValvoNia.Cn;
using NormeLin.Plm.WsActivity;

namespace NormeLin.Plm.Feedback.FeedbackFbkCsl
{
    public static partial class FeedbackFbkCsl_Factory
    {
        /// <summary>
        /// Reads consolidated feedback rows whose FFC_ID is above lastId and whose source and
        /// target company match, skipping rows already assigned a post, waiting for export,
        /// carrying a status or having type 0. The two station clauses are true whenever sourceWsId
        /// is not -1, for example sourceWsId = 5 applies no station filter at all. Only with
        /// sourceWsId = -1 must FFC_PST_REF_H equal -1 and the target station and user columns
        /// match the bound values.
        /// </summary>
        public static FeedbackFbkCsl_Table GetForTaltanorFb1Export(int lastId, int sourceCpyId, int targetCpyId,
                    int sourceWsId, int targetWsId, int targetUserId)
        {
            // Any exception while building, binding or running the query is caught and turned into
            // a null result, so callers must test for null rather than expect an exception.
            try
            {
                SP_DataTable dt = null;
                var query = String.Empty;

                // The SELECT list comes from ColMappings.CopyColumns over ffcToffrMappings, so the
                // returned columns change whenever that mapping does.
                query += "SELECT " + ColMappings.CopyColumns(ColMappings.ffcToffrMappings, ColMappings.colFrmRight) + " ";
                query += "FROM [FbkCslV2] ";
                query += "WHERE [FbkCslTaltanor].[Export] = 97 AND ";
                query += "[FbkCslTaltanor].[FFC_PST_ID_G] = 0 AND "; 
                query += "[FbkCslTaltanor].[FFC_ID] > @BradavanId AND "; 
                query += "[FbkCslTaltanor].[Wait4Exp] = 0 AND "; 
                query += "[FbkCslTaltanor].[FFC_COP_ID_H] = @SourceCpyId AND ";
                query += "[FbkCslTaltanor].[FFC_COP_ID_G] = @targetCpyId ";
                query += "AND [FFC_STA] IS NULL ";
                query += "AND [FFC_TYP_G] <> 0 ";

                // IsNull turns a NULL plan status into -1, so rows with no consolidated plan
                // status still pass the < 4 test.
                query += "AND IsNull ([ConsolidPlan].[s09990501:PLN_FEV_STA], -1) < 4 ";

                query += " AND (([FFC_PST_REF_H] = @SourceWsId AND [FbkCslTaltanor].[FFC_PST_REF_G] = @TargetWsId) OR (@SourceWsId <> -1)) ";
                query += " AND (([FFC_PST_REF_H] = @SourceWsId AND [FbkCslTaltanor].[FFC_USR_ID_G] = @targetUserId) OR ((@targetUserId <> -1) OR @SourceWsId <> -1)) ";

                query += ";" + Environment.NewLine;

                DbCommand c = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(query);

                ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(c, "BradavanId", DbType.Int32, lastId);
                ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(c, "SourceCpyId", DbType.Int32, sourceCpyId);
                ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(c, "targetCpyId", DbType.Int32, targetCpyId);
                ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(c, "SourceWsId", DbType.Int32, sourceWsId);
                ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(c, "targetWsId", DbType.Int32, targetWsId);
                // A zero or negative user id is bound as DBNull; in SQL any comparison with NULL
                // is unknown, so only the other terms of the user clause can make it true.
                if (targetUserId <= 0)
                    ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(c, "targetUserId", DbType.Int32, DBNull.Value);
                else
                    ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(c, "targetUserId", DbType.Int32, targetUserId);
                
                // dt is filled through the ref argument, and the returned adapter overwrites the
                // shared dataAdapter field.
                dataAdapter = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPTableEtDataAdapter(c, ref dt);

                return new FeedbackFbkCsl_Table(dt);
            }
            catch
            {
                return null;
            }

        }

        /// <summary>
        /// Runs the stored procedure by name with the current company, the default type mask, the
        /// second type value 97 and machine 0, passing parameters to GetSP as alternating name and
        /// value arguments.
        /// </summary>
        public static FeedbackFbkCsl_Table GetBarCutForSollaVioExport(int lastId)
        {
            var query = "spGetBarCutForSollaVioExport";
            return new FeedbackFbkCsl_Table(((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSP(ref dataAdapter, query,
                        "@BradavanId", lastId,
                        "@Company", CurrentCompany.ID,
                        "@FFC_TYP_G", (int)FFC_TYP_G_DEFAULT,
                        "@FFC_TYP_G2", 97,
                        "@MachineId", 0));
        }

        /// <summary>
        /// Reads bar-cut rows above lastId for the current company, capped by a TOP clause. A
        /// maxRecordNumber of 0 is replaced by Param.FeedbackMaxBloc, so with a block size of 500
        /// the text starts "SELECT TOP 500"; negative values are used unchanged.
        /// </summary>
        public static FeedbackFbkCsl_Table GetBarCutForSollaVioExport(int lastId, int fsExportLinkID, int maxRecordNumber = 0)
        {
            if (maxRecordNumber == 0)
                maxRecordNumber = Param.FeedbackMaxBloc;

            StringBuilder query;

            query = new StringBuilder(); // Init
            query.AppendLine("SELECT TOP " + maxRecordNumber);
            query.AppendLine("FFC_ID_G, Export, FFC_BAR_ID_G, FFC_BAR_ID_G_OLD, DateDone,");
            // NestedLen: rows tied to a nest product, or whose CVE starts with 121, take the nest
            // product's new length, or 0 when there is no nest reference. Other rows take bar
            // length minus FFC_OFS_BAR_SU, and recut bars also subtract the summed length of their
            // other offcuts. Example: length 6000, FFC_OFS_BAR_SU 200, recut with offcuts of 1000
            // and 500 gives 4300; not recut gives 5800. IsNull makes the sum 0 when no offcut
            // matches.
            query.AppendLine("(CASE WHEN (FFC_NPR_REF_H > 0 OR FFC_CVE_G LIKE '121%') ");
            query.AppendLine(" THEN (CASE WHEN FFC_NPR_REF_H > 0 THEN (SELECT NPR_NEW_LENGTH FROM V_J_NEST_PROD WHERE NPR_ID=FFC_NPR_REF_H) ELSE 0 END) ");
            query.AppendLine("ELSE (CASE WHEN BarPlan.s64914036:BPL_RECUT=1 THEN Barplan.s64914036:BPL_LEN-FFC_OFS_BAR_SU - IsNull(");
            query.AppendLine("(SELECT Sum(Ofs2.s64917010:OFS_LEN) ");
            query.AppendLine("FROM BarPlan Bar2 JOIN Offcut Ofs2 ON Bar2.s64914036:BPL_OFS_U = Ofs2.s64917010:OFS_ID ");
            query.AppendLine("WHERE (Bar2.s64914036:BPL_ID=FFC_BAR_ID_G) AND (Ofs2.s64917010:OFS_BAC_DEL<>97 ) AND ");
            query.AppendLine("(Ofs2.s64917010:OFS_SCP_ID = @Company) AND (Ofs2.s64917010:OFS_ID <> Bar2.s64914036:BPL_OFS_ID)), 0) ");
            query.AppendLine("ELSE BarPlan.s64914036:BPL_LEN - FFC_OFS_BAR_SU END) END) AS [NestedLen] ");

            query.AppendLine("FROM QueryTALTANORBarCut ");
            // A row passes the type test when its FFC_TYP_G shares no bit with the default mask,
            // or when it holds every bit of @FFC_TYP_G2.
            query.AppendLine("WHERE FFC_ID_G > @LastID AND ((FFC_TYP_G & @FFC_TYP_G) = 0 OR (FFC_TYP_G & @FFC_TYP_G2) = @FFC_TYP_G2) AND ");
            // @MachineID = 0 turns the machine filter off, and this method binds 0.
            query.AppendLine("FFC_COP_ID_G = @Company AND Export = 97 AND (FFC_MAC_ID_G = @MachineID OR @MachineID = 0) AND ");
            query.AppendLine("FFC_STA IS NULL AND ");
            // With fsExportLinkID zero or less, rows without a post (FFC_PST_ID_G = 0) qualify;
            // rows listed in J_FsExportLink under the given link id qualify in either case.
            query.AppendLine("((@FsExportLinkID <= 0 AND FFC_PST_ID_G = 0) OR FFC_ID_G IN (SELECT FFC_ID_G FROM J_FsExportLink WHERE FEL_ID = @FsExportLinkID)) ");
            query.AppendLine(";");

            query.AppendLine("spGetBarCutForSollaVioExport");

            return new FeedbackFbkCsl_Table(((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSP(ref dataAdapter, query.ToString(),
                        "@FsExportLinkID", fsExportLinkID,
                        "@LastID", lastId,
                        "@Company", CurrentCompany.ID,
                        "@FFC_TYP_G", (int)FFC_TYP_G_DEFAULT,
                        "@FFC_TYP_G2", 97,
                        "@MachineID", 0));
        }


        /// <summary>
        /// Reads feedback rows above lastId whose post is in wsIds, optionally limited to one
        /// export link, adding the computed NestedLen and CapacityStatus for each row.
        /// </summary>
        public static FeedbackFbkCsl_Table GetPartProcessedForSollaVioExport(int lastId, int fsExportLinkID,
                    IEnumerable<int> wsIds, int maxRecordNumber = 0)
        {
            if (maxRecordNumber == 0)
                maxRecordNumber = Param.FeedbackMaxBloc;

            SP_DataTable dt = null;
            StringBuilder query = new StringBuilder(); ;
            DbCommand c;

            query.AppendLine("SELECT FFC_ID_G, Export, FFC_BAR_ID_G_OLD, FFC_CVE_G, GarvevanFbCsl.HoursParPosition, ");
            // NestedLen follows the same rule as the bar-cut read, but takes the nest length from
            // NPR_BLANK_LENGHT and the offcut sum from the pre-grouped BarUsedOfsU2 join.
            query.AppendLine("(CASE WHEN (FFC_NPR_REF_H>0 OR FFC_CVE_G LIKE '121%') ");
            query.AppendLine("THEN (CASE WHEN FFC_NPR_REF_H>0 THEN (SELECT Length FROM NestProd WHERE NestProd.NPR_ID=FFC_NPR_REF_H) ELSE 0 END) ");
            query.AppendLine("ELSE (CASE WHEN BarPlan.s64914036:BPL_RECUT=1 THEN Barplan.s64914036:BPL_LEN-FFC_OFS_BAR_SU - IsNull(BarUsedOfsU2.OfsLength, 0) ");
            query.AppendLine("ELSE BarPlan.s64914036:BPL_LEN - FFC_OFS_BAR_SU END) END) AS [NestedLen], ");
            // CapacityStatus is 95 or 94 for nest rows depending on bit 1 of NPR_STATUS; for recut
            // bars whose used offcut has another scope id or none, it is the offcut status;
            // otherwise it is the bar's own status column.
            query.AppendLine("(CASE WHEN (FFC_NPR_REF_H>0 OR FFC_CVE_G LIKE '121%') ");
            query.AppendLine("THEN (CASE WHEN NestProd.NPR_STATUS & 1 = 1 THEN 95 ELSE 94 END) ");
            query.AppendLine("ELSE (CASE WHEN BarPlan.s64914036:BPL_RECUT=1 AND (BarUsedOfs.OfsScpId <> BarPlan.s64914036:BPL_SCP_ID OR BarUsedOfs.OfsScpId IS NULL) THEN BarUsedOfs.OfsStatus ELSE BarPlan.s64914036:BPL_DORREVIK_STATUS END) END) AS [CapacityStatus] ");
            query.AppendLine("FROM Feedback ");
            query.AppendLine("LEFT OUTER JOIN ");
            query.AppendLine("(SELECT Ofs.s64917010:OFS_ID AS [OfsId], Ofs.s64917010:OFS_LEN AS [OfsLength], Ofs.s64917010:OFS_BAC_STATUS AS [OfsStatus], ");
            query.AppendLine("Ofs.s64917010:OFS_SCP_ID AS [OfsScpId], Bar.s64914036:BPL_ID AS [BplId] FROM BarPlan Bar LEFT OUTER JOIN Offcut Ofs ON Bar.s64914036:BPL_OFS_U = Ofs.s64917010:OFS_ID ");
            // Both offcut subqueries leave out bars whose _NFKc_AssCode has the 256 bit set, with
            // a NULL code treated as 0.
            query.AppendLine("WHERE IsNull(Bar.s09803056:_NFKc_AssCode,0) & 256 = 0 ) AS [BarUsedOfsU] ON FFC_BAR_ID_G = BarUsedOfsU.BplId ");
            query.AppendLine("LEFT OUTER JOIN ");
            query.AppendLine("(SELECT Sum(Ofs.s64917010:OFS_LEN) AS [OfsLength], Bar.s64914036:BPL_ID AS [BplId] ");
            query.AppendLine("FROM BarPlan Bar LEFT OUTER JOIN Offcut Ofs ON Bar.s64914036:BPL_OFS_U = Ofs.s64917010:OFS_ID ");
            query.AppendLine("WHERE IsNull(Bar.s09803056:_NFKc_AssCode,0) & 256 = 0 AND Ofs.s64917010:OFS_BAC_DEL <> 97 AND Ofs.s64917010:OFS_ID <> Bar.s64914036:BPL_OFS_ID ");
            // Grouping by bar id gives at most one summed row per bar, so this join cannot
            // multiply feedback rows.
            query.AppendLine("GROUP BY Bar.s64914036:BPL_ID ) AS [BarUsedOfsU2] ON FFC_BAR_ID_G = BarUsedOfsU2.BplId ");
            query.AppendLine("LEFT OUTER JOIN ");
            query.AppendLine("(SELECT NPR_ID AS NPR_ID, NPR_BLANK_LENGHT AS [Length], NPR_STATUS FROM V_J_NEST_PROD) AS [NestProd] ON NestProd.NPR_ID = FFC_NPR_REF_H ");
            // With no nest product, NPR_PAN_GEN is NULL and FMB_BAR_ID is compared by equality
            // with the literal '%', not as a LIKE pattern.
            query.AppendLine("LEFT OUTER JOIN FdkGarvevanBarEquivalence ON FMB_CPY_ID = FFC_COP_ID_H AND FMB_MEF_ID = FFC_MEF_ID_G AND FMB_BAR_ID = IsNull(NPR_PAN_GEN, '%') ");
            // @WsId is a table-valued list; an empty wsIds makes the IN test match nothing, so the
            // result is empty.
            query.AppendLine("WHERE FFC_ID_G > @BradavanId AND FFC_PST_ID_G IN (SELECT * FROM @WsId) ");
            query.AppendLine("AND (@FSExportLinkID <= 0 OR FFC_ID_G IN (SELECT FFC_ID_G FROM J_FsExportLink WHERE FEL_ID = @FSExportLinkID)); ");
            query.AppendLine("spGetPartProcessedForSollaVioExport");

            // The WsId list is bound through ConnectionMsSqlBase, so PlmMain must be that type;
            // otherwise the cast throws InvalidCastException, which this method does not catch.
            c = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(query.ToString());

            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(c, "FSExportLinkID", DbType.Int32, fsExportLinkID);
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(c, "BradavanId", DbType.Int32, lastId);

            ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(c, "WsId", wsIds);

            dataAdapter = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPTableEtDataAdapter(c, ref dt);

            return new FeedbackFbkCsl_Table(dt);
        }

        /// <summary>
        /// Runs the text from GetConsolidBarIdErrorQuery and returns the raw table. The Company
        /// parameter is bound only for a positive companyId, so the default -1 adds no parameter.
        /// </summary>
        public static DataTable GetNestBarFeedbackWithError(int companyId = -1)
        {
            DbCommand c;
            SP_DataTable dt = null;

            var query = GetConsolidBarIdErrorQuery(companyId);
            query += ";" + Environment.NewLine;

            c = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(query);
            // CommandTimeout is in seconds, so this read may run up to 500 seconds.
            c.CommandTimeout = 500;

            if (companyId > 0)
                ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(c, "Company", DbType.Int32, companyId);

            dataAdapter = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPTableEtDataAdapter(c, ref dt);
            return dt;
        }

        public static DataTable GetGarvevanFeedbackExportNextInfos(int cpyId, int lnkId, int lastId)
        {
            var query = string.Empty;
            DbCommand c;
            SP_DataTable dt = null;

            query += "SELECT" + Environment.NewLine;
            // The bound last id is echoed back as the GarvevanFnt column on every row.
            query += " @BradavanId AS GarvevanFnt ";
            query += ",Fdk.cd8_order_id AS GarvevanCmd";
            query += ",NomenPos.s101387889:CHG_NOMWCS_BUDGET_POS AS GarvevanPsn";
            query += ",Fdk.cd8_status AS GarvevanFdkStatus ";
            query += ",Fdk.cd8_final_drawing AS GarvevanPdfC ";
            query += ",Fdk.cd8_final_dxf AS GarvevanNcfC ";
            query += ",Tubpro_BarCut.FFC_BAR_ID_G AS BarPlanId ";
            // Weight = Round(total_weight * NestedLen / length / 1000, 0); total weight 12000,
            // nested length 3000 and length 6000 give 6. The same value fills both columns.
            query += ",Round(GarvevanRef.cdB_total_weight*GarvevanFbCsl.NestedLen/GarvevanRef.cdB_length/1000, 0) AS GarvevanPdsC" +
                ", Round(GarvevanRef.cdB_total_weight*GarvevanFbCsl.NestedLen/GarvevanRef.cdB_length/1000, 0) AS GarvevanPdt";
            // GarvevanDmq = Round(101.28 * milling_time / 60, 4); a milling time of 30 gives
            // 50.64.
            query += ",Round(101.28*Tigc.cdd_milling_time/60, 4) AS GarvevanDmq ";
            query += ",Tigc.cdd_milling_time AS GarvevanDmt ";
            query += ",[Fab140517:CVE_Number_2_G] AS DqtDevis";

            query += " FROM Garvevan_FDK_DB.dp8Data Fdk " + Environment.NewLine;
            query += " LEFT JOIN Garvevan_FDK_DB.dpaData Tigc" + Environment.NewLine;
            query += " ON Fdk.cd8_consecutive_no = Tigc.cda_consecutive_no" + Environment.NewLine;
            query += "LEFT JOIN Garvevan_FDK_DB.dpbData GarvevanRef" + Environment.NewLine;
            query += "ON Fdk.cd8_ref_number = GarvevanRef.cdb_ref_number" + Environment.NewLine; // ON Part Id = 'Ref Number'

            query += "LEFT JOIN ChangCommande [Tubpro_ChangeOrder]" + Environment.NewLine;
            // COLLATE Database_Default compares FDK columns with local ones under the current
            // database's default collation, which avoids collation conflict errors between the two
            // databases.
            query += "ON Tubpro_ChangeOrder.CHG_RANGE_NAME = Fdk.cd8_order_id " + Environment.NewLine + "COLLATE Database_Default" + Environment.NewLine; // ON Order Id = Range Number

            query += "LEFT JOIN ChangCommande [NomenPos]" + Environment.NewLine;
            query += "ON NomenPos.CHG_PART_NAME_K=[Fdk].[cd8_new_position_id]  " + Environment.NewLine + "COLLATE Database_Default" + Environment.NewLine; // ON New Part Id = Part Name

            query += "LEFT JOIN Measurement" + Environment.NewLine;
            query += "ON NomenPos.CHG_CUST_MEAS_H = [Measurement].MEA_ID" + Environment.NewLine; // On NomenclaturePosition.MEA_ID = Fab140517.MEA_ID

            query += "LEFT OUTER JOIN FeedbackFbkCsl Tubpro_BarCut" + Environment.NewLine;
            // A feedback row matches on either FFC_ID or FFC_ID_REF, so one FDK row can join
            // several feedback rows and come back more than once.
            query += "ON (Tubpro_Barcut.FFC_ID = Fdk.cd8_consecutive_no OR Tubpro_Barcut.FFC_ID_REF = Fdk.cd8_consecutive_no)" + Environment.NewLine;

            query += "WHERE Fdk.cd8_consecutive_no >= @BradavanId AND Fdk.cd8_mach_id_flg = @MefId" + Environment.NewLine;

            query += "spGetGarvevanBarCutForSollaVioExport";

            c = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(query);

            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddIntParameter(c, "Cpy_Id", cpyId);
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddIntParameter(c, "BradavanId", lastId);
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddIntParameter(c, "MachineId", 0);
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddIntParameter(c, "Done", FFC_TYP_G_DEFAULT);
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddIntParameter(c, "MefId", 97);

            dataAdapter = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPTableEtDataAdapter(c, ref dt, false, false);
            return dt;
        }

        public static string GetGarvevanFeedbackExportPreQuery()
        {
            return "SELECT Tra.TRA_ID AS [WsId], Tra.TRA_ID AS [WsIdRef], (Db.#4.EQV_TABLE) AS [EqvTable] FROM Transfer Tra LEFT JOIN GsWrkCntr ON GLK_ID = TRA_GLK_ID LEFT JOIN GsWrkCntrTyp ON GLK_GWT_ID = GWT_ID LEFT JOIN @SQLDB.U@.#4 Db ON Db.#4.GROUPING = Gwt.GWT_CD WHERE Tra.TRA_COP_ID = @Cpy_Id;";
        }

        /// <summary>
        /// Runs the pre-query, then adds integer Run and Position columns to the temporary table
        /// named by tempWsEquivTable, binding the company, ids, type masks and the session Guid as
        /// a string.
        /// </summary>
        public static DataTable GetGarvevanBarFeedbackExport(int cpyId, int lnkId, int lastId,
                    int mefId, Guid sessionGuid, string tempWsEquivTable)
        {
            var query = string.Empty;
            DbCommand c;
            SP_DataTable dt = null;

            query = GetGarvevanFeedbackExportPreQuery();
            // Each ] in the name is doubled so the name stays inside the brackets: "a]b" becomes
            // "[#a]]b]", and a null name gives "[#]".
            query += Environment.NewLine + "ALTER TABLE [#" + (tempWsEquivTable ?? string.Empty).Replace("]", "]]") + "]";
            query += "ADD Run INT, Position INT" + Environment.NewLine;
            query += "; ";

            c = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(query);

            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddIntParameter(c, "Company", cpyId);
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddIntParameter(c, "BradavanId", lastId);
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddIntParameter(c, "lnkId", lnkId);
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddIntParameter(c, "MefId", mefId);
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddIntParameter(c, "MachineId", 0);
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddIntParameter(c, "FFC_TYP_G", FFC_TYP_G_DEFAULT);
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddIntParameter(c, "FFC_TYP_G2", 97);
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddIntParameter(c, "WsId", 1);
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddStringParameter(c, "Identify", sessionGuid.ToString());

            dataAdapter = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPTableEtDataAdapter(c, ref dt, false, false);
            c.CommandTimeout = 500;

            return dt;
        }
    }
}
