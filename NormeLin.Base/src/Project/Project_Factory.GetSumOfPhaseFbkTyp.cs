/*
 * Builds SQL queries over project, phase, job and drawing tables and runs them through
 * ConnexionManager.PlmMain, returning a filled table, a boolean, or commands that are not executed
 * here. Most methods assemble the SQL text, add named integer parameters, then call
 * GetSPTableEtDataAdapter, which fills the table passed by ref and returns an adapter that is kept
 * in the shared static _myDataAdapter. Param.bPhase and Param.DrawingStatus choose which filters
 * are appended. BradavanCommandUpdateDrawingAssemblyProjectBarre and GetCommandForOperation only
 * build commands, and the two update commands depend on running in list order.
 */
using ValvoNia.Base;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Resource;
using ZalneBex.Enums;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace NormeLin.Base.Project
{
    using Param = ValvoNia.Base.Param;
    public static partial class Project_Factory
    {
        /// <summary>
        /// Shared by every method of the class that fills a table; each such call overwrites it, so
        /// it holds only the adapter from the most recent query.
        /// </summary>
        private static DbDataAdapter _myDataAdapter;

        /// <summary>
        /// Retourne la liste des affaires avec le cumul du taux de phases par chargé d'affaire
        /// </summary>
        /// <param name="comId"></param>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        public static DataTable GetSumOfPhaseFbkTyp(int comId, int cpyId)
        {
            // Starts as null and is filled through the ref argument of GetSPTableEtDataAdapter.
            SP_DataTable projectTab = null;
            DbCommand myCmd = default(DbCommand);
            var strBuilder = new StringBuilder();

            // First branch of the UNION ALL: it counts a project's phases whose flag is 1 and tags
            // the row with coefficient 0 and flag 0. The second branch counts phases whose flag is
            // 0 and tags them 100 and 1. For example, a project with 3 flagged and 2 unflagged
            // phases gives two rows, (0, 0, 3) and (100, 1, 2). Projects with no phases, or
            // without a matching resource, drop out because of the inner joins.
            strBuilder.AppendLine($"SELECT prj.{Db.C_PRJ__RES_ID}, 0 {Db.C_XPHA_USE_FBK_TYP_FCT_COEFF}, 0 {Db.CS_XPHA_USE_FBK_TYP},");
            strBuilder.AppendLine($"res.{Db.C_RES_LSTNAME},res.{Db.C_RES_FSTNAME},prj.{Db.C_PRJ_NUMBER}, count(*) as {Db.C_NUMBER_PHA} ");
            strBuilder.AppendLine($"FROM {Db.T_PROJECT} prj INNER JOIN {Db.T_PHASE} pha on prj.{Db.C_PRJ_ID} = pha.{Db.C_PRJ_ID} INNER JOIN {Db.T_RESOURCE} res on prj.{Db.C_PRJ__RES_ID} = res.{Db.C_RES_ID}");
            // comId is compared with the project's resource column, and cpyId with its company
            // column. Both placeholders also appear in the second branch, but each parameter is
            // added only once.
            strBuilder.AppendLine($"WHERE prj.{Db.C_CPY_ID} = @{Db.P_CPY_ID} AND prj.{Db.C_PRJ__RES_ID}= @{Db.P_COM_ID} AND pha.{Db.C_XPHA_USE_FBK_TYP} = 1");
            strBuilder.AppendLine($"group by prj.{Db.C_PRJ__RES_ID}, prj.{Db.C_XPRJ_PC_AV_MT_LV_ID}, res.{Db.C_RES_LSTNAME},res.{Db.C_RES_FSTNAME},prj.{Db.C_PRJ_NUMBER} ");
            strBuilder.AppendLine($"UNION ALL ");
            strBuilder.AppendLine($"SELECT prj.{Db.C_PRJ__RES_ID}, 100 {Db.C_XPHA_USE_FBK_TYP_FCT_COEFF}, 1 {Db.C_BOOL_VALUE},");
            strBuilder.AppendLine($"res.{Db.C_RES_LSTNAME},res.{Db.C_RES_FSTNAME},prj.{Db.C_PRJ_NUMBER}, count(*) as {Db.C_NUMBER_PHA} ");
            strBuilder.AppendLine($"FROM {Db.T_PROJECT} prj INNER JOIN {Db.T_PHASE} pha on prj.{Db.C_PRJ_ID} = pha.{Db.C_PRJ_ID} INNER JOIN {Db.T_RESOURCE} res on prj.{Db.C_PRJ__RES_ID} = res.{Db.C_RES_ID}");
            strBuilder.AppendLine($"WHERE prj.{Db.C_CPY_ID} = @{Db.P_CPY_ID} AND prj.{Db.C_PRJ__RES_ID}= @{Db.P_COM_ID} AND pha.{Db.C_XPHA_USE_FBK_TYP} = 0");
            strBuilder.AppendLine($"group by prj.{Db.C_PRJ__RES_ID}, prj.{Db.C_XPRJ_PC_AV_MT_LV_ID}, res.{Db.C_RES_LSTNAME},res.{Db.C_RES_FSTNAME},prj.{Db.C_PRJ_NUMBER} ");
            // The result columns take their names from the first SELECT, so this alias refers to
            // the third column. Within a project, the flag-0 row sorts before the flag-100 row.
            strBuilder.AppendLine($"order by prj.{Db.C_PRJ_NUMBER}, {Db.CS_XPHA_USE_FBK_TYP}");
            myCmd = ConnexionManager.PlmMain.GetCommand(strBuilder.ToString());
            ConnexionManager.PlmMain.AddIntParameter(myCmd, Db.P_CPY_ID, cpyId);
            ConnexionManager.PlmMain.AddIntParameter(myCmd, Db.P_COM_ID, comId);
            _myDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(myCmd, ref projectTab, false);
            return projectTab;
        }

        /// <summary>
        /// Retourne la liste des affaires avec le cumul du taux de tâches par chargé d'affaire
        /// </summary>
        /// <param name="comId"></param>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        public static DataTable GetSumOfJobFbkTyp(int comId, int cpyId)
        {
            SP_DataTable projectTab = null;
            DbCommand myCmd = default(DbCommand);
            var strBuilder = new StringBuilder();

            // Mirrors the phase query on the job table. Each project yields up to two rows, one
            // counting jobs whose flag is 1 (coefficient 0) and one counting jobs whose flag is 0
            // (coefficient 100), ordered by project number.
            strBuilder.AppendLine($"SELECT prj.{Db.C_PRJ__RES_ID}, 0 {Db.C_XPRJ_PC_AV_MT_USE_FBK_TYP_FCT_COEFF}, 0 as {Db.C_BOOL_VALUE}, res.{Db.C_RES_LSTNAME}, res.{Db.C_RES_FSTNAME}, prj.{Db.C_PRJ_NUMBER}, count(*) as {Db.C_NUMBER_JOB} ");
            strBuilder.AppendLine($"FROM {Db.T_PROJECT} prj INNER JOIN {Db.T_JOB} job on prj.{Db.C_PRJ_ID} = job.{Db.C_PRJ_ID} INNER JOIN {Db.T_RESOURCE} res on prj.{Db.C_PRJ__RES_ID} = res.{Db.C_RES_ID}");
            strBuilder.AppendLine($"WHERE prj.{Db.C_CPY_ID} = @{Db.P_CPY_ID} AND prj.{Db.C_PRJ__RES_ID}= @{Db.P_COM_ID} AND job.{Db.C_XJOB_USE_FBK_TYP} = 1");
            strBuilder.AppendLine($"group by prj.{Db.C_PRJ__RES_ID}, prj.{Db.C_XPRJ_PC_AV_MT_LV_ID}, res.{Db.C_RES_LSTNAME}, res.{Db.C_RES_FSTNAME}, prj.{Db.C_PRJ_NUMBER} ");
            strBuilder.AppendLine($"UNION ALL ");
            strBuilder.AppendLine($"SELECT prj.{Db.C_PRJ__RES_ID}, 100 {Db.C_XPRJ_PC_AV_MT_USE_FBK_TYP_FCT_COEFF}, 1 as {Db.C_BOOL_VALUE}, res.{Db.C_RES_LSTNAME}, res.{Db.C_RES_FSTNAME}, prj.{Db.C_PRJ_NUMBER}, count(*) as {Db.C_NUMBER_JOB} ");
            strBuilder.AppendLine($"FROM {Db.T_PROJECT} prj INNER JOIN {Db.T_JOB} job on prj.{Db.C_PRJ_ID} = job.{Db.C_PRJ_ID} INNER JOIN {Db.T_RESOURCE} res on prj.{Db.C_PRJ__RES_ID} = res.{Db.C_RES_ID}");
            strBuilder.AppendLine($"WHERE prj.{Db.C_CPY_ID} = @{Db.P_CPY_ID} AND prj.{Db.C_PRJ__RES_ID}= @{Db.P_COM_ID} AND job.{Db.C_XJOB_USE_FBK_TYP} = 0");
            strBuilder.AppendLine($"group by prj.{Db.C_PRJ__RES_ID}, prj.{Db.C_XPRJ_PC_AV_MT_LV_ID}, res.{Db.C_RES_LSTNAME}, res.{Db.C_RES_FSTNAME}, prj.{Db.C_PRJ_NUMBER} ");
            strBuilder.AppendLine($"order by prj.{Db.C_PRJ_NUMBER}, {Db.CS_BOOL_VALUE}");
            myCmd = ConnexionManager.PlmMain.GetCommand(strBuilder.ToString());
            ConnexionManager.PlmMain.AddIntParameter(myCmd, Db.P_CPY_ID, cpyId);
            ConnexionManager.PlmMain.AddIntParameter(myCmd, Db.P_COM_ID, comId);
            _myDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(myCmd, ref projectTab, false);
            return projectTab;
        }

        /// <summary>
        /// Retourne s'il existe des affaires contenant des retour d'avancement différents de 0%/100%
        /// <see cref="Db.C_PRJ_USE_FBK_TYP"/>
        /// </summary>
        /// <param name="comId"></param>
        /// <returns></returns>
        public static bool HasProjectWithFeedbackTypData(int comId)
        {
            DbCommand myCmd = null;

            // Counts every project of the resource with no company filter, so the result covers
            // all companies.
            string strSQL = $"SELECT count(*) FROM {Db.T_PROJECT} prj WHERE prj.{Db.C_PRJ__RES_ID} = @{Db.P_COM_ID}";

            // The feedback-flag condition is added only in phase mode. In any other mode, any
            // project of that resource makes the method return true.
            if (Param.bPhase == true)
            {
                strSQL += $" AND prj.{Db.C_XPRJ_USE_FBK_TYP} = 1 ";
            }

            bool hasProject = false;

            myCmd = ConnexionManager.PlmMain.GetCommand(strSQL);
            ConnexionManager.PlmMain.AddIntParameter(myCmd, Db.P_COM_ID, comId);
            // The using block disposes the reader before the result is returned.
            using (var myReader = ConnexionManager.PlmMain.GetReader(myCmd))
            {
                // If Read returns false, the result is false. Convert.ToInt32 accepts whatever
                // numeric type the provider returns for count(*).
                hasProject = myReader.Read() && Convert.ToInt32(myReader[0]) > 0;
            }

            return hasProject;
        }

        /// <summary>
        /// With any comId of zero or below, including the default of -1, the resource filter and
        /// its parameter are both left out, so projects of all resources in the company are
        /// returned.
        /// </summary>
        public static SP_DataTable GetProjectsWithProductionSchedulingLevel(int cpyId, int comId = -1)
        {
            SP_DataTable projectTab = null;
            DbCommand myCmd = default(DbCommand);

            StringBuilder strBuilder = new StringBuilder();

            // The id and number come from the project, the other columns are placeholders; each
            // matching project yields one row.
            strBuilder.AppendLine($"SELECT 0 Col, prj.{Db.C_PRJ_ID}, prj.{Db.C_PRJ_NUMBER} {Db.CS_PRJ_NUMBER}, '' {Db.CS_XPRJ_PC_AV_MT_LV},'' {Db.CS_PRJ_NAME}, '' {Db.CS_DATE_SITUATION}");
            strBuilder.AppendLine($"FROM {Db.T_PROJECT} prj");
            // This always-true condition lets every later condition begin with AND, whether or not
            // the optional resource line is added.
            strBuilder.AppendLine("WHERE 1 = 1");

            // Restreindre aux affaires sur lesquelles la personne est chargée d'affaire
            if (comId > 0)
            {
                strBuilder.AppendLine($"AND prj.{Db.C_PRJ__RES_ID} = @{Db.P_COM_ID}");
            }

            // The two level values are written into the SQL as literals, not as parameters.
            strBuilder.AppendLine($"AND (prj.{Db.C_XPRJ_PC_AV_MT_LV_ID} = {60 /*Production en cours*/} OR prj.{Db.C_XPRJ_PC_AV_MT_LV_ID} = {70 /*Production Terminé*/})");
            strBuilder.AppendLine($"AND prj.{Db.C_CPY_ID} = @{Db.P_CPY_ID}");

            myCmd = ConnexionManager.PlmMain.GetCommand(strBuilder.ToString());
            ConnexionManager.PlmMain.AddIntParameter(myCmd, Db.P_CPY_ID, cpyId);
            // This test must match the one that adds the placeholder. Otherwise the SQL would
            // either reference a parameter that was never added or carry one it does not use.
            if (comId > 0) { ConnexionManager.PlmMain.AddIntParameter(myCmd, Db.P_COM_ID, comId); }

            // Setting PrimaryKey afterwards allows lookups by project id through the table's key.
            // DataTable rejects the key if the id column holds duplicates.
            _myDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(myCmd, ref projectTab, false);
            // The key uses Db.C_PRJ_ID, the project id column selected by the query.
            projectTab.PrimaryKey = new DataColumn[] { projectTab.Columns[Db.C_PRJ_ID] };

            return projectTab;
        }

        /// <summary>
        /// Gets the filtered projects with production scheduling level.
        /// </summary>
        /// <param name="cpyId">The company identifier.</param>
        /// <returns></returns>
        public static SP_DataTable GetFilteredProjectsWithProductionSchedulingLevel(int cpyId)
        {
            SP_DataTable projectTab = null;
            DbCommand myCmd = default(DbCommand);

            // The $ string resolves the column constant first, and the doubled braces become {0}
            // and {1}, which string.Format fills. The result has the form "(column = 60 OR column
            // = 70)".
            string strFilter = string.Format($"({Db.P_CST_PROJECT_PC_TO_UPDATE} = {{0}} OR {Db.P_CST_PROJECT_PC_TO_UPDATE} = {{1}})", 60, 70);
            // In drawing-status mode the filter is replaced entirely by one on another column,
            // with values 40 and 50.
            if (Param.DrawingStatus == true)
            {
                strFilter = string.Format($"({Db.P_CST_PROJECT_LV_TO_UPDATE} = {{0}} OR {Db.P_CST_PROJECT_LV_TO_UPDATE} = {{1}})", 40, 50);
            }
            strFilter += " ";

            string strSQL = $"SELECT * FROM {Db.T_PROJECT} prj";
            // The level filter is used here, before strFilter is reassigned on the next line.
            // Moving that reassignment above this line would change the WHERE clause.
            strSQL += $" WHERE prj.{Db.C_CPY_ID} = @{Db.P_CPY_ID} AND {strFilter}";
            // The generation-mode enum is cast to int and quoted as a string literal. A project
            // qualifies if it is in PHY_CHAIN mode, or if it is in STD mode with at least one
            // positive count.
            strFilter = $"(BARRE_OR_LANCEMAT = '{(int)PRJ_GEN_MODE_ENUM.PHY_CHAIN}' OR (BARRE_OR_LANCEMAT = '{(int)PRJ_GEN_MODE_ENUM.STD}' AND (NBARRES > 0 OR NBARRES_SS_ASM > 0)))";
            // Both subqueries are appended one after the other with AND, so a project must satisfy
            // the condition in both views.
            string sqlMatch = $"AND prj.{Db.C_PRJ_ID} IN (SELECT {Db.C_PRJ_ID} FROM {Db.T_XV_NBARRES_BY_PRJ} WHERE {strFilter})";
            string sqlScmatch = $"AND prj.{Db.C_PRJ_ID} IN (SELECT {Db.C_PRJ_ID} FROM {Db.T_XV_NBARRES_SS_ASM_BY_PRJ} WHERE {strFilter})";

            // The mode chooses the phase view or the job view. A project passes when its start
            // count equals its all-start count and its end count is below its all-end count,
            // combined with both match conditions.
            if (Param.bPhase == true)
            {
                strSQL += $" AND prj.{Db.C_PRJ_ID} IN (SELECT {Db.C_PRJ_ID} FROM {Db.T_XV_PHAPRJPC} WHERE ({Db.NB_PHA_CNCR_PRJ_START} = {Db.NB_PHA_CNCR_PRJ_ALLSTART} AND {Db.NB_PHA_CNCR_PRJ_END} < {Db.NB_PHA_CNCR_PRJ_ALLEND}))"
                        + sqlMatch + sqlScmatch;
            }
            else
            {
                strSQL += $" AND prj.{Db.C_PRJ_ID} IN (SELECT {Db.C_PRJ_ID} FROM {Db.T_XK_JOBPRJPC} WHERE ({Db.NB_JOB_CNCR_PRJ_START} = {Db.NB_JOB_CNCR_PRJ_ALLSTART} AND {Db.NB_JOB_CNCR_PRJ_END} < {Db.NB_JOB_CNCR_PRJ_ALLEND}))"
                        + sqlMatch + sqlScmatch;
            }

            myCmd = ConnexionManager.PlmMain.GetCommand(strSQL);
            ConnexionManager.PlmMain.AddIntParameter(myCmd, Db.P_CPY_ID, cpyId);
            _myDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(myCmd, ref projectTab, false);
            return projectTab;
        }

        /// <summary>
        /// Permet de constituer la liste des requêtes pour deux procédures stockées
        /// </summary>
        /// <returns></returns>
        public static List<DbCommand> BradavanCommandUpdateDrawingAssemblyProjectBarre()
        {
            // The two commands must run in list order. The first sets nbassembly and the second
            // adds to it, so running the second alone or twice would inflate the value.
            var cmds = new List<DbCommand>();
            // For each cached drawing assembly reached through XV_NDRAWING_BY_PRJ, sets nbassembly
            // to the number of active rows for its end assembly. The HAVING clause skips
            // assemblies with none, so their current value is left unchanged.
            string sql = "update xdrawing_assembly\r\n"
                + "set nbassembly= m1.nbassembly\r\n"
                + "from  (select alllisx.CACHE_NDRAW_ASSEMBLY_ID,alllisx.assemblyid,statup.nbassembly" + Environment.NewLine;
            sql += "from  CACHE_NDRAW_ASSEMBLY alllisx " + Environment.NewLine;
            sql += "INNER JOIN XV_NDRAWING_BY_PRJ allprj_lv60_70 ON allprj_lv60_70.CACHE_NDRAW_ASSEMBLY_ID = alllisx.CACHE_NDRAW_ASSEMBLY_ID\r\n"
                + "INNER JOIN (	SELECT assembly.assemblyid,\r\n"
                + "COUNT(asmbarre.assemblyid) nbassembly\r\n"
                + "from assembly\r\n"
                + "inner join XV_ART_ASSEMBLYS_ACTIVES asmbarre on asmbarre.assemblyid=assembly.assemblyid\r\n"
                + "where assembly.ART_ISASSEMBLYEND=1\r\n"
                + "GROUP BY assembly.assemblyid\r\n"
                + "having count(asmbarre.assemblyid)>0) statup ON statup.assemblyid = alllisx.assemblyid"
                + ") m1\r\n"
                + "where m1.CACHE_NDRAW_ASSEMBLY_ID= xdrawing_assembly.CACHE_NDRAW_ASSEMBLY_ID";
            cmds.Add(ConnexionManager.PlmMain.GetCommand(sql));

            // Adds a perimeter-style amount from the article's stock properties. When ARTICLEPROF
            // is 1, the amount is 2*max(LAR-HAU,0)/COEF + 2*(LAR+HAU)/COEF; otherwise it is
            // 2*(LAR+HAU)/COEF. It is 0 whenever LAR+HAU is not positive. For example, with LAR 5,
            // HAU 3 and COEF 2, the amount is 2*1+2*4=10 for a profile and 16/2=8 otherwise. The
            // WHERE conditions on storeunit and pointart drop rows that the outer joins left
            // unmatched.
            sql = "update xdrawing_assembly\r\n"
                + "set nbassembly = nbassembly + m1.nbassembly\r\n"
                + "from ( select alllisx.CACHE_NDRAW_ASSEMBLY_ID,alllisx.assemblyid,statup.nbassembly" + Environment.NewLine;
            sql += "from  CACHE_NDRAW_ASSEMBLY alllisx " + Environment.NewLine;
            sql += "INNER JOIN XV_NDRAWING_BY_PRJ allprj_lv60_70 ON allprj_lv60_70.CACHE_NDRAW_ASSEMBLY_ID = alllisx.CACHE_NDRAW_ASSEMBLY_ID\r\n"
                + "INNER JOIN (	SELECT assembly.assemblyid,\r\n"
                + "case when ISNULL(pointart.ARTICLEPROF,0) =1 then  CASE WHEN ((pointart.POINARTLAR + pointart.POINARTHAU)>0)  THEN \r\n"
                + "2 * CASE WHEN ((pointart.POINARTLAR - pointart.POINARTHAU)>0) THEN((pointart.POINARTLAR - pointart.POINARTHAU) / pointart.POINARTCOEF)\r\n"
                + "     ELSE 0\r\n"
                + "END + 2 * CASE WHEN ((pointart.POINARTLAR + pointart.POINARTHAU)>0) THEN ((pointart.POINARTLAR + pointart.POINARTHAU) / pointart.POINARTCOEF)\r\n"
                + "     ELSE 0\r\n"
                + "END END ELSE CASE WHEN ((pointart.POINARTLAR + pointart.POINARTHAU)>0) THEN (2 * (pointart.POINARTLAR + pointart.POINARTHAU) / pointart.POINARTCOEF)\r\n"
                + "     ELSE 0 END END nbassembly\r\n"
                + "from  assembly\r\n"
                + "inner join XV_ART_ASSEMBLYS_ACTIVES asmbarre on asmbarre.assemblyid=assembly.assemblyid\r\n"
                + "inner join article on article.articleid=assembly.articleid\r\n"
                + "left outer join storeunit on  storeunit.ARTSTORECONVFACTOR = article.articleid\r\n"
                + "left outer join yarticlepropconfstock pointart on pointart.articleid = storeunit.ARTSTOREUNITID\r\n"
                + "where assembly.ART_ISASSEMBLYEND=1 and storeunit.ARTSTORECONVUNIT=3 and pointart.POINARTLAR is not null and pointart.POINARTHAU is not null\r\n"
                + ") statup ON statup.assemblyid = alllisx.assemblyid) m1 \r\n"
                + "where m1.CACHE_NDRAW_ASSEMBLY_ID= xdrawing_assembly.CACHE_NDRAW_ASSEMBLY_ID";
            cmds.Add(ConnexionManager.PlmMain.GetCommand(sql));

            return cmds;
        }

        /// <summary>
        /// Gets the command for operation.
        /// </summary>
        /// <param name="empId">The employee identifier.</param>
        /// <param name="cpyId">The company identifier.</param>
        /// <param name="addCpyId">if set to <c>true</c> [add company identifier].</param>
        /// <param name="addCpyName">if set to <c>true</c> [add company name].</param>
        /// <param name="cnxObject">The CNX object.</param>
        /// <returns></returns>
        public static DbCommand GetCommandForOperation(int empId, int cpyId = -1, bool addCpyId = false, bool addCpyName = false, ConnectionFlavorBase cnxObject = null)
        {
            DbCommand myCmd = null;

            // A missing connection falls back to the main connection, which is then used to build
            // the command.
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            // Starts as null. In C#, += on a null string yields just the appended text, and
            // interpolating null adds nothing, so with neither flag set the SELECT list is
            // unchanged.
            string addtionalFields = null;
            if (addCpyId == true)
            {
                // Each added field starts with a comma because it is inserted directly after
                // OPJID.
                addtionalFields += $",{Db.C_CPY_ID}";
            }

            if (addCpyName == true)
            {
                addtionalFields += $",CPYNAME";
            }

            string sql = $"SELECT PRJECTO_FBK.OPJID{addtionalFields}, PRJECTO_FBK.OPJLSTMODIFDATE, PRJECTO_FBK.OPJISOPEN";
            sql += $" , 0 {Db.CS_YOPI_NB_TO_ADD}, PRJECTO_FBK.{Db.CS_OPJNBOPE_TRT} FROM XEN_PRJECTO_FBK PRJECTO_FBK";
            sql += $" INNER JOIN {Db.T_COMPANY} cpy ON PRJECTO_FBK.{Db.C_CPY_ID} = cpy.CPYID WHERE PRJECTO_FBK.{Db.C_PRS_ID} = @{Db.P_PRS_ID}";
            // The accepted level ids are interpolated as literals in the order 0, 60, 20, 70.
            sql += $" AND PRJECTO_FBK.{Db.C_XPRJ_PC_AV_MT_LV_ID} IN ({0}, {60}, {20}, {70})";

            myCmd = cnxObject.GetCommand(sql);
            ConnexionManager.PlmMain.AddIntParameter(myCmd, Db.P_PRS_ID, empId);
            ConnexionManager.PlmMain.AddIntParameter(myCmd, Db.P_CPY_ID, cpyId);

            // The command is returned without being executed, and the caller owns it.
            return myCmd;
        }
    }
}
