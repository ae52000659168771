/*
 * Reads feedback and production-sheet-record data from the PlmMain connection for export. Each
 * method builds a SQL string, binds parameters through ConnexionManager.PlmMain, and then does one
 * of two things: it reads a single FEEDBACK_FBKCSL id with ExecuteScalar, or it fills an
 * SP_DataTable through GetSPTableEtDataAdapter. The NextLastId methods return one id relative to a
 * caller-supplied lastId, and the export queries take that same kind of value as @lastId. The
 * table methods all overwrite the shared dataAdapter field. Three of them pick their filter from
 * lastId first, then from date, throw when both are null, and return null when the query fails.
 */
using System;
using System.Data.Common;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Feedback.FeedbackFbkCsl
{
    public static partial class FeedbackFbkCsl_Factory
    {
        /// <summary>
        /// Appends a WHERE to the shared pre-query from GetGarvevanFeedbackExportPreQuery. It keeps
        /// rows whose id appears as ffcParentId in the table named by tempWsEquivTable, and also
        /// rows below lastId whose type group is 95, 93 or 96 and whose ffcValues is empty, null or
        /// one of the listed codes. tempWsEquivTable is pasted into the SQL text, so it must be a
        /// valid table name. There is no try block, so database errors reach the caller.
        /// </summary>
        public static System.Data.DataTable GetGarvevanPartFeedbackExport(int cpyId, int lnkId, int lastId, int mefId, Guid sessionGuid, string tempWsEquivTable)
        {
            string query = GetGarvevanFeedbackExportPreQuery();
            // ISNULL maps a NULL ffcValues to '' so it matches the empty case. For example, with
            // lastId 50, a row with id 40, typ_G 93 and ffcValues NULL is returned even if the
            // temp table does not list it.
            query += Environment.NewLine + "          WHERE (A.id IN" +
                        " (SELECT ffcParentId FROM " + tempWsEquivTable + "))" +
                        " OR (A.id < @lastId" +
                        " AND FFC_TYP.typ_G IN (95, 93, 96) AND ISNULL(A.ffcValues, '') IN('', '000000', '999999', '9999'))" +
                        Environment.NewLine + "ORDER BY id ASC;";
            var cmd = ConnexionManager.PlmMain.GetCommand(query);

            // The appended clause references only @lastId. The other values here are bound for
            // placeholders elsewhere in the command text, and @ffcTypId is fixed at 1.
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@ffcLnkId", lnkId);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@ffcTypId", 1);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@lastId", lastId);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@cpyId", cpyId);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@mefId", mefId);
            // The Guid is bound as text in its default hyphenated 36-character form, so any
            // comparison in SQL is a string comparison.
            ConnexionManager.PlmMain.AddStringParameter(cmd, "@sessionGuid", sessionGuid.ToString());

            // ADO.NET counts CommandTimeout in seconds, so this export may run for up to 500
            // seconds before the command is aborted.
            cmd.CommandTimeout = 500;

            SP_DataTable dt = null;
            // The table is filled through the ref argument; the returned value goes to dataAdapter and is
            // not used here.
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt, false, false);
            return dt;
        }

        /// <summary>
        /// Returns the highest id below lastId for the company, using TOP 1 with a descending
        /// order. The row must have one of the three type ids and an empty, null or listed
        /// ffcValues. Its type NAME_K must not contain STOP, and because that test is in the WHERE,
        /// rows with no matching type also drop out, since NOT LIKE on NULL is not true. With
        /// allNesting the cut-process filter becomes 1 = 1. What an empty result becomes depends on
        /// the ToInt32 extension.
        /// </summary>
        public static int GetPsrNextLastId(int cpyId, int lastId, bool allNesting = false)
        {
            DbCommand cmd;
            string query = "SELECT TOP 1 ID"
                                    + "  FROM [FEEDBACK_FBKCSL] A"
                                    + "  LEFT OUTER JOIN FEEDBACK_FBKTYP"
                                    + "    ON FEEDBACK_FBKTYP.ID = A.FFC_TYP"
                                    + "  LEFT OUTER JOIN FEEDBACK_FBKTYP flv"
                                    + "    ON flv.ID = A.FFC_LNKTYP"
                                    + "  WHERE" + (allNesting ? " 1 = 1" : " ISNULL(A.ffcCutPrcId, 0) != @cutPrcId")
                                    + "    AND A.FFC_TYP IN (@ffcTypId, @ffcTypIdDfv2, @ffcTypIdDfv3)"
                                    + "    AND ISNULL(A.ffcValues, '') in ('', '000000', '999999', '9999') "
                                    + "    AND A.id < @lastId"
                                    + "    AND A.KPM_CPY_ID = @cpyId"
                                    + "    AND FEEDBACK_FBKTYP.NAME_K NOT LIKE '%STOP%'"
                                    + " ORDER BY A.ID DESC";

            cmd = ConnexionManager.PlmMain.GetCommand(query);

            ConnexionManager.PlmMain.AddIntParameter(cmd, "@ffcProdAvance", FFC_TYP_G_DEFAULT);
            // Because @cutPrcId is 0, the non-allNesting filter keeps only rows whose ffcCutPrcId
            // is set and not zero.
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@cutPrcId", 0);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@cpyId", cpyId);
            // The query compares FFC_TYP to @ffcTypId and the two default constants, so @ffcTypId
            // fixes the first accepted type at 97.
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@ffcTypId", 97);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@ffcTypIdPsr", 97);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@ffcTypIdDfv2", FFC_TYP_G_DEFAULT2);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@ffcTypIdDfv3", FFC_TYP_G_DEFAULT3);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@lastId", lastId);

            return cmd.ExecuteScalar().ToInt32();
        }

        /// <summary>
        /// Unlike the other NextLastId methods, this one walks forward: it returns the smallest id
        /// above lastId, using ascending order. The row must have type 97 and a link type that is
        /// either missing (ISNULL gives 0) or in the listed ids. WITH(NOLOCK) reads without shared
        /// locks, so the row found may belong to a transaction that is not yet committed.
        /// </summary>
        public static int GetPsrBundleNextLastId(int cpyId, int lastId)
        {
            DbCommand cmd;
            string query = "SELECT TOP 1 ID"
                                    + "  FROM [FEEDBACK_FBKCSL] A"
                                    + " WITH(NOLOCK) LEFT OUTER JOIN FEEDBACK_FBKTYP flv WITH(NOLOCK) ON flv.ID = A.FFC_LNKTYP"
                                    + "  WHERE FFC_TYP = 97"
                                    + "    AND ISNULL(flv.ID, 0) IN(0, 60, 61, 71, 20, 21, 24, 72, 63, 64)"
                                    + "    AND A.id > @lastId"
                                    + "    AND A.KPM_CPY_ID = @cpyId"
                                    + " ORDER BY A.ID ASC";

            cmd = ConnexionManager.PlmMain.GetCommand(query);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@cpyId", cpyId);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@lastId", lastId);

            return cmd.ExecuteScalar().ToInt32();
        }

        /// <summary>
        /// Returns the highest id below lastId whose type group is 95 or 96. There is no ISNULL
        /// around ffcValues here, so rows with a NULL ffcValues never match, unlike the other
        /// queries. The WHERE on the joined type also removes rows that have no type.
        /// </summary>
        public static int GetPartPsrNextLastId(int cpyId, int lastId)
        {
            DbCommand cmd;
            string query = "SELECT TOP 1 ID"
                                    + "  FROM [FEEDBACK_FBKCSL] A"
                                    + "  LEFT OUTER JOIN FEEDBACK_FBKTYP t"
                                    + "    ON t.ID = A.FFC_TYP "
                                    + "  WHERE T.[typ_G] IN (95, 96)"
                                    + "    AND A.[ffcValues] IN('', '000000', '999999', '9999')"
                                    + "    AND A.KPM_CPY_ID = @cpyId"
                                    + "    AND A.id < @lastId"
                                    + " ORDER BY A.ID DESC";

            cmd = ConnexionManager.PlmMain.GetCommand(query);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@cpyId", cpyId);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@lastId", lastId);

            return cmd.ExecuteScalar().ToInt32();
        }

        public static int GetOperationPsrNextLastId(int cpyId, int lastId)
        {
            DbCommand cmd;
            string query = "SELECT TOP 1 ID"
                                    + "  FROM [FEEDBACK_FBKCSL] A"
                                    + "  LEFT OUTER JOIN FEEDBACK_FBKTYP flv ON flv.ID = A.FFC_LNKTYP"
                                    + "  WHERE A.FFC_TYP = 97"
                                    + "    AND ISNULL(flv.CODE, '') LIKE '@P%'"
                                    + "    AND A.id < @lastId"
                                    + "    AND A.KPM_CPY_ID = @cpyId"
                                    + " ORDER BY A.ID DESC";

            cmd = ConnexionManager.PlmMain.GetCommand(query);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@cpyId", cpyId);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@lastId", lastId);

            return cmd.ExecuteScalar().ToInt32();
        }

        /// <summary>
        /// Exports nesting feedback rows joined to numbered production-sheet nests. lastId takes
        /// priority over date. If both are null, an ArgumentNullException for date is thrown before
        /// the try block, so it reaches the caller, while any failure inside the try returns null.
        /// </summary>
        public static System.Data.DataTable GetPsrFeedbackExport(int? cpyId, int? lastId = null, DateTime? date = null, bool allNesting = false, DateTime? dateEnd = null)
        {
            System.Data.DataTable feedbackExportTable;
            
            #region Where
            string strWhere = null;
            string join = null;
            // The three FFC_TYP_G_DEFAULT constants are written into the SQL as literal numbers
            // rather than bound. The cut-process condition is present only when allNesting is
            // false.
            string selectAllNesting = (allNesting ? "" : " ffcCutPrcId != 0") + "    AND FFC_TYP.typ_G IN (" + FFC_TYP_G_DEFAULT + ", " + FFC_TYP_G_DEFAULT2 + ", " + FFC_TYP_G_DEFAULT3 + ")";

            if(lastId != null)
            {
                // In lastId mode only the nesting and type-group conditions filter the rows, and
                // join starts as an INNER JOIN prefix.
                strWhere = "    WHERE" + selectAllNesting;
                join = " INNER JOIN ";
            }
            else if (date != null)
            {
                // In date mode the lower bound is inclusive (>= @date). A dateEnd adds an
                // inclusive upper bound, so both end instants are exported.
                strWhere = "    WHERE"+ selectAllNesting + "   AND FEE.KPM_DATE >= @date";
                join = " INNER JOIN ";

                if (dateEnd != null)
                {
                    strWhere += " AND FEE.KPM_DATE <= @dateEnd";
                    join += "> @date AND FEE.KPM_DATE <= @dateEnd";
                }
            }
            else
                throw new ArgumentNullException(nameof(date));

            string filtreCpyId = null;
            // A null cpyId leaves out the company filter, so every company is exported.
            if (cpyId != null)
                filtreCpyId = "     WHERE FEE.KPM_CPY_ID = @cpyId";
            #endregion

            #region SELECT
            string select = null;

            // With Param.GestionGuid, the table and column names come from the t* name objects as
            // folder plus Name, and the text is appended to the join chosen above. The other
            // branch uses fixed bracketed names and replaces join entirely, so the lastId or date
            // join text is discarded there.
            if(Param.GestionGuid)
            {
                select = "MAX(" + tMdlNstCadNest.gsMdlNstCadNestFolder + tMdlNstCadNest.Name + "." + tMdlNstCadNest.KPM_NAME + ") AS cadNestingName," + Environment.NewLine
                + tLnkFdbNest.Sql_Select + ".*," + Environment.NewLine
                + tProductionSheetRecord.Sql_Select + ".*";

                join += tLnkFdbNest.Sql_Select + Environment.NewLine
                + "  LEFT OUTER JOIN " + tMdlNstCadNest.gsMdlNstCadNestFolder + tMdlNstCadNest.Name + " ON " + tMdlNstCadNest.gsMdlNstCadNestFolder + tMdlNstCadNest.Name + ".id = " + tLnkFdbNest.gsLnkFdbNestFolder + tLnkFdbNest.Name + ".FCN_CADNESTING_ID" + Environment.NewLine
                + "  LEFT OUTER JOIN " + tProductionSheetRecord.gsProductionSheetRecordFolder + tProductionSheetRecord.Name + " ON " + tProductionSheetRecord.gsProductionSheetRecordFolder + tProductionSheetRecord.Name + ".id = " + tLnkFdbNest.gsLnkFdbNestFolder + tLnkFdbNest.Name + ".PSR_ID" + Environment.NewLine;
            }
            else
            {
                select = "CAD_NESTING.[kpm_name] AS cadNestingName,"
                + "        [LNK_FEEDBACK_NESTING].*,"
                + "        PRODUCTION_SHEET_RECORD.*";

                join = "  FROM [LNK_FEEDBACK_NESTING]" + Environment.NewLine
                + "  LEFT OUTER JOIN [CAD_NESTING]" + Environment.NewLine
                + "    ON [CAD_NESTING].[id] = [LNK_FEEDBACK_NESTING].fcnCadNestingId" + Environment.NewLine
                + "  LEFT OUTER JOIN [PRODUCTION_SHEET_RECORD]" + Environment.NewLine
                + "    ON [PRODUCTION_SHEET_RECORD].[id] = [LNK_FEEDBACK_NESTING].psrId" + Environment.NewLine;
            }
            #endregion

            try
            {
                // The derived table numbers each distinct pacNestBarId with ROW_NUMBER, for
                // records where both pacNestBarId and psrGetResult are above 0, and that number is
                // joined to LNK_FEEDBACK_NESTING.ffcCutPrcId. For example, bar ids 12, 7, 12 and
                // 30 group to 7, 12 and 30 and get numbers 1, 2 and 3, so a link row with
                // ffcCutPrcId 2 pairs with bar 12. MEF_ID takes the first label row with no sub id
                // for that link. TOP 1 has no ORDER BY, so any one match may be returned.
                string query = "SELECT" + Environment.NewLine
                                        + select + Environment.NewLine
                                        + "    ,(Select top 1 LNK_MANAGEMENT_ETIQUETTE.MEF_ID From LNK_MANAGEMENT_ETIQUETTE Where ISNULL(LNK_MANAGEMENT_ETIQUETTE.kpm_max_sub_id,0)=0 and LNK_MANAGEMENT_ETIQUETTE.LNK_ID=[LNK_FEEDBACK_NESTING].id and LNK_TABLE_NAME='tProductionSheetRecord') AS MEF_ID" + Environment.NewLine
                                        + " FROM (SELECT ROW_NUMBER() OVER(ORDER BY nest_id) AS ffcCutPrcId, PRODUCTION_SHEET_RECORD" + Environment.NewLine
                                        + "        .pacNestBarId AS nest_id FROM PRODUCTION_SHEET_RECORD" + Environment.NewLine
                                        + "         WHERE ISNULL(pacNestBarId, 0) > 0 AND ISNULL(psrGetResult, 0) > 0 GROUP BY pacNestBarId) AS PRODUCTION_SHEET_RECORD" + Environment.NewLine
                                        + "  INNER JOIN [LNK_FEEDBACK_NESTING]" + Environment.NewLine
                                        + "    ON [LNK_FEEDBACK_NESTING].ffcCutPrcId = PRODUCTION_SHEET_RECORD.ffcCutPrcId" + Environment.NewLine
                                        + "" + join + filtreCpyId
                                        +  strWhere
                                        + " Order By [LNK_FEEDBACK_NESTING].ffcTypId, [LNK_FEEDBACK_NESTING].ffcPrcId, [LNK_FEEDBACK_NESTING].ffcIndex ASC";
                
                var cmd = ConnexionManager.PlmMain.GetCommand(query);

                // Parameters follow the same branch order as the WHERE: @lastId only in lastId
                // mode, and @date with an optional @dateEnd only in date mode.
                if (cpyId != null)
                    ConnexionManager.PlmMain.AddIntParameter(cmd, "@cpyId", cpyId.Value);
                if (lastId != null)
                    ConnexionManager.PlmMain.AddIntParameter(cmd, "@lastId", lastId.Value);
                else if(date != null)
                {
                    ConnexionManager.PlmMain.AddDateTimeParameter(cmd, "@date", date.Value);
                    if (dateEnd != null)
                        ConnexionManager.PlmMain.AddDateTimeParameter(cmd, "@dateEnd", dateEnd.Value);
                }
                ConnexionManager.PlmMain.AddIntParameter(cmd, "@ffcProdAvance", FFC_TYP_G_DEFAULT);
                ConnexionManager.PlmMain.AddIntParameter(cmd, "@ffcTypId", 97);
                ConnexionManager.PlmMain.AddIntParameter(cmd, "@ffcProdAvanceDfv3", FFC_TYP_G_DEFAULT3);
                ConnexionManager.PlmMain.AddIntParameter(cmd, "@ffcProdAvanceDfv2", FFC_TYP_G_DEFAULT2);
                ConnexionManager.PlmMain.AddIntParameter(cmd, "@cutPrcId", 0);
                ConnexionManager.PlmMain.AddIntParameter(cmd, "@ffcTypIdPsr", 97);

                SP_DataTable dt = null;
                // GetSPTableEtDataAdapter fills dt through the ref argument. The adapter it
                // returns replaces whatever dataAdapter held from an earlier call.
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt, false, false);
                feedbackExportTable = dt;
            }
            catch
            {
                // Every exception becomes null, so callers must check for null and cannot tell a
                // failed query apart from any other error.
                feedbackExportTable = null;
            }
            

            return feedbackExportTable;
        }

        public static System.Data.DataTable GetPsrFeedbackBundleClosingRecord(int? cpyId, int? lastId = null, DateTime? date = null, DateTime? dateEnd = null)
        {
            #region Where
            string f = null;
            // In lastId mode the text filters only on PSR_ID being set. The lastId value itself is
            // bound as @psrId.
            if (lastId != null)
                f = "     WHERE PRODUCTION_SHEET_RECORD.PSR_ID IS NOT NULL";
            else if (date != null)
            {
                f = "     WHERE PRODUCTION_SHEET_RECORD.kpm_date > @date";
                if (dateEnd != null)
                    f += "       AND PRODUCTION_SHEET_RECORD.kpm_date <= @dateEnd";
            }
            else
                throw new ArgumentNullException(nameof(date));

            string filtreCpyId = null;
            // The company condition starts with AND. That works because f always opens the WHERE
            // by this point, since the only other path throws.
            if(cpyId != null)
                filtreCpyId = "    AND PRODUCTION_SHEET_RECORD.KPM_CPY_ID = @cpyId";
            #endregion

            try
            {
                // The filters are applied in this order: f, then psrLevel, then the optional
                // company condition, then the ascending id order.
                string query = "  SELECT *" + Environment.NewLine
                               + "  FROM PRODUCTION_SHEET_RECORD" + Environment.NewLine
                               + "  INNER JOIN [CAD_CLASS_OBJECTS]" + Environment.NewLine
                               + "    ON [CAD_CLASS_OBJECTS].[id] = PRODUCTION_SHEET_RECORD.cadClaObjId" + Environment.NewLine
                               + f + Environment.NewLine
                               + "    AND PRODUCTION_SHEET_RECORD.psrLevel = 0" + filtreCpyId
                               + "  ORDER BY PRODUCTION_SHEET_RECORD.id ASC";
                var cmd = ConnexionManager.PlmMain.GetCommand(query);

                if (cpyId != null)
                    ConnexionManager.PlmMain.AddIntParameter(cmd, "@cpyId", cpyId.Value);

                if (lastId != null)
                    ConnexionManager.PlmMain.AddIntParameter(cmd, "@psrId", lastId.Value);
                else if(date != null)
                {
                    ConnexionManager.PlmMain.AddDateTimeParameter(cmd, "@date", date.Value);
                    if (dateEnd != null)
                        ConnexionManager.PlmMain.AddDateTimeParameter(cmd, "@dateEnd", dateEnd.Value);
                }

                SP_DataTable dt = null;
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt, false, false);
                return dt;
            }
            catch
            {
                // Any failure while building or running the query returns null instead of
                // throwing.
                return null;
            }

        }

        /// <summary>
        /// Exports bundle feedback with the same nest-numbering join as GetPsrFeedbackExport. It
        /// keeps type 97 rows whose link type id is in the nine bundle constants from
        /// FeedbackFbkTyp_Factory, and orders them by link id. The parameters have the same
        /// priority: lastId, then date, and an exception when both are null.
        /// </summary>
        public static System.Data.DataTable GetPsrFeedbackBundle(int? cpyId, int? lastId = null, DateTime? date = null, DateTime? dateEnd = null)
        {
            #region Where
            string strWhere = null;
            string join = null;
            if (lastId != null)
            {
                // The link-type constants are written into the SQL as literals. The lastId and
                // date branches each hold their own copy of the list, so a change must be made in
                // both.
                strWhere = "    WHERE FEE.FFC_TYP = 97 AND ISNULL(flv.ID, 0) IN(" +
                    FeedbackFbkTyp_Factory.FFC_TYP_LNK_ID_BUNDLE_ON_MV_PA + "," +
                    FeedbackFbkTyp_Factory.FFC_TYP_LNK_ID_BUNDLE_ON_MV_NEST + "," +
                    FeedbackFbkTyp_Factory.FFC_TYP_LNK_ID_STAND_WITH_ROLL + "," +
                    FeedbackFbkTyp_Factory.FFC_TYP_LNK_ID_PREPA + "," +
                    FeedbackFbkTyp_Factory.FFC_TYP_LNK_ID_UNROLL + "," +
                    FeedbackFbkTyp_Factory.FFC_TYP_LNK_ID_BUNDLE_OUT + "," +
                    FeedbackFbkTyp_Factory.FFC_TYP_LNK_ID_STACKING + "," +
                    FeedbackFbkTyp_Factory.FFC_TYP_LNK_ID_SW_OUT + "," +
                    FeedbackFbkTyp_Factory.FFC_TYP_LNK_ID_SW_BUNDLE + ")";
                join = "  INNER JOIN ";
            }
            else if (date != null)
            {
                // The date lower bound is inclusive here, and a dateEnd adds an inclusive upper
                // bound.
                strWhere = "    WHERE FEE.FFC_TYP = 97 AND ISNULL(flv.ID,0) IN(" +
                    FeedbackFbkTyp_Factory.FFC_TYP_LNK_ID_BUNDLE_ON_MV_PA + "," +
                    FeedbackFbkTyp_Factory.FFC_TYP_LNK_ID_BUNDLE_ON_MV_NEST + "," +
                    FeedbackFbkTyp_Factory.FFC_TYP_LNK_ID_STAND_WITH_ROLL + "," +
                    FeedbackFbkTyp_Factory.FFC_TYP_LNK_ID_PREPA + "," +
                    FeedbackFbkTyp_Factory.FFC_TYP_LNK_ID_UNROLL + "," +
                    FeedbackFbkTyp_Factory.FFC_TYP_LNK_ID_BUNDLE_OUT + "," +
                    FeedbackFbkTyp_Factory.FFC_TYP_LNK_ID_STACKING + "," +
                    FeedbackFbkTyp_Factory.FFC_TYP_LNK_ID_SW_OUT + "," +
                    FeedbackFbkTyp_Factory.FFC_TYP_LNK_ID_SW_BUNDLE + ")" + "   AND FEE.KPM_DATE >= @date";
                join = "  INNER JOIN ";

                if (dateEnd != null)
                {
                    strWhere += " AND FEE.KPM_DATE <= @dateEnd";
                    join += "> @date AND FEE.KPM_DATE <= @dateEnd";
                }
            }
            else
                throw new ArgumentNullException("date");

            string filtreCpyId = null;
            // This company filter begins with AND, whereas GetPsrFeedbackExport begins its company
            // filter with WHERE.
            if (cpyId != null)
                filtreCpyId = "    AND FEE.KPM_CPY_ID = @cpyId";
            #endregion

            #region SELECT
            string select = null;

            // Same switch on Param.GestionGuid as in GetPsrFeedbackExport: the GestionGuid branch
            // appends to join, and the other branch replaces it with fixed table names.
            if(Param.GestionGuid)
            {
                select = "MAX(" + tMdlNstCadNest.gsMdlNstCadNestFolder + tMdlNstCadNest.Name + "." + tMdlNstCadNest.KPM_NAME + ") AS cadNestingName," + Environment.NewLine
                + tLnkFdbNest.Sql_Select + ".*," + Environment.NewLine
                + tProductionSheetRecord.Sql_Select + ".*";

                join += tLnkFdbNest.Sql_Select + Environment.NewLine
                + "  LEFT OUTER JOIN " + tMdlNstCadNest.gsMdlNstCadNestFolder + tMdlNstCadNest.Name + " ON " + tMdlNstCadNest.gsMdlNstCadNestFolder + tMdlNstCadNest.Name + ".id = " + tLnkFdbNest.gsLnkFdbNestFolder + tLnkFdbNest.Name + ".FCN_CADNESTING_ID" + Environment.NewLine
                + "  LEFT OUTER JOIN " + tProductionSheetRecord.gsProductionSheetRecordFolder + tProductionSheetRecord.Name + " ON " + tProductionSheetRecord.gsProductionSheetRecordFolder + tProductionSheetRecord.Name + ".id = " + tLnkFdbNest.gsLnkFdbNestFolder + tLnkFdbNest.Name + ".PSR_ID" + Environment.NewLine;
            }
            else
            {
                select = "CAD_NESTING.[kpm_name] AS cadNestingName,"
                + "        [LNK_FEEDBACK_NESTING].*,"
                + "        PRODUCTION_SHEET_RECORD.*";

                join = "  FROM [LNK_FEEDBACK_NESTING]" + Environment.NewLine
                + "  LEFT OUTER JOIN [CAD_NESTING]" + Environment.NewLine
                + "    ON [CAD_NESTING].[id] = [LNK_FEEDBACK_NESTING].fcnCadNestingId" + Environment.NewLine
                + "  LEFT OUTER JOIN [PRODUCTION_SHEET_RECORD]" + Environment.NewLine
                + "    ON [PRODUCTION_SHEET_RECORD].[id] = [LNK_FEEDBACK_NESTING].psrId" + Environment.NewLine;
            }
            #endregion

            try
            {
                // The query is the same as GetPsrFeedbackExport's except that its rows come back
                // in link id order.
                string query = "SELECT" + Environment.NewLine
                                        + select + Environment.NewLine
                                        + "    ,(Select top 1 LNK_MANAGEMENT_ETIQUETTE.MEF_ID From LNK_MANAGEMENT_ETIQUETTE Where ISNULL(LNK_MANAGEMENT_ETIQUETTE.kpm_max_sub_id,0)=0 and LNK_MANAGEMENT_ETIQUETTE.LNK_ID=[LNK_FEEDBACK_NESTING].id and LNK_TABLE_NAME='tProductionSheetRecord') AS MEF_ID" + Environment.NewLine
                                        + " FROM (SELECT ROW_NUMBER() OVER(ORDER BY nest_id) AS ffcCutPrcId, PRODUCTION_SHEET_RECORD" + Environment.NewLine
                                        + "        .pacNestBarId AS nest_id FROM PRODUCTION_SHEET_RECORD" + Environment.NewLine
                                        + "         WHERE ISNULL(pacNestBarId, 0) > 0 AND ISNULL(psrGetResult, 0) > 0 GROUP BY pacNestBarId) AS PRODUCTION_SHEET_RECORD" + Environment.NewLine
                                        + "  INNER JOIN [LNK_FEEDBACK_NESTING]" + Environment.NewLine
                                        + "    ON [LNK_FEEDBACK_NESTING].ffcCutPrcId = PRODUCTION_SHEET_RECORD.ffcCutPrcId" + Environment.NewLine
                                        + "" + join + filtreCpyId
                                        + strWhere
                                        + " ORDER BY [LNK_FEEDBACK_NESTING].id ASC";

                var cmd = ConnexionManager.PlmMain.GetCommand(query);

                if (cpyId != null)
                    ConnexionManager.PlmMain.AddIntParameter(cmd, "@cpyId", cpyId.Value);
                if (lastId != null)
                    ConnexionManager.PlmMain.AddIntParameter(cmd, "@lastId", lastId.Value);
                else if (date != null)
                {
                    ConnexionManager.PlmMain.AddDateTimeParameter(cmd, "@date", date.Value);
                    if (dateEnd != null)
                        ConnexionManager.PlmMain.AddDateTimeParameter(cmd, "@dateEnd", dateEnd.Value);
                }

                SP_DataTable dt = null;
                // The table is filled through the ref argument, and the returned adapter
                // overwrites the shared dataAdapter.
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt, false, false);
                return dt;
            }
            catch
            {
                // Failures return null, so callers need a null check before using the table.
                return null;
            }

        }

    }
}
