/*
 * Builds and runs two SQL queries that describe where one piece sits in production. The first
 * returns its batch, phase, assembly and piece rows; the second returns nesting and production
 * rows for it. Each method concatenates a SQL string in which -1 means "no filter" for the drawing
 * and assembly ids. Columns, joins and WHERE clauses change with those ids, and in the second
 * method also with Param flags. The command comes from ConnexionManager.Plm(fromArchive), and the
 * table is handed back through the ref parameter of GetSPTableEtDataAdapter. The adapter from that
 * call is stored in the shared static selectDbda, so each call replaces the previous one's.
 */
using System;
using System.Data;
using System.Data.Common;
using NormeLin.Base.Nesting;
using ValvoNia.Base;
using NormeLin.Plm.Production;
using System.Diagnostics;

namespace NormeLin.Plm.Part
{
    public static partial class Part_Factory
    {
        /// <summary>
        /// Holds the data adapter from the most recent call of either method in this file; both
        /// methods assign it, so it never refers to more than the last query run.
        /// </summary>
        static DbDataAdapter selectDbda;
        /// <summary>
        /// Returns the distinct batch/phase/assembly/piece combinations for one piece; DWG_ID and
        /// ASS_ID use -1 for "not given", and the ids are written into the SQL as integer text.
        /// </summary>
        public static DataTable GetPhaseVentilation(int DWG_ID, int ASS_ID, int PCE_ID, bool fromArchive = false)
        {
            // A piece id of -1 yields null rather than an empty table, so callers must check for
            // null.
            if (PCE_ID == -1) { return null; }

            string sqlStatement = "";
            sqlStatement += "SELECT DISTINCT " + System.Environment.NewLine;
            sqlStatement += "        BAT_ID " + System.Environment.NewLine;

            // Phase detail columns are selected only when no drawing is given; with a drawing the
            // result keeps just the batch and piece columns, plus assembly columns if ASS_ID is
            // set.
            if (DWG_ID == -1)
            {
                sqlStatement += "        , PHA_NAME " + System.Environment.NewLine;
                sqlStatement += "        , PHA_BET_ID " + System.Environment.NewLine;
                sqlStatement += "        , PHA_PRODUCTION_START_DATE " + System.Environment.NewLine;
                sqlStatement += "        , PHA_CONCRETE_POUR_DATE " + System.Environment.NewLine;
                sqlStatement += "        , PHA_EST_DATE " + System.Environment.NewLine;
                sqlStatement += "        , PHA_FABRICATION_DELAY " + System.Environment.NewLine;
                sqlStatement += "        , PHA_ERECTION_DELAY " + System.Environment.NewLine;
                sqlStatement += "        , PHA_BUILDING_STAGE " + System.Environment.NewLine;
            }

            // Assembly columns appear only when an assembly id is given, which is also when the
            // assembly filter below is added.
            if (ASS_ID != -1)
            {
                sqlStatement += "        ,ASS_ID " + System.Environment.NewLine;
                sqlStatement += "        ,ASS_MARK" + System.Environment.NewLine;
            }

            sqlStatement += "        ,PCE_ID " + System.Environment.NewLine;
            sqlStatement += "        ,PCE_MARK" + System.Environment.NewLine;
            sqlStatement += "FROM" + System.Environment.NewLine;
            sqlStatement += "        BATCH" + System.Environment.NewLine;
            sqlStatement += "        LEFT OUTER JOIN PHASE on PHA_BAT_ID = BAT_ID" + System.Environment.NewLine;
            // Because ASSEMBLY is inner-joined on PHA_ID, a batch yields rows only if it has a
            // phase that has an assembly, despite the outer join to PHASE.
            sqlStatement += "        JOIN ASSEMBLY ON ASS_PHA_ID = PHA_ID" + System.Environment.NewLine;

            // With a drawing, pieces are reached through the drawing of the assembly instead of
            // directly through PCE_ASS_ID.
            if (DWG_ID != -1)
            {
                sqlStatement += "        LEFT OUTER JOIN DRAWING ON DWG_ASS_ID = ASS_ID" + System.Environment.NewLine;
                sqlStatement += "        JOIN PIECE ON PCE_DWG_ID = DWG_ID" + System.Environment.NewLine;
            }
            else
            {
                sqlStatement += "        JOIN PIECE ON PCE_ASS_ID = ASS_ID" + System.Environment.NewLine;
            }

            // The first condition never starts with AND, so every later clause can. For example,
            // DWG_ID=-1, ASS_ID=-1, PCE_ID=42 gives "WHERE PHA_NAME != '0000' AND PCE_ID = 42",
            // while DWG_ID=7 gives "WHERE DWG_ID = 7 AND PCE_ID = 42".
            sqlStatement += "WHERE" + System.Environment.NewLine;
            if (DWG_ID == -1)
            {
                sqlStatement += "        PHA_NAME != '" + "0000" + "' " + System.Environment.NewLine;
                sqlStatement += "        ";
            }
            else
            {
                sqlStatement += "        DWG_ID = " + DWG_ID.ToString() + "" + System.Environment.NewLine;
            }
            // The piece filter is always added; the assembly filter is added only when ASS_ID is
            // set.
            if (ASS_ID == -1)
            {
                sqlStatement += " AND PCE_ID = " + PCE_ID.ToString() + "" + System.Environment.NewLine;
            }
            else
            {
                sqlStatement += "        AND ASS_ID = " + ASS_ID.ToString() + System.Environment.NewLine;
                sqlStatement += "        AND PCE_ID = " + PCE_ID.ToString() + System.Environment.NewLine;
            }

            SP_DataTable ResultTable = null;
            // The connection chosen by fromArchive both builds the command and runs it.
            DbCommand selectDbc = ConnexionManager.Plm(fromArchive).GetCommand(sqlStatement);
            Part_Factory.selectDbda = ConnexionManager.Plm(fromArchive).GetSPTableEtDataAdapter(selectDbc, ref ResultTable);
            return ResultTable;
        }

