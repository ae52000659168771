/*
 * Builds SQL text for processing-tooling lookups, runs it through the ConnexionManager connections
 * and returns the filled table, most often wrapped in a Processing_Tooling_Table. Most readers
 * store the data adapter they were given in one shared static field, and Save writes a table back
 * through whichever adapter was stored last. A Save must therefore follow the read that produced
 * its table, with no other storing read in between. GetByMefId is not a pure read: its batch
 * updates element statuses, inserts process rows, relinks tooling rows and marks elements as
 * opened around its SELECT. The monitor, nesting, bar-time and disabled-flag readers return plain
 * DataTables, and two of them catch every exception and return null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Module;
using NormeLin.Plm.Enums;

#pragma warning disable RCS1118
#pragma warning disable RCS1163
#pragma warning disable 1591

namespace NormeLin.Plm.Production
{
    /// <summary>
    /// Holds no instance state; the only state is the shared adapter field below, which every
    /// storing reader overwrites and Save consumes.
    /// </summary>
    public static class Processing_Tooling_Factory
    {
        /// <summary>
        /// Data adapter from the most recent reader that assigns it, shared by all callers because
        /// it is static. It is null until the first such read. GetProcessingToolingNestdet,
        /// GetMefBarTimes and GetToolingDisabledForMef leave it unchanged.
        /// </summary>
        private static DbDataAdapter dbAdapText;

        /// <summary>
        /// Returns the view rows for one PCS id and keeps their adapter for Save. The connection is
        /// optional, and the command, parameter and adapter all come from the same connection
        /// object.
        /// </summary>
        public static Processing_Tooling_Table GetByPcsId(int pcsId, ConnectionFlavorBase connection = null)
        {
            // A null connection falls back to ConnexionManager.Default, so callers that pass
            // nothing read from the default database.
            if (connection == null) connection = ConnexionManager.Default;
            string sSql = "";
            DbCommand cmd;

            SP_DataTable tbl = null;
            sSql += "SELECT *" + Environment.NewLine;
            sSql += "FROM dbo.VW_PROCESSING_TOOLING_PCS(NOLOCK) WHERE PROCESSING_TOOLING_PCS_ID = @pcsId" + Environment.NewLine;
            // Rows come back ordered by sort order, then element id, then X position, then Y
            // position, so for equal sort order and element the rows run along X first.
            sSql += "ORDER BY PROCESSING_TOOLING_SORT_ORDER, MEF_ID, MEF_TIM_POS_X, MEF_TIM_POS_Y" + Environment.NewLine;
            cmd = connection.GetCommand(sSql);
            connection.AddParameter(cmd, "@pcsId", DbType.Int32, pcsId);
            // This adapter replaces the shared one, so a later Save writes through this query's
            // adapter.
            dbAdapText = connection.GetSPTableEtDataAdapter(cmd, ref tbl);
            return new Processing_Tooling_Table(tbl);
        }

        public static Processing_Tooling_Table GetByMefId(int mefId,
                                                          HashSet<Tuple<int, int>> processingIds = null)
        {
            // The local shares the method's name. It is true only for ids above zero, so mefId 0
            // or -5 both go down the list path.
            var GetByMefId = mefId > 0;
            SP_DataTable tbl = null;
            string sSql = "";
            // Only when there is no positive id and no ids in the set does the script declare an
            // empty @MEF_ID_list table variable and a @cnc bit. The closing update then filters on
            // that empty table and matches no element.
            if (!(GetByMefId == true) && (processingIds == null || processingIds.Count <= 0))
            {
                sSql += "DECLARE @MEF_ID_list AS TABLE (ID INT);" + Environment.NewLine;
                // The CNC flag from the local production feedback settings is written into the
                // text as a literal 1 or 0 rather than bound as a parameter.
                sSql += string.Format("DECLARE @cnc     AS BIT = {0};", (Variables.LocalSettings.ProductionFeedbackOptions.CncMode ? 1 : 0)) + Environment.NewLine;
                sSql += Environment.NewLine;
            }
            //update the mef_status_id
            sSql += "UPDATE dbo.MANUFACTURING_ELEMENT" + Environment.NewLine;
            sSql += "SET MEF_STATUS_ID = CASE" + Environment.NewLine;
            sSql += "                      WHEN dbo.F_MEF_PRCCOUNT(MANUFACTURING_ELEMENT.MEF_ID, MANUFACTURING_ELEMENT.CPY_ID) = 0 THEN 13" + Environment.NewLine;
            sSql += "                    ELSE MEF_STATUS_ID" + Environment.NewLine;
            sSql += "              END" + Environment.NewLine;
            sSql += "FROM MANUFACTURING_ELEMENT" + Environment.NewLine;
            sSql += "     INNER JOIN dbo.M_ATTACHMENT ON ATTMEF_MEF_ID = MANUFACTURING_ELEMENT.MEF_ID" + Environment.NewLine;
            sSql += "      AND dbo.ATTM_BIT_DELETE(M_ATTACHMENT.CPY_ID) = 0" + Environment.NewLine;
            sSql += "      AND dbo.M_ATTACHMENT.CPY_ID = MANUFACTURING_ELEMENT.CPY_ID" + Environment.NewLine;
            sSql += "      AND MANUFACTURING_ELEMENT.MEF_STATUS_ID < 25" + Environment.NewLine;
            sSql += Environment.NewLine;
            // Adds one process row per qualifying element. An element qualifies if it has an
            // attachment, is not opened, has MEF_FOUADO_ELAPSED_TIME below 86400, is below status
            // 25 and has no process row of type 58 or 59 yet.
            sSql += "INSERT INTO dbo.MANUFACTURING_ELEMENT_PROCESS(MEFPRC_ID, MEF_ID, TPROCESS_ID, TTPE_ID, MEFPRC_SORT_ORDER, MEFPRC_QTY," + Environment.NewLine;
            sSql += "											   MEFPRC_COEFFICIENT, MEFPRC_TIME, TPE_ID, MEFPRC_DATE, CPY_ID, SECT_ID," + Environment.NewLine;
            sSql += "											   CPY_ID_CREATION, USR_ID_CREATION, MEFPRC_DATE_CREATION, CPY_ID_UPDATE, USR_ID_UPDATE," + Environment.NewLine;
            sSql += "											   MEFPRC_DATE_UPDATE, MEFPRC_TIME_WIP, MEFPRC_TIME_WIP_END, MEFPRC_COMMENT_PRO," + Environment.NewLine;
            sSql += "											   MEFPRC_BIT_SYNCHRO_ROW_VERSION, MEFPRC_BIT_AUTO, MEFPRC_BIT_FORCE, MEFPRC_BIT_DELETE, MEFPRC_BDGEXPENSES)" + Environment.NewLine;
            // Each new row takes its id from the sequence SEQ_SQLSERVER and fixed values for
            // process type 59, TTPE 7, sort order 905, quantity 1 and coefficient 1.
            sSql += "SELECT MEFPRC_ID = NEXT VALUE FOR SEQ_SQLSERVER," + Environment.NewLine;
            sSql += "		MANUFACTURING_ELEMENT.MEF_ID," + Environment.NewLine;
            sSql += "		TPROCESS_ID = 59," + Environment.NewLine;
            sSql += "		TTPE_ID = 7," + Environment.NewLine;
            sSql += "		MEFPRC_SORT_ORDER = 905," + Environment.NewLine;
            sSql += "		MEFPRC_QTY = 1," + Environment.NewLine;
            sSql += "		MEFPRC_COEFFICIENT = 1," + Environment.NewLine;
            sSql += "		MEFPRC_TIME = 0," + Environment.NewLine;
            sSql += "		TPE_ID = 0," + Environment.NewLine;
            sSql += "		MEFPRC_DATE = GETDATE()," + Environment.NewLine;
            // The creation and update company fields take the element's CPY_ID. The row's own
            // CPY_ID goes through F_C_CPY_ID, and both user fields take F_USR_ID().
            sSql += "		CPY_ID = dbo.F_C_CPY_ID(MANUFACTURING_ELEMENT.CPY_ID)," + Environment.NewLine;
            sSql += "		SECT_ID = 1," + Environment.NewLine;
            sSql += "		dbo.MANUFACTURING_ELEMENT.CPY_ID," + Environment.NewLine;
            sSql += "		dbo.F_USR_ID()," + Environment.NewLine;
            sSql += "		GETDATE()," + Environment.NewLine;
            sSql += "		dbo.MANUFACTURING_ELEMENT.CPY_ID," + Environment.NewLine;
            sSql += "		dbo.F_USR_ID()," + Environment.NewLine;
            sSql += "		GETDATE()," + Environment.NewLine;
            // INSERT ... SELECT matches by position, not by alias. This expression therefore fills
            // the column at this slot of the insert list, MEFPRC_TIME_WIP, and the next one fills
            // MEFPRC_TIME_WIP_END.
            sSql += "		MEFPRC_TIME = 0," + Environment.NewLine;
            sSql += "		MEFPRC_TIME_WIP_END = 0," + Environment.NewLine;
            sSql += "		MEFPRC_COMMENT_PRO = ''," + Environment.NewLine;
            sSql += "		MEFPRC_BIT_SYNCHRO_ROW_VERSION = 0," + Environment.NewLine;
            sSql += "		MEFPRC_BIT_AUTO = 1," + Environment.NewLine;
            sSql += "		MEFPRC_BIT_FORCE = 0," + Environment.NewLine;
            sSql += "		MEFPRC_BIT_DELETE = 0," + Environment.NewLine;
            sSql += "		MEFPRC_BDGEXPENSES = 0" + Environment.NewLine;
            sSql += "FROM dbo.MANUFACTURING_ELEMENT" + Environment.NewLine;
            sSql += "     INNER JOIN dbo.M_ATTACHMENT ON ATTMEF_MEF_ID = MANUFACTURING_ELEMENT.MEF_ID" + Environment.NewLine;
            sSql += "      AND dbo.ATTM_BIT_DELETE(M_ATTACHMENT.CPY_ID) = 0" + Environment.NewLine;
            sSql += "      AND dbo.M_ATTACHMENT.CPY_ID = MANUFACTURING_ELEMENT.CPY_ID" + Environment.NewLine;
            sSql += "      AND MEF_BIT_OPENED = 0" + Environment.NewLine;
            sSql += "      AND MEF_FOUADO_ELAPSED_TIME < 86400" + Environment.NewLine;
            sSql += "      AND MANUFACTURING_ELEMENT.MEF_STATUS_ID < 25" + Environment.NewLine;
            // Because of this NOT EXISTS check, running the batch again does not add a second row
            // for an element that already has a type 58 or 59 process.
            sSql += "   AND NOT EXISTS(SELECT *   FROM dbo.MANUFACTURING_ELEMENT_PROCESS WHERE dbo.MANUFACTURING_ELEMENT_PROCESS.MEF_ID = MANUFACTURING_ELEMENT.MEF_ID AND dbo.MANUFACTURING_ELEMENT_PROCESS.TPROCESS_ID IN(58,59))" + Environment.NewLine;
            sSql += Environment.NewLine;
            //update the tooling list
            sSql += "UPDATE PT SET PT.MEF_ID = M.MEF_ID, PT.PRC_ID = MP.MEFPRC_ID" + Environment.NewLine;
            sSql += "FROM dbo.PROCESSING_TOOLING PT" + Environment.NewLine;
            sSql += "     INNER JOIN dbo.M_ITEM_ATTACHMENT ITEMS ON ITEMS.ITEM_ATT_ID = PT.ITEM_ATT_ID" + Environment.NewLine;
            sSql += "     INNER JOIN dbo.MANUFACTURING_ELEMENT M ON M.MEF_ID = ITEMS.ITEM_MEF_ID" + Environment.NewLine;
            sSql += "     INNER JOIN dbo.MANUFACTURING_ELEMENT_PROCESS MP ON MP.MEF_ID = M.MEF_ID" + Environment.NewLine;
            // @MEF_ID is bound only on the positive-id path, and this statement and the SELECT
            // below depend on it.
            sSql += "	WHERE M.MEF_ID = @MEF_ID" + Environment.NewLine;
            sSql += Environment.NewLine;
            //get the list
            sSql += "SELECT *" + Environment.NewLine;
            sSql += "FROM dbo.VW_PROCESSING_TOOLING_PCS(NOLOCK) WHERE MEF_ID = @MEF_ID" + Environment.NewLine;
            sSql += Environment.NewLine;
            // Runs after the SELECT, so the returned rows were read before this flag was set. Only
            // elements that have a type 58 or 59 process and are still unopened are marked as
            // opened.
            sSql += "UPDATE dbo.MANUFACTURING_ELEMENT SET MANUFACTURING_ELEMENT.MEF_BIT_OPENED = 1" + Environment.NewLine;
            sSql += "FROM dbo.MANUFACTURING_ELEMENT_PROCESS" + Environment.NewLine;
            sSql += "     INNER JOIN dbo.MANUFACTURING_ELEMENT ON MANUFACTURING_ELEMENT_PROCESS.MEF_ID = MANUFACTURING_ELEMENT.MEF_ID" + Environment.NewLine;
            sSql += "WHERE TPROCESS_ID in(58,59) AND dbo.MANUFACTURING_ELEMENT.MEF_BIT_OPENED = 0" + Environment.NewLine;
            // The closing filter narrows the opened flag to the one element, or to the ids found
            // in @MEF_ID_list on the list path.
            if (GetByMefId == true)
            {
                sSql += "AND dbo.MANUFACTURING_ELEMENT.MEF_ID = @MEF_ID" + Environment.NewLine;
            }
            else
            {
                sSql += "AND EXISTS(SELECT * FROM @MEF_ID_list WHERE ID = MANUFACTURING_ELEMENT.MEF_ID)" + Environment.NewLine;
            }

            // The command and the adapter come from ConnexionManager.Default, while every
            // parameter is added through ConnexionManager.PlmMain.
            DbCommand cmd = ConnexionManager.Default.GetCommand(sSql);
            if (GetByMefId == true)
            {
                ConnexionManager.PlmMain.AddParameter(cmd, "@MEF_ID", DbType.Int32, mefId);
            }
            else
            {
                // On the list path the batch gets a boolean for the ProductionScheduling module
                // and the current company id, and no @MEF_ID.
                ConnexionManager.PlmMain.AddBooleanParameter(cmd, "@rm_optimize", ModuleManager.Manager.HaveModule(Features.ProductionScheduling));
                ConnexionManager.PlmMain.AddParameter(cmd, "@cpy_id", DbType.Int32, CurrentCompany.ID);
                if (processingIds != null && processingIds.Count > 0)
                {
                    // The set of integer pairs is bound under the table-variable name only when it
                    // holds at least one pair. An empty or null set falls back to the DECLARE
                    // emitted at the top.
                    ConnexionManager.PlmMain.AddIntIntListParameter(cmd, "@MEF_ID_list", processingIds);
                }
            }

            // This adapter becomes the one Save uses for the table returned below.
            dbAdapText = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref tbl);
            // BOOL_OCCURRED is made writable so rows of the returned table can be edited. If the
            // result had no such column, the name indexer would return null and this line would
            // throw.
            tbl.Columns["BOOL_OCCURRED"].ReadOnly = false;
            return new Processing_Tooling_Table(tbl);
        }

        /// <summary>
        /// Reads tooling rows whose OBJ_ID is one of objIds and whose OBJ_TYP_ID equals objTyp.
        /// </summary>
        public static Processing_Tooling_Table GetByObjIds(int[] objIds, int objTyp)
        {
            string sSql = "";
            SP_DataTable tbl = null;
            sSql = sSql + "SELECT *" + Environment.NewLine;
            sSql = sSql + "FROM VW_PROCESSING_TOOLING" + Environment.NewLine;
            // The braces hold named tokens rather than @ parameters. The list and int helpers
            // below receive the same names, ObjIdList and ObjTypId.
            sSql = sSql + "WHERE OBJ_ID IN ({ObjIdList})" + Environment.NewLine;
            sSql = sSql + "AND OBJ_TYP_ID = {ObjTypId}" + Environment.NewLine;
            DbCommand cmd = ConnexionManager.Default.GetCommand(sSql);
            ConnexionManager.PlmMain.AddIntListParameter(cmd, "ObjIdList", objIds);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "ObjTypId", objTyp);
            // This adapter replaces the shared one, so Save after this call writes through the
            // view query above.
            dbAdapText = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref tbl);
            return new Processing_Tooling_Table(tbl);
        }

        /// <summary>
        /// Returns a table that has the view's columns and no rows, because WHERE 1=0 is never
        /// true. The stored adapter lets rows added to it be written with Save.
        /// </summary>
        public static Processing_Tooling_Table GetEmpty()
        {
            string sSql = "";
            DbCommand cmd;

            SP_DataTable tbl = null;
            sSql += "SELECT *" + Environment.NewLine;
            sSql += "FROM VW_PROCESSING_TOOLING(NOLOCK)" + Environment.NewLine;
            // No parameters are needed; the condition alone keeps the result empty whatever the
            // view holds.
            sSql += "WHERE 1=0";
            cmd = ConnexionManager.Default.GetCommand(sSql);
            dbAdapText = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref tbl);
            return new Processing_Tooling_Table(tbl);
        }

        /// <summary>
        /// Returns the tooling rows whose drawing-list BDL id matches and whose DL_BIT_PURCHASED is
        /// 0. Rows for purchased drawing lines are left out.
        /// </summary>
        public static Processing_Tooling_Table GetProcessingToolingBdlId(int bdlId)
        {
            string sSql = "";
            DbCommand cmd;

            SP_DataTable tbl = null;
            sSql += "SELECT *" + Environment.NewLine;
            sSql += "FROM VW_PROCESSING_TOOLING(NOLOCK)" + Environment.NewLine;
            sSql += "WHERE VW_PROCESSING_TOOLING.ITEM_DL_INFO_BDL_ID = @bdlId" + Environment.NewLine;
            sSql += "AND VW_PROCESSING_TOOLING.DL_BIT_PURCHASED = 0" + Environment.NewLine;
            // Command, parameter and adapter all come from ConnexionManager.PlmMain here, not from
            // Default.
            cmd = ConnexionManager.PlmMain.GetCommand(sSql);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@bdlId", bdlId);
            dbAdapText = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl);
            return new Processing_Tooling_Table(tbl);
        }

        /// <summary>
        /// Selects ten named columns from the correction view for one element instead of SELECT *.
        /// The wrapped table therefore holds only these columns, including the VALCOR_AVR value.
        /// </summary>
        public static Processing_Tooling_Table GetByMefIdWithTolCor(int mefId)
        {
            string sSql = "";
            DbCommand cmd;
            SP_DataTable tbl = null;

            sSql += "SELECT VPT.ITEM_TOOLING_ID" + Environment.NewLine;
            sSql += "     , VPT.PROCESSING_TOOLING_ID" + Environment.NewLine;
            sSql += "     , VPT.PROGRAMMING_CODE" + Environment.NewLine;
            sSql += "     , VPT.PROCESSING_TOOLING_DESCRIPTION" + Environment.NewLine;
            sSql += "     , VPT.ITEM_TOOLING_CODE" + Environment.NewLine;
            sSql += "     , VPT.ITEM_TOOLING_DESIGNATION" + Environment.NewLine;
            sSql += "     , VPT.ITEM_TOOLING_DESIGNATION_EN" + Environment.NewLine;
            sSql += "     , VPT.PROCESSING_TOOLING_QTY" + Environment.NewLine;
            sSql += "     , VPT.VALCOR_AVR" + Environment.NewLine;
            sSql += "     , VPT.ITEM_TOOLING_BIT_FAVORITE" + Environment.NewLine;
            sSql += "FROM dbo.VW_PROCESSING_TOOLING_COR vpt (NOLOCK)" + Environment.NewLine;
            sSql += "WHERE VPT.MEF_ID = @mefId" + Environment.NewLine;
            // Ordering by PROCESSING_TOOLING_SORT_ORDER works even though that column is not in
            // the select list, because the query has no DISTINCT. Ties are broken by tooling id.
            sSql += "ORDER BY PROCESSING_TOOLING_SORT_ORDER, VPT.PROCESSING_TOOLING_ID";
            cmd = ConnexionManager.Default.GetCommand(sSql);
            ConnexionManager.Default.AddParameter(cmd, "@mefId", DbType.Int32, mefId);
            dbAdapText = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref tbl);
            return new Processing_Tooling_Table(tbl);
        }

        /// <summary>
        /// Reads all columns of the active-tooling view for one element and stores the adapter for
        /// Save.
        /// </summary>
        public static Processing_Tooling_Table GetByMefIdActif(int mefId)
        {
            string sSql = "";
            DbCommand cmd;

            SP_DataTable tbl = null;
            sSql += "SELECT *" + Environment.NewLine;
            sSql += "FROM VW_PROCESSING_TOOLING_active(NOLOCK)" + Environment.NewLine;
            sSql += "WHERE VW_PROCESSING_TOOLING_active.MEF_ID = @mefId";

            cmd = ConnexionManager.Default.GetCommand(sSql);
            ConnexionManager.Default.AddParameter(cmd, "@mefId", DbType.Int32, mefId);
            dbAdapText = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref tbl);

            return new Processing_Tooling_Table(tbl);
        }

        /// <summary>
        /// Builds one monitoring row per tooling of a part. It joins names, material and thickness
        /// (new from the available process, old from the status table), four schedule durations and
        /// the scheduled dates. Any exception gives a null result instead of a table.
        /// </summary>
        public static DataTable GetPartToolingMonitor(int pceId)
        {
            string sSql;
            DbCommand cmd;

            DataTable tbl;

            SP_DataTable dtb = null;

            try
            {
                sSql = "";
                // In the first block the pieces are joined with + before +=, so the whole
                // expression is appended as one string.
                sSql += "SELECT V.PROCESSING_TOOLING_ID" + Environment.NewLine
                      + "             , I.DESIGNATION_EN AS Tool2" + Environment.NewLine
                      + "             , V.CTY_ID" + Environment.NewLine
                      + "             , CTY_DESIGNATION_EN Company" + Environment.NewLine
                      + "             , V.WORK_ID" + Environment.NewLine
                      + "             , WORK_DESIGNATION Workstation" + Environment.NewLine
                      + "             , ISNULL(ET.DURATION, 0) EstimatedRAQ_forObject_Conso" + Environment.NewLine
                      + "             , ISNULL(WT.DURATION, 0) MachineControl_Conso" + Environment.NewLine
                      + "             , ISNULL(ED.DURATION, 0) MachinePreparation_Conso" + Environment.NewLine
                      + "             , ISNULL(EWT.DURATION, 0) WorkTime_forObject" + Environment.NewLine
                      + "             , GETDATE() DateMaintenance" + Environment.NewLine
                      + "             , ITEM_MEF_ITE_REF_INT InternalReference" + Environment.NewLine
                      + "             , ITEM_DL_INFO DrawingNumber" + Environment.NewLine;
                sSql += "             , IAP.MAT_ID AS MatNew" + Environment.NewLine;
                sSql += "             , MAT_DESIGNATION MaterialNew" + Environment.NewLine;
                sSql += "             , IAP.THK_ID AS ThkNew" + Environment.NewLine;
                sSql += "             , THK_DESIGNATION ThicknessNew" + Environment.NewLine;
                sSql += "             , X.MAT_ID MatOld" + Environment.NewLine;
                sSql += "             , X.MAT_DESIGNATION MaterialOld" + Environment.NewLine;
                sSql += "             , X.THK_ID ThkOld" + Environment.NewLine;
                sSql += "             , X.THK_DESIGNATION ThicknessOld" + Environment.NewLine;
                sSql += Environment.NewLine;
                sSql += "             , '-' ELT_TRADE" + Environment.NewLine;
                sSql += "             , 'WORKFORCE' ELT_DEPARTMENT_NAME" + Environment.NewLine;
                sSql += "             , ELT_DESIGNATION" + Environment.NewLine;
                // The FOR XML PATH('') subquery joins every scheduled begin date of the tooling
                // into one string. Each date is in style 126 format followed by a semicolon, so
                // two dates give the form d1;d2;. With no schedule rows the column is NULL.
                sSql += "             , ELT_NAME" + Environment.NewLine
                      + "				, (SELECT CONCAT(CONVERT(varchar(30), WORK_SCHEDULE.TOOLING_WSS_BEG_DATE_SCHEDULED, 126), ';') FROM dbo.WORK_SCHEDULE WHERE dbo.WORK_SCHEDULE.TOOLING_ID = dbo.V.PROCESSING_TOOLING_ID FOR XML PATH ('')) AS 'WORK_SCHEDULE_DATES' " + Environment.NewLine;

                // WSS_ID is fixed at 0, and the tooling's ETB and ETE control dates are exposed
                // under the scheduled begin and end names.
                sSql += "             , 0 WSS_ID, v.TOOLING_ETB_DATE_CONTROL AS WSS_BEG_DATE_SCHEDULED, v.TOOLING_ETE_DATE_CONTROL AS WSS_END_DATE_SCHEDULED " + Environment.NewLine;
                sSql += "             , CONVERT(datetime, WSS_BEG_DATE_ESTIMATED, 126) as WSS_BEG_DATE_ESTIMATED " + Environment.NewLine;
                sSql += "             , CONVERT(datetime, WSS_END_DATE_ESTIMATED, 126) as WSS_END_DATE_ESTIMATED " + Environment.NewLine;
                // The comment is fixed as an empty string and the sort order as 0; DURATION_DAY
                // comes from the monitor view.
                sSql += "             , '' WSS_COMMENT, DURATION_DAY, 0 WORK_SCHEDULE_SORT_ORDER" + Environment.NewLine;

                sSql += Environment.NewLine;
                sSql += "             , C_DISPLAY" + Environment.NewLine;
                sSql += "FROM dbo.VW_PROCESSING_TOOLING_WSTATUS_MONITOR               AS V" + Environment.NewLine;
                sSql += "     LEFT OUTER JOIN dbo.M_ITEM_ATTACHMENT_PROCESS_AVAILABLE AS IAP ON V.ITEM_ATT_ID = IAP.ITEM_ATT_ID" + Environment.NewLine;
                sSql += "     LEFT OUTER JOIN dbo.MATERIAL ON IAP.MAT_ID = MATERIAL.MAT_ID" + Environment.NewLine;
                sSql += "     LEFT OUTER JOIN dbo.THICKNESS ON IAP.THK_ID = THICKNESS.THK_ID" + Environment.NewLine;
                // The four derived tables filter the same schedule view by TCT_ID 2, 10, 11 and 1.
                // If a tooling has more than one row for a TCT_ID, its monitor row repeats once
                // per match.
                sSql += "     LEFT OUTER JOIN (SELECT TOOLING_ID, DURATION, TCT_ID" + Environment.NewLine;
                // WITH (NOEXPAND) makes SQL Server read the indexed view through its own index
                // instead of expanding it into its base tables.
                sSql += "                      FROM dbo.VW_WORK_SCHEDULE WITH (NOEXPAND)" + Environment.NewLine;
                sSql += "                      WHERE TCT_ID = 2) AS WT ON V.PROCESSING_TOOLING_ID = WT.TOOLING_ID" + Environment.NewLine;
                sSql += "     LEFT OUTER JOIN (SELECT TOOLING_ID, DURATION, TCT_ID" + Environment.NewLine;
                sSql += "                      FROM dbo.VW_WORK_SCHEDULE WITH (NOEXPAND)" + Environment.NewLine;
                sSql += "                      WHERE TCT_ID = 10) AS ET ON V.PROCESSING_TOOLING_ID = ET.TOOLING_ID" + Environment.NewLine;
                sSql += "     LEFT OUTER JOIN (SELECT TOOLING_ID, DURATION, TCT_ID" + Environment.NewLine;
                sSql += "                      FROM dbo.VW_WORK_SCHEDULE WITH (NOEXPAND)" + Environment.NewLine;
                sSql += "                      WHERE TCT_ID = 11) AS ED ON V.PROCESSING_TOOLING_ID = ED.TOOLING_ID" + Environment.NewLine;
                sSql += "     LEFT OUTER JOIN (SELECT TOOLING_ID, DURATION, TCT_ID" + Environment.NewLine;
                sSql += "                      FROM dbo.VW_WORK_SCHEDULE WITH (NOEXPAND)" + Environment.NewLine;
                sSql += "                      WHERE TCT_ID = 1) AS EWT ON V.PROCESSING_TOOLING_ID = EWT.TOOLING_ID" + Environment.NewLine;
                // This is an inner join, so a tooling with no row in VW_ITEMS_DEFINITION is
                // dropped from the monitor. The other joins are outer and only leave columns NULL.
                sSql += "	INNER JOIN VW_ITEMS_DEFINITION AS I ON V.ITEM_ATT_ID = I.ITEM_ATT_ID" + Environment.NewLine;
                sSql += "     LEFT OUTER JOIN (SELECT M_ITEM_ATTACHMENT_PROCESS_STATUS.ITEM_ATT_PCS_ID" + Environment.NewLine;
                sSql += "                           , M_ITEM_ATTACHMENT_PROCESS_STATUS.MAT_ID" + Environment.NewLine;
                sSql += "                           , M_ITEM_ATTACHMENT_PROCESS_STATUS.THK_ID" + Environment.NewLine;
                sSql += "                      FROM dbo.M_ITEM_ATTACHMENT_PROCESS_STATUS (NOLOCK)) AS X ON V.ITEM_ATT_PCS_ID = X.ITEM_ATT_PCS_ID" + Environment.NewLine;
                // The part filter is bound as an Int32 parameter on PlmMain, which also supplies
                // the adapter stored below.
                sSql += "WHERE ITEM_PCE_ID = @pceId" + Environment.NewLine;
                cmd = ConnexionManager.PlmMain.GetCommand(sSql);
                ConnexionManager.PlmMain.AddParameter(cmd, "@pceId", DbType.Int32, pceId);
                dbAdapText = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dtb);
                tbl = dtb;
                return tbl;
            }
            catch
            {
                // Every exception, including connection or SQL errors, is swallowed here. The
                // caller gets null and must check for it.
                tbl = null;
            }

            return tbl;
        }
        /// <summary>
        /// Returns tooling rows with their heat number for a set of object ids. The filter and the
        /// number of ids decide whether the ids are matched as BDL ids or as element ids. The raw
        /// table is returned rather than a Processing_Tooling_Table.
        /// </summary>
        public static DataTable GetPartToolingMonitorWithHeatNumber(int cpyId, List<int> objIds, ProjectAnalysisFilter filter)
        {
            string sSql = "";
            string sCondition;
            SP_DataTable tbl = null;
            sSql = sSql + "SELECT PROCESSING_TOOLING_ID" + Environment.NewLine;
            sSql = sSql + "	, BDL_ID" + Environment.NewLine;
            sSql = sSql + "     , '' WSS_ID" + Environment.NewLine;
            sSql = sSql + "     , BDL_NUMBER WSS_NUMBER" + Environment.NewLine;
            sSql = sSql + "	, VW_TOOLINGS.ITEM_MEF_ID MEF_ID" + Environment.NewLine;
            sSql = sSql + "	, BDL_ID_LINK BDL_ID_LINK" + Environment.NewLine;
            sSql = sSql + "	, '' WSS_NUMBER_LINK" + Environment.NewLine;
            sSql = sSql + "	, 0 MEF_ID_LINK" + Environment.NewLine;
            sSql = sSql + "	, ITEM_MEF_ITE_REF_INT  AS 'InternalReference' 	-- MANUFACTURING_ELEMENT.MEF_ITE_REF_INT" + Environment.NewLine;
            sSql = sSql + "	, ITEM_DL_INFO AS 'DrawingNumber'			 	-- DRAWING_LIST.DL_INFO" + Environment.NewLine;
            sSql = sSql + "	, ITEM_MEF_DESIGNATION_EN AS 'Designation'		-- MANUFACTURING_ELEMENT.MEF_DESIGNATION_EN" + Environment.NewLine;
            sSql = sSql + "	, MAT_ID MAT_ID" + Environment.NewLine;
            sSql = sSql + "	, MAT_DESIGNATION As 'Material'" + Environment.NewLine;
            sSql = sSql + "	, THK_ID THK_ID" + Environment.NewLine;
            sSql = sSql + " , THK_DESIGNATION As 'Thickness'" + Environment.NewLine;
            sSql = sSql + "	, PACKAGE_INTERNAL_CODE AS 'PackageInternalReference'" + Environment.NewLine;
            sSql = sSql + "	, PACKAGE_DESCRIPTION AS 'PackageDesignation'" + Environment.NewLine;
            sSql = sSql + "	, ITEM_NUM_COMMAND  AS 'orderNumber'		-- Item Attachment Origin" + Environment.NewLine;
            sSql = sSql + "	, ITEM_CLIENT_NUM_COMMAND  AS 'orderClientNumber'		-- Item Attachment Origin" + Environment.NewLine;
            sSql = sSql + "	, CUSTOMER AS 'client'" + Environment.NewLine;
            sSql = sSql + "	, ITEM_QTY Qty" + Environment.NewLine;
            sSql = sSql + "	, ISNULL(WT.DURATION, 0) MachineControl" + Environment.NewLine;
            sSql = sSql + "	, ISNULL(EETTT.DURATION, 0) EstimatedRAQ_forObject_ConsoDuration" + Environment.NewLine;
            sSql = sSql + "	, ISNULL(ETT.DURATION, 0) MachinePreparation" + Environment.NewLine;
            sSql = sSql + "	, ISNULL(EWTTT.DURATION, 0) WorkTime_forObject" + Environment.NewLine;
            sSql = sSql + "	, GETDATE() DateMaintenance" + Environment.NewLine;
            sSql = sSql + "	, '-' As 'Workstation'" + Environment.NewLine;
            sSql = sSql + "	, IIF(PROCESSING_TOOLING_BIT_OPENED=1,'-', '') As 'Status'" + Environment.NewLine;
            sSql = sSql + "	, ITEM_MEF_PRO_REMARKS As 'ProcessComment'" + Environment.NewLine;
            sSql = sSql + "	, IIF(PROCESSING_TOOLING_BIT_OPENED=1,'0','1') OpenTooling" + Environment.NewLine;
            sSql = sSql + "	, '' ELT_TRADE" + Environment.NewLine;
            // ELT_DEPARTMENT_NAME and ELT_DESIGNATION are fixed literals, not values read from the
            // view.
            sSql = sSql + "	, 'Example Works' ELT_DEPARTMENT_NAME" + Environment.NewLine;
            sSql = sSql + "	, 'WORKFORCE' ELT_DESIGNATION" + Environment.NewLine;
            sSql = sSql + "	, ELT_NAME" + Environment.NewLine;
            sSql = sSql + "	, 0 WORK_SCHEDULE_IMPORT_STATUS" + Environment.NewLine;
            // The heat-number expression has no alias, so its column in the result has no name.
            sSql = sSql + "	, [dbo].F_PROCESSING_TOOLING_HEAT_NUMBER(PROCESSING_TOOLING_ID)" + Environment.NewLine;
            // && binds tighter than ||, so this reads as (ids not null and more than one) or
            // Contract or Fabjob. For example, ids {7, 8} with any filter use the BDL_ID branch,
            // and ids {7} with a filter other than Contract or Fabjob use the element branch.
            if (objIds != null && objIds.Count > 1
                || filter == ProjectAnalysisFilter.Contract
                || filter == ProjectAnalysisFilter.Fabjob)
            {
                sSql = sSql + "FROM VW_TOOLINGS" + Environment.NewLine;
                // Ids are matched against BDL_ID only.
                sCondition = "VW_TOOLINGS.BDL_ID In ( {ObjectIdList} )";
            }
            else
            {
                sSql = sSql + "FROM VW_TOOLINGS" + Environment.NewLine;
                // A single id is matched as an element id on rows with no link (BDL_ID_LINK null
                // or at most 0). It is also matched as a link BDL id, so linked rows are found
                // through their link.
                sCondition = "( VW_TOOLINGS.ITEM_MEF_ID In ( {ObjectIdList} ) AND ( VW_TOOLINGS.BDL_ID_LINK <= 0 OR VW_TOOLINGS.BDL_ID_LINK Is Null )) Or VW_TOOLINGS.BDL_ID_LINK In ( {ObjectIdList} )";
            }
            if (Param.bPreAssemblage && filter == ProjectAnalysisFilter.Fabjob)
            {
                sSql = sSql + "	AND FPM.MEF_BIT_MATERIAL_UNLINKED = 0 AND FPM.MEF_TYP_ID = 3 --assembly" + Environment.NewLine;
            }
            // WHERE follows the FROM clause on its own line.
            sSql = sSql + "WHERE" + Environment.NewLine + sCondition;
            DbCommand command = ConnexionManager.PlmMain.GetCommand(sSql);
            // The filter's integer value and the company id are bound under ObjId and cpyid, and
            // the id list under ObjectIdList, the token used in the condition.
            ConnexionManager.PlmMain.AddIntParameter(command, "ObjId", (int)filter);
            ConnexionManager.PlmMain.AddIntParameter(command, "cpyid", cpyId);
            ConnexionManager.PlmMain.AddIntListParameter(command, "ObjectIdList", objIds);
            // The timeout is raised to 300 seconds for this query.
            command.CommandTimeout = 300;
            // The adapter still replaces the shared one, so a Save after this call writes through
            // this query's adapter.
            dbAdapText = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref tbl, false, false);
            return tbl;
        }

        /// <summary>
        /// Lists the nested sheets whose parent element is mefId as three UNION ALL branches. The
        /// branches split on the sheet element's opened count and status. The column names and
        /// order match GetPartToolingMonitorWithHeatNumber, and the work-schedule fields are left
        /// empty or NULL.
        /// </summary>
        public static DataTable GetProcessingToolingNestdet(int mefId)
        {
            string sSql = "";
            DbCommand cmd;
            // The table is created up front here, unlike the readers that start from null.
            SP_DataTable tbl = new SP_DataTable();
            sSql = sSql + "SELECT " + Environment.NewLine;
            sSql = sSql + "	0 PROCESSING_TOOLING_ID" + Environment.NewLine;
            sSql = sSql + "	, NULL BDL_ID" + Environment.NewLine;
            sSql = sSql + "     , '' WSS_ID" + Environment.NewLine;
            sSql = sSql + "     , BARNEST_NAME WSS_NUMBER" + Environment.NewLine;
            sSql = sSql + "	, MANUFACTURING_ELEMENT.MEF_ID MEF_ID" + Environment.NewLine;
            sSql = sSql + "	, NULL BDL_ID_LINK" + Environment.NewLine;
            sSql = sSql + "	, '' WSS_NUMBER_LINK" + Environment.NewLine;
            sSql = sSql + "	, BARNEST_OPTIMIZE_MEF_ID MEF_ID_LINK" + Environment.NewLine;
            sSql = sSql + "	, ITEM_MEF_ITE_REF_INT InternalReference" 
                + Environment.NewLine;
            sSql = sSql + "	, ITEM_DL_INFO DrawingNumber" 
                + Environment.NewLine;
            // The designation joins the element's English designation and the sheet name with an
            // underscore. For example, designation Frame and sheet name 12 give Frame_12.
            sSql = sSql + "	, dbo.MANUFACTURING_ELEMENT.MEF_DESIGNATION_EN + '_' + CONVERT(nvarchar(5), BARNEST_NAME ) Designation" + Environment.NewLine;
            sSql = sSql + "	, MATERIAL.MAT_ID MAT_ID" + Environment.NewLine;
            sSql = sSql + "	, MATERIAL.MAT_DESIGNATION Material" + Environment.NewLine;
            sSql = sSql + "	, THICKNESS.THK_ID THK_ID" + Environment.NewLine;
            sSql = sSql + "	, THICKNESS.THK_DESIGNATION Thickness" 
                + Environment.NewLine;
            sSql += "	, '' As PackageInternalReference" 
                + Environment.NewLine;
            sSql += "	, '' As PackageDesignation" 
                + Environment.NewLine;
            sSql = sSql + "	, '' As orderNumber" 
                + Environment.NewLine;
            sSql = sSql + "	, '' As orderClientNumber" 
                + Environment.NewLine;
            sSql = sSql + "	, '' AS CLIENT" + Environment.NewLine;
            sSql = sSql + "	, sheet.BARNEST_QTY Qty" 
                + Environment.NewLine;
            sSql = sSql + "	, NULL MachineControl" 
                + Environment.NewLine;
            sSql = sSql + "	, NULL EstimatedRAQ_forObject_ConsoDuration" + Environment.NewLine;
            sSql = sSql + "	, NULL MachinePreparation" 
                + Environment.NewLine;
            sSql = sSql + "	, NULL WorkTime_forObject" 
                + Environment.NewLine;
            sSql = sSql + "	, NULL DateMaintenance" 
                + Environment.NewLine;
            sSql = sSql + "	, '' Workstation" 
                + Environment.NewLine;
            sSql = sSql + "	, '' Status" + Environment.NewLine;
            sSql = sSql + "	, '' ProcessComment" + Environment.NewLine;
            sSql = sSql + "	, '0' OpenTooling" 
                + Environment.NewLine;
            sSql = sSql + "	, '' ELT_TRADE" 
                + Environment.NewLine;
            sSql = sSql + "	, '' ELT_DEPARTMENT_NAME" + Environment.NewLine;
            sSql = sSql + "	, '' ELT_DESIGNATION" + Environment.NewLine;
            sSql = sSql + "	, NULL ELT_NAME" 
                + Environment.NewLine;
            sSql = sSql + "	, 0 WORK_SCHEDULE_IMPORT_STATUS" + Environment.NewLine;
            sSql = sSql + "	, dbo.F_MEF_HEAT_NUMBER(CONVERT(nvarchar(1000), nest_erratic.barnest_num))" + Environment.NewLine;
            sSql = sSql + "FROM dbo.MANUFACTURING_ELEMENT" + Environment.NewLine;
            sSql = sSql + "     JOIN dbo.VW_MANUFACTURING_ELEMENT_OPTIMIZE_BARNEST(NOLOCK) AS SHEET ON SHEET.BARNEST_OPTIMIZE_MEF_ID = MANUFACTURING_ELEMENT.MEF_ID" + Environment.NewLine;
            sSql = sSql + "	                                                                     AND BARNEST_PARENT_MEF_ID = @mefId" + Environment.NewLine;
            sSql = sSql + "     JOIN dbo.MATERIAL ON SHEET.MAT_ID = MATERIAL.MAT_ID" + Environment.NewLine;
            sSql = sSql + "     JOIN dbo.THICKNESS ON SHEET.THK_ID = THICKNESS.THK_ID" + Environment.NewLine;
            // First branch: sheet elements that were never opened and whose status is not 25, 26,
            // 39 or 159. Their quantity comes from the sheet and their Status is empty.
            sSql = sSql + "WHERE MEF_BIT_OPENED_COUNT = 0" + Environment.NewLine;
            sSql = sSql + "      AND MEF_STATUS_ID NOT IN(25, 26, 39, 159)" + Environment.NewLine;
            // UNION ALL keeps every row. A sheet that meets two branches, such as status 39 with
            // an opened count of at least one, appears once per branch.
            sSql = sSql + "UNION ALL" + Environment.NewLine;
            sSql = sSql + "SELECT " + Environment.NewLine;
            sSql = sSql + "	0 PROCESSING_TOOLING_ID" + Environment.NewLine;
            sSql = sSql + "	, NULL BDL_ID" + Environment.NewLine;
            sSql = sSql + "     , '' WSS_ID" + Environment.NewLine;
            sSql = sSql + "     , BARNEST_NAME WSS_NUMBER" + Environment.NewLine;
            sSql = sSql + "	, MANUFACTURING_ELEMENT.MEF_ID MEF_ID" + Environment.NewLine;
            sSql = sSql + "	, NULL BDL_ID_LINK" + Environment.NewLine;
            sSql = sSql + "	, '' WSS_NUMBER_LINK" + Environment.NewLine;
            sSql = sSql + "	, BARNEST_OPTIMIZE_MEF_ID MEF_ID_LINK" + Environment.NewLine;
            sSql = sSql + "	, ITEM_MEF_ITE_REF_INT InternalReference" + Environment.NewLine;
            sSql = sSql + "	, ITEM_DL_INFO DrawingNumber" + Environment.NewLine;
            sSql = sSql + "	, dbo.MANUFACTURING_ELEMENT.MEF_DESIGNATION_EN + '_' + CONVERT(nvarchar(5), BARNEST_NAME ) Designation" + Environment.NewLine;
            sSql = sSql + "	, MATERIAL.MAT_ID MAT_ID" + Environment.NewLine;
            sSql = sSql + "	, MATERIAL.MAT_DESIGNATION Material" + Environment.NewLine;
            sSql = sSql + "	, THICKNESS.THK_ID THK_ID" + Environment.NewLine;
            sSql = sSql + "	, THICKNESS.THK_DESIGNATION Thickness" + Environment.NewLine;
            sSql += "	, '' As PackageInternalReference" + Environment.NewLine;
            sSql += "	, '' As PackageDesignation" + Environment.NewLine;
            sSql = sSql + "	, '' As orderNumber" + Environment.NewLine;
            sSql = sSql + "	, '' As orderClientNumber" + Environment.NewLine;
            sSql = sSql + "	, '' AS CLIENT" + Environment.NewLine;
            sSql = sSql + "	, sheet.BARNEST_QTY Qty" + Environment.NewLine;
            sSql = sSql + "	, NULL MachineControl" + Environment.NewLine;
            sSql = sSql + "	, NULL EstimatedRAQ_forObject_ConsoDuration" + Environment.NewLine;
            sSql = sSql + "	, NULL MachinePreparation" + Environment.NewLine;
            sSql = sSql + "	, NULL WorkTime_forObject" + Environment.NewLine;
            sSql = sSql + "	, NULL DateMaintenance" + Environment.NewLine;
            sSql = sSql + "	, NULL Workstation" + Environment.NewLine;
            // Status is -1 here and '' in the other branches. SQL Server resolves the union column
            // to int, so the '' rows read back as 0.
            sSql = sSql + "	, -1 Status" + Environment.NewLine;
            sSql = sSql + "	, '' ProcessComment" + Environment.NewLine;
            sSql = sSql + "	, '0' OpenTooling" + Environment.NewLine;
            sSql = sSql + "	, '' ELT_TRADE" + Environment.NewLine;
            sSql = sSql + "	, '' ELT_DEPARTMENT_NAME" + Environment.NewLine;
            sSql = sSql + "	, '' ELT_DESIGNATION" + Environment.NewLine;
            sSql = sSql + "	, NULL ELT_NAME" + Environment.NewLine;
            sSql = sSql + "	, 0 WORK_SCHEDULE_IMPORT_STATUS" + Environment.NewLine;
            sSql = sSql + "	, dbo.F_MEF_HEAT_NUMBER(CONVERT(nvarchar(1000), nest_erratic.barnest_num))" + Environment.NewLine;
            sSql = sSql + "FROM dbo.MANUFACTURING_ELEMENT" + Environment.NewLine;
            sSql = sSql + "     JOIN dbo.VW_MANUFACTURING_ELEMENT_OPTIMIZE_BARNEST(NOLOCK) AS SHEET ON SHEET.BARNEST_OPTIMIZE_MEF_ID = MANUFACTURING_ELEMENT.MEF_ID" + Environment.NewLine;
            sSql = sSql + "	                                                                     AND BARNEST_PARENT_MEF_ID = @mefId" + Environment.NewLine;
            // Second branch: sheets with status 25, 39 or 159, whatever their opened count. The
            // status test sits in the join condition rather than in a WHERE.
            sSql = sSql + "	                                                                     AND MEF_STATUS_ID IN(25, 39, 159)" + Environment.NewLine;
            sSql = sSql + "     JOIN dbo.MATERIAL ON SHEET.MAT_ID = MATERIAL.MAT_ID" + Environment.NewLine;
            sSql = sSql + "     JOIN dbo.THICKNESS ON SHEET.THK_ID = THICKNESS.THK_ID" + Environment.NewLine;
            sSql = sSql + "UNION ALL" + Environment.NewLine;
            sSql = sSql + "SELECT " + Environment.NewLine;
            sSql = sSql + "	0 PROCESSING_TOOLING_ID" + Environment.NewLine;
            sSql = sSql + "	, NULL BDL_ID" + Environment.NewLine;
            sSql = sSql + "     , '' WSS_ID" + Environment.NewLine;
            sSql = sSql + "     , BARNEST_NAME WSS_NUMBER" + Environment.NewLine;
            sSql = sSql + "	, MANUFACTURING_ELEMENT.MEF_ID MEF_ID" + Environment.NewLine;
            sSql = sSql + "	, NULL BDL_ID_LINK" + Environment.NewLine;
            sSql = sSql + "	, '' WSS_NUMBER_LINK" + Environment.NewLine;
            sSql = sSql + "	, BARNEST_OPTIMIZE_MEF_ID MEF_ID_LINK" + Environment.NewLine;
            sSql = sSql + "	, ITEM_MEF_ITE_REF_INT InternalReference" + Environment.NewLine;
            sSql = sSql + "	, ITEM_DL_INFO DrawingNumber" + Environment.NewLine;
            sSql = sSql + "	, dbo.MANUFACTURING_ELEMENT.MEF_DESIGNATION_EN + '_' + CONVERT(nvarchar(5), BARNEST_NAME ) Designation" + Environment.NewLine;
            sSql = sSql + "	, MATERIAL.MAT_ID MAT_ID" + Environment.NewLine;
            sSql = sSql + "	, MATERIAL.MAT_DESIGNATION Material" + Environment.NewLine;
            sSql = sSql + "	, THICKNESS.THK_ID THK_ID" + Environment.NewLine;
            sSql = sSql + "	, THICKNESS.THK_DESIGNATION Thickness" + Environment.NewLine;
            sSql += "	, '' As PackageInternalReference" + Environment.NewLine;
            sSql += "	, '' As PackageDesignation" + Environment.NewLine;
            sSql = sSql + "	, '' As orderNumber" + Environment.NewLine;
            sSql = sSql + "	, '' As orderClientNumber" + Environment.NewLine;
            sSql = sSql + "	, '' AS CLIENT" + Environment.NewLine;
            // Third branch: quantity is fixed at 1 instead of the sheet's BARNEST_QTY.
            sSql = sSql + "	, 1 Qty" + Environment.NewLine;
            sSql = sSql + "	, NULL MachineControl" + Environment.NewLine;
            sSql = sSql + "	, NULL EstimatedRAQ_forObject_ConsoDuration" + Environment.NewLine;
            sSql = sSql + "	, NULL MachinePreparation" + Environment.NewLine;
            sSql = sSql + "	, NULL WorkTime_forObject" + Environment.NewLine;
            sSql = sSql + "	, NULL DateMaintenance" + Environment.NewLine;
            sSql = sSql + "	, '' Workstation" + Environment.NewLine;
            sSql = sSql + "	, '' Status" + Environment.NewLine;
            sSql = sSql + "	, '' ProcessComment" + Environment.NewLine;
            sSql = sSql + "	, '0' OpenTooling" + Environment.NewLine;
            sSql = sSql + "	, '' ELT_TRADE" + Environment.NewLine;
            sSql = sSql + "	, '' ELT_DEPARTMENT_NAME" + Environment.NewLine;
            sSql = sSql + "	, '' ELT_DESIGNATION" + Environment.NewLine;
            sSql = sSql + "	, NULL ELT_NAME" + Environment.NewLine;
            sSql = sSql + "	, 0 WORK_SCHEDULE_IMPORT_STATUS" + Environment.NewLine;
            sSql = sSql + "	, dbo.F_MEF_HEAT_NUMBER(CONVERT(nvarchar(1000), nest_erratic.barnest_num))" + Environment.NewLine;
            sSql = sSql + "FROM dbo.MANUFACTURING_ELEMENT" + Environment.NewLine;
            sSql = sSql + "     JOIN dbo.VW_MANUFACTURING_ELEMENT_OPTIMIZE_BARNEST(NOLOCK) AS SHEET ON SHEET.BARNEST_OPTIMIZE_MEF_ID = MANUFACTURING_ELEMENT.MEF_ID" + Environment.NewLine;
            sSql = sSql + "	                                                                     AND BARNEST_PARENT_MEF_ID = @mefId" + Environment.NewLine;
            sSql = sSql + "     JOIN dbo.MATERIAL ON SHEET.MAT_ID = MATERIAL.MAT_ID" + Environment.NewLine;
            sSql = sSql + "     JOIN dbo.THICKNESS ON SHEET.THK_ID = THICKNESS.THK_ID" + Environment.NewLine;
            // Third branch covers opened sheets (opened count at least one) whose status is not
            // 25, 26 or 159.
            sSql = sSql + "WHERE MEF_BIT_OPENED_COUNT >= 1" + Environment.NewLine;
            sSql = sSql + "      AND MEF_STATUS_ID NOT IN(25, 26, 159)";
            cmd = ConnexionManager.PlmMain.GetCommand(sSql);
            ConnexionManager.PlmMain.AddParameter(cmd, "@mefId", DbType.Int32, mefId);
            cmd.CommandTimeout = 300;
            // The returned adapter is discarded, so the shared adapter, and what Save writes
            // through, stays as before.
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl, false, false);
            return tbl;
        }

        /// <summary>
        /// Gets mef bar times.
        /// </summary>
        /// <param name="mefId">Mef id.</param>
        public static DataTable GetMefBarTimes(int mefId)
        {
            string sSql;

            DbCommand cmd;

            DataTable tbl;

            // Any failure in building or running the query is caught below and turns into a null
            // result.
            try
            {
                DataTable datNew;
                sSql = "";
                SP_DataTable dtb = new SP_DataTable();
                // Returns the element's MEF_BAR_ID_USED as BAR_ID with a used quantity of 1 and
                // zero for the length, height, machining time and laser time columns. An unknown
                // id gives zero rows.
                sSql = sSql + "SELECT MEF_ID,MEF_BAR_ID_USED BAR_ID," + Environment.NewLine;
                sSql = sSql + "        1 BAR_QTY_USED," + Environment.NewLine;
                sSql = sSql + "		0 CNC_LENGTH," + Environment.NewLine;
                sSql = sSql + "		0 CNC_HEIGHT," + Environment.NewLine;
                sSql = sSql + "		0 CNC_MACHINING_TIME," + Environment.NewLine;
                sSql = sSql + "		0 CNC_LASER_TIME" + Environment.NewLine;
                sSql = sSql + "FROM dbo.MANUFACTURING_ELEMENT" + Environment.NewLine;
                sSql = sSql + "	WHERE MEF_ID = @mefId" + Environment.NewLine;
                cmd = ConnexionManager.PlmMain.GetCommand(sSql);
                ConnexionManager.PlmMain.AddParameter(cmd, "@mefId", DbType.Int32, mefId);
                cmd.CommandTimeout = 300;
                // The adapter is not stored, so Save keeps using the adapter from an earlier read.
                ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dtb, false, false);
                datNew = dtb;
                tbl = datNew;
                return tbl;
            }
            catch
            {
                // Every exception is swallowed, so callers get null instead of an error and must
                // test for it.
                tbl = null;
            }

            return tbl;
        }

        /// <summary>
        /// Reads the element's disable flag and its tolerance-corrected CNC data flag from the
        /// element view. There is one row for a known id and none for an unknown one.
        /// </summary>
        public static DataTable GetToolingDisabledForMef(int mefId)
        {
            string sSql = "";

            DbCommand cmd;
            SP_DataTable tbl = new SP_DataTable();

            sSql = sSql + "SELECT  " + Environment.NewLine;
            sSql = sSql + "MEF_BIT_DISABLE," + Environment.NewLine;
            sSql = sSql + "MEF_BIT_CNC_DATA_TOLERANCE_CORRECTED"
                  + Environment.NewLine;
            sSql = sSql + "FROM VW_MANUFACTURING_ELEMENT"
                  + Environment.NewLine;
            sSql = sSql + "WHERE  MEF_ID = @mefId" + Environment.NewLine;

            cmd = ConnexionManager.PlmMain.GetCommand(sSql);
            ConnexionManager.PlmMain.AddParameter(cmd, "@mefId", DbType.Int32, mefId);
            cmd.CommandTimeout = 300;
            // The adapter is discarded, so this call does not change what Save writes through.
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl, false, false);
            return tbl;
        }

        /// <summary>
        /// Writes the table's changes through the adapter stored by the last storing read. That
        /// read must be the one that produced this table, otherwise the wrong query's adapter is
        /// used, and before any such read the adapter is null.
        /// </summary>
        public static void Save(Processing_Tooling_Table tblProcessingTooling)
        {
            ConnexionManager.PlmMain.SaveTable(dbAdapText, tblProcessingTooling);
        }

        /// <summary>
        /// Reads the ET view rows for a company, ordered by sort order and then element id, and
        /// stores the adapter.
        /// </summary>
        public static Processing_Tooling_Table GetBySupplierTool(int cpyId)
        {
            string sSql = "";
            DbCommand cmd;

            SP_DataTable tbl = null;

            sSql += "SELECT *" + Environment.NewLine;
            sSql += "FROM dbo.VW_PROCESSING_TOOLING_ET WHERE CPY_ID = @cpyId " + Environment.NewLine;
            sSql += "ORDER BY PROCESSING_TOOLING_SORT_ORDER, MEF_ID ASC                                     " + Environment.NewLine;
            cmd = ConnexionManager.PlmMain.GetCommand(sSql);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@cpyId", cpyId);
            dbAdapText = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl);
            return new Processing_Tooling_Table(tbl);
        }

        /// <summary>
        /// Reads every tooling row of a company from VW_PROCESSING_TOOLING. There is no ORDER BY,
        /// so the row order is whatever SQL Server returns.
        /// </summary>
        public static Processing_Tooling_Table GetCpyId(int cpyId)
        {
            string sSql = "";
            DbCommand cmd;

            SP_DataTable tbl = null;

            sSql += "SELECT *" + Environment.NewLine;
            sSql += "FROM dbo.VW_PROCESSING_TOOLING WHERE CPY_ID = @cpyId " + Environment.NewLine;
            cmd = ConnexionManager.PlmMain.GetCommand(sSql);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@cpyId", cpyId);
            // The stored adapter makes this company query the one a following Save writes through.
            dbAdapText = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl);
            return new Processing_Tooling_Table(tbl);
        }
    }
}
