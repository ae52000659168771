/*
 * Reads, counts, exports and prunes alarm and message feedback records. It builds SQL text over
 * the AlarmFeedbackCsl_V view and its joins, binds named values through the connection helpers,
 * and loads the result into a FeedbackAlrCsl_Table, a plain DataTable or a DataView. The static
 * m_Adapter is shared by every caller: most read methods overwrite it with the adapter of their
 * own query, and Save writes changes back through whichever adapter it holds, so a table must be
 * saved before any other read runs. Many queries drop catalog entries by alarm number, some by
 * DefaultAlrNumber and several of the count methods by 0. The overloads that take a set of
 * workstation ids require a Microsoft SQL connection, because the set is sent as one list
 * parameter named PROD_WS_ID. Many readers return null on failure, while the summary,
 * duplicate-count and raw-key lookup methods let exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using ValvoNia.Base;
using NormeLin;
using Jalvavel.Logic.Objects;
using ZalneBex.Enums;

namespace NormeLin.Plm.Feedback.FeedbackAlrCsl
{
    public static class FeedbackAlrCsl_Factory
    {
        #region Variable

        /// <summary>
        /// Adapter of the most recent read that captured one; Save writes through it. Because it is
        /// static it is shared by all callers and threads, so a read made between loading a table
        /// and saving it replaces the adapter Save will use. SetAll and GetNotSentToCloud also
        /// replace it, while GetPMAlarmsAndMessages and the delete, duplicate-count and row-count
        /// methods leave it as it was.
        /// </summary>
        private static DbDataAdapter m_Adapter;
        /// <summary>
        /// Alarm number 255 (byte.MaxValue), bound as an Int32 so that GetByWsIdAndPeriod,
        /// GetForFb3Export and GetAlarmAndMessageInfoDetails leave out catalog entries carrying
        /// that number.
        /// </summary>
        public const int DefaultAlrNumber = byte.MaxValue;

        #endregion

        #region Function Public

        /// <summary>
        /// Loads every row through the AlarmFeedbackCsl_SP procedure; the adapter handed back
        /// through the out argument becomes the one Save uses.
        /// </summary>
        public static FeedbackAlrCsl_Table GetAll()
        {
            return new FeedbackAlrCsl_Table(ConnexionManager.PlmMain.GetSPAll("AlarmFeedbackCsl_SP", out m_Adapter));
        }

        /// <summary>
        /// Same procedure, selected by the given id through GetSPById; the "_" argument is passed
        /// through unchanged, and m_Adapter is replaced as in GetAll.
        /// </summary>
        public static FeedbackAlrCsl_Table GetById(Int32 iIdFeedbackAlrCsl)
        {
            return new FeedbackAlrCsl_Table(ConnexionManager.PlmMain.GetSPById("AlarmFeedbackCsl_SP", "_", iIdFeedbackAlrCsl, out m_Adapter));
        }

        public static FeedbackAlrCsl_Table GetByCpyId(int CpyId)
        {
            try
            {
                // Each fragment ends in a line break so the next clause never runs into the last
                // word of the previous one.
                string strRequest = "SELECT * FROM AlarmFeedbackCsl_V " + Environment.NewLine;
                strRequest += "WHERE NAFBC_AlarmFeedbackCsl_CompanyId_N = @NACP_AlarmFeedbackCsl_CompanyId_N" + Environment.NewLine;
                DbCommand iCommand = ConnexionManager.PlmMain.GetCommand(strRequest);
                ConnexionManager.PlmMain.AddParameter(iCommand, "NACP_AlarmFeedbackCsl_CompanyId_N", DbType.Int32, CpyId);
                SP_DataTable tmpTable = null;
                // Fills tmpTable through the out argument and returns the adapter, which replaces
                // m_Adapter for a later Save.
                m_Adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(iCommand, out tmpTable);
                return new FeedbackAlrCsl_Table(tmpTable);
            }
            catch { return null; }
        }

        /// <summary>
        /// Same shape as GetByCpyId, with the workstation id column as the only filter; null on any
        /// failure.
        /// </summary>
        public static FeedbackAlrCsl_Table GetByWsId(int WsId)
        {
            try
            {
                string strRequest = "SELECT * FROM AlarmFeedbackCsl_V " + Environment.NewLine;
                strRequest += "WHERE NAFBC_AlarmFeedbackCsl_WorkstationId_N = @NAFBC_AlarmFeedbackCsl_WorkstationId_N" + Environment.NewLine;
                DbCommand iCommand = ConnexionManager.PlmMain.GetCommand(strRequest);
                ConnexionManager.PlmMain.AddParameter(iCommand, "NAFBC_AlarmFeedbackCsl_WorkstationId_N", DbType.Int32, WsId);
                SP_DataTable tmpTable = null;
                m_Adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(iCommand, out tmpTable);
                return new FeedbackAlrCsl_Table(tmpTable);
            }
            catch { return null; }
        }
        /// <summary>
        /// Returns feedbacks stamped strictly between startDate and endDate, joined to their
        /// cutting time, its shift and the catalog entry in the current language, oldest first.
        /// Scope comes from wsId if positive, else from cpyId if positive. For example, wsId 12
        /// with cpyId 3 returns only workstation 12. With both at or below zero no scope clause is
        /// added, and every company's rows in the period come back. Null on any failure.
        /// </summary>
        public static FeedbackAlrCsl_Table GetByWsIdAndPeriod(int wsId, DateTime startDate, DateTime endDate, int facITyp = -1, int cpyId = -1,ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            try
            {
                string sql = string.Empty;
                sql += "SELECT * FROM AlarmFeedbackCsl_V " + Environment.NewLine;
                // Inner joins: a feedback is left out if its AlarmOrMessageId has no cutting time,
                // if that cutting time has no shift, or if its reference has no catalog row in the
                // bound language.
                sql += "INNER JOIN CuttingTime_V ON CuttingTime_V.NCUT_CuttingTime_Id_N = AlarmFeedbackCsl_V.NAFBC_AlarmFeedbackCsl_AlarmOrMessageId_N " + Environment.NewLine;
                sql += "INNER JOIN CuttingShift_V ON CuttingShift_V.NCSFT_CuttingShift_Id_N = CuttingTime_V.NCUT_CuttingTime_ShiftId_N " + Environment.NewLine;
                sql += "INNER JOIN AlarmCsl_V ON AlarmCsl_V.NCCXX_AlarmCsl_Id_N = AlarmFeedbackCsl_V.NAFBC_AlarmFeedbackCsl_AlarmOrMessageRefId_N AND AlarmCsl_V.NCCXX_AlarmCsl_Language_N = @NCCXX_AlarmCsl_Language_N " + Environment.NewLine;
                // Both bounds are exclusive: with startDate 08:00:00, a feedback stamped exactly
                // 08:00:00 is not returned, nor is one stamped exactly at endDate.
                sql += "WHERE NAFBC_AlarmFeedbackCsl_DateTimeStamp_D > @NAFBC_AlarmFeedbackCsl_DateTimeStamp_D1" + Environment.NewLine;
                sql += "AND NAFBC_AlarmFeedbackCsl_DateTimeStamp_D < @NAFBC_AlarmFeedbackCsl_DateTimeStamp_D2" + Environment.NewLine;
                sql += "AND NCCXX_AlarmCsl_Number_N != @NCCXX_AlarmCsl_Number_N" + Environment.NewLine;

                // in order to be able to affect the display of the feedbacks for worksteps,
                // the feedbacks of a whole company can be retrieved as well
                if (wsId > 0)
                    sql += "AND NAFBC_AlarmFeedbackCsl_WorkstationId_N = @NAFBC_AlarmFeedbackCsl_WorkstationId_N" + Environment.NewLine;
                else if (cpyId > 0)
                    sql += "AND NAFBC_AlarmFeedbackCsl_CompanyId_N = @NAFBC_AlarmFeedbackCsl_CompanyId_N" + Environment.NewLine;

                // The value -1 means no shift-type filter. Only the three listed tree types add a
                // clause, and each one excludes shifts whose type value equals facITyp itself; any
                // other value adds nothing. For example, facITyp equal to TypeSaw appends a clause
                // that rejects shift type TypeSaw.
                if (facITyp != -1)
                {
                    if (facITyp == Convert.ToInt32(ValueTreeTypes.ValueTreeType.TypeCompany))
                        sql += "AND NCSFT_CuttingShift_Type_N != " + ((Int32)ValueTreeTypes.ValueTreeType.TypeCompany).ToString() + System.Environment.NewLine;
                    else if (facITyp == Convert.ToInt32(ValueTreeTypes.ValueTreeType.TypeWorkstation))
                        sql += "AND NCSFT_CuttingShift_Type_N != " + ((Int32)ValueTreeTypes.ValueTreeType.TypeWorkstation).ToString() + System.Environment.NewLine;
                    else if (facITyp == Convert.ToInt32(ValueTreeTypes.ValueTreeType.TypeSaw))
                        sql += "AND NCSFT_CuttingShift_Type_N != " + ((Int32)ValueTreeTypes.ValueTreeType.TypeSaw).ToString() + System.Environment.NewLine;
                }
                sql += "ORDER BY NAFBC_AlarmFeedbackCsl_DateTimeStamp_D" + Environment.NewLine;

                // The command is created by ConnexionManager.PlmMain, while the parameters below
                // and the fill go through cnxObject.
                DbCommand iCommand = ConnexionManager.PlmMain.GetCommand(sql);

                // These branches must match the ones that wrote the scope clause, so that the one
                // scope placeholder in the text is the one that gets a value.
                if (wsId > 0)
                    cnxObject.AddParameter(iCommand, "NAFBC_AlarmFeedbackCsl_WorkstationId_N", DbType.Int32, wsId);
                else if (cpyId > 0)
                    cnxObject.AddIntParameter(iCommand, "NAFBC_AlarmFeedbackCsl_CompanyId_N", cpyId);

                // Catalog language follows the running language setting, cast to its integer
                // value.
                cnxObject.AddParameter(iCommand, "NCCXX_AlarmCsl_Language_N", DbType.Int32, (int)Variables.Langue);
                cnxObject.AddParameter(iCommand, "NAFBC_AlarmFeedbackCsl_DateTimeStamp_D1", DbType.DateTime, startDate);
                cnxObject.AddParameter(iCommand, "NAFBC_AlarmFeedbackCsl_DateTimeStamp_D2", DbType.DateTime, endDate);
                // Binds 255, so the != clause excludes entries numbered DefaultAlrNumber.
                cnxObject.AddParameter(iCommand, "NCCXX_AlarmCsl_Number_N", DbType.Int32, DefaultAlrNumber);

                SP_DataTable tmpTable = null;
                m_Adapter = cnxObject.GetSPTableEtDataAdapter(iCommand, out tmpTable);
                return new FeedbackAlrCsl_Table(tmpTable);
            }
            catch { return null; }
 
        }
        /// <summary>
        /// Builds a two-part UNION with three columns: an id, a message value and an alarm value.
        /// The first part reads AspNet_V rows having a non-zero alarm or message value. The second
        /// part sums feedback losses per tree item within the period. The id column holds the
        /// AspNet_V id in the first part and the tree item id in the second. Database errors are
        /// not caught.
        /// </summary>
        public static DataTable GetByWsIdAndPeriodAlarmAndMessageCount(DateTime startDate, DateTime endDate, int cpyId = -1, int wsId = -1,HashSet<int> workstationIds=null, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            // The id list is sent through ConnectionMsSqlBase.AddIdListParameter, so any other
            // connection kind is refused before SQL is built, even when no list is passed.
            if (!(cnxObject is ConnectionMsSqlBase)) throw new ArgumentException("cnxObject must be a SqlConnection");

            var hasTableWorkstation = workstationIds != null;
            // The list form is used only with two or more ids; a set of one id is ignored. For
            // example, {7} with wsId -1 and cpyId 5 filters on company 5, not on workstation 7.
            var moreThanOne = hasTableWorkstation && workstationIds.Count > 1;

            SP_DataTable tmpTable = null;

            string sql = string.Empty;
            sql += "select AspNet_V.NASPN_AspNetProdTimeId_N, AspNet_V.NASPN_AspNetProdTimeMsg_N, AspNet_V.NASPN_AspNetProdTimeAlarm_N from AspNet_V" + Environment.NewLine;
            sql += "inner join CuttingTime_V on CuttingTime_V.NCUT_CuttingTime_ProdTimeAspNetId_N = AspNet_V.NASPN_AspNetProdTimeId_N" +  Environment.NewLine;
            sql += "inner join ValueTreeItem_V on ValueTreeItem_V.NVTIT_ValueTreeItem_Id_N = AspNet_V.NASPN_AspNetProdTimeFacility_N" + Environment.NewLine;
            sql += "left join ValueTreeItemLanguage_V on ValueTreeItemLanguage_V.NVTIL_ValueTreeItemLanguage_TreeItemId_N  = AspNet_V.NASPN_AspNetProdTimeFacility_N" + Environment.NewLine;
            sql += "and ValueTreeItemLanguage_V.NVTIL_ValueTreeItemLanguage_Language_N = 0" + Environment.NewLine;
            // The optional predicates that follow each end with AND, and the alarm-or-message
            // condition always comes last. The WHERE therefore never starts or ends with a bare
            // AND.
            sql += "where   " + Environment.NewLine;
            // The LastUpdate lower bound applies only when the call is scoped by company without a
            // workstation; its value, startDate, is bound in every case below.
            if (wsId <= 0 && cpyId > 0)
                sql += "CuttingTime_V.NCUT_CuttingTime_DateTime_D_LastUpdate > @NCUT_CuttingTime_DateTime_D_LastUpdate    AND" + Environment.NewLine;
            if (moreThanOne)
                sql += "ValueTreeItem_V.NVTIT_ValueTreeItem_Id_N IN(select id from @PROD_WS_ID) and" + Environment.NewLine;
            sql += " (NASPN_AspNetProdTimeAlarm_N !=0 OR NASPN_AspNetProdTimeMsg_N !=0)" + Environment.NewLine;
            // With an id list and a positive cpyId, the first condition is false, so the company
            // filter is added alongside the list and a positive wsId is ignored.
            if (!moreThanOne && wsId > 0)
                sql += "AND CuttingTime_V.NCUT_CuttingTime_ProdTimeId_N = @NCUT_CuttingTime_ProdTimeId_N" + Environment.NewLine;
            else if (cpyId > 0)
                sql += "AND AspNet_V.NASPN_AspNetProdTimeOrganicEntity_N = @NASPN_AspNetProdTimeOrganicEntity_N" + Environment.NewLine;
            // Plain UNION rather than UNION ALL: rows identical in all three columns, within or
            // across the two parts, collapse into one.
            sql += " union" + Environment.NewLine;

            sql += "select" + Environment.NewLine;
            // The second part reuses the first part's column names. UNION matches columns by
            // position, so the order id, message, alarm must stay the same in both parts.
            sql += "	VTI.NVTIT_ValueTreeItem_Id_N AS NASPN_AspNetProdTimeId_N, " + Environment.NewLine;

            // Message value: the sum of Loss over the item's feedbacks with Message_Color <= Loss
            // < Error_Color, stamped in a second earlier than the server clock and within the
            // period. With the bound values 0 and 1, this takes losses from 0 up to but not
            // including 1. SUM over no rows gives NULL, not 0.
            sql += "	(select sum(TMP.NAFBC_AlarmFeedbackCsl_Loss_N) from AlarmFeedbackCsl_V TMP" + Environment.NewLine;
            sql += "	WHERE TMP.NAFBC_AlarmFeedbackCsl_WorkstationId_N = VTI.NVTIT_ValueTreeItem_Id_N " + Environment.NewLine;
            // DATEDIFF(second, now, stamp) < 0 keeps stamps from before the current second. The
            // two >= 0 tests make both period bounds inclusive, compared at one-second resolution.
            sql += "	AND  DATEDIFF(second, CURRENT_TIMESTAMP, TMP.NAFBC_AlarmFeedbackCsl_DateTimeStamp_D) < 0" + Environment.NewLine;
            sql += "	AND TMP.NAFBC_AlarmFeedbackCsl_Loss_N < @Error_Color and TMP.NAFBC_AlarmFeedbackCsl_Loss_N>=@Message_Color AND  DATEDIFF(second , TMP.NAFBC_AlarmFeedbackCsl_DateTimeStamp_D,@CUT_END2)>=0 AND  DATEDIFF(second,@CUT_START2, TMP.NAFBC_AlarmFeedbackCsl_DateTimeStamp_D)>=0" + Environment.NewLine;
            sql += "	) as NASPN_AspNetProdTimeMsg_N," + Environment.NewLine;

            // Alarm value: the same filters, but only losses at or above Error_Color, which is
            // bound to 1.
            sql += "	(select sum(TMP.NAFBC_AlarmFeedbackCsl_Loss_N) from AlarmFeedbackCsl_V TMP" + Environment.NewLine;
            sql += "	WHERE TMP.NAFBC_AlarmFeedbackCsl_WorkstationId_N = VTI.NVTIT_ValueTreeItem_Id_N " + Environment.NewLine;
            sql += "	AND  DATEDIFF(second, CURRENT_TIMESTAMP, TMP.NAFBC_AlarmFeedbackCsl_DateTimeStamp_D) < 0" + Environment.NewLine;
            sql += "	AND TMP.NAFBC_AlarmFeedbackCsl_Loss_N >= @Error_Color AND  DATEDIFF(second , TMP.NAFBC_AlarmFeedbackCsl_DateTimeStamp_D,@CUT_END1)>=0 AND  DATEDIFF(second,@CUT_START1, TMP.NAFBC_AlarmFeedbackCsl_DateTimeStamp_D)>=0" + Environment.NewLine;
            sql += "	) as NASPN_AspNetProdTimeAlarm_N" + Environment.NewLine;


            sql += "from ValueTreeItem_V VTI" + Environment.NewLine;
            sql += "left join ValueTreeItemLanguage_V VTL on VTL .NVTIL_ValueTreeItemLanguage_TreeItemId_N  = VTI.NVTIT_ValueTreeItem_Id_N and VTL.NVTIL_ValueTreeItemLanguage_Language_N = 0" + Environment.NewLine;
            // The left join to language rows acts as an inner join here, because the WHERE
            // requires a language row with language 0. Only tree items with status 1 and one of
            // the listed types are summed.
            sql += "where VTI.NVTIT_ValueTreeItem_Id_N is not null and VTI.NVTIT_ValueTreeItem_Type_N in(2,3,4) and VTI.NVTIT_ValueTreeItem_Status_N=1 and VTL.NVTIL_ValueTreeItemLanguage_Language_N = 0" + Environment.NewLine;

            if (moreThanOne)
                sql += "AND VTI.NVTIT_ValueTreeItem_Id_N IN(select id from @PROD_WS_ID)" + Environment.NewLine;
            // A single workstation reuses the @NCUT_CuttingTime_ProdTimeId_N value as the tree
            // item id. For a company, the subquery keeps items whose parent is a node of type
            // Radical1 lying under @Cpy_id, where @Cpy_id itself must be of type Radical2 under a
            // node of type Radical3.
            if (!moreThanOne && wsId > 0)
                sql += "AND VTI.NVTIT_ValueTreeItem_Id_N = @NCUT_CuttingTime_ProdTimeId_N" + Environment.NewLine;
            else if (cpyId > 0)
            {
                sql += "AND VTI.NVTIT_ValueTreeItem_Parent_N in (" + Environment.NewLine;
                sql += "SELECT    recCompany.NVTIT_ValueTreeItem_Id_N    FROM      ValueTreeItem_V    inner join ValueTreeItemLanguage_V recCompanyLg   on recCompanyLg.NVTIL_ValueTreeItemLanguage_TreeItemId_N = ValueTreeItem_V.NVTIT_ValueTreeItem_Id_N AND recCompanyLg.NVTIL_ValueTreeItemLanguage_Language_N = 0       inner join        ValueTreeItem_V as recCompany      on recCompany.NVTIT_ValueTreeItem_Id_N = ValueTreeItem_V.NVTIT_ValueTreeItem_Parent_N AND recCompany.NVTIT_ValueTreeItem_Type_N = @VTCNF_ValueTreeConfig_Radical1_N and recCompany.NVTIT_ValueTreeItem_Parent_N = @Cpy_id  inner join        ValueTreeItem_V as recSociety     on recSociety.NVTIT_ValueTreeItem_Id_N = recCompany.NVTIT_ValueTreeItem_Parent_N AND recSociety.NVTIT_ValueTreeItem_Type_N = @VTCNF_ValueTreeConfig_Radical2_N  inner join        ValueTreeItem_V as recSegment     on recSegment.NVTIT_ValueTreeItem_Id_N = recSociety.NVTIT_ValueTreeItem_Parent_N AND recSegment.NVTIT_ValueTreeItem_Type_N = @VTCNF_ValueTreeConfig_Radical3_N)" + Environment.NewLine;
            }

            // Final filter: only items with at least one feedback in the period, stamped before
            // the current second, appear, so tree items without feedback produce no rows of zeros.
            sql += "and VTI.NVTIT_ValueTreeItem_Id_N IN (select NAFBC_AlarmFeedbackCsl_WorkstationId_N from AlarmFeedbackCsl_V WHERE DATEDIFF(second, CURRENT_TIMESTAMP, NAFBC_AlarmFeedbackCsl_DateTimeStamp_D)<0 AND DATEDIFF(second , NAFBC_AlarmFeedbackCsl_DateTimeStamp_D,@CUT_END)>=0 AND  DATEDIFF(second,@CUT_START, NAFBC_AlarmFeedbackCsl_DateTimeStamp_D)>=0 )" + Environment.NewLine;

            DbCommand iCommand = cnxObject.GetCommand(sql);
            // Same branch order as the SQL, so exactly the scope placeholder that was written gets
            // a value.
            if (!moreThanOne && wsId > 0) cnxObject.AddParameter(iCommand, "NCUT_CuttingTime_ProdTimeId_N", DbType.Int32, wsId);
            else if (cpyId > 0) cnxObject.AddIntParameter(iCommand, "NASPN_AspNetProdTimeOrganicEntity_N", cpyId);
            // The set becomes a table parameter named PROD_WS_ID, whose id column the SQL reads.
            if (moreThanOne)
                ((ConnectionMsSqlBase)cnxObject).AddIdListParameter(iCommand, workstationIds, "PROD_WS_ID");
            // The period is bound under several names because each subquery has its own
            // placeholders. Every name in the text needs a value, so a new placeholder needs its
            // own line here.
            cnxObject.AddParameter(iCommand, "NCUT_CuttingTime_DateTime_D_LastUpdate", DbType.DateTime, startDate);
            cnxObject.AddParameter(iCommand, "CUT_END", DbType.DateTime, endDate);
            cnxObject.AddParameter(iCommand, "CUT_START", DbType.DateTime, startDate);
            cnxObject.AddParameter(iCommand, "CUT_START1", DbType.DateTime, startDate);
            cnxObject.AddParameter(iCommand, "CUT_END1", DbType.DateTime, endDate);
            cnxObject.AddParameter(iCommand, "CUT_START2", DbType.DateTime, startDate);
            cnxObject.AddParameter(iCommand, "CUT_END2", DbType.DateTime, endDate);
            // Fixed loss thresholds for this method: 1 separates alarm losses from message losses,
            // and 0 is the lowest loss counted as a message.
            cnxObject.AddParameter(iCommand, "Error_Color", DbType.Int32, 1);
            cnxObject.AddParameter(iCommand, "Message_Color", DbType.Int32, 0);
            m_Adapter = cnxObject.GetSPTableEtDataAdapter(iCommand, out tmpTable, false);

            return tmpTable;
        }

        /// <summary>
        /// Returns the company's feedbacks with ids above lastId, lowest id first, so an export can
        /// resume where the last one stopped. For example, after exporting up to id 1200, the next
        /// call with lastId 1200 starts at 1201. Rows must be of type 0 or 1, linked to a shift of
        /// non-zero type and status 1, not numbered DefaultAlrNumber, and stamped within the last
        /// seven days. The shift type is added to the feedback columns. Null on any failure.
        /// </summary>
        public static FeedbackAlrCsl_Table GetForFb3Export(int cpyId, int lastId)
        {
            try
            {
                string sql = string.Empty;
                sql += "select ALC.*,CTY.NCSFT_CuttingShift_Type_N" + Environment.NewLine;
                sql += "from dbo.AlarmFeedbackCsl_V ALC " + Environment.NewLine;
                sql += "inner join dbo.AlarmCsl_V AAL on AAL.NCCXX_AlarmCsl_Id_N = ALC.NAFBC_AlarmFeedbackCsl_AlarmOrMessageRefId_N AND AAL.NCCXX_AlarmCsl_Language_N = @NCCXX_AlarmCsl_Language_N" + Environment.NewLine;
                sql += "inner join dbo.CuttingTime_V COT on COT.NCUT_CuttingTime_Id_N = ALC.NAFBC_AlarmFeedbackCsl_AlarmOrMessageId_N" + Environment.NewLine;
                sql += "inner join dbo.CuttingShift_V CTY on CTY.NCSFT_CuttingShift_Id_N = COT.NCUT_CuttingTime_ShiftId_N" + Environment.NewLine;
                sql += "where NAFBC_AlarmFeedbackCsl_CompanyId_N = @NAFBC_AlarmFeedbackCsl_CompanyId_N" + Environment.NewLine;
                sql += "and NAFBC_AlarmFeedbackCsl_Id_N > @NAFBC_AlarmFeedbackCsl_Id_N" + Environment.NewLine;
                sql += "and NCSFT_CuttingShift_Type_N not in (0)" + Environment.NewLine;
                sql += "and NCSFT_CuttingShift_Status_N = 1" + Environment.NewLine;
                sql += "and NAFBC_AlarmFeedbackCsl_Type_N in  (0,1)" + Environment.NewLine;
                sql += "and NCCXX_AlarmCsl_Number_N != @NCCXX_AlarmCsl_Number_N" + Environment.NewLine;
                // Both the stamp and the cutoff, seven days before the server's GETDATE, pass
                // through dbo.PlmGetLocalDateTime, so the comparison is made in the same converted
                // time.
                sql += "and dbo.PlmGetLocalDateTime(NAFBC_AlarmFeedbackCsl_DateTimeStamp_D) >= dbo.PlmGetLocalDateTime(dateadd(d,-7,Getdate()))" + Environment.NewLine;
                sql += "order by NAFBC_AlarmFeedbackCsl_Id_N" + Environment.NewLine;

                
                DbCommand iCommand = ConnexionManager.PlmMain.GetCommand(sql);
                // The catalog join uses language 2; a feedback whose reference has no catalog row
                // in that language is dropped by the inner join.
                ConnexionManager.PlmMain.AddParameter(iCommand, "NCCXX_AlarmCsl_Language_N", DbType.Int32, 2);
                ConnexionManager.PlmMain.AddParameter(iCommand, "NAFBC_AlarmFeedbackCsl_CompanyId_N",DbType.Int32, cpyId);
                ConnexionManager.PlmMain.AddParameter(iCommand, "NAFBC_AlarmFeedbackCsl_Id_N", DbType.Int32, lastId);
                ConnexionManager.PlmMain.AddParameter(iCommand, "NCCXX_AlarmCsl_Number_N", DbType.Int32, DefaultAlrNumber);
                

                SP_DataTable tmpTable = null;
                m_Adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(iCommand, out tmpTable);
                return new FeedbackAlrCsl_Table(tmpTable);
            }
            catch { return null; }
        }

        /// <summary>
        /// A batchSize of 0 means the configured Param.FeedbackMaxBloc. The query has no condition
        /// besides the row count, so it returns the batchSize rows with the oldest stamps that the
        /// view exposes. On failure the exception is logged and null is returned.
        /// </summary>
        public static FeedbackAlrCsl_Table GetNotSentToCloud(int batchSize = 0)
        {
            batchSize = batchSize == 0 ? Param.FeedbackMaxBloc : batchSize;
            try
            {
                // The count is formatted into the text as an integer, because TOP takes it
                // directly here.
                string strRequest = String.Format("SELECT TOP({0}) * FROM AlarmFeedbackCsl_V  ORDER BY NAFBC_AlarmFeedbackCsl_DateTimeStamp_D ASC", batchSize);
                // GetSP sets m_Adapter through the ref argument, so this read also changes what
                // Save uses.
                return new FeedbackAlrCsl_Table(ConnexionManager.PlmMain.GetSP(ref m_Adapter, strRequest));
            }
            catch (Exception exception)
            {
                Log.WriteLog(exception, "FeedbackAlrCsl_Factory", "", false);
                return null;
            }
        }

        /// <summary>
        /// Loads the ValueTreeItemType_SP procedure's rows into the given table instead of
        /// returning one, and puts that procedure's adapter into m_Adapter. A Save after this
        /// writes through the tree item type adapter.
        /// </summary>
        public static void SetAll(SOLVEVAN_Table tbl)
        {
            tbl.SetTable(ConnexionManager.PlmMain.GetSPAll("ValueTreeItemType_SP", out m_Adapter));
        }

        /// <summary>
        /// Removal goes through the AlarmFeedbackCsl_SP procedure name; m_Adapter is left
        /// untouched.
        /// </summary>
        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll("AlarmFeedbackCsl_SP");
        }

        /// <summary>
        /// Row count reported by GetRowCount for the same procedure.
        /// </summary>
        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("AlarmFeedbackCsl_SP");
        }

        /// <summary>
        /// Writes through m_Adapter, the adapter of the last read that set it. Load the table,
        /// change it, then save it with no other read of this factory in between, or the changes go
        /// through another query's adapter. Before any read, m_Adapter is null.
        /// </summary>
        public static void Save(FeedbackAlrCsl_Table tblFeedbackAlrCsl)
        {
            ConnexionManager.PlmMain.SaveTable(m_Adapter, tblFeedbackAlrCsl);
        }

        /// <summary>
        /// Looks up a feedback by its raw key: company, CNC label, raw date and raw time. An empty
        /// table means no record with that key exists yet. A failed query is passed on.
        /// </summary>
        public static FeedbackAlrCsl_Table GetExistingRawKey(int cpyId, string cnc, int dat, int tim)
        {
            try
            {
                // A record matches only if all four values are equal. The bindings follow a
                // different order from the placeholders and are matched to them by name.
                string strRequest = "SELECT * FROM AlarmFeedbackCsl_V " + Environment.NewLine;
                strRequest += "WHERE NAFBC_AlarmFeedbackCsl_RawTime_N = @NAFBC_AlarmFeedbackCsl_RawTime_N" + Environment.NewLine;
                strRequest += "AND NAFBC_AlarmFeedbackCsl_RawDate_N = @NAFBC_AlarmFeedbackCsl_RawDate_N" + Environment.NewLine;
                strRequest += "AND NAFBC_AlarmFeedbackCsl_RawCncLabel_V = @NAFBC_AlarmFeedbackCsl_RawCncLabel_V" + Environment.NewLine;
                strRequest += "AND NAFBC_AlarmFeedbackCsl_CompanyId_N = @NAFBC_AlarmFeedbackCsl_CompanyId_N" + Environment.NewLine;
                DbCommand iCommand = ConnexionManager.PlmMain.GetCommand(strRequest);
                ConnexionManager.PlmMain.AddParameter(iCommand, "NAFBC_AlarmFeedbackCsl_CompanyId_N", DbType.Int32, cpyId);
                // The CNC label is compared as a string.
                ConnexionManager.PlmMain.AddParameter(iCommand, "NAFBC_AlarmFeedbackCsl_RawCncLabel_V", DbType.String, cnc);
                ConnexionManager.PlmMain.AddParameter(iCommand, "NAFBC_AlarmFeedbackCsl_RawDate_N", DbType.Int32, dat);
                ConnexionManager.PlmMain.AddParameter(iCommand, "NAFBC_AlarmFeedbackCsl_RawTime_N", DbType.Int32, tim);
                SP_DataTable tmpTable = null;
                m_Adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(iCommand, out tmpTable);
                return new FeedbackAlrCsl_Table(tmpTable);
            }
            catch { throw; }
        }

        /// <summary>
        /// Counts the surplus rows among feedbacks that share company, CNC label, alarm or message
        /// id, reference id, raw date and raw time. For example, rows 10, 11 and 12 with the same
        /// key keep 10, the lowest id, and count 2. Returns 0 when there are none; a failing query
        /// throws.
        /// </summary>
        public static int GetFeedbackAlrCslDuplicatedCount(int companyId = -1)
        {
            // Built as text: a COUNT of the rows whose id is not the lowest id of its group. GROUP
            // BY puts NULLs in a key column together, so rows that differ only by NULL against
            // NULL count as duplicates.
            string strRequest = "";
            strRequest += "SELECT" + Environment.NewLine;
            strRequest += "COUNT(*)" + Environment.NewLine;
            strRequest += "FROM AlarmFeedbackCsl_V" + Environment.NewLine;
            strRequest += "WHERE(NAFBC_AlarmFeedbackCsl_Id_N" + Environment.NewLine;
            strRequest += "NOT IN(SELECT MIN(NAFBC_AlarmFeedbackCsl_Id_N)" + Environment.NewLine;
            strRequest += "FROM AlarmFeedbackCsl_V ";

            // A positive companyId limits both the grouping subquery and the outer count,
            // formatted into the text as an integer. The trailing space keeps GROUP BY apart from
            // the company value.
            if (companyId > 0)
            {
                strRequest += string.Format("WHERE NAFBC_AlarmFeedbackCsl_CompanyId_N = {0} ", companyId);
            }

            strRequest += "GROUP BY NAFBC_AlarmFeedbackCsl_CompanyId_N, NAFBC_AlarmFeedbackCsl_RawCncLabel_V, NAFBC_AlarmFeedbackCsl_AlarmOrMessageId_N, NAFBC_AlarmFeedbackCsl_AlarmOrMessageRefId_N, NAFBC_AlarmFeedbackCsl_RawDate_N, NAFBC_AlarmFeedbackCsl_RawTime_N";
            strRequest += ")" + Environment.NewLine;
            // Closes the NOT IN list and then the parenthesized WHERE predicate.
            strRequest += ")";

            if (companyId > 0)
            {
                strRequest += string.Format(" AND NAFBC_AlarmFeedbackCsl_CompanyId_N = {0}", companyId);
            }

            strRequest += Environment.NewLine;

            DbCommand iCommand = ConnexionManager.PlmMain.GetCommand(strRequest);

            // COUNT(*) without GROUP BY returns one row, so the scalar is present; it is parsed
            // from its string form.
            return int.Parse(iCommand.ExecuteScalar().ToString());

        }

        /// <summary>
        /// Deletes surplus duplicates by the same rule as GetFeedbackAlrCslDuplicatedCount, keeping
        /// the lowest id of each group. A positive batchSize caps the rows deleted per call, so a
        /// caller can repeat until the count reaches 0. For example, 2,500 surplus rows with
        /// batchSize 1000 take three calls, deleting 1000, 1000 and 500. A batchSize of 0 or less
        /// deletes them all at once. Returns false instead of throwing when execution fails.
        /// </summary>
        public static bool DeleteFeedbackAlrCslDuplicated(int batchSize, int companyId = -1)
        {
            string strRequest = "";
            strRequest += "DELETE FROM AlarmFeedbackCsl_V" + Environment.NewLine;
            strRequest += "WHERE NAFBC_AlarmFeedbackCsl_Id_N IN" + Environment.NewLine;
            // The ids pass through a derived table T wrapped by IN, so TOP is applied to the list
            // of candidates before the delete.
            strRequest += "(SELECT NAFBC_AlarmFeedbackCsl_Id_N FROM (" + Environment.NewLine;
            strRequest += "SELECT ";

            // TOP without ORDER BY takes whichever surplus ids the server returns first. Which
            // rows a batch holds is therefore not fixed, but a group's lowest id is never a
            // candidate.
            if (batchSize > 0)
            {
                strRequest += string.Format("TOP({0}) NAFBC_AlarmFeedbackCsl_Id_N", batchSize) + Environment.NewLine;
            }
            else
            {
                strRequest += "NAFBC_AlarmFeedbackCsl_Id_N" + Environment.NewLine;
            }

            strRequest += "FROM AlarmFeedbackCsl_V" + Environment.NewLine;
            strRequest += "WHERE(NAFBC_AlarmFeedbackCsl_Id_N" + Environment.NewLine;
            strRequest += "NOT IN(SELECT MIN(NAFBC_AlarmFeedbackCsl_Id_N)" + Environment.NewLine;
            strRequest += "FROM AlarmFeedbackCsl_V" + Environment.NewLine;

            if (companyId > 0)
            {
                strRequest += string.Format("WHERE NAFBC_AlarmFeedbackCsl_CompanyId_N = {0} ", companyId);
            }

            strRequest += "GROUP BY NAFBC_AlarmFeedbackCsl_CompanyId_N, NAFBC_AlarmFeedbackCsl_RawCncLabel_V, NAFBC_AlarmFeedbackCsl_AlarmOrMessageId_N, NAFBC_AlarmFeedbackCsl_AlarmOrMessageRefId_N, NAFBC_AlarmFeedbackCsl_RawDate_N, NAFBC_AlarmFeedbackCsl_RawTime_N)" + Environment.NewLine;
            strRequest += ")";

            // The company filter is applied to the candidates here and again on the delete itself
            // below.
            if (companyId > 0)
            {
                strRequest += string.Format(" AND NAFBC_AlarmFeedbackCsl_CompanyId_N = {0}", companyId) + Environment.NewLine;
            }
            else
            {
                strRequest += Environment.NewLine;
            }

            // SQL Server requires an alias for a derived table in FROM.
            strRequest += ") T" + Environment.NewLine;
            strRequest += ")" + Environment.NewLine;

            if (companyId > 0)
            {
                strRequest += string.Format("AND NAFBC_AlarmFeedbackCsl_CompanyId_N = {0}", companyId) + Environment.NewLine;
            }

            DbCommand iCommand = ConnexionManager.PlmMain.GetCommand(strRequest);

            try
            {
                ConnexionManager.PlmMain.ExecDbCommandNonQuery(iCommand, false);
                // True means the command ran; it says nothing about how many rows were deleted.
                return true;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// Returns null without a query when cpyId is 0 or less. Otherwise it unions two selects
        /// over the company's feedbacks stamped within the period, both bounds inclusive, ordered
        /// by TimeS. The first half takes feedbacks with a catalog label. The second takes
        /// feedbacks whose type equals one of the preventive-maintenance, pause or restart status
        /// values, with an empty Label. m_Adapter is not changed.
        /// </summary>
        public static DataView GetPMAlarmsAndMessages(int cpyId, DateTime startDate, DateTime endDate, int alarmColor, int messageColor, ConnectionFlavorBase connection = null)
        {
            if (connection == null) connection = ConnexionManager.PlmMain;
            SP_DataTable tmpTable = null;
            DbCommand iCommand = null;
            if (cpyId > 0)
            {

                string strRequest = "";
                strRequest += "select ValueTreeItemLanguage_V.NVTIL_ValueTreeItemLanguage_Label_V as Ws, " + System.Environment.NewLine;
                strRequest += "AlarmFeedbackCsl_V.NAFBC_AlarmFeedbackCsl_AlarmOrMessageId_N as Id," + System.Environment.NewLine;
                strRequest += "AlarmCsl_V.NCCXX_AlarmCsl_Label_V as Label," + System.Environment.NewLine;
                // Types 0 and 1 get the labels bound as @AlarmLabel and @MsgLabel; any other type
                // gets the literal 'NON RENSEIGNE'.
                strRequest += "(case when AlarmFeedbackCsl_V.NAFBC_AlarmFeedbackCsl_Type_N=0 then @AlarmLabel WHEN AlarmFeedbackCsl_V.NAFBC_AlarmFeedbackCsl_Type_N=1 then @MsgLabel ELSE 'NON RENSEIGNE' END) AS TypeLabel, " + System.Environment.NewLine;
                strRequest += "AlarmFeedbackCsl_V.NAFBC_AlarmFeedbackCsl_DateTimeStamp_D as TimeS," + System.Environment.NewLine;
                strRequest += "AlarmFeedbackCsl_V.NAFBC_AlarmFeedbackCsl_Type_N AS TypeAlr," + System.Environment.NewLine;
                strRequest += "AlarmFeedbackCsl_V.NAFBC_AlarmFeedbackCsl_EndDateTimeStamp_D as TimeE," + System.Environment.NewLine;
                // WsId holds the parent of the feedback's workstation tree item, not the
                // workstation id itself.
                strRequest += "ValueTreeItem_V.NVTIT_ValueTreeItem_Parent_N as WsId " + System.Environment.NewLine;
                strRequest += "FROM ValueTreeItem_V" + System.Environment.NewLine;
                strRequest += "INNER JOIN ValueTreeItemLanguage_V ON ValueTreeItemLanguage_V.NVTIL_ValueTreeItemLanguage_ItemId_N=ValueTreeItem_V.NVTIT_ValueTreeItem_Id_N" + System.Environment.NewLine;
                strRequest += "INNER JOIN AlarmFeedbackCsl_V ON AlarmFeedbackCsl_V.NAFBC_AlarmFeedbackCsl_WorkstationId_N = ValueTreeItem_V.NVTIT_ValueTreeItem_Id_N" + System.Environment.NewLine;
                strRequest += "INNER JOIN AlarmCsl_V ON AlarmCsl_V.NCCXX_AlarmCsl_Id_N = AlarmFeedbackCsl_V.NAFBC_AlarmFeedbackCsl_AlarmOrMessageRefId_N" + System.Environment.NewLine;
                strRequest += "AND AlarmCsl_V.NCCXX_AlarmCsl_Language_N = @NAFBC_AlarmFeedbackCsl_Language_N" + System.Environment.NewLine;
                strRequest += "where ValueTreeItemLanguage_V.NVTIL_ValueTreeItemLanguage_Language_N = 0" + System.Environment.NewLine;
                strRequest += "and ValueTreeItemLanguage_V.NVTIL_ValueTreeItemLanguage_ItemReference_N = 1" + System.Environment.NewLine;
                // Combined with the Type_Color test below, which is bound to 1, the first half
                // keeps only type 1 rows.
                strRequest += "and AlarmFeedbackCsl_V.NAFBC_AlarmFeedbackCsl_Type_N in(0, 1)" + System.Environment.NewLine;
                strRequest += "and AlarmFeedbackCsl_V.NAFBC_AlarmFeedbackCsl_DateTimeStamp_D >= @COT_START" + System.Environment.NewLine;
                strRequest += "and AlarmFeedbackCsl_V.NAFBC_AlarmFeedbackCsl_DateTimeStamp_D <= @COT_END" + System.Environment.NewLine;
                strRequest += "and NAFBC_AlarmFeedbackCsl_Type_N = @NAFBC_AlarmFeedbackCsl_Type_Color" + System.Environment.NewLine;
                strRequest += "and NAFBC_AlarmFeedbackCsl_CompanyId_N = @NAFBC_AlarmFeedbackCsl_CompanyId_N" + System.Environment.NewLine;
                strRequest += "union" + System.Environment.NewLine;
                strRequest += "select ValueTreeItemLanguage_V.NVTIL_ValueTreeItemLanguage_Label_V as Ws, " + System.Environment.NewLine;
                strRequest += "AlarmFeedbackCsl_V.NAFBC_AlarmFeedbackCsl_AlarmOrMessageId_N as Id," + System.Environment.NewLine;
                // An empty Label keeps column count and positions equal for the UNION. Because the
                // labels differ, a feedback that meets both halves comes back twice, once with its
                // catalog label and once with an empty one.
                strRequest += "'' as Label, " + System.Environment.NewLine;
                strRequest += "(case when AlarmFeedbackCsl_V.NAFBC_AlarmFeedbackCsl_Type_N=0 then @AlarmLabel WHEN AlarmFeedbackCsl_V.NAFBC_AlarmFeedbackCsl_Type_N=1 then @MsgLabel ELSE 'NON RENSEIGNE' END) AS TypeLabel," + System.Environment.NewLine;
                strRequest += "AlarmFeedbackCsl_V.NAFBC_AlarmFeedbackCsl_DateTimeStamp_D as TimeS," + System.Environment.NewLine;
                strRequest += "AlarmFeedbackCsl_V.NAFBC_AlarmFeedbackCsl_Type_N AS TypeAlr," + System.Environment.NewLine;
                strRequest += "AlarmFeedbackCsl_V.NAFBC_AlarmFeedbackCsl_EndDateTimeStamp_D as TimeE," + System.Environment.NewLine;
                strRequest += "ValueTreeItem_V.NVTIT_ValueTreeItem_Parent_N as WsId" + System.Environment.NewLine;
                strRequest += "FROM ValueTreeItem_V" + System.Environment.NewLine;
                strRequest += "INNER JOIN ValueTreeItemLanguage_V ON ValueTreeItemLanguage_V.NVTIL_ValueTreeItemLanguage_ItemId_N=ValueTreeItem_V.NVTIT_ValueTreeItem_Id_N" + System.Environment.NewLine;
                strRequest += "INNER JOIN AlarmFeedbackCsl_V ON AlarmFeedbackCsl_V.NAFBC_AlarmFeedbackCsl_WorkstationId_N = ValueTreeItem_V.NVTIT_ValueTreeItem_Id_N" + System.Environment.NewLine;
                strRequest += "where ValueTreeItemLanguage_V.NVTIL_ValueTreeItemLanguage_Language_N = 0" + System.Environment.NewLine;
                strRequest += "and ValueTreeItemLanguage_V.NVTIL_ValueTreeItemLanguage_ItemReference_N = 1" + System.Environment.NewLine;
                strRequest += "and AlarmFeedbackCsl_V.NAFBC_AlarmFeedbackCsl_Type_N in(0, 1, 2)" + System.Environment.NewLine;
                strRequest += "and AlarmFeedbackCsl_V.NAFBC_AlarmFeedbackCsl_DateTimeStamp_D >= @COT_START" + System.Environment.NewLine;
                strRequest += "and AlarmFeedbackCsl_V.NAFBC_AlarmFeedbackCsl_DateTimeStamp_D <= @COT_END" + System.Environment.NewLine;
                // A row passes the second half only if its type is in (0, 1, 2) and also equals
                // one of the three status values bound below.
                strRequest += "and NAFBC_AlarmFeedbackCsl_Type_N in (@NAFBC_AlarmFeedbackCsl_Type_ColorPM,@NAFBC_AlarmFeedbackCsl_Type_ColorPause,@NAFBC_AlarmFeedbackCsl_Type_ColorRestart)" + System.Environment.NewLine;
                strRequest += "AND AlarmFeedbackCsl_V.NAFBC_AlarmFeedbackCsl_CompanyId_N = @NAFBC_AlarmFeedbackCsl_CompanyId_N" + System.Environment.NewLine;

                strRequest += "ORDER BY TimeS ASC" + System.Environment.NewLine;

                // Created by ConnexionManager.PlmMain; the parameters and the fill go through
                // connection, which also defaults to PlmMain.
                iCommand = ConnexionManager.PlmMain.GetCommand(strRequest);
                connection.AddParameter(iCommand, "NAFBC_AlarmFeedbackCsl_CompanyId_N", DbType.Int32, cpyId);
                connection.AddParameter(iCommand, "NAFBC_AlarmFeedbackCsl_Language_N", DbType.Int32, 0);
                connection.AddParameter(iCommand, "NAFBC_AlarmFeedbackCsl_Type_Color", DbType.Int32, 1);
                connection.AddParameter(iCommand, "NAFBC_AlarmFeedbackCsl_Type_ColorPM", DbType.Int32, (int) Variables.DemandeMaintenancePreventiveCslStatut);
                connection.AddParameter(iCommand, "NAFBC_AlarmFeedbackCsl_Type_ColorPause", DbType.Int32, (int) Variables.PauseCslStatut);
                connection.AddParameter(iCommand, "NAFBC_AlarmFeedbackCsl_Type_ColorRestart", DbType.Int32, (int) Variables.ReprisePauseCslStatut);
                connection.AddParameter(iCommand, "COT_START", DbType.DateTime, startDate);
                connection.AddParameter(iCommand, "COT_END", DbType.DateTime, endDate);
                connection.AddParameter(iCommand, "Error_Color", DbType.Int32, alarmColor);
                connection.AddParameter(iCommand, "Message_Color", DbType.Int32, messageColor);
                // The type labels come from Traduction.TradWord and are bound as strings.
                connection.AddParameter(iCommand, "AlarmLabel", DbType.String, Traduction.TradWord("Alarme"));
                connection.AddParameter(iCommand, "MsgLabel", DbType.String, Traduction.TradWord("Message"));

                // The returned adapter is discarded, so m_Adapter keeps its earlier value.
                connection.GetSPTableEtDataAdapter(iCommand, out tmpTable, false);
                return new DataView(tmpTable);
            }

            return null;

        }
        /// <summary>
        /// Counts the company's feedbacks per type and catalog group within the period, both bounds
        /// inclusive. Stamps pass through dbo.PlmGetLocalDateTime before the comparison, while
        /// startDate and endDate are compared as passed. A facITyp of -1 adds no facility filter,
        /// though the value is bound in both cases. Catalog rows use language 0, and entries
        /// numbered 0 are excluded. Null on any failure.
        /// </summary>
        public static DataTable GetAlarmsAndMessagesCountByCpyId(int cpyId, int facITyp, DateTime startDate, DateTime endDate)
        {
            try
            {
                string sql = string.Empty;
                sql += "SELECT Count( * ) as CountAlarmOrMessage,  NAFBC_AlarmFeedbackCsl_Type_N as NAFBC_AlarmFeedbackCsl_Type_N, NCCXX_AlarmCsl_Group_N  as NCCXX_AlarmCsl_Group_N" + System.Environment.NewLine;
                sql += "FROM AlarmFeedbackCsl_V as alf" + System.Environment.NewLine;
                sql += "INNER JOIN AlarmCsl_V as alc on alc.NCCXX_AlarmCsl_Id_N = alf.NAFBC_AlarmFeedbackCsl_AlarmOrMessageRefId_N AND alc.NCCXX_AlarmCsl_Language_N = 0" + System.Environment.NewLine;
                sql += "WHERE dbo.PlmGetLocalDateTime(NAFBC_AlarmFeedbackCsl_DateTimeStamp_D) >= @NAFBC_AlarmFeedbackCsl_DateTimeStamp_D1" + System.Environment.NewLine;
                sql += "AND dbo.PlmGetLocalDateTime(NAFBC_AlarmFeedbackCsl_DateTimeStamp_D) <= @NAFBC_AlarmFeedbackCsl_DateTimeStamp_D2 " + System.Environment.NewLine;
                if (facITyp != -1)
                {
                    sql += "AND NAFBC_AlarmFeedbackCsl_FacilityType_N = @NAFBC_AlarmFeedbackCsl_FacilityType_N" + System.Environment.NewLine;
                }
                sql += "and NCCXX_AlarmCsl_Number_N != @NCCXX_AlarmCsl_Number_N " + System.Environment.NewLine;
                sql += "AND NAFBC_AlarmFeedbackCsl_CompanyId_N = @NAFBC_AlarmFeedbackCsl_CompanyId_N" + Environment.NewLine;
                sql += "GROUP BY NAFBC_AlarmFeedbackCsl_Type_N, NCCXX_AlarmCsl_Group_N" + System.Environment.NewLine;

                DbCommand iCommand = ConnexionManager.PlmMain.GetCommand(sql);
                ConnexionManager.PlmMain.AddParameter(iCommand, "NAFBC_AlarmFeedbackCsl_CompanyId_N", DbType.Int32, cpyId);
                ConnexionManager.PlmMain.AddParameter(iCommand, "NAFBC_AlarmFeedbackCsl_FacilityType_N", DbType.Int32, facITyp);
                ConnexionManager.PlmMain.AddParameter(iCommand, "NAFBC_AlarmFeedbackCsl_DateTimeStamp_D1", DbType.DateTime, startDate);
                ConnexionManager.PlmMain.AddParameter(iCommand, "NAFBC_AlarmFeedbackCsl_DateTimeStamp_D2", DbType.DateTime, endDate);
                // Binds 0 here, not DefaultAlrNumber, so this count keeps entries numbered 255.
                ConnexionManager.PlmMain.AddParameter(iCommand, "NCCXX_AlarmCsl_Number_N", DbType.Int32, 0);

                SP_DataTable tmpTable = null;
                m_Adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(iCommand, out tmpTable);

                return tmpTable;
            }
            catch { return null; }
        }

        /// <summary>
        /// Distinct workstation ids that have at least one of the company's feedbacks linked to a
        /// cutting time, with no time limit; null on any failure.
        /// </summary>
        public static DataTable GetDistinctWs(int cpyId)
        {
            try
            {
                string request = "";
                request += "SELECT DISTINCT NAFBC_AlarmFeedbackCsl_WorkstationId_N" + System.Environment.NewLine;
                request += "FROM dbo.AlarmFeedbackCsl_V ALC" + System.Environment.NewLine;
                request += "INNER JOIN dbo.CuttingTime_V CUT ON CUT.NCUT_CuttingTime_Id_N = ALC.NAFBC_AlarmFeedbackCsl_AlarmOrMessageId_N" + System.Environment.NewLine;
                request += "WHERE NAFBC_AlarmFeedbackCsl_CompanyId_N = @NAFBC_AlarmFeedbackCsl_CompanyId_N" + System.Environment.NewLine;
                
                var iCommand = ConnexionManager.PlmMain.GetCommand(request);
                ConnexionManager.PlmMain.AddParameter(iCommand, "NAFBC_AlarmFeedbackCsl_CompanyId_N", DbType.Int32, cpyId);
                SP_DataTable tmpTable = null;
                m_Adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(iCommand, out tmpTable);
                return tmpTable;
            }
            catch { return null; }
        }

        /// <summary>
        /// Counts one workstation's feedbacks per type within the period, both bounds inclusive,
        /// together with the workstation's language 0 label. Both joins are inner, so feedbacks
        /// without a language 0 catalog row or a workstation label are not counted, and entries
        /// numbered 0 are excluded. Null on any failure.
        /// </summary>
        public static DataTable GetAlarmsAndMessagesCountByWsId(int wsId, DateTime startDate, DateTime endDate)
        {
            try
            {
                string sql = "";
                sql += "SELECT Count( * ) as CountAlarmOrMessage, NAFBC_AlarmFeedbackCsl_Type_N as NAFBC_AlarmFeedbackCsl_Type_N, WS.NVTIL_ValueTreeItemLanguage_Label_V as NVTIL_ValueTreeItemLanguage_Label_V" + Environment.NewLine;
                sql += "FROM AlarmFeedbackCsl_V as alf" + Environment.NewLine;
                sql += "INNER JOIN AlarmCsl_V as alc on alc.NCCXX_AlarmCsl_Id_N = alf.NAFBC_AlarmFeedbackCsl_AlarmOrMessageRefId_N AND alc.NCCXX_AlarmCsl_Language_N = @NCCXX_AlarmCsl_Language_N" + Environment.NewLine;
                sql += "INNER JOIN ValueTreeItemLanguage_V as WS on WS.NVTIL_ValueTreeItemLanguage_ItemId_N= alf.NAFBC_AlarmFeedbackCsl_WorkstationId_N AND WS.NVTIL_ValueTreeItemLanguage_Language_N = 0" + Environment.NewLine;
                sql += "WHERE NAFBC_AlarmFeedbackCsl_DateTimeStamp_D >= @NAFBC_AlarmFeedbackCsl_DateTimeStamp_D1" + Environment.NewLine;
                sql += "AND NAFBC_AlarmFeedbackCsl_DateTimeStamp_D <= @NAFBC_AlarmFeedbackCsl_DateTimeStamp_D2" + Environment.NewLine;
                sql += "AND NAFBC_AlarmFeedbackCsl_WorkstationId_N = @NAFBC_AlarmFeedbackCsl_WorkstationId_N" + Environment.NewLine;
                sql += "and NCCXX_AlarmCsl_Number_N != @NCCXX_AlarmCsl_Number_N" + Environment.NewLine;
                sql += "GROUP BY NAFBC_AlarmFeedbackCsl_Type_N, WS.NVTIL_ValueTreeItemLanguage_Label_V";
                DbCommand iCommand = ConnexionManager.PlmMain.GetCommand(sql);
                ConnexionManager.PlmMain.AddParameter(iCommand, "NAFBC_AlarmFeedbackCsl_WorkstationId_N", DbType.Int32, wsId);
                ConnexionManager.PlmMain.AddParameter(iCommand, "NAFBC_AlarmFeedbackCsl_DateTimeStamp_D1", DbType.DateTime, startDate);
                ConnexionManager.PlmMain.AddParameter(iCommand, "NAFBC_AlarmFeedbackCsl_DateTimeStamp_D2", DbType.DateTime, endDate);
                ConnexionManager.PlmMain.AddParameter(iCommand, "NCCXX_AlarmCsl_Number_N", DbType.Int32, 0);
                ConnexionManager.PlmMain.AddParameter(iCommand, "NCCXX_AlarmCsl_Language_N", DbType.Int32, 0);
                SP_DataTable tmpTable = null;
                m_Adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(iCommand, out tmpTable);
                return tmpTable;
            }
            catch { return null; }
        }
        /// <summary>
        /// Returns exactly one row of CountAlarm, CountMessage and CountInfo for one workstation in
        /// the period. The derived table combines type 0 feedbacks with deposit labels, whether or
        /// not they have a catalog row, and feedbacks of any type with a language 0 catalog entry
        /// not numbered 0. UNION ALL keeps both copies of a row that meets both parts, so such a
        /// type 0 feedback adds 2 to CountAlarm. Null on any failure.
        /// </summary>
        public static DataTable GetAlarmsAndMessagesTypeCountByWsId(int wsId, DateTime startDate, DateTime endDate, ConnectionFlavorBase connectionFlavorBase = null)
        {
            if (connectionFlavorBase == null) connectionFlavorBase = ConnexionManager.Default;
            try
            {
                SP_DataTable tmpView = null;
                string sql = "";
                sql += "SELECT " + Environment.NewLine;
                // Each SUM adds 1 per row of its type, and COALESCE turns the NULL of an empty
                // derived table into 0. For example, three type 0 rows from the first part and two
                // type 1 rows from the second give 3, 2 and 0.
                sql += "COALESCE(SUM(case NAFBC_AlarmFeedbackCsl_Type_N WHEN 0 THEN 1 ELSE 0 end), 0) as CountAlarm, " + Environment.NewLine;
                sql += "COALESCE(SUM(case NAFBC_AlarmFeedbackCsl_Type_N WHEN 1 THEN 1 ELSE 0 end), 0) as CountMessage, " + Environment.NewLine;
                sql += "COALESCE(SUM(case NAFBC_AlarmFeedbackCsl_Type_N WHEN 2 THEN 1 ELSE 0 end), 0) as CountInfo" + Environment.NewLine;
                sql += "FROM" + Environment.NewLine;
                sql += "(SELECT NAFBC_AlarmFeedbackCsl_Type_N FROM AlarmFeedbackCsl_V" + Environment.NewLine;
                sql += "WHERE NAFBC_AlarmFeedbackCsl_DateTimeStamp_D >= @NAFBC_AlarmFeedbackCsl_DateTimeStamp_D1" + Environment.NewLine;
                sql += "AND NAFBC_AlarmFeedbackCsl_DateTimeStamp_D <= @NAFBC_AlarmFeedbackCsl_DateTimeStamp_D2" + Environment.NewLine;
                sql += "AND NAFBC_AlarmFeedbackCsl_WorkstationId_N = @NAFBC_AlarmFeedbackCsl_WorkstationId_N" + Environment.NewLine;
                sql += "AND NAFBC_AlarmFeedbackCsl_Type_N = 0" + Environment.NewLine;
                sql += "AND NAFBC_AlarmFeedbackCsl_RawDepositLabels_V IS NOT NULL" + Environment.NewLine;
                sql += "UNION ALL" + Environment.NewLine;
                sql += "SELECT NAFBC_AlarmFeedbackCsl_Type_N FROM AlarmFeedbackCsl_V AS alf" + Environment.NewLine;
                sql += "INNER JOIN AlarmCsl_V as alc ON alc.NCCXX_AlarmCsl_Id_N = alf.NAFBC_AlarmFeedbackCsl_AlarmOrMessageRefId_N AND alc.NCCXX_AlarmCsl_Language_N = @NCCXX_AlarmCsl_Language_N" + Environment.NewLine;
                sql += "WHERE NAFBC_AlarmFeedbackCsl_DateTimeStamp_D >= @NAFBC_AlarmFeedbackCsl_DateTimeStamp_D1" + Environment.NewLine;
                sql += "AND NAFBC_AlarmFeedbackCsl_DateTimeStamp_D <= @NAFBC_AlarmFeedbackCsl_DateTimeStamp_D2" + Environment.NewLine;
                sql += "AND NAFBC_AlarmFeedbackCsl_WorkstationId_N = @NAFBC_AlarmFeedbackCsl_WorkstationId_N" + Environment.NewLine;
                sql += "AND NCCXX_AlarmCsl_Number_N != @NCCXX_AlarmCsl_Number_N) T";

                DbCommand iCommand = connectionFlavorBase.GetCommand(sql);
                connectionFlavorBase.AddParameter(iCommand, "NAFBC_AlarmFeedbackCsl_WorkstationId_N", DbType.Int32, wsId);
                connectionFlavorBase.AddParameter(iCommand, "NAFBC_AlarmFeedbackCsl_DateTimeStamp_D1", DbType.DateTime, startDate);
                connectionFlavorBase.AddParameter(iCommand, "NAFBC_AlarmFeedbackCsl_DateTimeStamp_D2", DbType.DateTime, endDate);
                connectionFlavorBase.AddParameter(iCommand, "NCCXX_AlarmCsl_Language_N", DbType.Int32, 0);
                connectionFlavorBase.AddParameter(iCommand, "NCCXX_AlarmCsl_Number_N", DbType.Int32, 0);
                m_Adapter = connectionFlavorBase.GetSPTableEtDataAdapter(iCommand, out tmpView);
                return tmpView;
            }
            catch { return null; }
        }

        /// <summary>
        /// List-capable variant of the per-type count, limited to feedbacks whose AlarmOrMessageId
        /// names a cutting time on the same workstation. Scope comes from a list of two or more
        /// ids, else from workstationId if positive, else from companyId if positive. A positive
        /// companyId also applies next to a list. Database errors are not caught.
        /// </summary>
        public static DataTable GetAlarmsAndMessagesTypeCountByWsId(DateTime startDate, DateTime endDate, int companyId = -1, int workstationId = -1, HashSet<int> workstationIds = null, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            if (!(cnxObject is ConnectionMsSqlBase)) throw new ArgumentException("cnxObject must be a SqlConnection");

            var hasTableWorkstation = workstationIds != null;
            var moreThanOne = hasTableWorkstation && workstationIds.Count > 1;

            SP_DataTable tmpTable = null;

            string sql = string.Empty;
            sql += "SELECT" + Environment.NewLine;
            // Only CountAlarm has COALESCE; with no rows at all, CountMessage and CountInfo come
            // back NULL while CountAlarm is 0.
            sql += "COALESCE(SUM(CASE T.NAFBC_AlarmFeedbackCsl_Type_N WHEN 0 THEN 1 ELSE 0 END), 0)AS CountAlarm," + Environment.NewLine;
            sql += "SUM(CASE T.NAFBC_AlarmFeedbackCsl_Type_N WHEN 1 THEN 1 ELSE 0 END)AS CountMessage, " + Environment.NewLine;
            sql += "SUM(CASE T.NAFBC_AlarmFeedbackCsl_Type_N WHEN 2 THEN 1 ELSE 0 END)AS CountInfo" + Environment.NewLine;
            sql += "FROM" + Environment.NewLine;
            sql += "(SELECT NAFBC_AlarmFeedbackCsl_Type_N " + Environment.NewLine;
            sql += " FROM dbo.AlarmFeedbackCsl_V ALC " + Environment.NewLine;
            // The join also requires the feedback's workstation to equal the cutting time's
            // ProdTimeId, so rows tied to another workstation's cutting time are not counted.
            sql += "INNER JOIN dbo.CuttingTime_V CUT ON CUT.NCUT_CuttingTime_Id_N = ALC.NAFBC_AlarmFeedbackCsl_AlarmOrMessageId_N " + Environment.NewLine;
            sql += "AND NAFBC_AlarmFeedbackCsl_WorkstationId_N = CUT.NCUT_CuttingTime_ProdTimeId_N " + Environment.NewLine;
            sql += "WHERE NAFBC_AlarmFeedbackCsl_DateTimeStamp_D >= @NAFBC_AlarmFeedbackCsl_DateTimeStamp_D1" + Environment.NewLine;
            sql += "AND NAFBC_AlarmFeedbackCsl_DateTimeStamp_D <= @NAFBC_AlarmFeedbackCsl_DateTimeStamp_D2" + Environment.NewLine;
            sql += "AND NAFBC_AlarmFeedbackCsl_Type_N = 0" + Environment.NewLine;
            // In both halves the workstation filter applies only without an id list.
            if (!moreThanOne && workstationId > 0)
                sql += "AND NAFBC_AlarmFeedbackCsl_WorkstationId_N = @NAFBC_AlarmFeedbackCsl_WorkstationId_N" + Environment.NewLine;
            else if (companyId > 0)
                sql += "AND NAFBC_AlarmFeedbackCsl_CompanyId_N = @NAFBC_AlarmFeedbackCsl_CompanyId_N" + Environment.NewLine;
            sql += "AND NAFBC_AlarmFeedbackCsl_RawDepositLabels_V IS NOT NULL" + Environment.NewLine;
            if (moreThanOne)
                sql += "AND NAFBC_AlarmFeedbackCsl_WorkstationId_N IN (select * from @PROD_WS_ID)" + Environment.NewLine;
            sql += "UNION ALL" + Environment.NewLine;
            sql += "SELECT NAFBC_AlarmFeedbackCsl_Type_N " + Environment.NewLine;
            sql += "FROM dbo.AlarmFeedbackCsl_V AS ALC" + Environment.NewLine;
            sql += "INNER JOIN AlarmCsl_V AS AAL ON AAL.NCCXX_AlarmCsl_Id_N = ALC.NAFBC_AlarmFeedbackCsl_AlarmOrMessageRefId_N" + Environment.NewLine;
            sql += "AND AAL.NCCXX_AlarmCsl_Language_N = @NCCXX_AlarmCsl_Language_N" + Environment.NewLine;
            sql += "inner join CuttingTime_V CUT on CUT.NCUT_CuttingTime_Id_N = ALC.NAFBC_AlarmFeedbackCsl_AlarmOrMessageId_N" + Environment.NewLine;
            sql += "AND NAFBC_AlarmFeedbackCsl_WorkstationId_N = CUT.NCUT_CuttingTime_ProdTimeId_N" + Environment.NewLine;
            sql += "WHERE NAFBC_AlarmFeedbackCsl_DateTimeStamp_D >= @NAFBC_AlarmFeedbackCsl_DateTimeStamp_D1" + Environment.NewLine;
            sql += "AND NAFBC_AlarmFeedbackCsl_DateTimeStamp_D <= @NAFBC_AlarmFeedbackCsl_DateTimeStamp_D2" + Environment.NewLine;
            sql += "AND NCCXX_AlarmCsl_Number_N != @NCCXX_AlarmCsl_Number_N" + Environment.NewLine;
            if (moreThanOne)
                sql += "AND NAFBC_AlarmFeedbackCsl_WorkstationId_N IN (select * from @PROD_WS_ID)" + Environment.NewLine;
            if (!moreThanOne && workstationId > 0)
                sql += "AND NAFBC_AlarmFeedbackCsl_WorkstationId_N = @NAFBC_AlarmFeedbackCsl_WorkstationId_N" + Environment.NewLine;
            else if (companyId > 0)
                sql += "AND NAFBC_AlarmFeedbackCsl_CompanyId_N = @NAFBC_AlarmFeedbackCsl_CompanyId_N" + Environment.NewLine;
            sql += ")T" + Environment.NewLine;


            DbCommand iCommand = cnxObject.GetCommand(sql);
            // The workstation parameter is bound only when no list is used. Both halves then use
            // the workstation placeholder only in that case.
            if (!moreThanOne && workstationId > 0) cnxObject.AddParameter(iCommand, "NAFBC_AlarmFeedbackCsl_WorkstationId_N", DbType.Int32, workstationId);
            else if (companyId > 0) cnxObject.AddIntParameter(iCommand, "NAFBC_AlarmFeedbackCsl_CompanyId_N", companyId);
            if (moreThanOne)
                ((ConnectionMsSqlBase)cnxObject).AddIdListParameter(iCommand, workstationIds, "PROD_WS_ID");

            cnxObject.AddParameter(iCommand, "NAFBC_AlarmFeedbackCsl_DateTimeStamp_D1", DbType.DateTime, startDate);
            cnxObject.AddParameter(iCommand, "NAFBC_AlarmFeedbackCsl_DateTimeStamp_D2", DbType.DateTime, endDate);
            cnxObject.AddParameter(iCommand, "NCCXX_AlarmCsl_Language_N", DbType.Int32, 0);
            cnxObject.AddParameter(iCommand, "NCCXX_AlarmCsl_Number_N", DbType.Int32, 0);
            // The fill goes through the same cnxObject that created the command.
            m_Adapter = cnxObject.GetSPTableEtDataAdapter(iCommand, out tmpTable, false);
            return tmpTable;


        }

        /// <summary>
        /// Returns one row per workstation, taken as the ProdTimeId of the feedback's cutting time,
        /// with its label and counts of alarms, critical alarms, messages and infos in the period,
        /// both bounds inclusive. Scope comes from workstationId if positive, else from companyId
        /// if positive. The id list, when used, applies in addition to a company filter. Database
        /// errors are not caught.
        /// </summary>
        public static DataTable GetAlarmAndMessageCountSummary(DateTime startDate, DateTime endDate, int companyId = -1, int workstationId = -1, HashSet<int> wsIds = null, ConnectionFlavorBase connectionFlavorBase = null)
        {
            if (connectionFlavorBase == null) connectionFlavorBase = ConnexionManager.Default;
            if (!(connectionFlavorBase is ConnectionMsSqlBase)) throw new ArgumentException("cnxObject must be a SqlConnection");

            SP_DataTable tmpTable = null;

            string sql = Environment.NewLine ?? "";

            // Unlike the other list overloads, one id is enough here, and the list is ignored when
            // workstationId is positive. For example, wsIds {7} with workstationId -1 filters on
            // workstation 7.
            bool hasWorkstationIds = (workstationId <= 0 && wsIds != null && wsIds.Count >= 1);

            sql += "SELECT" + Environment.NewLine;
            sql += "WsId = ISNULL(Act.NCUT_CuttingTime_ProdTimeId_N, 0)," + Environment.NewLine;
            sql += "AssemblyLabel = ISNULL(vtil.NVTIL_ValueTreeItemLanguage_Label_V, 'NON RENSEIGNE')," + Environment.NewLine;
            sql += "AlarmCount = COALESCE(SUM(case T.NAFBC_AlarmFeedbackCsl_Type_N WHEN 0 THEN 1 ELSE NULL END),0)," + Environment.NewLine;
            // A type 0 row counts as critical when its loss is at least Error_Color, which is
            // bound to 1, and its shift type is 4. Other rows add NULL, which SUM skips, so
            // COALESCE is what turns an all-NULL sum into 0.
            sql += "CriticalAlarmCount = COALESCE(SUM (case T.NAFBC_AlarmFeedbackCsl_Type_N WHEN 0 THEN (case WHEN (NAFBC_AlarmFeedbackCsl_Loss_N >= @Error_Color and NCSFT_CuttingShift_Type_N =4) THEN 1 ELSE NULL END) ELSE NULL END),0)," + Environment.NewLine;
            sql += "MessageCount = COALESCE (SUM (case T.NAFBC_AlarmFeedbackCsl_Type_N WHEN 1 THEN 1 ELSE NULL END),0)," + Environment.NewLine;
            sql += "InfoCount = COALESCE (SUM (case T.NAFBC_AlarmFeedbackCsl_Type_N WHEN 2 THEN 1 ELSE NULL END),0)" + Environment.NewLine;
            sql += "FROM" + Environment.NewLine;
            sql += "(SELECT NAFBC_AlarmFeedbackCsl_Loss_N, NCSFT_CuttingShift_Type_N, NAFBC_AlarmFeedbackCsl_Type_N, NAFBC_AlarmFeedbackCsl_AlarmOrMessageId_N " + Environment.NewLine;
            sql += " FROM dbo.AlarmFeedbackCsl_V ALC " + Environment.NewLine;
            sql += "INNER JOIN dbo.CuttingTime_V CUT ON CUT.NCUT_CuttingTime_Id_N = ALC.NAFBC_AlarmFeedbackCsl_AlarmOrMessageId_N" + Environment.NewLine;
            sql += "INNER JOIN dbo.CuttingShift_V CTY ON CTY.NCSFT_CuttingShift_Id_N = CUT.NCUT_CuttingTime_ShiftId_N" + Environment.NewLine;
            // As in the previous overload, only feedbacks whose workstation equals their cutting
            // time's ProdTimeId pass.
            sql += "AND NAFBC_AlarmFeedbackCsl_WorkstationId_N = CUT.NCUT_CuttingTime_ProdTimeId_N" + Environment.NewLine;
            sql += "WHERE NAFBC_AlarmFeedbackCsl_DateTimeStamp_D >= @NAFBC_AlarmFeedbackCsl_DateTimeStamp_D1" + Environment.NewLine;
            sql += "AND NAFBC_AlarmFeedbackCsl_DateTimeStamp_D <= @NAFBC_AlarmFeedbackCsl_DateTimeStamp_D2" + Environment.NewLine;
            sql += "AND NAFBC_AlarmFeedbackCsl_Type_N = 0" + Environment.NewLine;

            if (workstationId > 0)
                sql += "AND NAFBC_AlarmFeedbackCsl_WorkstationId_N = @NAFBC_AlarmFeedbackCsl_WorkstationId_N" + Environment.NewLine;
            else if (companyId > 0)
                sql += "AND NAFBC_AlarmFeedbackCsl_CompanyId_N = @NAFBC_AlarmFeedbackCsl_CompanyId_N" + Environment.NewLine;

            sql += "AND NAFBC_AlarmFeedbackCsl_RawDepositLabels_V IS NOT NULL" + Environment.NewLine;

            if (hasWorkstationIds)
                sql += "AND NAFBC_AlarmFeedbackCsl_WorkstationId_N IN (select * from @PROD_WS_ID)" + Environment.NewLine;

            sql += "UNION ALL" + Environment.NewLine;
            sql += "SELECT NAFBC_AlarmFeedbackCsl_Loss_N, NCSFT_CuttingShift_Type_N, NAFBC_AlarmFeedbackCsl_Type_N, NAFBC_AlarmFeedbackCsl_AlarmOrMessageId_N " + Environment.NewLine;
            sql += " FROM dbo.AlarmFeedbackCsl_V AS ALC" + Environment.NewLine;
            sql += "INNER JOIN AlarmCsl_V AS AAL ON AAL.NCCXX_AlarmCsl_Id_N = ALC.NAFBC_AlarmFeedbackCsl_AlarmOrMessageRefId_N" + Environment.NewLine;
            sql += "AND AAL.NCCXX_AlarmCsl_Language_N = @NCCXX_AlarmCsl_Language_N" + Environment.NewLine;
            sql += "INNER JOIN dbo.CuttingTime_V CUT ON CUT.NCUT_CuttingTime_Id_N = ALC.NAFBC_AlarmFeedbackCsl_AlarmOrMessageId_N" + Environment.NewLine;
            sql += "INNER JOIN dbo.CuttingShift_V CTY ON CTY.NCSFT_CuttingShift_Id_N = CUT.NCUT_CuttingTime_ShiftId_N" + Environment.NewLine;
            sql += "AND NAFBC_AlarmFeedbackCsl_WorkstationId_N = CUT.NCUT_CuttingTime_ProdTimeId_N" + Environment.NewLine;
            sql += "WHERE NAFBC_AlarmFeedbackCsl_DateTimeStamp_D >= @NAFBC_AlarmFeedbackCsl_DateTimeStamp_D1" + Environment.NewLine;
            sql += "AND NAFBC_AlarmFeedbackCsl_DateTimeStamp_D <= @NAFBC_AlarmFeedbackCsl_DateTimeStamp_D2" + Environment.NewLine;
            sql += "AND NCCXX_AlarmCsl_Number_N != @NCCXX_AlarmCsl_Number_N" + Environment.NewLine;

            if (workstationId > 0)
                sql += "AND NAFBC_AlarmFeedbackCsl_WorkstationId_N = @NAFBC_AlarmFeedbackCsl_WorkstationId_N" + Environment.NewLine;
            else if (companyId > 0)
                sql += "AND NAFBC_AlarmFeedbackCsl_CompanyId_N = @NAFBC_AlarmFeedbackCsl_CompanyId_N" + Environment.NewLine;

            // The second half tests the list against ProdTimeId rather than the workstation id;
            // the join condition above makes the two equal, so both halves filter the same ids.
            if (hasWorkstationIds)
                sql += "AND CUT.NCUT_CuttingTime_ProdTimeId_N IN (select * from @PROD_WS_ID)" + Environment.NewLine;

            sql += ") T" + Environment.NewLine;
            sql += "LEFT JOIN ValueTreeItem_V VTI ON VTI.NVTIT_ValueTreeItem_Id_N = T.NAFBC_AlarmFeedbackCsl_AlarmOrMessageId_N" + Environment.NewLine;
            // The language join is matched on the workstation of the cutting time joined first.
            sql += "LEFT JOIN CuttingTime_V ACT ON ACT.NCUT_CuttingTime_Id_N = T.NAFBC_AlarmFeedbackCsl_AlarmOrMessageId_N" + Environment.NewLine;
            sql += "LEFT JOIN ValueTreeItemLanguage_V VTIL on VTIL.NVTIL_ValueTreeItemLanguage_ItemId_N = ACT.NCUT_CuttingTime_ProdTimeId_N" + Environment.NewLine;
            sql += "and VTIL.NVTIL_ValueTreeItemLanguage_Language_N = 0" + Environment.NewLine;
            // Groups by label and workstation. A NULL ProdTimeId groups under WsId 0, and a
            // missing label reads 'NON RENSEIGNE'.
            sql += "GROUP BY VTIL.NVTIL_ValueTreeItemLanguage_Label_V , Act.NCUT_CuttingTime_ProdTimeId_N" + Environment.NewLine;

            DbCommand iCommand = connectionFlavorBase.GetCommand(sql);
            if (workstationId > 0)
                connectionFlavorBase.AddParameter(iCommand, "NAFBC_AlarmFeedbackCsl_WorkstationId_N", DbType.Int32, workstationId);
            else if (companyId > 0)
                connectionFlavorBase.AddIntParameter(iCommand, "NAFBC_AlarmFeedbackCsl_CompanyId_N", companyId);
            if (hasWorkstationIds)
                ((ConnectionMsSqlBase)connectionFlavorBase).AddIdListParameter(iCommand, wsIds, "PROD_WS_ID");
            connectionFlavorBase.AddParameter(iCommand, "NAFBC_AlarmFeedbackCsl_DateTimeStamp_D1", DbType.DateTime, startDate);
            connectionFlavorBase.AddParameter(iCommand, "NAFBC_AlarmFeedbackCsl_DateTimeStamp_D2", DbType.DateTime, endDate);
            connectionFlavorBase.AddParameter(iCommand, "NCCXX_AlarmCsl_Language_N", DbType.Int32, 0);
            connectionFlavorBase.AddParameter(iCommand, "NCCXX_AlarmCsl_Number_N", DbType.Int32, 0);
            connectionFlavorBase.AddParameter(iCommand, "Error_Color", DbType.Int32, 1);
            m_Adapter = connectionFlavorBase.GetSPTableEtDataAdapter(iCommand, out tmpTable, false);
            // Making WsId the primary key lets callers find a workstation's row with Rows.Find. It
            // requires one row per WsId; if a workstation had two language 0 labels, it would form
            // two groups and this assignment would throw.
            tmpTable.PrimaryKey = new DataColumn[] { tmpTable.Columns["WsId"] };
            return tmpTable;
        }




        /// <summary>
        /// Sums the stored RawDepositDurationInMin values of one workstation's feedbacks in the
        /// period that have deposit labels, a positive duration and a language 0 catalog row. The
        /// sum is returned as stored, without conversion, under the NbHours alias. With no matching
        /// rows, the single row holds NULL. Null on any failure.
        /// </summary>
        public static DataTable GetAlarmsAndMessagesNbHoursByWsId(int wsId, DateTime startDate, DateTime endDate)
        {
            try
            {
                string sql = "select sum(ALC.NAFBC_AlarmFeedbackCsl_RawDepositDurationInMin_N) as NbHours from AlarmFeedbackCsl_V as ALC INNER JOIN AlarmCsl_V as AAL on AAL.NCCXX_AlarmCsl_Id_N = ALC.NAFBC_AlarmFeedbackCsl_AlarmOrMessageRefId_N AND AAL.NCCXX_AlarmCsl_Language_N = @NCCXX_AlarmCsl_Language_N where NAFBC_AlarmFeedbackCsl_WorkstationId_N = @NAFBC_AlarmFeedbackCsl_WorkstationId_N and NAFBC_AlarmFeedbackCsl_DateTimeStamp_D >= @NAFBC_AlarmFeedbackCsl_DateTimeStamp_D1 and  NAFBC_AlarmFeedbackCsl_DateTimeStamp_D <= @NAFBC_AlarmFeedbackCsl_DateTimeStamp_D2 and NAFBC_AlarmFeedbackCsl_RawDepositLabels_V IS NOT NULL AND NAFBC_AlarmFeedbackCsl_RawDepositDurationInMin_N > 0";
                DbCommand iCommand = ConnexionManager.PlmMain.GetCommand(sql);
                ConnexionManager.PlmMain.AddParameter(iCommand, "NAFBC_AlarmFeedbackCsl_WorkstationId_N", DbType.Int32, wsId);
                ConnexionManager.PlmMain.AddParameter(iCommand, "NAFBC_AlarmFeedbackCsl_DateTimeStamp_D1", DbType.DateTime, startDate);
                ConnexionManager.PlmMain.AddParameter(iCommand, "NAFBC_AlarmFeedbackCsl_DateTimeStamp_D2", DbType.DateTime, endDate);
                ConnexionManager.PlmMain.AddParameter(iCommand, "NCCXX_AlarmCsl_Language_N", DbType.Int32, 0);
                SP_DataTable tmpTable = null;
                m_Adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(iCommand, out tmpTable);
                return tmpTable;
            }
            catch { return null; }
        }




        /// <summary>
        /// Lists feedbacks one row each, not aggregated: the cutting time's workstation, the
        /// feedback workstation's language 0 label, type, stamp, and the catalog Code and Label in
        /// the current language. The derived table adds type 0 feedbacks with deposit labels to
        /// feedbacks with a catalog entry in that language not numbered DefaultAlrNumber. UNION ALL
        /// keeps a row twice when it meets both parts. Rows come in no set order, and database
        /// errors are not caught.
        /// </summary>
        public static DataTable GetAlarmAndMessageInfoDetails(DateTime startDate, DateTime endDate, int companyId = -1, int workstationId = -1, HashSet<int> workstationIds = null, ConnectionFlavorBase connectionFlavorBase = null)
        {
            if (connectionFlavorBase == null) connectionFlavorBase = ConnexionManager.Default;
            if (!(connectionFlavorBase is ConnectionMsSqlBase)) throw new ArgumentException("cnxObject must be a SqlConnection");

            // The list is used only when workstationId is not positive and the set is non-empty
            // with no -1 in it. A set of {3, -1} therefore drops the list, leaving the company
            // filter or none.
            bool hasWorkstationIds = (workstationId <= 0 && workstationIds != null && workstationIds.Count >= 1 && !workstationIds.Contains(-1));
            SP_DataTable tmpTable = null;

            string strSQL = string.Empty;
            strSQL += "SELECT" + "	ACT.NCUT_CuttingTime_ProdTimeId_N as NAFBC_AlarmFeedbackCsl_WorkstationId_N," + System.Environment.NewLine;
            strSQL += "VTIL.NVTIL_ValueTreeItemLanguage_Label_V," + System.Environment.NewLine;
            strSQL += "AFT.NAFBC_AlarmFeedbackCsl_Type_N," + System.Environment.NewLine;
            strSQL += "AFT.NAFBC_AlarmFeedbackCsl_DateTimeStamp_D," + System.Environment.NewLine;
            strSQL += "Code = AAG.NCCXX_AlarmCsl_Number_N," + System.Environment.NewLine;
            strSQL += "Label = NCCXX_AlarmCsl_Label_V" + System.Environment.NewLine;
            strSQL += "From(SELECT NAFBC_AlarmFeedbackCsl_WorkstationId_N, NAFBC_AlarmFeedbackCsl_AlarmOrMessageRefId_N, NAFBC_AlarmFeedbackCsl_Type_N, NAFBC_AlarmFeedbackCsl_DateTimeStamp_D, NAFBC_AlarmFeedbackCsl_AlarmOrMessageId_N FROM AlarmFeedbackCsl_V" + Environment.NewLine;
            strSQL += " WHERE NAFBC_AlarmFeedbackCsl_DateTimeStamp_D >= @NAFBC_AlarmFeedbackCsl_DateTimeStamp_D1" + Environment.NewLine;
            strSQL += " AND NAFBC_AlarmFeedbackCsl_DateTimeStamp_D <= @NAFBC_AlarmFeedbackCsl_DateTimeStamp_D2" + Environment.NewLine;
            strSQL += " AND NAFBC_AlarmFeedbackCsl_Type_N = 0" + Environment.NewLine;
            if (workstationId > 0)
                strSQL += "AND NAFBC_AlarmFeedbackCsl_WorkstationId_N = @NAFBC_AlarmFeedbackCsl_WorkstationId_N" + Environment.NewLine;
            else if (companyId > 0)
                strSQL += "AND NAFBC_AlarmFeedbackCsl_CompanyId_N = @NAFBC_AlarmFeedbackCsl_CompanyId_N" + Environment.NewLine;
            strSQL += "AND NAFBC_AlarmFeedbackCsl_RawDepositLabels_V IS NOT NULL" + Environment.NewLine;
            if (hasWorkstationIds)
                strSQL += "AND NAFBC_AlarmFeedbackCsl_WorkstationId_N IN (select * from @PROD_WS_ID)" + Environment.NewLine;
            strSQL += "UNION ALL" + Environment.NewLine;
            strSQL += "SELECT NAFBC_AlarmFeedbackCsl_WorkstationId_N, NAFBC_AlarmFeedbackCsl_AlarmOrMessageRefId_N, NAFBC_AlarmFeedbackCsl_Type_N, NAFBC_AlarmFeedbackCsl_DateTimeStamp_D, NAFBC_AlarmFeedbackCsl_AlarmOrMessageId_N FROM dbo.AlarmFeedbackCsl_V AS ALC" + Environment.NewLine;
            strSQL += "INNER JOIN AlarmCsl_V AS AAL ON AAL.NCCXX_AlarmCsl_Id_N = ALC.NAFBC_AlarmFeedbackCsl_AlarmOrMessageRefId_N" + Environment.NewLine;
            strSQL += "AND AAL.NCCXX_AlarmCsl_Language_N = @NCCXX_AlarmCsl_Language_N" + Environment.NewLine;
            strSQL += "WHERE NAFBC_AlarmFeedbackCsl_DateTimeStamp_D >= @NAFBC_AlarmFeedbackCsl_DateTimeStamp_D1" + Environment.NewLine;
            strSQL += "AND NAFBC_AlarmFeedbackCsl_DateTimeStamp_D <= @NAFBC_AlarmFeedbackCsl_DateTimeStamp_D2" + Environment.NewLine;
            strSQL += "AND NCCXX_AlarmCsl_Number_N != @NCCXX_AlarmCsl_Number_N" + Environment.NewLine;
            if (workstationId > 0)
                strSQL += "AND NAFBC_AlarmFeedbackCsl_WorkstationId_N = @NAFBC_AlarmFeedbackCsl_WorkstationId_N" + Environment.NewLine;
            else if (companyId > 0)
                strSQL += "AND NAFBC_AlarmFeedbackCsl_CompanyId_N = @NAFBC_AlarmFeedbackCsl_CompanyId_N" + Environment.NewLine;
            if (hasWorkstationIds)
                strSQL += "AND NAFBC_AlarmFeedbackCsl_WorkstationId_N IN (select * from @PROD_WS_ID)" + Environment.NewLine;
            strSQL += ") AFT" + Environment.NewLine;
            // All outer joins are LEFT joins, so a first-part feedback with no catalog entry keeps
            // its row, with NULL Code and Label.
            strSQL += "LEFT JOIN dbo.ValueTreeItem_V VTI ON VTI.NVTIT_ValueTreeItem_Id_N = AFT.NAFBC_AlarmFeedbackCsl_WorkstationId_N" + Environment.NewLine;
            strSQL += "LEFT JOIN dbo.ValueTreeItemLanguage_V VTIL on VTIL.NVTIL_ValueTreeItemLanguage_ItemId_N = VTI.NVTIT_ValueTreeItem_Id_N" + Environment.NewLine;
            strSQL += "AND VTIL.NVTIL_ValueTreeItemLanguage_Language_N = 0" + Environment.NewLine;
            strSQL += "LEFT JOIN dbo.CuttingTime_V ACT ON ACT.NCUT_CuttingTime_Id_N = AFT.NAFBC_AlarmFeedbackCsl_AlarmOrMessageId_N" + Environment.NewLine;
            strSQL += "LEFT JOIN dbo.AlarmCsl_V AAG ON AAG.NCCXX_AlarmCsl_Id_N = AFT.NAFBC_AlarmFeedbackCsl_AlarmOrMessageRefId_N" + Environment.NewLine;
            strSQL += "AND AAG.NCCXX_AlarmCsl_Language_N = @NCCXX_AlarmCsl_Language_N" + Environment.NewLine;

            // Created through ConnexionManager.PlmMain; the parameters and the fill use
            // connectionFlavorBase.
            DbCommand iCommand = ConnexionManager.PlmMain.GetCommand(strSQL);
            if (workstationId > 0) connectionFlavorBase.AddParameter(iCommand, "NAFBC_AlarmFeedbackCsl_WorkstationId_N", DbType.Int32, workstationId);
            else if (companyId > 0) connectionFlavorBase.AddIntParameter(iCommand, "NAFBC_AlarmFeedbackCsl_CompanyId_N", companyId);
            if (hasWorkstationIds)
                ((ConnectionMsSqlBase)connectionFlavorBase).AddIdListParameter(iCommand, workstationIds, "PROD_WS_ID");
            // The inner and outer catalog joins share this placeholder, so both use the current
            // language.
            connectionFlavorBase.AddParameter(iCommand, "NCCXX_AlarmCsl_Language_N", DbType.Int32, (int) Variables.Langue);
            connectionFlavorBase.AddParameter(iCommand, "NAFBC_AlarmFeedbackCsl_DateTimeStamp_D1", DbType.DateTime, startDate);
            connectionFlavorBase.AddParameter(iCommand, "NAFBC_AlarmFeedbackCsl_DateTimeStamp_D2", DbType.DateTime, endDate);
            connectionFlavorBase.AddParameter(iCommand, "NAFBC_AlarmFeedbackCsl_Type_ColorPM", DbType.Int32, (int) Variables.DemandeMaintenancePreventiveCslStatut);
            // Excludes entries numbered 255 here, whereas the count and summary methods exclude 0.
            connectionFlavorBase.AddParameter(iCommand, "NCCXX_AlarmCsl_Number_N", DbType.Int32, DefaultAlrNumber);

            m_Adapter = connectionFlavorBase.GetSPTableEtDataAdapter(iCommand, out tmpTable);
            return tmpTable;
        }
        /// <summary>
        /// Per workstation, sums a fixed weight per feedback into NbHours and returns it with the
        /// workstation's DurationHour as WorkingHours. The scope and list rules match
        /// GetAlarmAndMessageInfoDetails. Rows are grouped by the cutting time's ProdTimeId, label
        /// and DurationHour; a feedback without a cutting time falls into a group with a NULL WsId.
        /// Database errors are not caught.
        /// </summary>
        public static DataTable GetAlarmsAndMessagesNbHoursByWsId(DateTime startDate, DateTime endDate, int companyId = -1, int workstationId = -1, HashSet<int> workstationIds = null, ConnectionFlavorBase connectionFlavorBase = null)
        {
            if (connectionFlavorBase == null) connectionFlavorBase = ConnexionManager.Default;
            if (!(connectionFlavorBase is ConnectionMsSqlBase)) throw new ArgumentException("cnxObject must be a SqlConnection");

            bool hasWorkstationIds = (workstationId <= 0 && workstationIds != null && workstationIds.Count >= 1 && !workstationIds.Contains(-1));

            SP_DataTable tmpTable = null;

            string sql = Environment.NewLine ?? "";
            sql += "SELECT" + Environment.NewLine;
            sql += "	WsId = ACT.NCUT_CuttingTime_ProdTimeId_N, " + Environment.NewLine;
            sql += "	AssemblyLabel =VTIL.NVTIL_ValueTreeItemLanguage_Label_V, " + Environment.NewLine;
            // Each feedback adds 0.000417 when its loss is at least Error_Color (1), and 0.000278
            // otherwise. For example, three rows with loss 1 and two with loss 0 give 3 × 0.000417
            // + 2 × 0.000278 = 0.001807.
            sql += "ISNULL (sum(CASE WHEN AFT.NAFBC_AlarmFeedbackCsl_Loss_N >= @Error_Color THEN 0.000417 ELSE 0.000278 END), 0) AS NbHours," + Environment.NewLine;
            sql += "WorkingHours=DB.DurationHour" + Environment.NewLine;

            sql += "From(SELECT NAFBC_AlarmFeedbackCsl_WorkstationId_N,NAFBC_AlarmFeedbackCsl_Loss_N, NAFBC_AlarmFeedbackCsl_AlarmOrMessageRefId_N, NAFBC_AlarmFeedbackCsl_Type_N, NAFBC_AlarmFeedbackCsl_DateTimeStamp_D, NAFBC_AlarmFeedbackCsl_AlarmOrMessageId_N FROM AlarmFeedbackCsl_V" + Environment.NewLine;
            sql += " WHERE NAFBC_AlarmFeedbackCsl_DateTimeStamp_D >= @NAFBC_AlarmFeedbackCsl_DateTimeStamp_D1" + Environment.NewLine;
            sql += " AND NAFBC_AlarmFeedbackCsl_DateTimeStamp_D <= @NAFBC_AlarmFeedbackCsl_DateTimeStamp_D2" + Environment.NewLine;
            sql += " AND NAFBC_AlarmFeedbackCsl_Type_N = 0" + Environment.NewLine;
            if (workstationId > 0)
                sql += "AND NAFBC_AlarmFeedbackCsl_WorkstationId_N = @NAFBC_AlarmFeedbackCsl_WorkstationId_N" + Environment.NewLine;
            else if (companyId > 0)
                sql += "AND NAFBC_AlarmFeedbackCsl_CompanyId_N = @NAFBC_AlarmFeedbackCsl_CompanyId_N" + Environment.NewLine;
            sql += "AND NAFBC_AlarmFeedbackCsl_RawDepositLabels_V IS NOT NULL" + Environment.NewLine;
            if (hasWorkstationIds)
                sql += "AND NAFBC_AlarmFeedbackCsl_WorkstationId_N IN (select * from @PROD_WS_ID)" + Environment.NewLine;
            sql += "UNION ALL" + Environment.NewLine;
            sql += "SELECT NAFBC_AlarmFeedbackCsl_WorkstationId_N,NAFBC_AlarmFeedbackCsl_Loss_N, NAFBC_AlarmFeedbackCsl_AlarmOrMessageRefId_N, NAFBC_AlarmFeedbackCsl_Type_N, NAFBC_AlarmFeedbackCsl_DateTimeStamp_D, NAFBC_AlarmFeedbackCsl_AlarmOrMessageId_N FROM dbo.AlarmFeedbackCsl_V AS ALC" + Environment.NewLine;
            sql += "INNER JOIN AlarmCsl_V AS AAL ON AAL.NCCXX_AlarmCsl_Id_N = ALC.NAFBC_AlarmFeedbackCsl_AlarmOrMessageRefId_N" + Environment.NewLine;
            sql += "AND AAL.NCCXX_AlarmCsl_Language_N = @NCCXX_AlarmCsl_Language_N" + Environment.NewLine;
            sql += "WHERE NAFBC_AlarmFeedbackCsl_DateTimeStamp_D >= @NAFBC_AlarmFeedbackCsl_DateTimeStamp_D1" + Environment.NewLine;
            sql += "AND NAFBC_AlarmFeedbackCsl_DateTimeStamp_D <= @NAFBC_AlarmFeedbackCsl_DateTimeStamp_D2" + Environment.NewLine;
            if (workstationId > 0)
                sql += "AND NAFBC_AlarmFeedbackCsl_WorkstationId_N = @NAFBC_AlarmFeedbackCsl_WorkstationId_N" + Environment.NewLine;
            else if (companyId > 0)
                sql += "AND NAFBC_AlarmFeedbackCsl_CompanyId_N = @NAFBC_AlarmFeedbackCsl_CompanyId_N" + Environment.NewLine;
            if (hasWorkstationIds)
                sql += "AND NAFBC_AlarmFeedbackCsl_WorkstationId_N IN (select * from @PROD_WS_ID)" + Environment.NewLine;
            // In this part the number filter follows the scope filters; its place in the AND chain
            // does not change the result.
            sql += "AND NCCXX_AlarmCsl_Number_N != @NCCXX_AlarmCsl_Number_N" + Environment.NewLine;
            sql += ") AFT" + Environment.NewLine;
            sql += "LEFT JOIN dbo.ValueTreeItem_V VTI ON VTI.NVTIT_ValueTreeItem_Id_N = AFT.NAFBC_AlarmFeedbackCsl_WorkstationId_N" + Environment.NewLine;
            sql += "LEFT JOIN dbo.ValueTreeItemLanguage_V VTIL on VTIL.NVTIL_ValueTreeItemLanguage_ItemId_N = VTI.NVTIT_ValueTreeItem_Id_N AND VTIL.NVTIL_ValueTreeItemLanguage_Language_N = 0" + Environment.NewLine;
            sql += "LEFT JOIN dbo.CuttingTime_V ACT ON ACT.NCUT_CuttingTime_Id_N = AFT.NAFBC_AlarmFeedbackCsl_AlarmOrMessageId_N" + Environment.NewLine;
            sql += "LEFT JOIN dbo.AlarmCsl_V AAG ON AAG.NCCXX_AlarmCsl_Id_N = AFT.NAFBC_AlarmFeedbackCsl_AlarmOrMessageRefId_N AND AAG.NCCXX_AlarmCsl_Language_N = @NCCXX_AlarmCsl_Language_N" + Environment.NewLine;
            // WorkingHours comes from the workstation table, joined through the label's item id,
            // so a workstation without a language 0 label gets NULL WorkingHours.
            sql += "LEFT JOIN dbo.Database_TABLE_WORKSTATION DB on DB.NWKST_Workstation_Id_N=VTIL.NVTIL_ValueTreeItemLanguage_ItemId_N" + Environment.NewLine;

            sql += "Group by ACT.NCUT_CuttingTime_ProdTimeId_N, VTIL.NVTIL_ValueTreeItemLanguage_Label_V,DB.DurationHour";
            DbCommand iCommand = connectionFlavorBase.GetCommand(sql);
            // The company value is bound whenever companyId is positive, even when the text uses
            // the workstation filter instead. hasWorkstationIds already requires workstationId to
            // be 0 or less, so the workstation value is bound exactly when the text filters on it.
            if (companyId > 0) connectionFlavorBase.AddIntParameter(iCommand, "NAFBC_AlarmFeedbackCsl_CompanyId_N", companyId);
            if (!hasWorkstationIds && workstationId > 0) connectionFlavorBase.AddParameter(iCommand, "NAFBC_AlarmFeedbackCsl_WorkstationId_N", DbType.Int32, workstationId);
            else if (hasWorkstationIds)
                ((ConnectionMsSqlBase)connectionFlavorBase).AddIdListParameter(iCommand, workstationIds, "PROD_WS_ID");
            connectionFlavorBase.AddParameter(iCommand, "NAFBC_AlarmFeedbackCsl_DateTimeStamp_D1", DbType.DateTime, startDate);
            connectionFlavorBase.AddParameter(iCommand, "NAFBC_AlarmFeedbackCsl_DateTimeStamp_D2", DbType.DateTime, endDate);
            // Catalog language 0 and number 0 here, unlike the current language and 255 in
            // GetAlarmAndMessageInfoDetails.
            connectionFlavorBase.AddParameter(iCommand, "NCCXX_AlarmCsl_Language_N", DbType.Int32, 0);
            connectionFlavorBase.AddParameter(iCommand, "NCCXX_AlarmCsl_Number_N", DbType.Int32, 0);
            connectionFlavorBase.AddParameter(iCommand, "Error_Color", DbType.Int32, 1);
            m_Adapter = connectionFlavorBase.GetSPTableEtDataAdapter(iCommand, out tmpTable, false);
            return tmpTable;
        }
        #endregion
    }
}