        /// <summary>
        /// Returns a UNION of two SELECTs for one piece. The first lists existing nesting setups;
        /// the second lists up to Nesting_Factory.queryCount rows built from fabrication or
        /// assembly data, with constants in place of some setup values. Param.bPreAssemblage
        /// decides whether nesting is reached through FABRICATION or through NESTING_ASSEMBLY.
        /// </summary>
        public static DataTable GetNestingVentilation(int dwgId, int assId, int pceId, bool fromArchive = false)
        {
            if (pceId == -1) { return null; }

            string sqlStatement = string.Empty;
            sqlStatement = string.Empty;
            sqlStatement += "SELECT DISTINCT " + System.Environment.NewLine;

            //It is very important to order the ID in following order
            sqlStatement += "     PRO_ID " + System.Environment.NewLine;
            sqlStatement += "    ,BAT_ID " + System.Environment.NewLine;
            sqlStatement += "    ,PHA_ID " + System.Environment.NewLine;
            sqlStatement += "    ,ASS_ID " + System.Environment.NewLine;
            sqlStatement += "    ,PCE_ID " + System.Environment.NewLine;
            sqlStatement += "    ,ISNULL(PRO_LAUNCHCONTROL_TYPE,0) AS PRO_LAUNCHCONTROL_TYPE " + System.Environment.NewLine;

            // In pre-assembly mode the fabrication name takes priority and the nest name is used
            // only when it is null.
            if (Param.bPreAssemblage) sqlStatement += ",ISNULL(FAB_NAME, NST_NAME) AS NST_NAME " + System.Environment.NewLine;
            else sqlStatement += ",NST_NAME " + System.Environment.NewLine;
            sqlStatement += "   ,NST_PRODUCTION_NUMBER_TO_DO" + System.Environment.NewLine;
            sqlStatement += "   ,(ISNULL(NST_PRODUCTION_NUMBER_TO_DO,0) - ISNULL(NST_PRODUCTION_NUMBER_DONE,0)) AS TODO" + System.Environment.NewLine;
            sqlStatement += "   ,ISNULL(NST_PRODUCTION_NUMBER_DONE,0) AS DONE" + System.Environment.NewLine;
            sqlStatement += "   ,NST_TYPE" + System.Environment.NewLine;
            sqlStatement += "   ,NST_FACT " + System.Environment.NewLine;
            sqlStatement += "   ,NST_TO_PLAN " + System.Environment.NewLine;
            sqlStatement += "   ,NST_HAS_PLAN " + System.Environment.NewLine;
            sqlStatement += "   ,NST_HAS_IMPOSITION " + System.Environment.NewLine;
            // The machine column comes from whichever table links the piece to its setup in the
            // current mode.
            if (Param.bPreAssemblage) { sqlStatement += ",FAB_CST_ID" + System.Environment.NewLine; }
            else { sqlStatement += ", NAS_CST_ID " + System.Environment.NewLine; }
            sqlStatement += ",NST_LAUNCHED" + System.Environment.NewLine;
            sqlStatement += "       ,PCE_NAME" + System.Environment.NewLine;
            sqlStatement += "  FROM BATCH" + System.Environment.NewLine;
            sqlStatement += "    INNER JOIN PHASE ON PHA_BAT_ID = BAT_ID" + System.Environment.NewLine;
            sqlStatement += "    INNER JOIN ASSEMBLY ON ASS_PHA_ID = PHA_ID" + System.Environment.NewLine;
            sqlStatement += "    INNER JOIN PIECE ON PCE_ASS_ID = ASS_ID" + System.Environment.NewLine;
            // These outer joins still require a setup in practice, because the later NST_TYPE IN
            // and NST_NAME NOT IN tests never match NULL. The non-pre-assembly branch uses inner
            // joins, which require a setup directly.
            if (Param.bPreAssemblage)
            {
                sqlStatement += "   LEFT OUTER JOIN FABRICATION ON FAB_PCE_ID = PCE_ID" + System.Environment.NewLine;
                sqlStatement += "   LEFT OUTER JOIN NESTING_SETUP ON NST_FAB_ID = FAB_ID" + System.Environment.NewLine;
                sqlStatement += "   LEFT OUTER JOIN NESTING_SETUP_PIECE ON NST_FAB_ID = NSP_NST_FAB_ID AND NST_CST_MACHINE_ID = NSP_CST_MACHINE_ID" + System.Environment.NewLine;
            }
            else
            {
                sqlStatement += "    INNER JOIN NESTING_ASSEMBLY ON NAS_ASS_ID = ASS_ID" + System.Environment.NewLine;
                sqlStatement += "    INNER JOIN NESTING_SETUP ON NST_NAS_ID = NAS_ID" + System.Environment.NewLine;
                sqlStatement += "    INNER JOIN NESTING_SETUP_PIECE ON NST_NAS_ID = NSP_NST_NAS_ID AND NSP_CST_MACHINE_ID = NST_CST_MACHINE_ID" + System.Environment.NewLine;
            }

            // The production row must match setup, machine and piece together. When none exists
            // PRO_ID is null and PRO_LAUNCHCONTROL_TYPE falls back to 0.
            sqlStatement += "	LEFT OUTER JOIN SP_JOE.PRODUCTION ON PRO_NST_ID = NST_ID AND PRO_MAC_ID = NST_MAC_ID AND PRO_PCE_ID = PCE_ID" + System.Environment.NewLine;

            // DRAWING is joined only when the drawing filter below needs its columns.
            if (dwgId != -1) {  sqlStatement += "    INNER JOIN DRAWING ON DWG_ASS_ID = ASS_ID" + System.Environment.NewLine; }

            // "1=1" lets each optional condition that follows begin with AND regardless of which
            // ones are present.
            sqlStatement += " WHERE 1=1" + System.Environment.NewLine;
            if (dwgId != -1)
            {
                sqlStatement += "   AND DWG_ID = " + dwgId.ToString() + System.Environment.NewLine;
                // Every level that is filtered (drawing, assembly, piece, phase, batch) must have
                // document status 800 for a row to appear.
                sqlStatement += "   AND DWG_DOCUMENT_STATUS = 800 " + System.Environment.NewLine;
            }
            if (assId != -1)
            {
                sqlStatement += "   AND ASS_ID = " + assId + System.Environment.NewLine;
                sqlStatement += "   AND ASS_DOCUMENT_STATUS = 800" + System.Environment.NewLine;
            }
            
            sqlStatement += "   AND PCE_ID = " + pceId.ToString() + System.Environment.NewLine;
            sqlStatement += "   AND PCE_DOCUMENT_STATUS = 800" + System.Environment.NewLine;
            sqlStatement += "   AND PHA_DOCUMENT_STATUS = 800" + System.Environment.NewLine;
            sqlStatement += "   AND BAT_DOCUMENT_STATUS = 800" + System.Environment.NewLine;

            // Both inserted strings go inside IN ( ... ) as raw SQL, so they must be
            // comma-separated literal lists.
            sqlStatement += "   AND NST_TYPE IN ( " + NormeLin.Base.Nesting.JoinCondition.GetJoinFabdetNestdet(true) + ")" + System.Environment.NewLine;
            sqlStatement += "   AND  NST_NAME NOT IN ( " + Nesting_Factory.strDefautName + ")" + System.Environment.NewLine;

            // The company filter uses the linking table of the current mode, matching the joins
            // chosen above.
            if (Param.bPreAssemblage) sqlStatement += string.Format("   AND FAB_CMP_ID = {0}", CurrentCompany.ID.ToString()) + System.Environment.NewLine;
            else                      sqlStatement += string.Format("   AND NAS_CMP_ID = {0}", CurrentCompany.ID.ToString()) + System.Environment.NewLine;

            // UNION pairs columns by position and takes column names from the first SELECT, so
            // both column lists must keep the same count and order. It also removes rows
            // duplicated across the two parts.
            sqlStatement += "UNION" + System.Environment.NewLine;
            sqlStatement += "SELECT DISTINCT " + System.Environment.NewLine;
            // TOP limits only this second SELECT. The closing ORDER BY sorts the combined result,
            // so it does not decide which rows TOP keeps.
            sqlStatement += string.Format("    TOP {0} ", Nesting_Factory.queryCount) + System.Environment.NewLine;

            //It is very important to order the ID in following order
            sqlStatement += "    PRO_ID " + System.Environment.NewLine;
            sqlStatement += "   ,BAT_ID " + System.Environment.NewLine;
            sqlStatement += "   ,PHA_ID " + System.Environment.NewLine;
            sqlStatement += "   ,ASS_ID " + System.Environment.NewLine;
            sqlStatement += "   ,PCE_ID " + System.Environment.NewLine;
            sqlStatement += "   ,ISNULL(PRO_LAUNCHCONTROL_TYPE,0) AS PRO_LAUNCHCONTROL_TYPE" + System.Environment.NewLine;
            
            // Without a fabrication name, the assembly mark stands in as the nest name.
            if (Param.bPreAssemblage) sqlStatement += "   ,ISNULL(FAB_NAME, ASS_MARK) AS NST_NAME" + System.Environment.NewLine;
            else sqlStatement += "   ,ASS_MARK AS NST_NAME" + System.Environment.NewLine;

            if (Param.DrawingStatus) sqlStatement += string.Format("    ,{0} AS NST_PRODUCTION_NUMBER_TO_DO", Param.NestingTaskValue.ToString()) + System.Environment.NewLine;
            else sqlStatement += string.Format("    ,{0} AS NST_PRODUCTION_NUMBER_TO_DO", Param.NestingTaskValue.ToString()) + System.Environment.NewLine;

            sqlStatement += "   ,(ISNULL(NST_PRODUCTION_NUMBER_TO_DO,0) - ISNULL(NST_PRODUCTION_NUMBER_DONE,0)) AS TODO" + System.Environment.NewLine;
            sqlStatement += "   ,ISNULL(NST_PRODUCTION_NUMBER_DONE,0) AS DONE" + System.Environment.NewLine;
            // Fabrication values replace setup values here, with 2000 for the type and 0 for the
            // flags when no fabrication row exists.
            sqlStatement += "   ,ISNULL(FAB_TYPE, 2000) AS NST_TYPE" + System.Environment.NewLine;
            sqlStatement += "   ,PIECE.PCE_FABRICATION AS NST_FACT" + System.Environment.NewLine;
            sqlStatement += "   ,ISNULL(FAB_TO_TRY,0) AS NST_TO_PLAN" + System.Environment.NewLine;
            sqlStatement += "   ,ISNULL(FAB_HAS_PLAN,0) AS NST_HAS_PLAN" + System.Environment.NewLine;
            sqlStatement += "   ,ISNULL(FAB_IMPOSITIONED,0) AS NST_HAS_IMPOSITION" + System.Environment.NewLine;
            if (Param.bPreAssemblage)
                sqlStatement += "   ,FAB_CST_ID AS CSTMachineId" + System.Environment.NewLine;
            else
                sqlStatement += "   ,NAS_CST_ID AS CSTMachineId" + System.Environment.NewLine;
            sqlStatement += ",FAB_LAUNCHED AS NST_LAUNCHED" + System.Environment.NewLine;

            sqlStatement += "    ,PCE_NAME" + System.Environment.NewLine;
            sqlStatement += "  FROM BATCH" + System.Environment.NewLine;
            sqlStatement += "    INNER JOIN PHASE ON PHA_BAT_ID = BAT_ID" + System.Environment.NewLine;
            sqlStatement += "    INNER JOIN ASSEMBLY ON ASS_PHA_ID = PHA_ID" + System.Environment.NewLine;

            // DRAWING is needed either for a drawing filter or for the drawing-status conditions
            // added when Param.DrawingStatus is set.
            if (dwgId != -1 || Param.DrawingStatus) sqlStatement += "   INNER JOIN DRAWING ON DWG_ASS_ID = ASS_ID" + System.Environment.NewLine;

            sqlStatement += "   INNER JOIN PIECE ON PCE_ASS_ID = ASS_ID" + System.Environment.NewLine;

            if (Param.bPreAssemblage)
            {
                sqlStatement += "   LEFT OUTER JOIN FABRICATION ON FAB_PCE_ID = PCE_ID" + System.Environment.NewLine;
                sqlStatement += "   LEFT OUTER JOIN NESTING_SETUP ON NST_FAB_ID = FAB_ID" + System.Environment.NewLine;
                sqlStatement += "   LEFT OUTER JOIN NESTING_SETUP_PIECE ON NST_FAB_ID = NSP_NST_FAB_ID AND NST_CST_MACHINE_ID = NSP_CST_MACHINE_ID" + System.Environment.NewLine;
            }
            else
            {
                // Unlike the first SELECT, these joins are outer, but the remaining-work and type
                // conditions below still drop rows that have no setup.
                sqlStatement += "   LEFT OUTER JOIN NESTING_ASSEMBLY ON NAS_ASS_ID = ASS_ID" + System.Environment.NewLine;
                sqlStatement += "   LEFT OUTER JOIN NESTING_SETUP ON NST_NAS_ID = NAS_ID" + System.Environment.NewLine;
                sqlStatement += "   LEFT OUTER JOIN NESTING_SETUP_PIECE ON NST_NAS_ID = NSP_NST_NAS_ID AND NSP_CST_MACHINE_ID = NST_CST_MACHINE_ID" + System.Environment.NewLine;
            }

            sqlStatement += "	LEFT OUTER JOIN SP_JOE.PRODUCTION ON PRO_NST_ID = NST_ID AND PRO_MAC_ID = NST_MAC_ID AND PRO_PCE_ID = PCE_ID" + System.Environment.NewLine;
            // The join condition is the raw SQL text in Param.NestingTaskIDName, compared with
            // CTI_ID.
            sqlStatement += "        LEFT OUTER JOIN CUTTING_RULE_ITEM ON CTI_ID = " + Param.NestingTaskIDName +  System.Environment.NewLine;
            sqlStatement += " WHERE 1=1" + System.Environment.NewLine;
            // In drawing-status mode the assembly id is not used; the drawing and piece status
            // conditions apply instead. Otherwise the assembly filter applies when given.
            if (Param.DrawingStatus)
            {
                sqlStatement += "   AND DWG_DOCUMENT_STATUS = 800" + System.Environment.NewLine;
                sqlStatement += "   AND PCE_STATUS = 800" + System.Environment.NewLine;
                if (dwgId != -1) sqlStatement += "   AND DWG_ID = " + dwgId.ToString() + System.Environment.NewLine;
            }
            else
            {
                if (assId != -1)
                {
                    sqlStatement += "   AND ASS_ID = " + assId + System.Environment.NewLine;
                    sqlStatement += "   AND ASS_DOCUMENT_STATUS = 800" + System.Environment.NewLine;
                }
                sqlStatement += "   AND PCE_DOCUMENT_STATUS = 800" + System.Environment.NewLine;
            }
           
            // pceId cannot be -1 here because of the early return, so this filter is always added.
            if (pceId != -1) sqlStatement += "   AND PCE_ID = " + pceId.ToString() + System.Environment.NewLine;

            sqlStatement += "   AND PHA_DOCUMENT_STATUS = 800" + System.Environment.NewLine;
            sqlStatement += "   AND BAT_DOCUMENT_STATUS = 800" + System.Environment.NewLine;
            // Only setups with work left are kept. For example, 5 to do and 5 done gives 0 and is
            // excluded, as is a row with no setup, which gives 0 - 0.
            sqlStatement += "   AND ISNULL(NST_PRODUCTION_NUMBER_TO_DO,0) - ISNULL(NST_PRODUCTION_NUMBER_DONE,0) > 0" + System.Environment.NewLine;
            // WHERE tests the NESTING_SETUP columns, not the aliases from the SELECT list, so the
            // ISNULL(FAB_TYPE, 2000) value plays no part in this filter.
            sqlStatement += "   AND NST_TYPE IN ( " + NormeLin.Base.Nesting.JoinCondition.GetJoinFabdetNestdet(true) + ")" + System.Environment.NewLine;
            sqlStatement += "   AND NST_NAME NOT IN ( " + Nesting_Factory.strDefautName + ")" + System.Environment.NewLine;

            #region filter Concerned Nest for Linking Launched Nest
            string strError = string.Empty;
            // The wrapper supplies an extra SQL fragment that is appended as-is; an empty string
            // adds no condition.
            string strFilterConcernedNestQuery = NestingLinkedNestBlocWrapper.FilterConcernedNestQuery(ref strError);
            
            // When Param.queryCount is 9999999 and Nesting_Factory.queryCount is 50, the fragment
            // is replaced by a fixed one. It keeps nests with NST_LAUNCHED 0 or null, or 100
            // together with a plan.
            if (Param.queryCount == 9999999)
            {
                if (Nesting_Factory.queryCount == 50) strFilterConcernedNestQuery = " AND (NST_LAUNCHED = 0 OR NST_LAUNCHED IS NULL OR (NST_LAUNCHED = 100 AND NST_HAS_PLAN = 1)) ";
            }
            
            if (strFilterConcernedNestQuery != string.Empty) sqlStatement += strFilterConcernedNestQuery + System.Environment.NewLine;
            #endregion

            // The company filter is repeated because each SELECT in a UNION has its own WHERE
            // clause.
            if (Param.bPreAssemblage)
            {
                sqlStatement += string.Format("   AND FAB_CMP_ID = {0}", CurrentCompany.ID.ToString()) + System.Environment.NewLine;
            }
            else
            {
                sqlStatement += string.Format("   AND NAS_CMP_ID = {0}", CurrentCompany.ID.ToString()) + System.Environment.NewLine;
            }

            // This ORDER BY sorts the whole UNION: first by type, then by largest remaining work.
            sqlStatement += "ORDER BY NST_TYPE, TODO desc" + System.Environment.NewLine;

            // With Param.Debug set, the full SQL text is written to the debug output before it
            // runs.
            if (Param.Debug) { Debug.WriteLine(sqlStatement); }

            SP_DataTable ResultTable = null;
            DbCommand selectDbc = ConnexionManager.Plm(fromArchive).GetCommand(sqlStatement);
            Part_Factory.selectDbda = ConnexionManager.Plm(fromArchive).GetSPTableEtDataAdapter(selectDbc, ref ResultTable, false);
            return ResultTable;
        }
    }
}
