/*
 * Builds SQL text for lists of projects stored in T_DEVIS and linked to companies through
 * JDEV_ASSCOM; no method runs a query, each one only returns a string.
 * sRequeteIdNamProjectForCompany produces a base ID and name list that always ends with an ORDER
 * BY line. Several wrappers pass that text to AddConditionsBeforeOrderBy, which splices extra
 * "And" clauses in front of the ORDER BY. sRequeteGetByCpyIdCntIdComId builds one large select by
 * appending fragments in a fixed order, and Param.DrawingStatus, loadItemQuantity, virtualFilter
 * and the id arguments decide which fragments and which column-name families (NPL_ or PL_) go in.
 * Ids and enum values are written into the text as literals.
 */
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using NormeLin.Base.Nesting;
using System;

namespace NormeLin.Base.Project
{
    using Param = ValvoNia.Base.Param;
    public static partial class Project_Factory
    {

        /// <summary>
        /// Assembles "SELECT distinct [DEV_NAM AS NAM_ID,] DEV_ID FROM T_DEVIS inner join
        /// JDEV_ASSCOM ... ORDER BY DEV_ID" line by line. For example, iIdCompany = 7 with withName
        /// = false gives the lines "SELECT distinct", "DEV_ID", the FROM line, "WHERE
        /// JDEV_ASSCOMID=7 --CPY_ID" and "ORDER BY DEV_ID". A zero or negative id leaves out the
        /// WHERE, so every project with any company link is listed. Because of the distinct, a
        /// project linked to several companies still appears once.
        /// </summary>
        public static string sRequeteIdNamProjectForCompany(int iIdCompany, bool withName = true)
        {
            string com = "" + System.Environment.NewLine
                + "SELECT distinct " + System.Environment.NewLine;

            // With the name column, DEV_NAM is listed first and carries its own trailing comma, so
            // DEV_ID can always be written last without a comma after it.
            if (withName)
            {
                com += "DEV_NAM AS NAM_ID, " + System.Environment.NewLine;
            }
            com += "DEV_ID " + System.Environment.NewLine
                + "FROM T_DEVIS inner join JDEV_ASSCOM on (JDEV_DEVID=DEV_ID)" + System.Environment.NewLine;
                // Only a strictly positive id filters. The "--CPY_ID" text is an SQL line comment
                // that stops at the newline, so the ORDER BY on the following line stays live SQL.
                if(iIdCompany > 0)
                com += "WHERE JDEV_ASSCOMID=" + iIdCompany + " --CPY_ID" + System.Environment.NewLine;

            // This line is always last. AddConditionsBeforeOrderBy searches for it, so moving it
            // or changing its case would stop the wrappers from finding where to insert their
            // conditions.
            com += "ORDER BY DEV_ID" + System.Environment.NewLine;

            return com;
        }

        /// <summary>
        /// Splits the query at the last ordinal, upper-case "ORDER BY", adds the conditions between
        /// the two parts, and returns head + conditions + tail. The query must contain that exact
        /// text: if it is missing, LastIndexOf returns -1 and Substring(0, -1) throws
        /// ArgumentOutOfRangeException. The conditions must begin with "And" or with a comment line
        /// that is followed by "And". The search is not tied to a clause level, so a nested ORDER
        /// BY later in the text would become the split point.
        /// </summary>
        private static string AddConditionsBeforeOrderBy(string query, string conditions)
        {
            int pos = query.LastIndexOf("ORDER BY", StringComparison.Ordinal);
            string head = query.Substring(0, pos);
            // The check is ordinal and needs the upper-case "WHERE " with its trailing space. For
            // company 7 the base query already holds "WHERE JDEV_ASSCOMID=7", so the conditions
            // follow it directly. For company 0 there is no WHERE, and "WHERE 1 = 1" gives the
            // appended "And" clauses a clause to attach to.
            if (head.IndexOf("WHERE ", StringComparison.Ordinal) < 0)
                head += "WHERE 1 = 1" + System.Environment.NewLine;
            // The tail taken from pos keeps "ORDER BY DEV_ID" and its newline, so the spliced
            // conditions end up between the filter and the sort.
            return head + conditions + query.Substring(pos);
        }


        /// <summary>
        /// Returns only an inner join clause with no SELECT, for a caller to place after a FROM
        /// over T_DEVIS, because DEV_ID and DEV_CNT_ID are left unqualified. The company id is
        /// always written, even when it is zero or negative. The contract test is added only for
        /// cntId &gt; 0; for example, cntId 3 and cpyId 7 give "inner join JDEV_ASSCOM on
        /// JDEV_DEVID = DEV_ID and JDEV_ASSCOMID = 7 and DEV_CNT_ID=3".
        /// </summary>
        public static string sRequeteIdNamProjectForContractAndCompany(int cntId, int cpyId)
        {
            string com = $"inner join JDEV_ASSCOM on JDEV_DEVID = DEV_ID and JDEV_ASSCOMID = {cpyId}";
            if(cntId>0)
                com += $" and DEV_CNT_ID={cntId}";
            
            return com;
        }

        

        /// <summary>
        /// Adds a type condition to the company list. The leading "--" text ends at the line
        /// break, so the And clause after it is still live SQL.
        /// </summary>
        public static string sRequeteIdNamProjectWithPhaseForCompany(int iIdCompany)
        {
            // Relies on the default withName = true, so the result keeps the NAM_ID column. For a
            // company id of 0 or less, the splice also inserts "WHERE 1 = 1" before the type
            // condition.
            return AddConditionsBeforeOrderBy(sRequeteIdNamProjectForCompany(iIdCompany), " --DEV_TYPE: Project with Phase 2" + System.Environment.NewLine
                + "And DEV_TYPE = 2 --Standard" + System.Environment.NewLine);
        }

        /// <summary>
        /// Works like the phase variant: the leading " --PRJ_TYPE" comment line ends at its
        /// newline, and only the "And DEV_TYPE in (0, 1)" line filters the base company list.
        /// </summary>
        public static string RequeteIdNamProjectWithoutStdProject(int cpyId)
        {
            return AddConditionsBeforeOrderBy(sRequeteIdNamProjectForCompany(cpyId), " --PRJ_TYPE: Projet" + System.Environment.NewLine
                + "And DEV_TYPE in (0, 1) --Projet, Projet Client Standard" + System.Environment.NewLine);
        }

        /// <summary>
        /// The three status conditions are added only when Param.DrawingStatus is true; otherwise
        /// the plain company list from sRequeteIdNamProjectForCompany is returned unchanged. The
        /// numbers in the SQL come from the int casts of ProjectTypeEnum, DevisPrdStatus and
        /// DevisStatusProduction. The text after each "--" is an SQL comment and does not affect
        /// the result.
        /// </summary>
        public static string RequeteIdNamProjectWithoutStdProjectAndStatutNormal(int cpyId)
        {
            string command = sRequeteIdNamProjectForCompany(cpyId);

            if (Param.DrawingStatus)
                command = AddConditionsBeforeOrderBy(command, "And DEV_TYPE in (" + (int)ProjectTypeEnum.NormalProject + ")" + System.Environment.NewLine
                        + "And DEV_PRDSTATUS in (" + (int)DevisPrdStatus.IN_PROGRESS + ") --= 20" + System.Environment.NewLine
                        + "And DEV_STATUS_Production in (" + (int)DevisStatusProduction.PR_IN_PRODUCTION + ", " + (int)DevisStatusProduction.PR_ARCHIVEES + ") --=50, 60" +
                        System.Environment.NewLine);

            return command;
        }

