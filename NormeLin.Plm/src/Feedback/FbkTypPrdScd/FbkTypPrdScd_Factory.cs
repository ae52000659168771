/*
 * Builds and runs the SQL behind a feedback table and returns the rows, either wrapped as
 * FbkTypPrdScd_Table or as a plain DataView of scheduling dates. The simple loaders work against a
 * connection that defaults to ConnexionManager.Default. The interval and scheduling queries run on
 * ConnexionManager.PlmMain or a given MsSql connection. One static data adapter is shared by every
 * load and by Save, so a save writes through the adapter of the most recent load.
 * GetByTimeInterval assembles its SQL from GetByTimeIntervalQuery fragments, adds helper columns
 * to the result, and sets a composite primary key on it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Xml.Serialization;

using NormeLin;
using Jalvavel.Logic;
using ValvoNia.Base;
using ValvoNia.Base.Enums;


using ValvoNia.Cad;


namespace NormeLin.Plm.Feedback.FbkTypPrdScd
{
    public static class FbkTypPrdScd_Factory
    {

        /// <summary>
        /// Shared by every method and every caller of the class. Each load either passes it by ref
        /// so the connection can set it, or assigns it the adapter used for that query. Save hands
        /// it to SaveTable, so a save relies on whichever load ran last.
        /// </summary>
        private static DbDataAdapter MyApdapter;

        /// <summary>
        /// Retourne une instance vide de la table.
        /// </summary>
        public static FbkTypPrdScd_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
        {
            // A null connection falls back to the default connection. Every loader taking a
            // ConnectionFlavorBase does the same.
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            // Builds the table schema from the table name in Description, with no rows. MyApdapter
            // is passed by ref so a later Save can use the adapter this call sets.
            return new FbkTypPrdScd_Table(cnxObject.GetEmptyDataTable(FbkTypPrdScd_Table.Description.Name, ref MyApdapter));
        }

        /// <summary>
        /// Retourne toutes les instances de la table.
        /// </summary>
        public static FbkTypPrdScd_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;
            // Loads every row through the connection's all-rows call, again refreshing the shared
            // adapter.
            return new FbkTypPrdScd_Table(cnxObject.GetSPAll(FbkTypPrdScd_Table.Description.Name, ref MyApdapter));
        }

        /// <summary>
        /// Retourne des instances ayant un id spécifié.
        /// </summary>
        public static FbkTypPrdScd_Table GetById(int fbkTypId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;
            // Filters on the column named by Description.Fields.FDB_TYP_ID and matches it against
            // fbkTypId.
            return new FbkTypPrdScd_Table(cnxObject.GetSPById(FbkTypPrdScd_Table.Description.Name, FbkTypPrdScd_Table.Description.Fields.FDB_TYP_ID, fbkTypId, ref MyApdapter));
        }

        /// <summary>
        /// Retourne des instances ayant un sceId spécifié.
        /// </summary>
        public static FbkTypPrdScd_Table GetBySceId(int sceId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;
            // Here the column name is the literal "SCE_ID", not a Description field, so it must
            // match the table's column exactly.
            return new FbkTypPrdScd_Table(cnxObject.GetSPById(FbkTypPrdScd_Table.Description.Name, "SCE_ID", sceId, ref MyApdapter));
        }
        /// <summary>
        /// Return query for specific type of project
        /// </summary>
        /// <returns></returns>
        public static string GetByTimeIntervalQuery(PlanProjectType planProjectType)
        {
            // The returned text is a fragment, not a full statement. It opens with OR terms and a
            // closing parenthesis that ends a derived table aliased PrjData. It then adds a UNION
            // ALL branch over GT_SCE_INF joined to GT_FBK, ends after WHERE, and leaves the text
            // around it to the caller.
            string query = "";

            // The first switch picks the OR terms that match A.FBK_PJ_TYP_ID against ids of the
            // kind tied to the project type.
            switch (planProjectType)
            {
                case PlanProjectType.TUBE:
                    // TUBE matches the feedback's target id against tube, drawing, project and
                    // drawing-info ids.
                    query += @" 
          OR ( T.TUS_ID = A.FBK_PJ_TYP_ID ) " + Environment.NewLine;
                    query += @"
          OR ( A.FBK_PJ_TYP_ID = Dwg.DWG_ID )" + Environment.NewLine;
                    query += @" 
          OR ( A.FBK_PJ_TYP_ID = Pj.PRJ_ID ) 
          OR ( A.FBK_PJ_TYP_ID = DwgInfo.DWG_ID ) " + Environment.NewLine;
                    break;

                // PART matches against the FAS ids and the project id. JOB below does the same
                // with job ids.
                case PlanProjectType.PART:
                    query += @"
          OR ( F.FAS_ID = A.FBK_PJ_TYP_ID )" + Environment.NewLine;
                    query += @" 
          OR ( A.FBK_PJ_TYP_ID = Pj.PRJ_ID ) 
          OR ( A.FBK_PJ_TYP_ID = FasInfo.FAS_ID )" + Environment.NewLine;

                    break;

                case PlanProjectType.JOB:
                    query += @"
          OR (  J.JOB_ID = A.FBK_PJ_TYP_ID ) " + Environment.NewLine;
                    query += @" 
          OR ( A.FBK_PJ_TYP_ID = Pj.PRJ_ID ) 
          OR ( A.FBK_PJ_TYP_ID = JobInfo.JOB_ID )" + Environment.NewLine;

                    break;

                // NESTBAR and OTHER get no OR terms, so their fragment starts directly with the
                // closing parenthesis.
                default:
                    break;
            }

            // The {0} placeholder puts the enum's integer after '@', which yields a parameter name
            // rather than a literal. For example, an integer value of 2 gives "Fbk.FBK_PJ_TYP =
            // @2". The branch fills the JOB, SUBJOB and PIF columns with 0 or '' constants so its
            // column list can line up with the other side of the UNION ALL.
            query += string.Format(@") as PrjData
              UNION ALL 
              SELECT [FBK_ID],[FBK_SUB_ID],[FBK_TYPE],
                  [SCE_ID] as NST_ID,
                  0 as JOB_ID,
                  '' as JOB_NBR,
                  0 as SubJOB_ID,
                  '' as SUBJOB_NBR,
                  PY.PIF_DATE_PRODUCTION,
                @isNest as isNestBar,
                '' as PIF_NBR,
                0 as PIF_ID
                , [DESIGNER] as DESIGNER
              FROM [GT_SCE_INF] SceInf
              inner join [GT_FBK] Fbk on SceInf.SCE_ID = Fbk.FBK_PJ_TYP_ID and  Fbk.FBK_PJ_TYP = @{0}" + Environment.NewLine, (int)planProjectType);

            // The second switch adds the joins that the branch's aliases rely on: P, Dwg and Pj
            // for TUBE; FI, F, Dwg and Pj for PART; JobInfo, J and Pj for JOB.
            switch (planProjectType)
            {
                case PlanProjectType.TUBE:
                    // The INNER JOIN on GT_PRJ drops any scenario row whose PRJ_ID has no project,
                    // while the drawing join is LEFT and keeps rows without a drawing.
                    query += @"LEFT JOIN GT_TUB_INF P on P.TUS_ID = Fbk.FBK_PJ_TYP_ID
INNER JOIN [GT_PRJ] Pj on Pj.PRJ_ID = SceInf.PRJ_ID 
LEFT JOIN GT_DWG_INF Dwg on Dwg.DWG_ID = SceInf.DWG_ID" + Environment.NewLine;
                    break;
                case PlanProjectType.PART:
                    query += @"LEFT JOIN GT_FAS_INF FI on FI.FAS_ID  = Fbk.FBK_PJ_TYP_ID
LEFT JOIN [GT_FAS] F ON F.FAS_ID = FI.FAS_ID
LEFT JOIN [GT_DWG_INF] Dwg on Dwg.DWG_ID = F.DWG_ID 
INNER JOIN [GT_PRJ] Pj on Pj.PRJ_ID = FI.PRJ_ID " + Environment.NewLine;
                    break;
                case PlanProjectType.JOB:
                    query += @" LEFT JOIN GT_JOB JobInfo ON JobInfo.JOB_ID = Fbk.FBK_PJ_TYP_ID
LEFT JOIN GT_JOB J ON J.JOB_ID = JobInfo.JOB_ID 
INNER JOIN GT_PRJ Pj ON Pj.PRJ_ID = J.PRJ_ID " + Environment.NewLine;
                    break;

                // NESTBAR and OTHER add no joins, so their branch has only the GT_PIF join below.
                case PlanProjectType.NESTBAR:
                case PlanProjectType.OTHER:
                default:
                    break;
            }

            // Every type ends with the inner join to the production info table, which drops
            // feedback without a matching FBK_PIF_ID. The text then ends with WHERE followed by
            // the same '@' plus integer name as above.
            query += string.Format(
              @" INNER JOIN next_manufacturing.GT_PIF PY ON PY.PIF_ID = FBK.FBK_PIF_ID
                WHERE 
                @{0}", (int)planProjectType) + Environment.NewLine;
            return query;
        } //end GetByTimeIntervalQuery Method

        /// <summary>
        /// Get all formated feedback for specific group of COM_ID
        /// </summary>
        /// <param name="dates"></param>
        /// <param name="comIds"></param>
        /// <param name="dwgIds"></param>
        /// <param name="fasIds"></param>
        /// <param name="jobIds"></param>
        /// <returns></returns>
        public static FbkTypPrdScd_Table GetByTimeInterval
                      (
                          List<Tuple<int, int>> dates,
                          HashSet<int> comIds,
                          HashSet<int> dwgIds,
                          HashSet<int> fasIds,
                          HashSet<int> jobIds
                      )
        {

            string query = "";

            // This session option is sent first, ahead of all the fragments, so it applies to the
            // whole batch run by this command.
            query += "SET ARITHABORT OFF;" + Environment.NewLine;

            // TUBE and PART fragments are always included, in that order.
            query += GetByTimeIntervalQuery(PlanProjectType.TUBE) + Environment.NewLine;

            query += GetByTimeIntervalQuery(PlanProjectType.PART) + Environment.NewLine;

            // The NESTBAR, JOB and OTHER fragments are added only when both fasIds and jobIds are
            // null. If either is non-null, the query covers only TUBE and PART.
            if (fasIds == null && jobIds == null)
            {
                query += GetByTimeIntervalQuery(PlanProjectType.NESTBAR) + Environment.NewLine;
                query += GetByTimeIntervalQuery(PlanProjectType.JOB) + Environment.NewLine;
                query += GetByTimeIntervalQuery(PlanProjectType.OTHER);
            }

            // The command is always built on PlmMain; this method takes no connection argument.
            var comd = ConnexionManager.PlmMain.GetCommand(query);

            // The id sets are bound as list parameters, not inlined into the text. Each date pair
            // is bound below through the pair-list variant.
            ConnexionManager.PlmMain.AddIntListParameter(comd, "@comIds", comIds);
            ConnexionManager.PlmMain.AddIntListParameter(comd, "@dwgIds", dwgIds);

            ConnexionManager.PlmMain.AddIntIntListParameter(comd, "@dates", dates);


            // The FAS and job lists are bound only when both are non-null. When just one is
            // supplied, neither is bound and the extra fragments are skipped too.
            if (fasIds != null && jobIds != null)
            {
                ConnexionManager.PlmMain.AddIntListParameter(comd, "@fasIds", fasIds);
                ConnexionManager.PlmMain.AddIntListParameter(comd, "@jobIds", jobIds);
            }

            SP_DataTable dt = null;
            // The load fills dt and replaces the shared adapter, so a later Save writes through
            // the adapter built for this query.
            MyApdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(comd, ref dt);

            // These columns are added after the load, so each starts empty (DBNull) in every row
            // already fetched, for the caller to fill in.
            dt.Columns.Add("isNestBar", typeof(String));
            dt.Columns.Add("PIF_ID", typeof(int));
            dt.Columns.Add("PIF_NBR", typeof(int));

            dt.Columns.Add("PIF_DATE_PRODUCTION", typeof(string));
            dt.Columns.Add("DESIGNER", typeof(string));
            dt.Columns.Add("PPH", typeof(string));

            dt.Columns.Add("PartsCount", typeof(int));
            dt.Columns.Add("WeightCount", typeof(int));
            dt.Columns.Add("NestNumber", typeof(string));
            dt.Columns.Add("Parts", typeof(string));
            dt.Columns.Add("CutLinearCountmm", typeof(decimal));

            dt.Columns.Add("WeightCountkg", typeof(decimal));

            dt.Columns.Add("Prefab", typeof(string));

            dt.Columns.Add("COM_CODE", typeof(string));

            // ReadOnly is cleared on a mix of added and fetched columns so callers can overwrite
            // them. PRJ_NBR, PRJ_NAME and FBK_SUB_ID must exist in the query result, otherwise the
            // indexer returns null and this step throws.
            dt.Columns["COM_CODE"].ReadOnly = false;
            dt.Columns["PIF_ID"].ReadOnly = false;
            dt.Columns["PIF_NBR"].ReadOnly = false;
            dt.Columns["PIF_DATE_PRODUCTION"].ReadOnly = false;
            dt.Columns["DESIGNER"].ReadOnly = false;

            dt.Columns["PPH"].ReadOnly = false;

            dt.Columns["PartsCount"].ReadOnly = false;

            dt.Columns["PRJ_NBR"].ReadOnly = false;
            dt.Columns["PRJ_NAME"].ReadOnly = false;

            dt.Columns["FBK_SUB_ID"].ReadOnly = false;

            dt.Columns["Prefab"].ReadOnly = false;

            dt.Columns["CutLinearCountmm"].ReadOnly = false;

            //Define new Primary keys

            dt.PrimaryKey = new DataColumn[] {
                              dt.Columns["FBK_ID"],
                              dt.Columns["FBK_SUB_ID"],
                              dt.Columns["PIF_ID"],
                              dt.Columns["PRJ_NBR"],
                              dt.Columns["PRJ_NAME"]
                               };

            // The table is returned with the key set just above: FBK_ID, FBK_SUB_ID, PIF_ID,
            // PRJ_NBR and PRJ_NAME. DataTable then requires each row to have a distinct, non-null
            // combination of those five values.
            return new FbkTypPrdScd_Table(dt);
        }



        /// <summary>
        /// Gives the result the same extra columns, writable columns and five-column primary key as
        /// GetByTimeInterval, so both tables can be handled the same way.
        /// </summary>
        public static FbkTypPrdScd_Table GetAllDataWithComIdAndComManagementLvl()
        {
            string query = "";

            var comd = ConnexionManager.PlmMain.GetCommand(query);

            SP_DataTable dt = null;
            // Like the other loaders, this replaces the shared adapter with the one used for this
            // command.
            MyApdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(comd, ref dt);

            dt.Columns.Add("isNestBar", typeof(String));
            dt.Columns.Add("PIF_ID", typeof(int));
            dt.Columns.Add("PIF_NBR", typeof(int));

            dt.Columns.Add("PIF_DATE_PRODUCTION", typeof(string));
            dt.Columns.Add("DESIGNER", typeof(string));
            dt.Columns.Add("PPH", typeof(string));

            dt.Columns.Add("PartsCount", typeof(int));
            dt.Columns.Add("WeightCount", typeof(int));
            dt.Columns.Add("NestNumber", typeof(string));
            dt.Columns.Add("Parts", typeof(string));
            dt.Columns.Add("CutLinearCountmm", typeof(decimal));

            dt.Columns.Add("WeightCountkg", typeof(decimal));

            dt.Columns.Add("Prefab", typeof(string));

            dt.Columns.Add("COM_CODE", typeof(string));

            dt.Columns["COM_CODE"].ReadOnly = false;
            dt.Columns["PIF_ID"].ReadOnly = false;
            dt.Columns["PIF_NBR"].ReadOnly = false;
            dt.Columns["PIF_DATE_PRODUCTION"].ReadOnly = false;
            dt.Columns["DESIGNER"].ReadOnly = false;

            dt.Columns["PPH"].ReadOnly = false;

            dt.Columns["PartsCount"].ReadOnly = false;

            dt.Columns["PRJ_NBR"].ReadOnly = false;
            dt.Columns["PRJ_NAME"].ReadOnly = false;

            dt.Columns["FBK_SUB_ID"].ReadOnly = false;

            dt.Columns["Prefab"].ReadOnly = false;

            dt.Columns["CutLinearCountmm"].ReadOnly = false;

            //Define new Primary keys

            dt.PrimaryKey = new DataColumn[] {
                              dt.Columns["FBK_ID"],
                              dt.Columns["FBK_SUB_ID"],
                              dt.Columns["PIF_ID"],
                              dt.Columns["PRJ_NBR"],
                              dt.Columns["PRJ_NAME"]
                               };

            return new FbkTypPrdScd_Table(dt);
        }


        /// <summary>
        /// Returns a condition fragment. It starts with a type test and two ACC_CDE filters, then
        /// adds OR terms per type, closes a parenthesis, and ends with an AND on FBK.FBK_PJ_TYP.
        /// </summary>
        public static string GetProductionIntervalDataByPlanProjectTypeQueryString(PlanProjectType planProjectType)
        {
            string query = "";
            // NESTBAR rows are those with a nest geometry version and no project skill type.
            if (planProjectType == PlanProjectType.NESTBAR)
                query += "( nst.GEO_VER_ID IS NOT NULL AND prj.PRJ_SKILL_TYPE IS NULL ) " + Environment.NewLine;
            else
            {
                // The NESTBAR check and this branch are mutually exclusive. OTHER tests
                // "tub.TUB_PRC_TYPE IS NULL" and every other type tests "IS NOT NULL".
                query += "( tub.TUB_PRC_TYPE" + (planProjectType == PlanProjectType.OTHER ? " IS" : " IS NOT") + " NULL ) " + Environment.NewLine;
            }

            query += "       AND   wln.ACC_CDE IN (65,78,81) " + Environment.NewLine;
            query += "       AND   aln.ACC_CDE IN (3)" + Environment.NewLine;

            // Same OR-term selection as in GetByTimeIntervalQuery. TUBE here also matches T.PRJ_ID
            // against the feedback target id.
            switch (planProjectType)
            {
                case PlanProjectType.TUBE:
                    query += @" " + Environment.NewLine;
                    query += @"
          OR ( T.TUS_ID = A.FBK_PJ_TYP_ID ) " + Environment.NewLine;
                    query += @" 
          OR ( T.PRJ_ID = A.FBK_PJ_TYP_ID ) " + Environment.NewLine;
                    query += @" 
          OR ( A.FBK_PJ_TYP_ID = Pj.PRJ_ID ) " + Environment.NewLine;
                    query += @" 
          OR ( A.FBK_PJ_TYP_ID = DwgInfo.DWG_ID ) " + Environment.NewLine;

                    break;

                case PlanProjectType.PART:
                    query += @"OR ( F.FAS_ID = A.FBK_PJ_TYP_ID ) " + Environment.NewLine;
                    query += @" 
          OR ( A.FBK_PJ_TYP_ID = Pj.PRJ_ID ) " + Environment.NewLine;
                    query += @" 
          OR ( A.FBK_PJ_TYP_ID = FasInfo.FAS_ID ) " + Environment.NewLine;
                    query += @" 
          OR ( A.FBK_PJ_TYP_ID = FasInfo.FAS_ID ) " + Environment.NewLine;

                    break;

                case PlanProjectType.JOB:
                    query += @" OR ( J.JOB_ID = A.FBK_PJ_TYP_ID ) " + Environment.NewLine;
                    query += @" 
          OR ( A.FBK_PJ_TYP_ID = Pj.PRJ_ID ) " + Environment.NewLine;
                    query += @" 
          OR ( A.FBK_PJ_TYP_ID = JobInfo.JOB_ID ) " + Environment.NewLine;
                    break;

                default:
                    break;
            }

            query += @")";
            // Unlike GetByTimeIntervalQuery, the type goes in as a literal number. For example, an
            // integer value of 3 gives "AND ( FBK.FBK_PJ_TYP = 3 )".
            query += string.Format(
              @"
      AND ( FBK.FBK_PJ_TYP = {0} ) " + Environment.NewLine,
              (int)planProjectType
            );

            return query;
        }

        /// <summary>
        /// supprime tous les enregistrements.
        /// </summary>
        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;
            // Removes every row of the table named by Description on the chosen connection.
            cnxObject.DeleteAll(FbkTypPrdScd_Table.Description.Name);
        }

        /// <summary>
        /// Retourne le nombre d'enregistrement.
        /// </summary>
        public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;
            // Counts the rows of the same table on the chosen connection.
            return cnxObject.GetRowCount(FbkTypPrdScd_Table.Description.Name);
        }

        /// <summary>
        /// Créé ou sauvegarde dans la base de données une table.
        /// </summary>
        public static void Save(FbkTypPrdScd_Table fbkTypPrdScdTable, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;
            // Saves through the shared adapter, so the adapter must come from a load of a
            // compatible schema. The table is cast to SOLVEVAN_Table, which must succeed for the
            // call to go through.
            cnxObject.SaveTable(MyApdapter, (SOLVEVAN_Table)fbkTypPrdScdTable);
        }

        /// <summary>
        /// Returns the feedbacks for a list of groupid/phase
        /// </summary>
        /// <param name="bradavanPhasesID"></param>
        /// <param name="connection"></param>
        /// <returns></returns>
        public static DataView GetSchedulingPeriodForPhases(List<int> bradavanPhasesID, ConnectionMsSql connection)
        {
            // A null connection falls back to PlmMain. The scheduling methods below do the same.
            if (connection == null)
                connection = ConnexionManager.PlmMain;

            string query = null;

            // The USE statement switches the database for this batch before the CTE runs.
            query = "USE NEXT_MANUFACTURING1;" + System.Environment.NewLine;
            query += "WITH AutoPhase_Dashboard_CTE" + System.Environment.NewLine;
            query += "AS" + System.Environment.NewLine;
            query += "(" + Environment.NewLine;
            // For each IXREVIO_ID, the start-status rows supply the earliest begin and the
            // end-status rows the latest end. Only YMD values above zero take part.
            query += " SELECT JOB.IXREVIO_ID,   MIN(startTbl.YMD) Begin, MAX(endTbl.YMD) End FROM [dbserver.example].ARCHIVE_DB.dbo.GC_INST_WLN wl" + System.Environment.NewLine;
            query += " JOIN [dbserver.example].ARCHIVE_DB.dbo.GC_INST_WLN_STA startTbl ON startTbl.INST_EMP_CDE = wl.INST_EMP_CDE AND startTbl.INST_WLN_CDE = wl.INST_WLN_CDE AND startTbl.WLN_STA_TYP = 'SDC' AND startTbl.WLN_STA_DTE_IDN = 'BEG' AND startTbl.YMD > 0 " + System.Environment.NewLine;
            query += " JOIN [dbserver.example].ARCHIVE_DB.dbo.GC_INST_WLN_STA endTbl ON endTbl.INST_EMP_CDE = wl.INST_EMP_CDE AND endTbl.INST_WLN_CDE = wl.INST_WLN_CDE AND endTbl.WLN_STA_TYP = 'SDC' AND endTbl.WLN_STA_DTE_IDN = 'END' AND endTbl.YMD > 0 " + System.Environment.NewLine;
            query += " join GC_passe PH on PH.PAS_CDE = wl.ACC_CDE" + System.Environment.NewLine;
            query += " join GT_job job on job.IXREVIO_ID = wl.INST_IDN" + System.Environment.NewLine;
            query += " WHERE wl.INST_EMP_CDE = 5 and INST_WLN_CDE = 1430 " + System.Environment.NewLine;
            // The IN list starts with a literal 0, so an empty list still yields valid SQL. For
            // example, ids [12, 15] give "JOB_ID in(0,12,15)". The ids are integers, so only
            // digits and signs enter the text.
            query += " and job.IXREVIO_ID IN (select IXREVIO_ID from GT_job where JOB_ID in(0";
            foreach (int phaseID in bradavanPhasesID)
            {
                query += "," + phaseID;
            }
            query += "))" + System.Environment.NewLine;
            // Grouping yields one begin/end row per IXREVIO_ID: the earliest begin date and the latest
            // end date over the matching schedule rows.
            query += " group by job.IXREVIO_ID " + System.Environment.NewLine;
            query += ")" + System.Environment.NewLine;


            // avoid beginning date = 0 (begin date not known)

            query += "SELECT " + Environment.NewLine;

            // A begin value of 0 is replaced by today's date, as the comment above says.
            query += "    CASE WHEN Begin = 0 THEN CAST(GETDATE() AS DATE) ELSE CAST(Begin as DATE) END AS Begin  , " + Environment.NewLine;
            // End is converted to text in style 106 and back to DATE, which keeps only the date
            // part.
            query += "   CAST (CONVERT(VARCHAR, CAST(End as DATE), 106) as DATE)   AS [End] " + Environment.NewLine;

            query += " FROM AutoPhase_Dashboard_CTE" + Environment.NewLine;
            var command = connection.GetCommand(query);

            SP_DataTable dt = null;
            // Replaces the shared adapter with the one for this read-only query, so a later Save
            // would use it.
            MyApdapter = connection.GetSPTableEtDataAdapter(command, ref dt, false);

            return new DataView(dt);
        }


        /// <summary>
        /// get Scheduling for selected jobs
        /// </summary>
        /// <param name="bradavanJobsID"></param>
        /// <param name="connection"></param>
        /// <returns></returns>
        public static DataView GetSchedulingPeriodForJobs(List<int> bradavanJobsID, ConnectionMsSql connection)
        {
            if (connection == null)
                connection = ConnexionManager.PlmMain;

            string query = null;

            query = "WITH AutoJob_Dashboard_CTE" + Environment.NewLine;
            query += "AS(" + Environment.NewLine;
            // Groups GT_LOG by job. Both columns use MIN: the earliest planned begin and the
            // earliest planned end of each job's log rows.
            query += "SELECT LO.JOB_ID, MIN(LO.LOG_BEG_DTE_PRV) as BeginLog , MIN(LO.LOG_END_DTE_PRV) as EndLog FROM GT_LOG LO " + Environment.NewLine;
            // The list again starts with 0, so an empty job list gives "IN (0)" and no error.
            query += "WHERE LO.JOB_ID IN (0";
            foreach (int jobID in bradavanJobsID)
            {
                query += "," + jobID;
            }
            query += ") GROUP BY LO.JOB_ID ) " + Environment.NewLine;
            query += "SELECT " + Environment.NewLine;
            // The result has one Begin/End row per job found, with both values cast to DATE.
            query += "CAST(BeginLog as DATE) AS Begin, CAST(EndLog as DATE)   AS [End] " + Environment.NewLine;
            query += "FROM AutoJob_Dashboard_CTE ";
            var command = connection.GetCommand(query);

            SP_DataTable dt = null;
            MyApdapter = connection.GetSPTableEtDataAdapter(command, ref dt, false);

            return new DataView(dt);
        }

        /// <summary>
        /// Get Scheduling Period for specific Job by Join Job List AND Phase List
        /// </summary>
        /// <param name="bradavanJobsID">Input Job List</param>
        /// <param name="connection"></param>
        /// <returns></returns>
        public static DataView GetSchedulingPeriodForJobsOrPhases(List<int> bradavanJobsID, ConnectionMsSql connection)
        {
            // Builds the same GT_LOG query as GetSchedulingPeriodForJobs, so both return the same
            // rows for the same list.
            if (connection == null)
                connection = ConnexionManager.PlmMain;

            string query = null;

            query = "WITH AutoJob_Dashboard_CTE" + Environment.NewLine;
            query += "AS(" + Environment.NewLine;
            query += "SELECT LO.JOB_ID, MIN(LO.LOG_BEG_DTE_PRV) as BeginLog , MIN(LO.LOG_END_DTE_PRV) as EndLog FROM GT_LOG LO " + Environment.NewLine;
            query += "WHERE LO.JOB_ID IN (0";
            foreach (int jobID in bradavanJobsID)
            {
                query += "," + jobID;
            }
            query += ") GROUP BY LO.JOB_ID ) " + Environment.NewLine;
            query += "SELECT " + Environment.NewLine;
            query += "CAST(BeginLog as DATE) AS Begin, CAST(EndLog as DATE)   AS [End] " + Environment.NewLine;
            query += "FROM AutoJob_Dashboard_CTE ";
            var command = connection.GetCommand(query);

            SP_DataTable dt = null;
            MyApdapter = connection.GetSPTableEtDataAdapter(command, ref dt, false);

            return new DataView(dt);
        }

        /// <summary>
        /// get Scheduling for passed Drawings
        /// 
        /// get Scheduling for drawings that have no nestbarresult , OTresults or phases
        /// 
        /// </summary>
        /// <param name="bradavanDrawingsID"></param>
        /// <param name="connection"></param>
        /// <returns></returns>
        public static DataView GetSchedulingPeriodForDrawings(List<int> bradavanDrawingsID, ConnectionMsSql connection)
        {
            if (connection == null)
                connection = ConnexionManager.PlmMain;

            // The work is done by a stored procedure that takes the drawing ids as one list
            // parameter.
            string query = " EXEC AutoGetCountJobInDwg_12042015 @listDwgs ";


            var command = connection.GetCommand(query);
            // The ids are bound as a parameter rather than joined into the text, unlike the
            // IN-list methods above.
            connection.AddIntListParameter(command, "@listDwgs", bradavanDrawingsID);



            SP_DataTable dt = null;
            MyApdapter = connection.GetSPTableEtDataAdapter(command, ref dt, false);

            return new DataView(dt);
        }



        /// <summary>
        /// Get Feedback Scheduling Period for draw IDs (Will get Feedbacks from Job,Phases,and Project if they do not exist)
        /// </summary>
        /// <param name="bradavanDrawingID"></param>
        /// <param name="connection"></param>
        /// <returns></returns>
        public static DataView GetSchedulingPeriodForDrawingsOrProject(List<int> bradavanDrawingID, ConnectionMsSql connection)
        {
            if (connection == null)
                connection = ConnexionManager.PlmMain;


            // The same pattern runs a different stored procedure, and its result columns are
            // whatever that procedure returns.
            string query = " EXEC AutoGetProjectInDwg_30102015 @listDwgs ";
            var command = connection.GetCommand(query);

            connection.AddIntListParameter(command, "@listDwgs", bradavanDrawingID);



            SP_DataTable dt = null;
            MyApdapter = connection.GetSPTableEtDataAdapter(command, ref dt, false);

            return new DataView(dt);
        }

        /// <summary>
        /// get Scheduling for passed project
        /// </summary>
        /// <param name="bradavanProjectsID"></param>
        /// <param name="connection"></param>
        /// <returns></returns>
        public static DataView GetSchedulingPeriodForProjects(List<int> bradavanProjectsID, ConnectionMsSql connection)
        {
            if (connection == null)
                connection = ConnexionManager.PlmMain;

            // This aggregate has no GROUP BY, so it always returns one row. If no project matches,
            // as with an empty list giving "IN (0 )", Begin and End are NULL.
            string query = "Select Min(prf.PIF_DATE_PRODUCTION) as [Begin],Max(prf.PIF_DATE_PRODUCTION) as [End] From GT_PIF prf   Where   PRJ_ID IN (0 ";
            foreach (int projectID in bradavanProjectsID)
            {
                query += "," + projectID;
            }
            query += ")";
            var command = connection.GetCommand(query);
            

            SP_DataTable dt = null;
            MyApdapter = connection.GetSPTableEtDataAdapter(command, ref dt, false);

            // Like the other scheduling methods, it returns a DataView over the loaded table and
            // leaves the shared adapter set to this query's adapter.
            return new DataView(dt);
        }
    }


}
