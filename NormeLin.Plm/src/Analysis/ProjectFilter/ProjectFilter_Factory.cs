/*
 * Builds SQL text for project analysis queries, runs it through ConnexionManager.PlmMain or a
 * supplied connection, and returns the result either as a ProjectFilter_Table keyed on COM_ID or
 * as a DataView. The two table methods assemble a WITH ... CT AS (...) expression whose body
 * depends on their arguments. Both fill an SP_DataTable through GetSPTableEtDataAdapter and store
 * the returned adapter in one static field, which each of them overwrites. The three count methods
 * write the company id into fixed query text, and return null without querying when that id is not
 * positive. The table methods return null when anything throws.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Base.Enums;
using NormeLin.Plm.Enums;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace NormeLin.Plm.Analysis.ProjectFilter
{
    public static class ProjectFilter_Factory
    {
        #region Methods

        /// <summary>
        /// Shared by both table methods: each call replaces it with the adapter of its own query,
        /// so after both have run it holds the adapter of whichever ran last.
        /// </summary>
        private static DbDataAdapter _dbDataAdapterGetProjectFilterTableByProjectStatus = null;

        /// <summary>
        /// Returns the projects of company cpyId, narrowed when asked to site cntId, to project
        /// statuses, to an archive or MEF status filter and to the current manager's projects;
        /// forSubcontracting switches to subcontract joins and leaves out the archive, status and
        /// material conditions. Example for a user who is not a project manager, with cpyId 3,
        /// cntId 0, projectStatus null and default filters: the text is WITH, then CT AS (SELECT
        /// P.*, ISNULL(...) AS CST_COUNT FROM PM_PRJ_PRJ P LEFT JOIN ... WHERE (0 = 0) AND COM_CPY
        /// = 3), then SELECT * FROM CT with the code filter, ordered by COM_ID.
        /// </summary>
        public static ProjectFilter_Table GetProjectFilterTableByProjectStatus(Int32 cpyId, Int32 cntId, DrawingStatus[] projectStatus, MefArchiveStatusFilter archiveStatusFilter = MefArchiveStatusFilter.ShowAll, List<MefStatusFilter> statusFilter = null, Boolean forSubcontracting = false)
        {
            DbCommand dbCommand;
            ProjectFilter_Table dt;
            SP_DataTable sp_dataTable = null;
            try
            {
                String commandText = "";
                // WITH is written once and the expressions after it are separated by commas, which
                // is why MEF_CUMUL, when present, ends with "),".
                commandText += "WITH" + Environment.NewLine;
                if (cntId > 0)
                {
                    // Per-project totals of bars to cut, cut quantity and kitting for site @cntId;
                    // ISNULL makes a null quantity add zero, and GROUP BY MEF_PRJ gives one row
                    // per project.
                    commandText += "MEF_CUMUL AS (SELECT MEF_PRJ, SUM(ISNULL(MEF_QTE_BARS_TOCUT,0)) as BARS, SUM(ISNULL(MEF_QTE_LIN,0)) as CUT, SUM(ISNULL(MEF_QTE_KITTING,0)) as KITTING" + Environment.NewLine;
                    commandText += "FROM MEF_MERGE_PROFILE WHERE MEF_CNT = @cntId GROUP BY MEF_PRJ)," + Environment.NewLine;
                }
                commandText += "CT AS (" + Environment.NewLine;
                // CT exposes every project column plus CST_COUNT; the final SELECT filters on
                // css_CodeTechnical, which therefore has to be one of the PM_PRJ_PRJ columns.
                commandText += "SELECT P.* " + Environment.NewLine;
                // A project with no active CST rows gets nothing from the LEFT JOIN, and ISNULL
                // turns that into 0 instead of NULL.
                commandText += ", ISNULL(_PRJCSTCNT.CST_COUNT, 0) AS CST_COUNT" + Environment.NewLine;
                commandText += "FROM PM_PRJ_PRJ P" + Environment.NewLine;
                if (forSubcontracting)
                {
                    // Subcontract mode: the inner joins keep only projects that have a
                    // CM_SCA_COM_SCA row for COM_ID and, through SCA_ID, at least one
                    // CM_SCA_ITM_SCA row; a project with several such rows appears once per row.
                    commandText += "INNER JOIN CM_SCA_COM_SCA ON SCA_COM = COM_ID" + Environment.NewLine;
                    commandText += "INNER JOIN CM_SCA_ITM_SCA ON SCA_ID = ISA_SCA" + Environment.NewLine;
                }
                if (cntId > 0)
                {
                    // With a site, this inner join drops projects that have no merge-profile rows
                    // for @cntId; MEF_CUMUL has at most one row per project, so it does not repeat
                    // a project.
                    commandText += "INNER JOIN MEF_CUMUL ON MEF_CUMUL.MEF_PRJ = COM_ID" + Environment.NewLine;
                }
                // Sums CST_QTE of rows with CST_ACT = 1 per CST_COM; for example, a project with
                // active rows of quantity 2 and 3 gets CST_COUNT 5.
                commandText += "LEFT JOIN (SELECT CST_COM, SUM(CST_QTE) CST_COUNT FROM PM_CST_CST WHERE CST_ACT = 1 GROUP BY CST_COM) AS _PRJCSTCNT ON _PRJCSTCNT.CST_COM = P.COM_ID" + Environment.NewLine;
                if (!forSubcontracting)
                {
                    // (0 = 0) is always true and lets every later condition start with AND,
                    // whichever of them are added.
                    commandText += "WHERE (0 = 0)" + Environment.NewLine;
                    // An archive filter other than ShowAll takes precedence: its condition text
                    // comes from EnumHelper.NewMefStateConditionFromArchiveStatus, and
                    // statusFilter is then not looked at.
                    if (archiveStatusFilter != MefArchiveStatusFilter.ShowAll)
                    {
                        commandText += "AND " + EnumHelper.NewMefStateConditionFromArchiveStatus(archiveStatusFilter) + Environment.NewLine;
                    }
                    else if (statusFilter != null && statusFilter.Count >= 1 && statusFilter[0] != MefStatusFilter.None)
                    {
                        // The status list is used only when it has at least one entry and its
                        // first entry is not None; each enum value is written as its integer, so
                        // values 1 and 4 would give AND (MEF_STA IN (1,4)).
                        var bradavanStatus = new List<Int32>();
                        statusFilter.ForEach(s => bradavanStatus.Add((Int32)s));
                        commandText += "AND (MEF_STA IN (" + String.Join(",", bradavanStatus) + ")) ";
                    }
                    // Ends the status line, which is written without its own newline; the newline
                    // is added even when no status condition was written.
                    commandText += Environment.NewLine;
                    if (UserInformations.UserInformation.IsProjectManager)
                    {
                        // For project managers, only projects with no row in sp.MAT_ACTIVE_View
                        // having Mat_CDE -1, -2 or 2 are kept.
                        commandText += "AND (SELECT COUNT(Mat_ID) FROM sp.MAT_ACTIVE_View WHERE Mat_PRJ = COM_ID AND Mat_CDE in (-1,-2,2)) = 0" + Environment.NewLine;
                    }
                }
                // cpyId and cntId are concatenated into the SQL text as integers; cntId is also
                // passed as the @cntId parameter used in the expression above.
                commandText += "AND COM_CPY = " + cpyId + Environment.NewLine;
                // Si Manager on vérifie les projets qu'ils ont en charge
                if (UserInformations.UserInformation.IsProjectManager == true)
                {
                    // SYSTEM_USER is the SQL Server login of the session and is matched against
                    // USR_WIN, so the project list depends on the account the connection runs
                    // under, not on a value passed by the application.
                    commandText += "AND COM_ID IN (SELECT UDP_PRJ FROM sp.PM_USER_DES_PRJ_Join WHERE UDP_USR = (SELECT USR_ID FROM sp.PM_USR_USR_Active WHERE USR_WIN = SYSTEM_USER))" + Environment.NewLine;
                }
                // Only a projectStatus that IsNull reports as not null adds a COM_STA condition,
                // with the list text from ToStringClause; the trailing space is enough to separate
                // the next AND.
                if (!(projectStatus.IsNull()))
                {
                    commandText += "AND (COM_STA IN (" + projectStatus.ToStringClause() + ")) ";
                }
                if (cntId > 0)
                {
                    // Keeps only projects whose own COM_CNT is the site, on top of the MEF_CUMUL
                    // inner join; the text that follows closes CT right after this condition.
                    commandText += "AND COM_CNT = " + cntId;
                }
                // The text closes the CT expression opened above and selects from it.
                commandText += @")
                SELECT * FROM CT
                WHERE css_CodeTechnical Not In ('NORDTOL', 'SDOD')
                ORDER BY COM_ID";
                // @cntId is bound as an integer parameter on the command; the text refers to it
                // inside MEF_CUMUL.
                dbCommand = ConnexionManager.PlmMain.GetCommand(commandText);
                ConnexionManager.PlmMain.AddIntParameter(dbCommand, "@cntId", cntId);
                // sp_dataTable is passed by ref so the call can hand back the filled table; the
                // returned adapter replaces the shared static field.
                _dbDataAdapterGetProjectFilterTableByProjectStatus = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref sp_dataTable);
                // Keying on COM_ID lets callers find a project row by its id; if the result holds
                // two rows with the same COM_ID, setting the key throws and the catch returns
                // null.
                sp_dataTable.PrimaryKey = new[] { sp_dataTable.Columns["COM_ID"] };
                dt = new ProjectFilter_Table(sp_dataTable);
            }
            catch
            {
                // Any exception raised while building the text, running the query, setting the key
                // or wrapping the table ends here, so callers must treat null as the failure
                // result.
                dt = null;
            }
            return dt;
        }

        /// <summary>
        /// Returns the listed projects of company cpyId, limited to the company's highest project
        /// version, with CST_COUNT and the same technical-code filter and COM_ID ordering as the
        /// status query.
        /// </summary>
        public static ProjectFilter_Table GetProjectFilterTableByProjectIds(Int32 cpyId, Int32[] projectIds)
        {
            DbCommand dbCommand;
            ProjectFilter_Table dt;
            SP_DataTable sp_dataTable = null;

            try
            {
                String commandText = "";
                commandText += "WITH MEF_CUMUL AS" + Environment.NewLine;
                commandText += "(SELECT MEF_PRJ, SUM(ISNULL(MEF_QTE_BARS_TOCUT,0)) as BARS, SUM(ISNULL(MEF_QTE_LIN,0)) as CUT, SUM(ISNULL(MEF_QTE_KITTING,0)) as KITTING" + Environment.NewLine;
                // GROUP BY MEF_PRJ gives one row per project, so the LEFT JOIN below neither drops
                // nor repeats projects.
                commandText += "FROM MEF_MERGE_PROFILE GROUP BY MEF_PRJ)," + Environment.NewLine;
                commandText += "CT AS (" + Environment.NewLine;
                commandText += "SELECT P.* " + Environment.NewLine;
                // There is no ISNULL here, so a project with no active CST rows gets NULL in
                // CST_COUNT, where the status query gives 0.
                commandText += ", _PRJCSTCNT.CST_COUNT AS CST_COUNT" + Environment.NewLine;
                commandText += "FROM PM_PRJ_PRJ P" + Environment.NewLine;
                // MEF_CUMUL is defined above over all sites and joined here.
                commandText += "LEFT JOIN MEF_CUMUL ON MEF_CUMUL.MEF_PRJ = COM_ID" + Environment.NewLine;
                commandText += "LEFT JOIN (SELECT CST_COM, SUM(CST_QTE) CST_COUNT FROM PM_CST_CST WHERE CST_ACT = 1 GROUP BY CST_COM) AS _PRJCSTCNT ON _PRJCSTCNT.CST_COM = P.COM_ID" + Environment.NewLine;
                // The @projectIds@ token is the name handed to AddIntListParameter, whose binding
                // of projectIds supplies the IN list.
                commandText += "WHERE COM_ID IN (@projectIds@) " + Environment.NewLine;
                commandText += "AND COM_CPY = " + cpyId + Environment.NewLine;
                // The version bound is the highest COM_VER of the whole company, not of each
                // project: if company 3 has rows at versions 1 and 2, only version 2 rows are
                // returned, and a listed project that exists only at version 1 is left out.
                commandText += "AND COM_VER = (SELECT MAX(COM_VER) FROM PM_PRJ_PRJ WHERE COM_CPY = " + cpyId + ")" + Environment.NewLine;
                commandText += ")" + Environment.NewLine;
                commandText += "SELECT * FROM CT" + Environment.NewLine;
                commandText += "WHERE css_CodeTechnical Not In ('NORDTOL', 'SDOD')" + Environment.NewLine;
                commandText += "ORDER BY COM_ID";
                dbCommand = ConnexionManager.PlmMain.GetCommand(commandText);
                ConnexionManager.PlmMain.AddIntListParameter(dbCommand, "@projectIds@", projectIds);
                // Writes the same static field as the status query and replaces whatever adapter
                // it held.
                _dbDataAdapterGetProjectFilterTableByProjectStatus = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref sp_dataTable);
                // Same COM_ID key as the status query, and a duplicate id makes the method return
                // null in the same way.
                sp_dataTable.PrimaryKey = new[] { sp_dataTable.Columns["COM_ID"] };
                dt = new ProjectFilter_Table(sp_dataTable);
            }
            catch
            {
                dt = null;
            }
            return dt;
        }

        /// <summary>
        /// For one company, returns one row per project, part name, surface and status label with
        /// CST_COUNT, [Restant à Faire] and [Mise de côté]. The inner CSTSUM is a UNION ALL of a
        /// counting branch and a set-aside branch, and the outer query adds up their rows per
        /// group. Example: if the first branch gives count 5 and nominal 3 and the second gives
        /// set-aside 2 for the same group, the row shows CST_COUNT 5, [Restant à Faire] 2 and [Mise
        /// de côté] 2.
        /// </summary>
        public static DataView GetCastingCount(Int32 cpyId, ConnectionMsSql connection = null)
        {
            // A null connection falls back to ConnexionManager.PlmMain; a caller can pass another
            // ConnectionMsSql to run the same text there.
            connection = connection ?? ConnexionManager.PlmMain;
            SP_DataTable dt = null;
            DbCommand dbCommand = null;

            // For cpyId 0 or less no command is built, the database is not queried and the method
            // returns null rather than an empty view.
            if (cpyId > 0)
            {
                String commandText = "";
                commandText += "SELECT CSTSUM.COM_ID," + Environment.NewLine;
                commandText += "CSTSUM.COM_ID_INT," + Environment.NewLine;
                commandText += "CSTSUM.PRJ_NAM," + Environment.NewLine;
                commandText += "CSTSUM.COM_NAM," + Environment.NewLine;
                commandText += "CSTSUM.COM_NAM_CODE," + Environment.NewLine;
                commandText += "CSTSUM.ACT," + Environment.NewLine;
                commandText += "CSTSUM.PRJ," + Environment.NewLine;
                commandText += "CSTSUM.COM_INTITULE," + Environment.NewLine;
                commandText += "SUM(CSTSUM.CST_COUNT) AS CST_COUNT," + Environment.NewLine;
                commandText += "CSTSUM.CST_NAM," + Environment.NewLine;
                commandText += "CSTSUM.SRF," + Environment.NewLine;
                // With SQL Server's default null handling, + on strings gives NULL when either
                // side is NULL, so a null status or one without a NAMEN entry yields a null
                // CST_STA label.
                commandText += "CSTSUM.CST_STA + '-' + sta.NFO_NAMEN AS CST_STA," + Environment.NewLine;
                commandText += "[Restant à Faire] =" + Environment.NewLine;
                // The group's summed part count minus its summed nominal pieces; set-aside rows
                // add 0 to both sums.
                commandText += " SUM(CSTSUM.CST_COUNT) - SUM(CSTSUM.NOMINAL_NBPIECES)," + Environment.NewLine;
                commandText += "[Mise de côté] = SUM(CSTSUM.[Mise de côté])" + Environment.NewLine;
                commandText += "FROM ( " + Environment.NewLine;
                commandText += "-- couplage des deux requêtes" + Environment.NewLine;
                // First branch: counts part names per group and writes 0 in [Mise de côté], so
                // set-aside quantities come only from the second branch.
                commandText += "SELECT  [Projet].com_id, [Projet].com_id_int," + Environment.NewLine;
                commandText += "  [Projet].com_nam, [Projet].com_nam as com_nam_code," + Environment.NewLine;
                commandText += "      [Projet].com_act, [Projet].com_prj," + Environment.NewLine;
                commandText += "      [Projet].com_intitule," + Environment.NewLine;
                commandText += "      COUNT(cst_nam) AS cst_count," + Environment.NewLine;
                commandText += "      [Projet].cst_nam," + Environment.NewLine;
                commandText += "      [Projet].srf," + Environment.NewLine;
                commandText += "      [Projet].cst_sta," + Environment.NewLine;
                commandText += "      COUNT(CMPT) AS nominal_nbpieces," + Environment.NewLine;
                commandText += "     0 [Mise de côté]" + Environment.NewLine;

                commandText += "  FROM" + Environment.NewLine;
                commandText += "(-- SELECT : s’il y a des plans à l’état valider et du 'SDFI' on ne renvoi pas de résultats" + Environment.NewLine;
                commandText += "  SELECT [Pièce].srf, [Pièce].cst_id, [Projet].com_id, [Projet].com_id_int," + Environment.NewLine;
                commandText += "   [Projet].com_nam," + Environment.NewLine;
                commandText += "     [Projet].com_act, [Projet].com_prj," + Environment.NewLine;
                commandText += "  [Projet].com_intitule," + Environment.NewLine;
                commandText += "  [Pièce].cst_nam," + Environment.NewLine;
                commandText += "  [Pièce].cst_sta" + Environment.NewLine;
                commandText += "    FROM( SELECT" + Environment.NewLine;
                commandText += "       * FROM dbo.PM_CST_CST" + Environment.NewLine;
                // Parts with cst_opt 7, an empty name or status 2801 are left out; a null status
                // is kept explicitly because cst_sta != '2801' alone is not true for NULL.
                commandText += "        WHERE cst_opt != 7 AND CST_NAM <> '' AND(cst_sta != '2801' OR cst_sta IS NULL) AND dbo.PM_CST_CST.cst_cpy = " + cpyId + ") AS [Pièce]" + Environment.NewLine;
                commandText += "   INNER JOIN ( SELECT" + Environment.NewLine;
                commandText += "       * FROM dbo.PM_PRJ_PRJ" + Environment.NewLine;
                commandText += "       WHERE com_cpy = " + cpyId + "" + Environment.NewLine;
                commandText += "        ) AS [Projet]" + Environment.NewLine;
                commandText += "        ON [Pièce].cst_com = [Projet].com_id" + Environment.NewLine;
                // The NOT IN subqueries remove parts reached through the active IND_ATC and
                // MEF_ATC views, the BPR and MEF base rows and their documents with the listed
                // codes; these subqueries carry no company condition of their own, and if one of
                // them yields a NULL id, NOT IN is never true.
                commandText += "     WHERE [Pièce].cst_id NOT IN (" + Environment.NewLine;
                commandText += "         SELECT[ATC_CST]" + Environment.NewLine;
                commandText += "             FROM sp.IND_ATC_ATC_Active_View" + Environment.NewLine;
                commandText += "                 INNER JOIN ( SELECT" + Environment.NewLine;
                commandText += "                     * FROM dbo.PM_CST_CST" + Environment.NewLine;
                commandText += "                     WHERE cst_opt != 7 AND CST_NAM <> '') AS [Pièce]" + Environment.NewLine;
                commandText += "                         ON [ATC_CST] = [Pièce].cst_id" + Environment.NewLine;
                commandText += "                             WHERE[ATC_IN] IN" + Environment.NewLine;
                commandText += "                      -- cm_bpr_bpr" + Environment.NewLine;
                commandText += "                     ( SELECT" + Environment.NewLine;
                commandText += "                         BPR_ID FROM dbo.CM_BPR_BPR" + Environment.NewLine;
                commandText += "                             INNER JOIN ( SELECT" + Environment.NewLine;
                commandText += "                     * FROM dbo.PM_CST_CST" + Environment.NewLine;
                commandText += "                     WHERE cst_opt != 7 AND CST_NAM <> '') AS [Pièce]" + Environment.NewLine;
                commandText += "                         ON dbo.CM_BPR_BPR.BPR_CST = [Pièce].cst_id" + Environment.NewLine;
                commandText += "                             WHERE(BPR_DOC IN" + Environment.NewLine;
                commandText += "                                 --cm_doc_doc" + Environment.NewLine;
                commandText += "                             ( SELECT" + Environment.NewLine;
                commandText += "                                      DOC_ID FROM dbo.CM_DOC_DOC" + Environment.NewLine;
                commandText += "                                         INNER JOIN dbo.CM_BPR_BPR" + Environment.NewLine;
                commandText += "                                             ON DOC_ID = BPR_DOC" + Environment.NewLine;
                commandText += "                                             WHERE DOC_CDE IN(-1, -2, 2))" + Environment.NewLine;
                commandText += "                                             AND BPR_TYPBPR = -23 AND BPR_CMPExported in (0, 2, -1) --and BPR_FIC!=900" + Environment.NewLine;
                commandText += "                                                     ) ) AS [Pièce Active]" + Environment.NewLine;
                commandText += "                                             ON[Pièce].cst_id = [Pièce Active].ATC_CST" + Environment.NewLine;
                commandText += "                                                 WHERE[Pièce Active].ATC_CST NOT IN" + Environment.NewLine;
                commandText += "                                                 -- mef_atc_atc" + Environment.NewLine;
                commandText += "                                                 (" + Environment.NewLine;
                commandText += "                                                 SELECT" + Environment.NewLine;
                commandText += "                                                 [ATC_CST]" + Environment.NewLine;
                commandText += "                                                     FROM[sp].[MEF_ATC_ATC_Active_View]" + Environment.NewLine;
                commandText += "                                                         INNER JOIN ( SELECT" + Environment.NewLine;
                commandText += "                                                     * FROM dbo.PM_CST_CST" + Environment.NewLine;
                commandText += "                                                     WHERE cst_opt != 7 AND CST_NAM <> '') AS [Pièce]" + Environment.NewLine;
                commandText += "                                                         ON[ATC_CST] = [Pièce].cst_id" + Environment.NewLine;
                commandText += "                                                             WHERE[ATC_IN] IN" + Environment.NewLine;
                commandText += "                                                              --mef_base" + Environment.NewLine;
                commandText += "                                                     ( SELECT" + Environment.NewLine;
                commandText += "                                                         BAS_ID FROM dbo.MEF_BAS_BASe" + Environment.NewLine;
                commandText += "                                                             INNER JOIN ( SELECT" + Environment.NewLine;
                commandText += "                                                     * FROM dbo.PM_CST_CST" + Environment.NewLine;
                commandText += "                                                     WHERE cst_opt != 7 AND CST_NAM <> '') AS [Pièce]" + Environment.NewLine;
                commandText += "                                                         ON BAS_CST = [Pièce].cst_id" + Environment.NewLine;
                commandText += "                                                             WHERE BAS_DOC IN" + Environment.NewLine;
                commandText += "                                                                 --cm_doc_doc" + Environment.NewLine;
                commandText += "                                                             (" + Environment.NewLine;
                commandText += "                                                                 SELECT" + Environment.NewLine;
                commandText += "                                                                 DOC_ID FROM dbo.CM_DOC_DOC" + Environment.NewLine;
                commandText += "                                                                     INNER JOIN dbo.MEF_BAS_BASe" + Environment.NewLine;
                commandText += "                                                                         ON DOC_ID = BAS_DOC" + Environment.NewLine;
                commandText += "                                                                         WHERE DOC_CDE IN(-1, -2, 2) AND BAS_ACT = 1)" + Environment.NewLine;
                commandText += "                                                                        AND BAS_TYPBPR = -23 AND BAS_CMPExported in (0, 2, -1) and BAS_FIC != 900 " + Environment.NewLine;
                commandText += "                                                                         )) " + Environment.NewLine;
                commandText += "                                                                        AND[Pièce Active].ATC_CST IS NULL" + Environment.NewLine;
                commandText += "                                                                         AND[Pièce Active].cst_sta != '2801'" + Environment.NewLine;
                commandText += "" + Environment.NewLine;
                commandText += "" + Environment.NewLine;
                commandText += "    ) AS [Projet]" + Environment.NewLine;
                commandText += "    GROUP BY [Projet].com_id, [Projet].com_id_int, [Projet].com_nam, [Projet].com_act, [Projet].com_prj, [Projet].com_intitule, [Projet].cst_nam, [Projet].srf, [Projet].cst_sta" + Environment.NewLine;
                // UNION ALL keeps every row of both branches, which matters because the outer
                // GROUP BY adds them up; UNION would merge identical rows before the sums.
                commandText += "UNION ALL" + Environment.NewLine;
                commandText += " --SELECT :s’il y a des plans à l’état Valider et du 'SDFI' on ne renvoi pas de résultats" + Environment.NewLine;
                // Second branch: for the company's option-0 parts not in status 2801, sums CST_QTE
                // of option-7 rows in status 2801 of the same project whose CST_CSC is the part,
                // and reports 0 counts; for example, two such rows of 1 and 2 give [Mise de côté]
                // 3, and a part with none is absent from this branch.
                commandText += "SELECT  [Projet].com_id, [Projet].com_id_int," + Environment.NewLine;
                commandText += "       [Projet].com_nam, [Projet].com_nam as com_nam_code," + Environment.NewLine;
                commandText += "       [Projet].com_act, [Projet].com_prj," + Environment.NewLine;
                commandText += "       [Projet].com_intitule," + Environment.NewLine;
                commandText += "       0 as cst_count," + Environment.NewLine;
                commandText += "       [Projet].cst_nam, [Projet].srf," + Environment.NewLine;
                commandText += "      [Projet].cst_sta," + Environment.NewLine;
                commandText += "       0 AS nominal_nbpieces," + Environment.NewLine;
                commandText += "     SUM(ISNULL([NomCompos].CST_QTE, 0)) AS [Mise de côté]" + Environment.NewLine;
                commandText += "  FROM" + Environment.NewLine;
                commandText += "(SELECT [Pièce].cst_com, [Pièce].cst_id, [Pièce].srf, [Projet].com_id, [Projet].com_id_int," + Environment.NewLine;
                commandText += "  [Projet].com_nam," + Environment.NewLine;
                commandText += "     [Projet].com_act, [Projet].com_prj," + Environment.NewLine;
                commandText += "  [Projet].com_intitule," + Environment.NewLine;
                commandText += "  [Pièce].cst_nam," + Environment.NewLine;
                commandText += "  [Pièce].cst_sta" + Environment.NewLine;
                commandText += "   FROM( SELECT" + Environment.NewLine;
                commandText += "       * FROM dbo.PM_CST_CST" + Environment.NewLine;
                commandText += "       WHERE cst_opt = 0 AND CST_NAM <> '') AS [Pièce]" + Environment.NewLine;
                commandText += "INNER JOIN ( SELECT" + Environment.NewLine;
                commandText += "       * FROM dbo.PM_PRJ_PRJ" + Environment.NewLine;
                commandText += "       WHERE  com_cpy = " + cpyId + "  ) AS [Projet]" + Environment.NewLine;
                commandText += "        ON [Pièce].cst_com = [Projet].com_id" + Environment.NewLine;
                commandText += "     WHERE( ( cst_sta != '2801' OR cst_sta IS NULL )" + Environment.NewLine;
                commandText += "         )) as [Projet]" + Environment.NewLine;
                commandText += "INNER JOIN " + Environment.NewLine;
                commandText += "( SELECT" + Environment.NewLine;
                commandText += " * FROM dbo.PM_CST_CST" + Environment.NewLine;
                commandText += " WHERE cst_opt=7" + Environment.NewLine;
                commandText += " and cst_sta = '2801' AND CST_NAM <> '' ) AS [NomCompos]" + Environment.NewLine;
                commandText += "  ON [Projet].com_id = [NomCompos].cst_com" + Environment.NewLine;
                commandText += "  AND [Projet].cst_id = [NomCompos].CST_CSC" + Environment.NewLine;
                commandText += "  GROUP BY [Projet].com_id, [Projet].com_id_int," + Environment.NewLine;
                commandText += " [Projet].com_nam, [Projet].com_act, [Projet].com_prj," + Environment.NewLine;
                commandText += " [Projet].com_intitule, [Projet].cst_nam, [Projet].srf," + Environment.NewLine;
                commandText += "    [Projet].cst_sta" + Environment.NewLine;

                commandText += "     ) AS CSTSUM" + Environment.NewLine;
                commandText += "    LEFT JOIN dbo.CST_SUM_View" + Environment.NewLine;
                commandText += "    ON CST_SUM_View.cst_opt = 0 and CST_SUM_View.RFV_TAB = 'CST_STA' AND CSTSUM.CST_STA = CST_SUM_View.RFV_COD" + Environment.NewLine;
                // RF_INF_NFO('CST_STA', 'NAMEN') is joined as a table-valued function on NFO_COD;
                // the LEFT JOIN keeps groups whose status has no entry.
                commandText += "  LEFT JOIN dbo.RF_INF_NFO('CST_STA', 'NAMEN') AS sta" + Environment.NewLine;
                commandText += "   ON CSTSUM.CST_STA = sta.NFO_COD" + Environment.NewLine;
                // The outer GROUP BY has to list every non-aggregated column, including the same
                // CST_STA + '-' + NFO_NAMEN expression as the select list, or SQL Server rejects
                // the query.
                commandText += "    GROUP BY CSTSUM.COM_ID," + Environment.NewLine;
                commandText += "CSTSUM.COM_ID_INT," + Environment.NewLine;
                commandText += "CSTSUM.PRJ_NAM," + Environment.NewLine;
                commandText += "CSTSUM.COM_NAM," + Environment.NewLine;
                commandText += "CSTSUM.COM_NAM_CODE," + Environment.NewLine;
                commandText += "CSTSUM.ACT," + Environment.NewLine;
                commandText += "CSTSUM.PRJ," + Environment.NewLine;
                commandText += "CSTSUM.COM_INTITULE," + Environment.NewLine;
                commandText += "CSTSUM.CST_NAM," + Environment.NewLine;
                commandText += "CSTSUM.SRF," + Environment.NewLine;
                commandText += "CSTSUM.CST_STA + '-' + sta.NFO_NAMEN";
                dbCommand = connection.GetCommand(commandText);
                connection.AddIntParameter(dbCommand, "@" + Constant.Company, cpyId);
            }
            if (dbCommand != null)
            {
                // The ref argument receives the filled table, which the returned DataView wraps
                // with no sort or row filter.
                connection.GetSPTableEtDataAdapter(dbCommand, ref dt);
                return new DataView(dt);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the option-0 parts of company cpyId that have a parent (CST_CSC not 0) and a
        /// status in the listed codes, with project columns, CST_COUNT from COM_QTE, a status
        /// label, [Restant à Faire] and [Mise de côté]. The company restriction comes from the
        /// nomenclature view and the bar-work sums, and the connection and cpyId rules are those of
        /// GetCastingCount.
        /// </summary>
        public static DataView GetConsumableCount(Int32 cpyId, ConnectionMsSql connection = null)
        {
            connection = connection ?? ConnexionManager.PlmMain;
            SP_DataTable dt = null;
            DbCommand dbCommand = null;

            if (cpyId > 0)
            {
                String commandText = "";
                commandText += "SELECT CONSUM_COUNT.COM_ID as COM_ID," + Environment.NewLine;
                commandText += "COM_ID_INT," + Environment.NewLine;
                commandText += "PRJ_NAM," + Environment.NewLine;
                commandText += "COM_NAM_CODE," + Environment.NewLine;
                commandText += "CONSUM_COUNT.COM_NAM as COM_NAM," + Environment.NewLine;
                commandText += "ACT," + Environment.NewLine;
                commandText += "PRJ," + Environment.NewLine;
                commandText += "COM_INTITULE," + Environment.NewLine;
                commandText += "COM_QTE AS CST_COUNT ," + Environment.NewLine;
                commandText += "[Pièce].CST_NAM AS CST_NAM," + Environment.NewLine;
                commandText += "srf," + Environment.NewLine;
                commandText += "[Pièce].CST_STA + '-' + sta.NFO_NAMEN AS CST_STA," + Environment.NewLine;
                // [Restant à Faire] is the CST_QTE of the row whose CST_ID equals the part's
                // CST_CSC, minus the summed CST_QTE of such rows in status 2801, or minus 0 when
                // there are none; for example, a parent of quantity 10 not in 2801 gives 10. The
                // first subquery must match at most one row or SQL Server raises an error, and
                // when no row matches the result is NULL.
                commandText += "(SELECT CST_QTE FROM PM_CST_CST WHERE [Pièce].CST_CSC = CST_ID) - ISNULL(( SELECT  SUM(CST_QTE)" + Environment.NewLine;

                commandText += "                            FROM    dbo.PM_CST_CST WHERE cst_sta= '2801' AND [Pièce].CST_CSC = CST_ID  GROUP BY CST_COM ), 0)" + Environment.NewLine;
                commandText += "AS 'Restant à Faire'," + Environment.NewLine;
                // Bar units requested for the part, taken from _BARSSUM, or 0 when the part has
                // none.
                commandText += "ISNULL(_BARSSUM.QDEMANDE, 0)  as 'Mise de côté'" + Environment.NewLine;
                commandText += "FROM PM_CST_CST AS [Pièce]" + Environment.NewLine;
                // Inner join with the company's nomenclature rows on CST_CSC, so a part whose
                // parent has several nomenclature rows appears once per row.
                commandText += "   INNER JOIN ( SELECT * FROM dbo.MEF_NOM_NOMenclature_View" + Environment.NewLine;
                commandText += "WHERE com_cpy = " + cpyId + ") AS NomConsum" + Environment.NewLine;
                commandText += "    ON [Pièce].CST_CSC = NomConsum.CST_CSC" + Environment.NewLine;
                // Inner join: parts whose status has no CST_STA row in CST_SUM_View are dropped.
                commandText += "   INNER JOIN ( SELECT * FROM dbo.CST_SUM_View" + Environment.NewLine;
                commandText += "where CST_SUM_View.RFV_TAB = 'CST_STA') AS CST_STA" + Environment.NewLine;
                commandText += "    ON CST_STA.RFV_COD = [Pièce].CST_STA" + Environment.NewLine;
                // The project derived table reads PM_PRJ_PRJ without a company condition, and its
                // srf column is a scalar subquery that must return at most one row; being a LEFT
                // JOIN, it leaves null project columns for a part with no matching project.
                commandText += "    LEFT JOIN ( SELECT" + Environment.NewLine;
                commandText += "     COM_ID, COM_ID_INT, COM_NAM, " + Environment.NewLine;
                commandText += "     COM_NAM as COM_NAM_CODE," + Environment.NewLine;
                commandText += "     COM_ACT, COM_PRJ," + Environment.NewLine;
                commandText += "     COM_INTITULE,(SELECT srf FROM dbo.CST_SRF_SRF WHERE cst_srf.srf_id = dbo.FN_DCP_DEN('partopt_ind', PAR_ID)  AND COM_CPY = "+cpyId+") as srf" + Environment.NewLine;
                commandText += "  FROM dbo.PM_PRJ_PRJ) AS [Projet]" + Environment.NewLine;
                // The join refers to the derived table by its [Projet] alias.
                commandText += "    ON NomConsum.com_id = [Projet].com_id" + Environment.NewLine;
                // Sums BAR_NBU per AWT_CST over the company's bar-work rows whose BAR_STAPRO is
                // not 3; being grouped per part, it joins at most one row per part, so rows of 4
                // and 6 units for a part give [Mise de côté] 10.
                commandText += "   LEFT JOIN(Select  sum(BAR_NBU) as QDEMANDE, AWT_CST from MEF_BAW_BAW" + Environment.NewLine;
                commandText += "     inner JOIN CM_AWT_AWT ON BAW_AWT = AWT_ID" +Environment.NewLine;
                commandText += "     INNER JOIN PM_CST_CST ON [AWT_CST] = CST_ID" + Environment.NewLine;
                commandText += "     WHERE mef_baw_baw.BAR_STAPRO != 3 AND BAW_CPY = " + cpyId + " group by Awt_cst) as _BARSSUM" + Environment.NewLine;
                commandText += "       ON _BARSSUM.AWT_CST = [Pièce].CST_ID" + Environment.NewLine;
                commandText += "    LEFT JOIN RF_INF_NFO('CST_STA', 'NAMEN') AS sta" + Environment.NewLine;
                commandText += "    ON [Pièce].CST_STA = sta.NFO_COD" + Environment.NewLine;
                commandText += "    WHERE [Pièce].CST_OPT = 0 AND [Pièce].CST_CSC <> 0" + Environment.NewLine;
                commandText += "    And [Pièce].CST_STA IN (2101, 2201, 2201, 2201, 2301, 2401, 2501, 2601, 2901, 6001, 7001, 8001, 2801, 9001, 1101)" + Environment.NewLine;
                // Final filter: the parent's CST_QTE minus the summed quantity of such rows in
                // status 3102 must be above zero; a parent of quantity 4 with none in 3102 passes,
                // a parent of quantity 0 does not, and a missing parent gives NULL, which fails
                // the test.
                commandText += "  AND ( SELECT" + Environment.NewLine;
                commandText += "  CST_QTE - ISNULL(( SELECT SUM(CST_QTE) FROM dbo.PM_CST_CST WHERE CST_STA = '3102'" + Environment.NewLine;
                commandText += "  AND [Pièce].CST_CSC = CST_ID  GROUP BY CST_COM), 0) FROM PM_CST_CST WHERE [Pièce].CST_CSC = CST_ID) > 0" + Environment.NewLine;
                dbCommand = connection.GetCommand(commandText);
                connection.AddIntParameter(dbCommand, "@" + Constant.Company, cpyId);
            }
            if (dbCommand != null)
            {
                connection.GetSPTableEtDataAdapter(dbCommand, ref dt);
                return new DataView(dt);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Totals bar units per project of company cpyId from bar-work rows and from tariff rows of
        /// option-7 parts in status 2801, always on ConnexionManager.PlmMain. Example: a project
        /// with bar-work rows of 5 and 3 units and one tariff row of 2 gives nbu 10, while a
        /// project with no row in either source does not appear, because of the inner join.
        /// </summary>
        public static DataView GetProduction(Int32 cpyId)
        {
            DbCommand dbCommand = null;
            SP_DataTable dt = null;
            // cpyId 0 or less returns null without running a query.
            if (cpyId > 0)
            {
                var commandText = "";
                commandText += "SELECT TOTAL_PROJ.COM_ID as COM_ID, TOTAL_PROJ.COM_ID_INT as COM_ID_INT, TOTAL_PROJ.COM_NAM AS COM_NAM, sum(TOTAL_PROJ.BAR_NBU) AS nbu " + Environment.NewLine;
                commandText += "FROM (" + Environment.NewLine;
                commandText += "SELECT " + Environment.NewLine;
                commandText += "PRJ.COM_ID as COM_ID, COM_ID_INT, COM_NAM, NomConsum.BAR_NBU" + Environment.NewLine;
                commandText += "FROM (SELECT * FROM PM_PRJ_PRJ where COM_CPY = " + cpyId + ") as PRJ" + Environment.NewLine;
                commandText += "INNER JOIN ( " + Environment.NewLine;
                commandText += "SELECT CST_COM, BAR_NBU" + Environment.NewLine;
                commandText += "FROM MEF_BAW_BAW" + Environment.NewLine;
                commandText += "        INNER JOIN dbo.CM_AWT_AWT" + Environment.NewLine;
                commandText += "            ON MEF_BAW_BAW.BAW_AWT = CM_AWT_AWT.AWT_ID" + Environment.NewLine;
                commandText += "        INNER JOIN dbo.PM_CST_CST" + Environment.NewLine;
                commandText += "            ON CM_AWT_AWT.AWT_CST = PM_CST_CST.CST_ID" + Environment.NewLine;
                commandText += "        INNER JOIN dbo.MEF_BAR_BAr" + Environment.NewLine;
                commandText += "            ON MEF_BAW_BAW.bar_BAR = MEF_BAR_BAr.bar_ID" + Environment.NewLine;
                // The company condition sits in the ON clause of an inner join, where it filters
                // just as a WHERE would.
                commandText += "            AND MEF_BAW_BAW.BAW_CPY = " + cpyId + "" + Environment.NewLine;
                // UNION ALL keeps identical (project, units) pairs, so two sources with the same
                // bar count for a project are both counted in the total.
                commandText += "            UNION ALL SELECT CST_COM, dbo.MEF_TAR_TARIF_View.BAR_NBU" + Environment.NewLine;
                commandText += "FROM	MEF_TAR_TARIF_View" + Environment.NewLine;
                commandText += "INNER JOIN"+ Environment.NewLine;
                commandText += "(" + Environment.NewLine;
                commandText += "SELECT * FROM PM_CST_CST" + Environment.NewLine;
                commandText += "WHERE CST_OPT = 7 AND CST_STA = '2801'" + Environment.NewLine;
                // The tariff rows are tied to the company only through CST_COM being one of its
                // projects.
                commandText += "AND CST_COM IN (SELECT COM_ID FROM PM_PRJ_PRJ where COM_CPY = " + cpyId + ")" + Environment.NewLine;
                commandText += ") as NOM_COMPOS"+ Environment.NewLine;
                commandText += "ON	NOM_COMPOS.CST_ID = MEF_TAR_TARIF_View.MAT_CST" + Environment.NewLine;
                commandText += ")" + Environment.NewLine;
                commandText += "AS NomConsum" + Environment.NewLine;
                commandText += "ON PRJ.COM_ID = NomConsum.CST_COM" + Environment.NewLine;
                commandText += ") AS TOTAL_PROJ" + Environment.NewLine;
                // Grouping by id, internal id and name gives one row per project, since all three
                // come from the same PRJ row.
                commandText += "GROUP BY TOTAL_PROJ.COM_ID, TOTAL_PROJ.COM_ID_INT, TOTAL_PROJ.COM_NAM";
                dbCommand = ConnexionManager.PlmMain.GetCommand(commandText);
                ConnexionManager.PlmMain.AddParameter(dbCommand, "@FLD_CPY", System.Data.DbType.Int32, cpyId);
            }
            if (dbCommand != null)
            {
                ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref dt);
                return new DataView(dt);
            }
            else
            {
                return null;
            }
        }

        #endregion Methods
    }
}