        /// <summary>
        /// Unlike the previous method, the filter is applied whatever Param.DrawingStatus holds. It
        /// uses "=" with one value each, so projects in the archived production status are left
        /// out; only the in-progress and in-production values match.
        /// </summary>
        public static string RequeteIdNamProjectWithoutStdProjectAndStatusEnProduction(int cpyId)
        {
            string command = sRequeteIdNamProjectForCompany(cpyId);

            command = AddConditionsBeforeOrderBy(command, "And DEV_TYPE in (" + (int)ProjectTypeEnum.NormalProject + ")" + System.Environment.NewLine
                        + "And DEV_PRDSTATUS = " + (int)DevisPrdStatus.IN_PROGRESS + " --= 2 ==> Ne sélectionne que les projets en statuts En cours" + System.Environment.NewLine
                        + "And DEV_STATUS_Production = " + (int)DevisStatusProduction.PR_IN_PRODUCTION + " --= 5 ==> Ne sélectionne que les projets en statuts En Production" + System.Environment.NewLine);

            return command;
        }

        /// <summary>
        /// A standalone query that does not reuse the base company list. All filtering sits in the
        /// ON clauses: the project type on the JDEV_ASSCOM join, and the company, progress status
        /// and production status on the T_PHACHA join. The production status may be in production
        /// or archived. Because phc_id is among the distinct columns, a project with several
        /// matching T_PHACHA rows yields one row per distinct phc_id. The text has no ORDER BY, so
        /// passing it to AddConditionsBeforeOrderBy would throw.
        /// </summary>
        public static string RequeteIdNamProjectWithStdProject(int cpyId)
        {
            // The first line is only the SQL comment "--Standard". The ")" that closes the first
            // join is followed by "inner join" with no newline, which SQL still parses as separate
            // tokens.
            return ""
                        + "--Standard" + System.Environment.NewLine
                        + "select  distinct devis.dev_id as ID, devis.DEV_NAM AS NAM , devis.DEV_REF AS REF, dev_type, dev_PRDSTATUS, DEV_STATUS_Production as prodstatus, DEV_STATUS_Fabrication as fabrstatus" + System.Environment.NewLine
                        + ", phc_id from T_DEVIS as devis inner join JDEV_ASSCOM on(JDEV_DEVID = devis.DEV_ID and DEV_TYPE = " + ((int)ProjectTypeEnum.NormalProject).ToString() + ")"
                        + "inner join T_PHACHA on PHC_DEVID = devis.DEV_ID and PHC_ASSCOMPANYID = " + cpyId.ToString() + System.Environment.NewLine
                        + "and DEV_PRDSTATUS = " + ((int)DevisPrdStatus.IN_PROGRESS).ToString() + " --= 20 ==> Ne sélectionne que les projets en statuts En cours" + System.Environment.NewLine
                        + "and ((DEV_STATUS_Production =" + ((int)DevisStatusProduction.PR_IN_PRODUCTION).ToString() + ") or" + System.Environment.NewLine
                        + "(DEV_STATUS_Production =" + ((int)DevisStatusProduction.PR_ARCHIVEES).ToString() + ")) --= 5, 6 ==> Ne sélectionne que les projets en statuts En Production et archivés" + System.Environment.NewLine;
        }

        /// <summary>
        /// Builds the project list query for a company, optionally narrowed to one contract
        /// (CNT_ID) or customer (COM_ID). With loadItemQuantity it first emits the plan rows (in a
        /// WITH block when a drawing-name filter is given) and later joins per-project plan,
        /// element, part, profile and machining counts; otherwise those columns are absent or zero.
        /// </summary>
        public static string sRequeteGetByCpyIdCntIdComId(int CPY_ID, int CNT_ID, int COM_ID, bool OnlyProjectWithPhase, bool IncludeArchived, bool WithCliNam, string virtualFilter, bool withPceChk = false, bool loadDrawingPriority = false, bool loadItemQuantity = false)
        {
            // A positive customer id clears the filter. Customer queries therefore never emit the
            // "plans" WITH block or any later reference to plans, whatever string the caller
            // passed.
            if (COM_ID > 0)
                virtualFilter = null;

            string com = "";

            // The counts need the per-plan rows collected first, so the WITH block, emitted with a
            // drawing-name filter, comes before the main select, and its closing parenthesis
            // before "select distinct".
            if (loadItemQuantity)
            {
                string virtualStatusFilter = null;

                if (Param.DrawingStatus)
                    virtualStatusFilter = string.Join(",", DrawingStatusHelper.GetProductionStatusInt());

                if (virtualFilter != null && virtualFilter.ToString().Length > 0)
                {
                    // Carriage returns and line feeds in the filter become spaces so the whole
                    // value stays inside this one-line "--" comment. A raw line break would turn
                    // the rest of the value into live SQL. Within this method the filter text
                    // appears only here; it is the presence of a non-empty filter that switches on
                    // the plans block and the later references to it.
                    com += "--Récupère les Projets qui contiennent des plans contenant la chaine de caractère:" + virtualFilter.Replace("\r", " ").Replace("\n", " ") + "" + System.Environment.NewLine;
                    // Opens the common table expression named plans. Its closing parenthesis is
                    // appended near the end of this loadItemQuantity block, under the same
                    // non-empty filter test, so the two must stay paired.
                    com += "With " + System.Environment.NewLine
                        + "plans as" + System.Environment.NewLine
                        + "(" + System.Environment.NewLine;
                }

                // The JDEV_ASSCOM join keeps only links whose company is the project's own
                // DEV_CPYID, and the join text from JoinCondition.GetJoinFabdetNestdet() is
                // appended after it. The NPL_ columns are aliased to PLN_PRDSTATUS,
                // STATUS_Production and STATUS_Fabrication, the same output names the PL_ branch
                // produces, so code reading these rows sees one set of column names.
                if (Param.DrawingStatus)
                {//v920
                    com += "select DEV_ID, dev_type, DEV_CNT_ID, nst.NPL_PRDSTATUS as PLN_PRDSTATUS, nst.NPL_STATUS_Production as STATUS_Production, NPL_STATUS_Fabrication as STATUS_Fabrication" + System.Environment.NewLine
                        + " from T_DEVIS as prj join JDEV_ASSCOM on JDEV_DEVID = prj.DEV_ID and JDEV_ASSCOMID = prj.DEV_CPYID " + System.Environment.NewLine
                        + JoinCondition.GetJoinFabdetNestdet() + System.Environment.NewLine;
                }

                // Under DrawingStatus a contract only adds a WHERE to the select above. Without
                // DrawingStatus the whole select, with its NST_CAD_USED = 1 filter, is emitted
                // here and so appears only when a contract id is given.
                if (CNT_ID > 0)
                {
                    if (Param.DrawingStatus)
                    {
                        // The contract id is written between quotes. The later "and" or "where"
                        // choice depends on this clause having opened a WHERE whenever CNT_ID > 0.
                        com += "where  DEV_CNT_ID = '" + CNT_ID.ToString() + "'" + System.Environment.NewLine;
                    }
                    else
                    {
                        com += "select DEV_ID, dev_type, DEV_CNT_ID, nst.PLN_PRDSTATUS as PLN_PRDSTATUS, nst.PL_STATUS_Production as STATUS_Production, PL_STATUS_Fabrication as STATUS_Fabrication" + System.Environment.NewLine
                       + "from T_DEVIS inner join " + System.Environment.NewLine
                       + JoinCondition.GetJoinFabdetNestdet() + System.Environment.NewLine
                       + "where nst.NST_CAD_USED = 1" + System.Environment.NewLine
                        + "   and DEV_CNT_ID = '" + CNT_ID.ToString() + "'" + System.Environment.NewLine;
                    }
                }


                // Uses "and" when the contract branch has already opened a WHERE, otherwise
                // "where". For example, CNT_ID = 0 and CPY_ID = 7 give "where prj.DEV_CPYID = 7".
                com += (CNT_ID > 0 ? "and" : "where") + " prj.DEV_CPYID = " + CPY_ID.ToString() + System.Environment.NewLine;
                if (CNT_ID > 0)
                {
                    com += "and  prj.DEV_CNT_ID = " + CNT_ID.ToString() + System.Environment.NewLine;
                }

                // The inner derived table ranks rows with Row_Number partitioned by DEV_ID. The
                // plan join yields one row per plan, and keeping only RowNumber = 1 leaves one
                // ProjectID per project. T_DEVIS is then joined to those ids, and the plan join
                // text is appended again.
                if (Param.DrawingStatus)
                {//v920
                    com += "select DEV_ID, dev_type, DEV_CNT_ID, nst.NPL_PRDSTATUS as PLN_PRDSTATUS, nst.NPL_STATUS_Production as STATUS_Production, NPL_STATUS_Fabrication as STATUS_Fabrication " + System.Environment.NewLine
                        + "from T_DEVIS inner join " + System.Environment.NewLine
                        + "	(select DEV_ID as ProjectID from  " + System.Environment.NewLine
                        + "		(" + System.Environment.NewLine
                        + "		select DEV_ID, DEV_ARCHIVED, Row_Number()  Over (Partition by DEV_ID Order by DEV_ID desc) as RowNumber  " + System.Environment.NewLine
                        + "		        from T_DEVIS as prj" + System.Environment.NewLine
                        + "		        join JDEV_ASSCOM on JDEV_DEVID = prj.DEV_ID and JDEV_ASSCOMID = prj.DEV_CPYID" + System.Environment.NewLine
                        + "		        " + JoinCondition.GetJoinFabdetNestdet() + System.Environment.NewLine
                        + "		        WHERE prj.DEV_CPYID = '" + CPY_ID + "'" + System.Environment.NewLine;

                    // Correlates the ranked rows with the plans CTE by project id. This reference
                    // is emitted only under the same non-empty filter test that opened the CTE.
                    if (virtualFilter != null && virtualFilter.ToString().Length > 0)
                    {
                        com += "		and plans.DEV_ID = prj.Dev_id" + System.Environment.NewLine;
                    }
                    if (CNT_ID > 0)
                    {
                        com += "		and  prj.DEV_CNT_ID = " + CNT_ID.ToString() + System.Environment.NewLine;
                    }

                    com += "		) as projectsN " + System.Environment.NewLine;
                    // Keeps rows where DEV_ARCHIVED is not 1 or is NULL. "<> 1" alone would also
                    // drop the NULL rows, because comparing NULL yields unknown.
                    if (!IncludeArchived)
                    {
                        com += "		WHERE ((DEV_ARCHIVED <> 1 " + System.Environment.NewLine
                             + "Or  DEV_ARCHIVED is Null))" + System.Environment.NewLine;
                    }
                    // Chooses "WHERE" when no archive filter opened a WHERE, otherwise "and". For
                    // example, IncludeArchived = true gives "WHERE RowNumber = 1" directly after
                    // "as projectsN".
                    com += (IncludeArchived ? "		WHERE" : "		and") + " RowNumber = 1" + System.Environment.NewLine
                       + "		) as T on DEV_ID = ProjectID " + JoinCondition.GetJoinFabdetNestdet() + System.Environment.NewLine;
                }
                else
                {
                    // Same ranked-subquery pattern as the DrawingStatus branch, but with PL_
                    // column names and an added NST_CAD_USED = 1 test inside the ranked rows.
                    com += "select DEV_ID, dev_type, DEV_CNT_ID, nst.PLN_PRDSTATUS as PLN_PRDSTATUS, nst.PL_STATUS_Production as STATUS_Production, PL_STATUS_Fabrication as STATUS_Fabrication" + System.Environment.NewLine
                        + "from T_DEVIS inner join " + System.Environment.NewLine
                        + "	(select DEV_ID as ProjectID from  " + System.Environment.NewLine
                        + "		(" + System.Environment.NewLine
                        + "		select DEV_ID, DEV_ARCHIVED, Row_Number()  Over (Partition by DEV_ID Order by DEV_ID desc) as RowNumber  " + System.Environment.NewLine
                        + "		        from T_DEVIS as prj" + System.Environment.NewLine
                        + "		        join JDEV_ASSCOM on JDEV_DEVID = prj.DEV_ID and JDEV_ASSCOMID = prj.DEV_CPYID" + System.Environment.NewLine
                        + "		        " + JoinCondition.GetJoinFabdetNestdet() + System.Environment.NewLine
                        + "		        WHERE nst.NST_CAD_USED = 1" + System.Environment.NewLine
                        + "		        AND prj.DEV_CPYID = '" + CPY_ID + "'" + System.Environment.NewLine;

                    if (virtualFilter != null && virtualFilter.ToString().Length > 0)
                    {
                        com += "		and plans.DEV_ID = prj.Dev_id" + System.Environment.NewLine;
                    }
                    if (CNT_ID > 0)
                    {
                        com += "		and  prj.DEV_CNT_ID = " + CNT_ID.ToString() + System.Environment.NewLine;
                    }

                    com += "		) as projectsN " + System.Environment.NewLine;
                    if (!IncludeArchived)
                    {
                        com += "		WHERE ((DEV_ARCHIVED <> 1 " + System.Environment.NewLine
                             + "Or  DEV_ARCHIVED is Null))" + System.Environment.NewLine;
                    }
                    com += (IncludeArchived ? "		WHERE" : "		and") + " RowNumber = 1" + System.Environment.NewLine
                       + "		) as T on DEV_ID = ProjectID" + JoinCondition.GetJoinFabdetNestdet() + System.Environment.NewLine;
                }

                // The NST_CAD_USED = 1 test applies to the rows produced by the last join, after
                // the one-row-per-project ranking.
                com += "		Where nst.NST_CAD_USED = 1" + System.Environment.NewLine;

                // Status filters are skipped when drawing priority is loaded, so every status then
                // passes. Otherwise a row must be in progress and either in production or
                // archived, with the values quoted and taken from the enum casts.
                if (!loadDrawingPriority)
                {
                    if (Param.DrawingStatus)
                    {
                        com += "          AND  nst.NPL_PRDSTATUS = '" + ((int)DevisPrdStatus.IN_PROGRESS).ToString() + "' --100 ==> Ne sélectionne que les projets en statuts En cours" + System.Environment.NewLine
                            + "          AND  ((nst.NPL_STATUS_Production = '" + ((int)DevisStatusProduction.PR_IN_PRODUCTION).ToString() + "') or" + System.Environment.NewLine
                            + "          (nst.NPL_STATUS_Production = '" + ((int)DevisStatusProduction.PR_ARCHIVEES).ToString() + "'))--50 & 60 ==> Ne sélectionne que les projets en statuts En Production et archivés" + System.Environment.NewLine;
                    }
                    else
                    {
                        com += "          AND  nst.PLN_PRDSTATUS = '" + ((int)DevisPrdStatus.IN_PROGRESS).ToString() + "' --100 ==> Ne sélectionne que les projets en statuts En cours" + System.Environment.NewLine
                            + "          AND  (nst.PL_STATUS_Production = '" + ((int)DevisStatusProduction.PR_IN_PRODUCTION).ToString() + "' or nst.PL_STATUS_Production = '" + ((int)DevisStatusProduction.PR_ARCHIVEES).ToString() + "') --50 & 60 ==> Ne sélectionne que les projets en statuts En Production et archivés" + System.Environment.NewLine;
                    }
                }

                // Correlates on PLN_ID and then closes the WITH block, both under the same
                // non-empty filter test as the opening "With plans as (".
                if (virtualFilter != null && virtualFilter.ToString().Length > 0)
                {
                    com += "   and PLN_ID = plans.PLN_ID" + System.Environment.NewLine;
                    com += ")" + System.Environment.NewLine;
                }
            }

            // The CNT_ID column is emitted only when CNT_ID < 1. In both cases the line ends with
            // the comment " --> CNT_ID", which stops at the newline, so the DEV_ID line that
            // follows starts the live column list.
            com += System.Environment.NewLine
              + "select distinct " + (CNT_ID < 1 ? System.Environment.NewLine + "DEV_CNT_ID as CNT_ID," : "") + " --> CNT_ID" + System.Environment.NewLine
              + "DEV_ID as ID, DEV_NAM as NAM, DEV_REF as REF, DEV_LIEN as LIEN, DEV_COMID as COMID, DEV_WEIGHT as QUANTITY" + System.Environment.NewLine
              + ", DEV_NETWEIGHT as NET_QUANTITY " + System.Environment.NewLine
              + ", DEV_DESCRIPTION as DESCRIPTION " + System.Environment.NewLine
              + ", DEV_TYPE as TYPE " + System.Environment.NewLine
              + ", DEV_PRDSTATUS as PRDSTATUS  " + System.Environment.NewLine
              + ", DEV_STATUS_Production as STATUS_Production " + System.Environment.NewLine
              + ", DEV_STATUS_Fabrication as STATUS_Fabrication " + System.Environment.NewLine;

            // Without item quantities the row carries DEV_SCAN. With them, five constant-zero
            // columns named NBR_PLANS to NBR_USINAGES are emitted here, and the counted values
            // from FB are added further down under the same names, wrapped in ISNULL.
            if (!loadItemQuantity)
            {
                com += ", DEV_SCAN as SCAN  ";
            }
            else
            {
                com += System.Environment.NewLine
                + ", 0 As NBR_PLANS" + System.Environment.NewLine
                + ", 0 As NBR_ELEMTS " + System.Environment.NewLine
                + ", 0 As NBR_PARTS " + System.Environment.NewLine
                + ", 0 As NBR_PROFILS" + System.Environment.NewLine
                + ", 0 As NBR_USINAGES " + System.Environment.NewLine;
            }

            // DEV_DATCREAT is aliased SortDate, and the final ORDER BY sorts on that alias.
            // Renaming it here means changing the ORDER BY as well.
            com += ", DEV_RemNum AS REMNUM  " + System.Environment.NewLine
                + ", DEV_REMARQUE AS OFREMARQUE  " + System.Environment.NewLine
                + ", DEV_REMINT AS OFREMINT  " + System.Environment.NewLine

                + ", DEV_DATCREAT as SortDate" + System.Environment.NewLine
                + ", DEV_PRELEVEMENT_CREU as PRELEVEMENT_CREU" + System.Environment.NewLine
                + ", DEV_PRELEVEMENT_CHANFREIN as PRELEVEMENT_CHANFREIN" + System.Environment.NewLine
                + ", DEV_PRELEVEMENT_CHANFIN_INV as PRELEVEMENT_CHANFIN_INV" + System.Environment.NewLine
                + ", DEV_PRELEVEMENT_CHANFREIN_ARTISANALE as PRELEVEMENT_CHANFREIN_ARTISANALE" + System.Environment.NewLine
                + ", DEV_PRELEVEMENT_CHANFIN_INV_ARTISANALE as PRELEVEMENT_CHANFIN_INV_ARTISANALE" + System.Environment.NewLine;

            // NbPartToCheck is a correlated subquery per row of T. It sums ELM_QTE over elements
            // whose parts pass the authorisation, release and material-grade joins and have QTY >
            // 0. Isnull turns the NULL sum of a project with no matching element into 0.
            if (withPceChk)
            {
                com += ",Isnull((SELECT sum(ELM_QTE) " + System.Environment.NewLine
                    + "	                FROM TJ_DEVELM_DEV" + System.Environment.NewLine
                    + "	                INNER JOIN TJ_ELMREF" + System.Environment.NewLine
                    + "		                ON TJ_DEVELM_DEV.ELM_ID = TJ_ELMREF.EJ_ID" + System.Environment.NewLine
                    + "	                inner join TJ_PCEREF on JP_ID = EJ_PCE_ID and PC_SOL = 1" + System.Environment.NewLine
                    + "	                INNER JOIN TJ_PCEAUT" + System.Environment.NewLine
                    + "		                ON TJ_PCEAUT.JP_ID = TJ_PCEREF.JP_ID" + System.Environment.NewLine
                    + "			                AND TJ_PCEAUT.JP_AUT = 1 AND PA_DOTID in (0,1)" + System.Environment.NewLine
                    + "	                INNER JOIN TJ_PCECHK" + System.Environment.NewLine
                    + "		                ON TJ_PCEAUT.JP_ID = TJ_PCECHK.JP_ID" + System.Environment.NewLine
                    + "		                AND TJ_PCEAUT.PA_MS_ID = TJ_PCECHK.PA_MS_ID" + System.Environment.NewLine
                    + "		                and TJ_PCEAUT.PA_RELEASE = TJ_PCECHK.PC_RELEASE" + System.Environment.NewLine
                    + "		            inner join N_MAT" + System.Environment.NewLine
                    + "			            on MAT_GRADE = PC_MAT_GRADE" + System.Environment.NewLine
                    + "	                WHERE QTY > 0" + System.Environment.NewLine;

                // Each excluded category is written as its int value followed by a comma, and the
                // literal -1 ends the list, so the text never ends in a dangling comma. For
                // example, two categories c1 and c2 give "and ELM_CAT not in
                // ((int)c1,(int)c2,-1)". A null or empty array leaves the whole clause out.
                if (Project_Row.ExcludedCategoryForPartChecking != null && Project_Row.ExcludedCategoryForPartChecking.Length > 0)
                {
                    com += "	                		and ELM_CAT not in (";
                    foreach (Profile_Category itm in Project_Row.ExcludedCategoryForPartChecking)
                    {
                        com += (int)itm + ",";
                    }
                    com += "-1" + System.Environment.NewLine
                        + "	                			)" + System.Environment.NewLine;
                }

                // An element counts only if it is not deleted and its EJ_COA is a company linked
                // to the project through JDEV_ASSCOM or is the project's own DEV_COMID; the UNION
                // merges both sources. It must also have been updated since the last check, never
                // checked, or have ELM_QTE different from QTY, and the project's
                // DEV_ERROR_PCETOCHK must be 0.
                com += "	                and ELM_DELETE = 0" + System.Environment.NewLine
                    + "	                and TJ_ELMREF.EJ_COA in (SELECT JDEV_COMID" + System.Environment.NewLine
                    + "			                FROM T_DEVIS" + System.Environment.NewLine
                    + "			                INNER JOIN JDEV_ASSCOM" + System.Environment.NewLine
                    + "				                ON JDEV_DEVID = DEV_ID" + System.Environment.NewLine
                    + "		                WHERE DEV_ID = T.DEV_ID" + System.Environment.NewLine
                    + "	                    UNION" + System.Environment.NewLine
                    + "		                SELECT DEV_COMID" + System.Environment.NewLine
                    + "		                FROM T_DEVIS WHERE T_DEVIS.DEV_ID = T.DEV_ID )" + System.Environment.NewLine

                    + "	                AND (((TJ_PCEAUT.PA_LAST_UPDATE_QTY > PC_LAST_UPDATE_QTY)" + System.Environment.NewLine
                    + "				            OR(PC_LAST_UPDATE_QTY IS null)" + System.Environment.NewLine
                    + "				            OR(ELM_QTE <> QTY)" + System.Environment.NewLine
                    + "			              )" + System.Environment.NewLine
                    + "		              )" + System.Environment.NewLine

                    + "	                AND DEV_ERROR_PCETOCHK = 0),0) as NbPartToCheck" + System.Environment.NewLine;
            }

            // DEV_ARCHIVED is read through a top 1 subquery restricted to links for CPY_ID, so a
            // project linked several times still gives one value. DEV_CODE is looked up from
            // T_DEVISCODE by the row's DEV_CODE_ID, and the raw id is also returned as
            // SP_DEV_CODE.
            com += ", (select top 1 DEV_ARCHIVED  from T_DEVIS as b inner join JDEV_ASSCOM on JDEV_DEVID = b.dev_id where  JDEV_ASSCOMID = " + CPY_ID.ToString() + " and b.DEV_ID = T.DEV_ID) as DEV_ARCHIVED " + System.Environment.NewLine
            + ", (select DEV_CODE From T_DEVISCODE where DEV_CODE_ID = T.DEV_CODE_ID) as DEV_CODE" + System.Environment.NewLine
            + ",dev_code_id as SP_DEV_CODE";

            // DEV_PRIORITY is added only when both conditions hold: the caller asked for drawing
            // priority, and Param.ProdPriorityMode is yodirect.
            if (loadDrawingPriority && Param.ProdPriorityMode == ProdPriorityMode.yodirect)
            {
                com += ", DEV_PRIORITY" + System.Environment.NewLine;
            }

            // Customer columns come from the JDEV_ASSCOM link with JDEV_ASSCOMN_TYPE = 1. Top 1
            // picks a single row when a project has several such links, and both values are NULL
            // when it has none.
            if (WithCliNam)
            {
                com += ", (select top 1 a.jdev_comid from JDEV_ASSCOM as a where a.JDEV_DEVID = T.DEV_ID and a.JDEV_ASSCOMN_TYPE = 1) as CUST_COMID" + System.Environment.NewLine
                  + ", (select top 1 b.CPY_NAM from T_COMPANY as b inner join JDEV_ASSCOM on (b.CPY_ID = JDEV_COMID) where JDEV_DEVID = T.DEV_ID and JDEV_ASSCOMN_TYPE = 1) as CUST_NAM" + System.Environment.NewLine;
            }

            //Ajouté le 27/04/2015 Je rajoute le flag DEV_TDPOL
            com += ", DEV_TDPOL as TDPOL" + System.Environment.NewLine;

            //Ajouté le 30/07/2015 Je rajoute le flag DEV_LAST_OPEN_DT
            com += ", DEV_LAST_OPEN_DT as LAST_OPEN_DT" + System.Environment.NewLine;

            //Ajouté le 30/07/2015 Je rajoute le flag NST_FDETZIP
            com += ", NST_FDETZIP as FDETZIP" + System.Environment.NewLine;



            // With item quantities, VIRT_EXISTS comes from the FB counts. A project with no FB row
            // has NULL for NBR_PLANS, and "NULL > 0" is not true, so it gets 0; ISNULL also
            // reports its counts as 0. Without item quantities, VIRT_EXISTS is taken from
            // TJ_NSTELM.PL_ID.
            if (loadItemQuantity)
            {
                com += ", case when NBR_PLANS > 0 then 1 else 0 end as VIRT_EXISTS, ISNULL(NBR_PLANS, 0) NBR_PLANS, ISNULL(NBR_ELEMTS, 0) NBR_ELEMTS, ISNULL(NBR_PARTS, 0) NBR_PARTS" + System.Environment.NewLine
                        + ", ISNULL(NBR_PROFILS, 0) NBR_PROFILS, ISNULL(NBR_USINAGES, 0) NBR_USINAGES" + System.Environment.NewLine;
            }
            else
            {
                com += ", case when TJ_NSTELM.PL_ID > 0 then 1 else 0 end as VIRT_EXISTS" + System.Environment.NewLine;
            }


            //Ajouté le 23/10/2020 Je rajoute le flag DevisInProgress
            com += ", DevisInProgress" + System.Environment.NewLine;


            //Ajouté le 28/10/2020
            com += ", (SELECT SP_DEVIS.[DEV_FABRICATION] from SP_DEVIS where T.[DEV_CODE_ID] = SP_DEVIS.[DEV_CODE_ID]) as DEV_FABRICATION" + System.Environment.NewLine;

            //Ajouté le 28/10/2020
            com += ", (SELECT SP_DEVIS.[DEV_NAME_PASSWORD] from SP_DEVIS where T.[DEV_CODE_ID] = SP_DEVIS.[DEV_CODE_ID]) as DEV_NAME_PASSWORD" + System.Environment.NewLine;

            //Ajouté le 28/10/2020
            com += ", (SELECT SP_DEVIS.[DEV_IDENTIFIANT_PASSWORD] from SP_DEVIS where T.[DEV_CODE_ID] = SP_DEVIS.[DEV_CODE_ID]) as DEV_IDENTIFIANT_PASSWORD" + System.Environment.NewLine;

            //Ajouté le 29/11/2011 récupération de la vue propose en revison
            com += ", DEV_PROPOSE_A_REVISION as PROPOSE_A_REVISION" + System.Environment.NewLine;

            //Ajouté le 29/11/2012 récupération de la vue devis accepté
            com += ", DEV_ACCEPTE as ACCEPTE" + System.Environment.NewLine;



            //Ajouté le 20/02/2021 Je rajoute NAM_EPDRESERVE
            com += ", NAM_EPDRESERVE" + System.Environment.NewLine;

            //Ajouté le 20/02/2020 Je rajoute technical_params
            com += ", technical_params" + System.Environment.NewLine;

            //Ajouté le 21/04/2021 Je rajoute DEV_LOCK_MODIFICATION
            com += ", DEV_LOCK_MODIFICATION" + System.Environment.NewLine;

            //Ajouté le 26/01/2022 Je rajoute DEV_CREATED_BY_PERSON, DEV_CREATED_BY_CAD
            com += ", DEV_CREATED_BY_PERSON" + System.Environment.NewLine;
            com += ", DEV_CREATED_BY_CAD" + System.Environment.NewLine;

            //Ajouté le 23/03/2022 Je rajoute DEV_UPDATED_BY_PERSONAL_ID, DEV_UPDATED_BY_PERSON_NAME, DEV_UPDATED_BY_CAD
            com += ", DEV_UPDATED_BY_PERSONAL_ID" + System.Environment.NewLine;
            com += ", DEV_UPDATED_BY_PERSON_NAME" + System.Environment.NewLine;
            com += ", DEV_UPDATED_BY_CAD" + System.Environment.NewLine;

            //Ajouté le 27/03/2022 Je rajoute DEV_CERTIFICAT_MATIERE
            com += ", DEV_CERTIFICAT_MATIERE " + System.Environment.NewLine;

            // Opens the derived table T. Every column read through T in the select list above, and
            // the FB join below, depends on the rows defined from here up to ") as T".
            com += "From (" + System.Environment.NewLine;

            // Repeats the row source of the WITH block, with the same NPL_ and PL_ branches,
            // "and"/"where" choice and contract clauses. The only differences are that the plans
            // CTE is referenced through "DEV_ID in (select DEV_ID from plans)" and that the phase
            // restriction can be added.
            if (Param.DrawingStatus)
            {//v920
                com += "select DEV_ID, dev_type, DEV_CNT_ID, nst.NPL_PRDSTATUS as PLN_PRDSTATUS, nst.NPL_STATUS_Production as STATUS_Production, NPL_STATUS_Fabrication as STATUS_Fabrication" + System.Environment.NewLine
                    + " from T_DEVIS as prj join JDEV_ASSCOM on JDEV_DEVID = prj.DEV_ID and JDEV_ASSCOMID = prj.DEV_CPYID " + System.Environment.NewLine
                    + JoinCondition.GetJoinFabdetNestdet() + System.Environment.NewLine;
            }

            if (CNT_ID > 0)
            {
                if (Param.DrawingStatus)
                {
                    com += "where  DEV_CNT_ID = '" + CNT_ID.ToString() + "'" + System.Environment.NewLine;
                }
                else
                {
                    com += "select DEV_ID, dev_type, DEV_CNT_ID, nst.PLN_PRDSTATUS as PLN_PRDSTATUS, nst.PL_STATUS_Production as STATUS_Production, PL_STATUS_Fabrication as STATUS_Fabrication" + System.Environment.NewLine
                   + "from T_DEVIS inner join " + System.Environment.NewLine
                   + JoinCondition.GetJoinFabdetNestdet() + System.Environment.NewLine
                   + "where nst.NST_CAD_USED = 1" + System.Environment.NewLine
                   + "   and DEV_CNT_ID = '" + CNT_ID.ToString() + "'" + System.Environment.NewLine;
                }

            }

            // Unlike the WITH block, DEV_CPYID is written without the prj alias here. The
            // "and"/"where" choice follows the same CNT_ID > 0 rule.
            com += (CNT_ID > 0 ? "and" : "where") + "  DEV_CPYID = " + CPY_ID.ToString() + System.Environment.NewLine;
            if (CNT_ID > 0)
            {
                com += "and  prj.DEV_CNT_ID = " + CNT_ID.ToString() + System.Environment.NewLine;
            }

            // Keeps only projects that have at least one T_PHACHA row and a JDEV_ASSCOM link to
            // CPY_ID. The "--" text on the first line is only a comment.
            if (OnlyProjectWithPhase)
            {
                com += " --Récupère les projets qui contiennent des phases et des plans" + System.Environment.NewLine
                + "and prj.DEV_ID in (" + System.Environment.NewLine
                + "select distinct PHC_DEVID " + System.Environment.NewLine

                + "	from [T_PHACHA] " + System.Environment.NewLine

                + "	inner join [JDEV_ASSCOM] " + System.Environment.NewLine
                + "	on PHC_DEVID = JDEV_DEVID" + System.Environment.NewLine
                + "	where JDEV_ASSCOMID = " + CPY_ID.ToString() + System.Environment.NewLine
                + ")" + System.Environment.NewLine;
            }

            // Same one-row-per-project ranking as in the WITH block: Row_Number over DEV_ID and
            // RowNumber = 1, followed by a join back to T_DEVIS and to the plan join text.
            if (Param.DrawingStatus)
            {//v920
                com += "select DEV_ID, dev_type, DEV_CNT_ID, nst.NPL_PRDSTATUS as PLN_PRDSTATUS, nst.NPL_STATUS_Production as STATUS_Production, NPL_STATUS_Fabrication as STATUS_Fabrication" + System.Environment.NewLine
                    + "from T_DEVIS inner join " + System.Environment.NewLine
                    + "	(select DEV_ID as ProjectID from  " + System.Environment.NewLine
                    + "		(" + System.Environment.NewLine
                    + "		select DEV_ID, DEV_ARCHIVED, Row_Number()  Over (Partition by DEV_ID Order by DEV_ID desc) as RowNumber  " + System.Environment.NewLine
                    + "		        from T_DEVIS as prj" + System.Environment.NewLine
                    + "		        join JDEV_ASSCOM on JDEV_DEVID = prj.DEV_ID and JDEV_ASSCOMID = prj.DEV_CPYID" + System.Environment.NewLine
                    + "		        " + JoinCondition.GetJoinFabdetNestdet() + System.Environment.NewLine
                    + "		        WHERE prj.DEV_CPYID = '" + CPY_ID + "'" + System.Environment.NewLine;

                // Restricts the ranked projects to those present in the plans CTE that is opened
                // at the top of the statement.
                if (virtualFilter != null && virtualFilter.ToString().Length > 0)
                {
                    com += "		and DEV_ID in (select DEV_ID from plans)" + System.Environment.NewLine;
                }
                if (CNT_ID > 0)
                {
                    com += "		and  prj.DEV_CNT_ID = " + CNT_ID.ToString() + System.Environment.NewLine;
                }

                com += "		) as projectsN " + System.Environment.NewLine;
                // Same NULL-tolerant archive rule as above: DEV_ARCHIVED must be anything other
                // than 1, or NULL.
                if (!IncludeArchived)
                {
                    com += "		WHERE ((DEV_ARCHIVED <> 1 " + System.Environment.NewLine
                         + "Or  DEV_ARCHIVED is Null))" + System.Environment.NewLine;
                }
                com += (IncludeArchived ? "		WHERE" : "		and") + " RowNumber = 1" + System.Environment.NewLine
                   + "		) as T on DEV_ID = ProjectID" + JoinCondition.GetJoinFabdetNestdet() + System.Environment.NewLine;

            }
            else
            {
                com += "select DEV_ID, dev_type, DEV_CNT_ID, nst.PLN_PRDSTATUS as PLN_PRDSTATUS, nst.PL_STATUS_Production as STATUS_Production, PL_STATUS_Fabrication as STATUS_Fabrication" + System.Environment.NewLine
                    + "from T_DEVIS inner join " + System.Environment.NewLine
                    + "	(select DEV_ID as ProjectID from  " + System.Environment.NewLine
                    + "		(" + System.Environment.NewLine
                    + "		select DEV_ID, DEV_ARCHIVED, Row_Number()  Over (Partition by DEV_ID Order by DEV_ID desc) as RowNumber  " + System.Environment.NewLine
                    + "		        from T_DEVIS as prj" + System.Environment.NewLine
                    + "		        join JDEV_ASSCOM on JDEV_DEVID = prj.DEV_ID and JDEV_ASSCOMID = prj.DEV_CPYID" + System.Environment.NewLine
                    + "		        " + JoinCondition.GetJoinFabdetNestdet() + System.Environment.NewLine
                    + "		        WHERE nst.NST_CAD_USED = 1" + System.Environment.NewLine
                    + "		        AND prj.DEV_CPYID = '" + CPY_ID + "'" + System.Environment.NewLine;

                // Same plans restriction as in the DrawingStatus branch; it is applied before
                // ranking, so only projects listed in plans get a row number.
                if (virtualFilter != null && virtualFilter.ToString().Length > 0)
                {
                    com += "		and DEV_ID in (select DEV_ID from plans)" + System.Environment.NewLine;
                }
                if (CNT_ID > 0)
                {
                    com += "		and  prj.DEV_CNT_ID = " + CNT_ID.ToString() + System.Environment.NewLine;
                }

                com += "		) as projectsN " + System.Environment.NewLine;
                if (!IncludeArchived)
                {
                    com += "		WHERE ((DEV_ARCHIVED <> 1 " + System.Environment.NewLine
                         + "Or  DEV_ARCHIVED is Null))" + System.Environment.NewLine;
                }
                com += (IncludeArchived ? "		WHERE" : "		and") + " RowNumber = 1" + System.Environment.NewLine
                   + "		) as T on DEV_ID = ProjectID" + JoinCondition.GetJoinFabdetNestdet() + System.Environment.NewLine;


            }

            // As in the WITH block, NST_CAD_USED = 1 is applied to the final joined rows of T.
            com += "		Where nst.NST_CAD_USED = 1" + System.Environment.NewLine;

            // With loadDrawingPriority the status filter is left out here too, so T keeps plans in
            // any status. The FB counts below still filter on status.
            if (!loadDrawingPriority)
            {
                if (Param.DrawingStatus)
                {
                    com += "          AND  nst.NPL_PRDSTATUS = '" + ((int)DevisPrdStatus.IN_PROGRESS).ToString() + "' --100 ==> Ne sélectionne que les projets en statuts En cours" + System.Environment.NewLine
                       + "          AND  ((nst.NPL_STATUS_Production = '" + ((int)DevisStatusProduction.PR_IN_PRODUCTION).ToString() + "') or" + System.Environment.NewLine
                       + "          (nst.NPL_STATUS_Production = '" + ((int)DevisStatusProduction.PR_ARCHIVEES).ToString() + "'))--50 & 60 ==> Ne sélectionne que les projets en statuts En Production et archivés" + System.Environment.NewLine;
                }
                else
                {
                    com += "          AND  nst.PLN_PRDSTATUS = '" + ((int)DevisPrdStatus.IN_PROGRESS).ToString() + "' --100 ==> Ne sélectionne que les projets en statuts En cours" + System.Environment.NewLine
                       + "          AND  (nst.PL_STATUS_Production = '" + ((int)DevisStatusProduction.PR_IN_PRODUCTION).ToString() + "' or nst.PL_STATUS_Production = '" + ((int)DevisStatusProduction.PR_ARCHIVEES).ToString() + "') --50 & 60 ==> Ne sélectionne que les projets en statuts En Production et archivés" + System.Environment.NewLine;
                }

            }

            // The outer rows of T are again restricted to projects present in the plans CTE, in
            // addition to the restriction inside the ranking.
            if (virtualFilter != null && virtualFilter.ToString().Length > 0)
            {
                com += "   and DEV_ID  in (select DEV_ID from plans)" + System.Environment.NewLine;
            }

            if (loadItemQuantity)
                com += ") as TJ_NSTELM " + System.Environment.NewLine;

            // Closes T. From here on, T.DEV_ID and T.DEV_CODE_ID are what the subqueries in the
            // select list correlate on.
            com += ") as T" + System.Environment.NewLine;

            // FB counts elements per project and is left-joined, so projects without elements are
            // kept. For example, take three element rows with ELM_USI_LENGTH 0, 0, 5,
            // ELM_IS_USINAGE 1, 0, 1 and ELM_QTY 2, 4, 1. They give NBR_PLANS 3, because COUNT
            // counts rows with a non-null PL_ID rather than distinct plans. They also give
            // NBR_ELEMTS 3, NBR_PROFILS 1, NBR_USINAGES 1 and NBR_PARTS 7.
            if (loadItemQuantity)
            {
                com += "left join " + System.Environment.NewLine;
                com += "(" + System.Environment.NewLine;
                com += "SELECT DISTINCT TJ_NSTELM.DEV_ID" + System.Environment.NewLine;
                com += ",COUNT(TJ_NSTELM.PL_ID) AS NBR_PLANS," + System.Environment.NewLine;
                com += "COUNT(ELM_ID) AS NBR_ELEMTS," + System.Environment.NewLine;
                com += "SUM(ELM_IS_USINAGE) AS NBR_PROFILS," + System.Environment.NewLine;
                com += "SUM(CheckUsiNbr) AS NBR_USINAGES," + System.Environment.NewLine;
                com += "SUM(ELM_QTY) AS NBR_PARTS" + System.Environment.NewLine;
                com += "FROM" + System.Environment.NewLine;
                com += "(" + System.Environment.NewLine;
                com += "SELECT T_DEVIS.[DEV_ID]" + System.Environment.NewLine;
                com += ",ELM_ID" + System.Environment.NewLine;
                com += ",dev_type" + System.Environment.NewLine;
                com += ",nst.NPL_ID AS PL_ID" + System.Environment.NewLine;
                com += ",ELM_QTY AS ELM_QTY" + System.Environment.NewLine;
                // ELM_IS_USINAGE is kept only when ELM_USI_LENGTH is 0 and forced to 0 otherwise,
                // while CheckUsiNbr is 1 exactly when the length is non-zero. An element therefore
                // adds to NBR_PROFILS or to NBR_USINAGES, never to both.
                com += ",CASE ELM_USI_LENGTH WHEN 0 Then" + System.Environment.NewLine;
                com += "ELM_IS_USINAGE" + System.Environment.NewLine;
                com += "ELSE" + System.Environment.NewLine;
                com += "0 End AS ELM_IS_USINAGE" + System.Environment.NewLine;
                com += ",CASE ELM_USI_LENGTH when 0 then 0" + System.Environment.NewLine;
                com += "ELSE 1 End AS CheckUsiNbr" + System.Environment.NewLine;
                com += "FROM  [T_DEVIS]" + System.Environment.NewLine;
                com += "INNER JOIN JDEV_ASSCOM ON DEV_ID = JDEV_DEVID" + System.Environment.NewLine;
                com += JoinCondition.GetJoinFabdetNestdet();
                com += "INNER JOIN N_TUBELM ON N_TUBELM.NID = nst.NPL_ID" + System.Environment.NewLine;
                // FB counts elements over every project linked to CPY_ID; the join on FB.DEV_ID
                // then keeps only the projects present in T.
                com += "WHERE JDEV_ASSCOMID = " + CPY_ID.ToString() + System.Environment.NewLine;

                // Leaves out elements in category 22 and in the PctManu and PourSuppr categories,
                // deleted elements, elements with ELM_IS_DEV_MEMBER set, and plans with NPL_TYPE
                // 1.
                com += "AND ELM_CAT <> 22" + System.Environment.NewLine;
                com += "AND NPL_TYPE <> 1" + System.Environment.NewLine;
                com += "AND ELM_DELETE = 0" + System.Environment.NewLine;
                com += "AND ELM_IS_DEV_MEMBER = 0" + System.Environment.NewLine;

                com += "AND ELM_CAT not in (" + ((int)Profile_Category.PctManu).ToString() + "," + ((int)Profile_Category.PourSuppr).ToString() + ")" + System.Environment.NewLine;

                // This status filter is always applied to the counted rows, even when
                // loadDrawingPriority removed the status filter from T. A project can then be
                // listed with counts that cover only its in-progress plans that are in production
                // or archived.
                if (Param.DrawingStatus)
                {
                    com += "AND TJ_NSTELM.NPL_PRDSTATUS = '" + ((int)DevisPrdStatus.IN_PROGRESS).ToString() + "' --100" + System.Environment.NewLine
                        + "AND  ((TJ_NSTELM.NPL_STATUS_Production = '" + ((int)DevisStatusProduction.PR_IN_PRODUCTION).ToString() + "') or" + System.Environment.NewLine
                        + "(TJ_NSTELM.NPL_STATUS_Production = '" + ((int)DevisStatusProduction.PR_ARCHIVEES).ToString() + "')) --50 & 60" + System.Environment.NewLine;
                }
                else
                {
                    com += "AND TJ_NSTELM.PLN_PRDSTATUS = '" + ((int)DevisPrdStatus.IN_PROGRESS).ToString() + "' --100" + System.Environment.NewLine
                        + "AND  (TJ_NSTELM.PL_STATUS_Production = '" + ((int)DevisStatusProduction.PR_IN_PRODUCTION).ToString() + "' or TJ_NSTELM.PL_STATUS_Production = '" + ((int)DevisStatusProduction.PR_ARCHIVEES).ToString() + "') --50 & 60" + System.Environment.NewLine;
                }

                // The element rows are named TJ_NSTELM and then grouped by DEV_ID, so FB holds one
                // row per project.
                com += ") AS TJ_NSTELM" + System.Environment.NewLine;
                com += "GROUP BY DEV_ID" + System.Environment.NewLine;
                com += ") as FB on FB.DEV_ID = T.DEV_ID" + System.Environment.NewLine;
            }

            // A left outer join, so projects with no matching T_DEVISCODE row are still listed.
            com += "Left Outer join T_DEVISCODE as sp on sp.DEV_CODE_ID = T.DEV_CODE_ID" + System.Environment.NewLine;

            // Picks the outer WHERE from -1 sentinels rather than the "> 0" tests used above.
            // COM_ID wins whenever it is not -1, including 0. Otherwise, for example, CPY_ID = 7
            // and CNT_ID = -1 give " WHERE DEV_CPYID = 7", while CNT_ID = 0 is written as a real
            // "DEV_CNT_ID = 0" condition. When all three are -1, no WHERE is added.
            if (COM_ID != -1)
            {
                com += "	WHERE DEV_COMID = " + COM_ID.ToString() + System.Environment.NewLine;
            }
            else if (CPY_ID != -1 && CNT_ID != -1)
            {
                com += " WHERE DEV_CPYID = " + CPY_ID.ToString() + System.Environment.NewLine;
                com += "and DEV_CNT_ID = " + CNT_ID.ToString() + System.Environment.NewLine;
            }
            else if (CPY_ID == -1 && CNT_ID != -1)
            {
                com += "WHERE DEV_CNT_ID = " + CNT_ID.ToString() + System.Environment.NewLine;
            }
            else if (CPY_ID != -1 && CNT_ID == -1)
            {
                com += " WHERE DEV_CPYID = " + CPY_ID.ToString() + System.Environment.NewLine;
            }

            // Sorts newest first on the SortDate alias of DEV_DATCREAT. Unlike the base list, this
            // ORDER BY is not meant for AddConditionsBeforeOrderBy, whose search for the
            // upper-case "ORDER BY" would not find this "Order by".
            com += "Order by sortdate desc --PRO_DATCREAT inverse" + System.Environment.NewLine;
            return com;
        }

    }
}
