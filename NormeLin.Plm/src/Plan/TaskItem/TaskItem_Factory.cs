/*
 * Builds SQL text for task items, tasks and resources, runs it through ConnexionManager.PlmMain,
 * and wraps the resulting SP_DataTable in a TaskItem_Table or returns it as a plain DataTable.
 * Most loaders store the data adapter from their query in the static da field. Save writes a table
 * back through whatever adapter is held there, so a table should be saved after its own load and
 * before any other loader runs. GetProgressState and GetAvailabledResourceForTask leave da
 * untouched. Some loaders bind values as command parameters, while others write integer arguments
 * directly into the text; the planning-project and company loaders also union in fixed parent-task
 * rows chosen by a mode argument.
 */
using System;
using System.Data;
using System.Data.Common;
using ValvoNia;
using ValvoNia.Cn;
using NormeLin;
using NormeLin.Plm;

namespace NormeLin.Plm.Plan.TaskItem
{
    public static class TaskItem_Factory
    {
        /// <summary>
        /// Adapter from the most recent loader that assigned it, shared by every caller of this
        /// static class and the only adapter Save uses; each GetAll, GetById, GetEmpty, GetByTskId,
        /// GetByPlpId, GetByPlpIdWithOther, GetByCpyId and GetByRscId call overwrites it.
        /// </summary>
        static DbDataAdapter da;
        #region QueryGetAvailabledResourceForTask(int tskId)

        /// <summary>
        /// Text-only overload for a single task: it passes -1 as plpId so the task-id branch of the
        /// two-argument overload is taken, e.g. tskId 42 gives a WHERE clause of task.TskId = 42
        /// alone.
        /// </summary>
        public static string QueryGetAvailabledResourceForTask(int tskId)
        {
            return QueryGetAvailabledResourceForTask(-1, tskId);
        }

        /// <summary>
        /// Returns SQL text without running it: every resource paired with every task through a
        /// CROSS JOIN, narrowed by whichever id is positive. plpId takes precedence, so when both
        /// are positive tskId is ignored; when neither is positive no WHERE is written and the full
        /// cross product is selected. The ids are written into the text as decimal digits, not
        /// bound as parameters.
        /// </summary>
        public static string QueryGetAvailabledResourceForTask(int plpId, int tskId)
        {
            string query = string.Empty;

            query += "SELECT DISTINCT * " + Environment.NewLine;
            query += "FROM   plm.Resource AS resource " + Environment.NewLine;
            query += "       CROSS JOIN plm.Task AS task " + Environment.NewLine;

            // The WHERE keyword is written only when a condition follows, so a call with both ids
            // at zero or below still yields valid text without a dangling WHERE.
            if (plpId > 0 || tskId > 0)
            {
                query += "WHERE " + Environment.NewLine;

                if (plpId > 0)
                {
                    // Planning-project branch, e.g. plpId 5: keeps tasks of project 5 paired with
                    // activated resources of the same company whose PrjId differs from the task's
                    // PrjId.
                    query += "    task.PlpId = " + plpId.ToString() + Environment.NewLine;

                    query += "    AND task.CpyId = resource.CpyId" + Environment.NewLine;
                    query += "    AND task.PrjId <> resource.PrjId" + Environment.NewLine;
                    query += "    AND resource.RscActivated = 1" + Environment.NewLine;
                }
                else
                {
                    query += "    task.TskId = " + tskId.ToString() + Environment.NewLine;
                }
            }

            return query;
        }

        #endregion

        #region SelectAll()
        /// <summary>
        /// Select
        /// 
        /// <para/> TABLE : plm.TaskItem, plm.TaskView
        /// </summary>
        public static TaskItem_Table GetAll()
        {
            // Loads every row of the object named by TaskItem_Enum.View and keeps its adapter in
            // da for a later Save.
            return new TaskItem_Table(ConnexionManager.PlmMain.GetSPAll(TaskItem_Enum.View.ToString(), out da));
        }
        #endregion

        #region Select(int iIdTaskItem)
        /// <summary>
        /// Select
        /// 
        /// <para/> TABLE : plm.TaskItem, plm.TaskView
        /// </summary>
        /// <param name="iIdTaskItem"></param>
        /// <returns></returns>
        public static TaskItem_Table GetById(int iIdTaskItem)
        {
            // Loads the rows whose TIT_ID column equals iIdTaskItem; the adapter goes to da, as in
            // GetAll.
            return new TaskItem_Table(ConnexionManager.PlmMain.GetSPById(TaskItem_Enum.View.ToString(), TaskItem_Enum.TIT_ID.ToString(), iIdTaskItem, out da, ""));
        }
        #endregion

        #region SelectTypeActionAll()
        /// <summary>
        /// Returns a table with the view's columns and no rows, since TOP 0 reads only the schema;
        /// its adapter replaces da, so a later Save passes that adapter to SaveTable with this
        /// table.
        /// </summary>
        public static TaskItem_Table GetEmpty()
        {

            string line = string.Empty;

            line += "SELECT TOP 0 * " + Environment.NewLine;
            line += "FROM " + TaskItem_Enum.View.ToString() + Environment.NewLine;

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(line);
            SP_DataTable dt = null;

            da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt);
            return new TaskItem_Table(dt);
        }
        #endregion

        #region SelectAll()
        /// <summary>
        /// Select
        /// 
        /// <para/> TABLE : plm.TaskItem, plm.TaskView
        /// </summary>
        /// <param name="TskId"></param>
        public static TaskItem_Table GetByTskId(int TskId)
        {
            // Loads the items of one task, with TskId bound as the @TskId Int32 parameter rather
            // than written into the text.
            string line = string.Empty;

            line += "SELECT *" + Environment.NewLine;
            line += "FROM " + TaskItem_Enum.View.ToString() + Environment.NewLine;
            line += "WHERE TskId = @TskId" + Environment.NewLine;

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(line);
            SP_DataTable dt = null;

            ConnexionManager.PlmMain.AddParameter(cmd, "@TskId", DbType.Int32, TskId);
            da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt);
            // Relaxes the null rule on the TIT_CopyId column of the loaded table, so rows with no
            // copy id can be held and edited in memory without ADO.NET rejecting the null.
            dt.Columns[TaskItem_Enum.TIT_CopyId.ToString()].AllowDBNull = true;

            return new TaskItem_Table(dt);
        }
        #endregion

        #region SelectByPlanningProjectIdWithOtherProjects(int plpId, bool production)
        /// <summary>
        /// <para/> TABLE : plm.TaskItem, plm.TaskView
        /// </summary>
        /// <param name="plpId"></param>
        public static TaskItem_Table GetByPlpIdWithOther(int plpId,
            Plan.PlanningProject.PlanningProjectMode projectMode)
        {
            // Loads the leaf tasks of a planning project plus a fixed set of child rows chosen by
            // projectMode; any mode other than Model or Production throws
            // InvalidOperationException before a command is built.
            string query = string.Empty;

            // standardQuery adds three columns to each view row: SamePrj is 1 when the project
            // task's PrjId equals the view row's PrjId, IsSubTask compares with zero the count of
            // child tasks that are non-provisional or meet one of the listed project or task id
            // exceptions, and TskRank comes from plm.Task.
            query = "WITH standardQuery AS (" + Environment.NewLine
                + " SELECT taskView.*" + Environment.NewLine
                + ", (CASE WHEN (prjTask.PrjId = taskView.PrjId) THEN 1" + Environment.NewLine
                + "        ELSE 0" + Environment.NewLine
                + "   END) AS SamePrj" + Environment.NewLine
                + ", ((SELECT COUNT(*) FROM plm.Task AS task WHERE task.TskParentTaskId = taskView.TskId" + Environment.NewLine
                + "         AND (task.TskProvisional = 0 OR prjTask.PrjId = task.PrjId OR prjTask.PrjId = 4 OR task.TskId = 122 OR task.TskId = 129)) = 0) AS IsSubTask " + Environment.NewLine
                + ", task.TskRank " + Environment.NewLine

                + "FROM plm.Task AS task" + Environment.NewLine
                + "INNER JOIN plm.TaskView AS taskView ON taskView.TskId = task.TskId" + Environment.NewLine
                + "INNER JOIN plm.Task AS prjTask ON prjTask.TskId = taskView.PrjId  " + Environment.NewLine // projetTask
                + "WHERE task.PlpId = @planningProjectId " + Environment.NewLine;

            // Only rows whose IsSubTask flag is 1, meaning no qualifying child task was counted,
            // pass into the final result.
            query += ") ,query AS ( SELECT * FROM standardQuery  WHERE IsSubTask = 1 ) " + Environment.NewLine;
            query += "SELECT *" + Environment.NewLine
                + "FROM query" + Environment.NewLine;

            // The appended UNION rows take every view column plus three literals so their column
            // count matches the three extra CTE columns. Column names in a UNION come from the
            // first SELECT, so the repeated Samepr aliases do not rename the result columns. UNION
            // without ALL also drops duplicates between the two parts.
            if (projectMode == NormeLin.Plm.Plan.PlanningProject.PlanningProjectMode.Model)
            {
                // Model mode adds the view rows under parent task 122 with SamePrj 0 and the next
                // two columns set to 1.
                query += "UNION " + Environment.NewLine
                + "SELECT *" + Environment.NewLine
                + ", 0 AS Samepr" + Environment.NewLine
                + ", 1 AS Samepr" + Environment.NewLine
                + ", 1 AS Samepr" + Environment.NewLine
                + "FROM plm.TaskView AS taskView" + Environment.NewLine
                + "WHERE TskParentTaskId = 122" + Environment.NewLine; // parent de tache = contrôle qualité

            }
            else if (projectMode == NormeLin.Plm.Plan.PlanningProject.PlanningProjectMode.Production)
            {
                // Production mode differs from Model only in the parent task id, 129.
                query += "UNION " + Environment.NewLine
                + "SELECT *" + Environment.NewLine
                + ", 0 AS Samepr" + Environment.NewLine
                + ", 1 AS Samepr" + Environment.NewLine
                + ", 1 AS Samepr" + Environment.NewLine
                + "FROM plm.TaskView AS taskView" + Environment.NewLine
                + "WHERE TskParentTaskId = 129" + Environment.NewLine; // parent de tache = contrôle de production

            }
            else
                throw new InvalidOperationException();

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(query);
            SP_DataTable dt = null;

            // @planningProjectId is bound once and is referenced only inside standardQuery.
            ConnexionManager.PlmMain.AddParameter(cmd, "@planningProjectId", DbType.Int32, plpId);
            da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt);
            // Both TIT_CopyId and IsProvisional are made nullable in the loaded table.
            // IsProvisional is looked up by a literal name, so if no column has that name the
            // indexer returns null and this line throws.
            dt.Columns[TaskItem_Enum.TIT_CopyId.ToString()].AllowDBNull = true;
            dt.Columns["IsProvisional"].AllowDBNull = true;

            return new TaskItem_Table(dt);
        }
        #endregion

        #region SelectByPlanningProjectId(int plpId)
        /// <summary>
        /// <para/> TABLE : plm.TaskItem, plm.TaskView
        /// </summary>
        /// <param name="plpId"></param>
        public static TaskItem_Table GetByPlpId(int plpId)
        {
            // Loads the view rows of all tasks in one planning project, with no leaf filter, no
            // union and no nullable changes, and keeps the adapter in da.
            string query = string.Empty;

            query += "SELECT taskView.*" + Environment.NewLine;
            query += "FROM plm.Task AS task" + Environment.NewLine;
            query += "INNER JOIN plm.TaskView AS taskView ON taskView.TskId = task.TskId" + Environment.NewLine;
            query += "WHERE task.PlpId = @planningProjectId" + Environment.NewLine;


            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(query);
            SP_DataTable dt = null;

            ConnexionManager.PlmMain.AddParameter(cmd, "@planningProjectId", DbType.Int32, plpId);
            da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt);

            return new TaskItem_Table(dt);
        }
        #endregion

        #region SelectByCompanyId(int cpyId)
        /// <summary>
        /// <para/> TABLE : plm.TaskItem, plm.TaskView
        /// </summary>
        /// <param name="cpyId"></param>
        public static TaskItem_Table GetByCpyId(int cpyId,
            Plan.PlanningProject.PlanningProjectMode projectMode)
        {
            // Company-wide counterpart of GetByPlpIdWithOther: it uses the same leaf filter and
            // mode-driven union, but rows are chosen by task.CpyId and carry the planning
            // project's start date.
            string query = string.Empty;

            query = string.Empty;

            query += "WITH standardQuery AS ( ";


            query += "SELECT taskView.*" + Environment.NewLine;

            // Here the flag compares companies rather than projects: it is 1 when the project
            // task's CpyId equals the view row's CpyId.
            query += ", (CASE WHEN (prjTask.CpyId = taskView.CpyId) THEN 1" + Environment.NewLine;
            query += "        ELSE 0" + Environment.NewLine;
            query += "   END) AS Samepr" + Environment.NewLine;
            // A child task counts against the leaf test when it is non-provisional, when it has
            // CpyId 3 and the project task's company, or when it is task 122 or 129; a count of
            // zero marks the row as a leaf.
            query += ", ((SELECT COUNT(*) FROM plm.Task AS task WHERE task.TskParentTaskId = taskView.TskId" + Environment.NewLine;
            query += "         AND (task.TskProvisional = 0 OR " + Environment.NewLine;
            query += "          (prjTask.CpyId = task.CpyId AND task.CpyId = 3) OR task.TskId = 122 OR task.TskId = 129)) = 0) AS isSubTask" + Environment.NewLine;
            // PlpDateStart is joined from plm.PlanningProject through the task's PlpId, so tasks
            // without a matching planning project drop out of the inner join.
            query += ", plp.PlpDateStart " + Environment.NewLine;

            query += "FROM plm.Task AS task" + Environment.NewLine;
            query += "INNER JOIN plm.TaskView AS taskView ON taskView.TskId = task.TskId" + Environment.NewLine;
            query += "INNER JOIN plm.PlanningProject AS plp ON plp.PlpId = task.PlpId" + Environment.NewLine;
            query += "INNER JOIN plm.Task AS prjTask ON prjTask.TskId = taskView.PrjId" + Environment.NewLine;

            query += "WHERE task.CpyId = @companyId" + Environment.NewLine;

            query += ") ,query AS ( SELECT * FROM standardQuery  WHERE isSubTask = 1 ) " + Environment.NewLine;
            query += "SELECT *" + Environment.NewLine
                + "FROM query" + Environment.NewLine;

            if (projectMode == NormeLin.Plm.Plan.PlanningProject.PlanningProjectMode.Model)
            {
                // The unioned rows are not joined to a planning project, so GETDATE() fills their
                // start-date column with the server's current date and time.
                query += "UNION " + Environment.NewLine
                + "SELECT *" + Environment.NewLine
                + ", 0 AS Samepr" + Environment.NewLine
                + ", 1 AS Samepr" + Environment.NewLine
                + ", GETDATE() AS PlpDateStart" + Environment.NewLine
                + "FROM plm.TaskView AS taskView" + Environment.NewLine
                + "WHERE TskParentTaskId = 122" + Environment.NewLine; // parent de tache = contrôle qualité

            }
            else if (projectMode == NormeLin.Plm.Plan.PlanningProject.PlanningProjectMode.Production)
            {
                query += "UNION " + Environment.NewLine
                + "SELECT *" + Environment.NewLine
                + ", 0 AS Samepr" + Environment.NewLine
                + ", 1 AS Samepr" + Environment.NewLine
                + ", GETDATE() AS PlpDateStart" + Environment.NewLine
                + "FROM plm.TaskView AS taskView" + Environment.NewLine
                + "WHERE TskParentTaskId = 129" + Environment.NewLine; // parent de tache = contrôle de production

            }
            else
                throw new InvalidOperationException();

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(query);
            SP_DataTable dt = null;

            ConnexionManager.PlmMain.AddParameter(cmd, "@companyId", DbType.Int32, cpyId);
            da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt);

            dt.Columns[TaskItem_Enum.TIT_CopyId.ToString()].AllowDBNull = true;
            dt.Columns["IsProvisional"].AllowDBNull = true;

            return new TaskItem_Table(dt);
        }
        #endregion

        #region SelectByResourceId(int cpyId, int RscId, bool provisional, DateTime? start, DateTime? finish)
        /// <summary>
        /// <para/> TABLE : plm.TaskItem, plm.TaskView
        /// </summary>
        /// <param name="cpyId"></param>
        public static TaskItem_Table GetByRscId(int cpyId, int RscId, bool provisional,
            DateTime? start = null, DateTime? finish = null,
            bool withTaskInfo = false, bool withProjectInfo = false)
        {
            // Loads the task items assigned to one resource, with task, planning project, resource
            // and work-centre columns. Only rows from planning projects with PlpPlanningMode below
            // 2 are read, and the optional flags and dates each add one or two WHERE conditions.
            string query = string.Empty;

            // The leading -- lines are SQL comments inside the text, each ended by a newline, so
            // they do not swallow the columns that follow; dropping one of those newlines would
            // comment out the rest of that line.
            query += "---- Query by Contributor" + Environment.NewLine;
            query += "SELECT " + Environment.NewLine;
            query += "    --tit.*,tit.TskId,tit.TitRank" + Environment.NewLine;
            query += Environment.NewLine + "-- TASKITEM" + Environment.NewLine;
            query += "    tit.TitId" + Environment.NewLine;
            query += "	, tit.TskId" + Environment.NewLine;
            query += "   , tit.TitRank" + Environment.NewLine;
            query += "	, tit.TitIsTskExpert" + Environment.NewLine;
            query += "    ," + Environment.NewLine;
            query += "	[TitHourQty]" + Environment.NewLine;
            query += "	,Atr.Cat6 AS [TitHourQtyUnitId]" + Environment.NewLine;
            query += "	,tit.[TitQty]" + Environment.NewLine;
            query += "	,Atr2.Cat6 AS [TitQtyUnitId]" + Environment.NewLine;
            query += "	, tit.TitPaymentIsToDo" + Environment.NewLine;
            query += "	, tit.TitPaymentIsAdvancePayment" + Environment.NewLine;
            query += "	, tit.TitPaymentAmount" + Environment.NewLine;
            query += "	, tit.TitPaymentUnitCusPriceRateId" + Environment.NewLine;
            query += "	, tit.TitPaymentTaxTypeId" + Environment.NewLine;
            query += "	, tit.TitPaymentBillingTax" + Environment.NewLine;
            query += "	, tit.TitPaymentInvoicingTypeId" + Environment.NewLine;
            query += "	, tit.TitPaymentBillingTypeId" + Environment.NewLine;
            query += "	, tit.TitPaymentExpenseTypeId" + Environment.NewLine;
            query += "	, tit.TitPaymentIncomeTypeId" + Environment.NewLine;
            query += "	, tit.TitPaymentPoVeDocType" + Environment.NewLine;
            query += "	, tit.TitPaymentPoVeDocRef" + Environment.NewLine;
            query += "	, tit.TitPaymentPoVeDocRev" + Environment.NewLine;
            query += "	, tit.TitPaymentPrDateTime" + Environment.NewLine;
            query += "" + Environment.NewLine;
            query += "	, tit.TitPaymentHourlyCostTaskQty1 " + Environment.NewLine;
            query += "	, tit.TitPaymentHourlyCostTaskQty2 " + Environment.NewLine;
            query += "	, tit.TitPaymentHourlyCostTaskQty3 " + Environment.NewLine;
            query += "	, tit.TitPaymentHourlyCostTaskQty4 " + Environment.NewLine;
            query += "" + Environment.NewLine;
            query += "	, tit.TitPaymentHourlyCostTaskRate1 " + Environment.NewLine;
            query += "	, tit.TitPaymentHourlyCostTaskRate2 " + Environment.NewLine;
            query += "	, tit.TitPaymentHourlyCostTaskRate3 " + Environment.NewLine;
            query += "	, tit.TitPaymentHourlyCostTaskRate4 " + Environment.NewLine;
            query += "" + Environment.NewLine;
            query += "	, tit.TitPaymentHourlyCostTaskHt1 " + Environment.NewLine;
            query += "	, tit.TitPaymentHourlyCostTaskHt2 " + Environment.NewLine;
            query += "	, tit.TitPaymentHourlyCostTaskHt3 " + Environment.NewLine;
            query += "	, tit.TitPaymentHourlyCostTaskHt4 " + Environment.NewLine;
            query += "   ,tit.[TitProvisional]" + Environment.NewLine;
            query += Environment.NewLine + "-- TASK" + Environment.NewLine;
            query += "   ,Tsk.[TskId]" + Environment.NewLine;
            query += "   ,Tsk.[TskRank]" + Environment.NewLine;
            query += "   ,Tsk.[TskParentTaskId]" + Environment.NewLine;
            query += "	,[TskSubPlm]" + Environment.NewLine;
            query += "   ,Tsk.[TskProvisional]" + Environment.NewLine;
            query += Environment.NewLine + "-- PlanningProject" + Environment.NewLine;
            query += "   ,Plp.[PlpRoleName]" + Environment.NewLine;

            query += Environment.NewLine + "-- Resource" + Environment.NewLine;
            query += " ,rsc.RscId" + Environment.NewLine;
            query += ", rsc.WkcId" + Environment.NewLine;
            // Each row's quantity comes from the WorkCenterAzimuth row that matches both the
            // resource's work centre and the item's WkcFeature; the inner join drops items with no
            // such azimuth row.
            query += ", az.WkcRscQty AS RscRsrQty" + Environment.NewLine;
            query += ", rsc.RscRank" + Environment.NewLine;
            query += ", rsc.RscIsContributor" + Environment.NewLine;
            query += ", rsc.RscIsPurchasable" + Environment.NewLine;
            query += ", rsc.RscIsBookable" + Environment.NewLine;
            query += "  ,Atr.Cat6 AS [HourUnit]" + Environment.NewLine;
            query += "   ,Tsk.[CpyId]" + Environment.NewLine;
            query += "   ,Tsk.[PrjId]" + Environment.NewLine + Environment.NewLine;
            query += "FROM [plm].[TaskItem] AS tit" + Environment.NewLine;
            query += "INNER JOIN [plm].Task AS Tsk on Tsk.TskId = tit.TskId" + Environment.NewLine;
            query += "INNER JOIN [plm].PlanningProject AS Plp on Plp.PlpId = Tsk.PlpId" + Environment.NewLine;
            query += "INNER JOIN [plm].Resource AS rsc on rsc.RscId = tit.RscId" + Environment.NewLine;
            query += "INNER JOIN plm.WorkCenter AS wkc ON wkc.WkcId = rsc.WkcId" + Environment.NewLine;
            query += "INNER JOIN plm.WorkCenterAzimuth AS az ON az.WkcId = rsc.WkcId AND az.WkcAzimuthFeature = tit.WkcFeature" + Environment.NewLine;
            // The three LEFT JOINs into List_KeyVer1 only supply the unit columns, so rows are
            // kept even when no key entry matches, with those units left null.
            query += " LEFT JOIN [List_KeyVer1].[dbo].[KeyTravailGrp] AS Grp ON Grp.TgrId = wkc.TgrId" + Environment.NewLine;
            query += " LEFT JOIN [List_KeyVer1].[dbo].[KeyTravail] AS Atr ON Atr.Cat1 = 'TGR_GrpWkrMachcode' AND Cat7 = Grp.TgrId" + Environment.NewLine;
            query += " LEFT JOIN [List_KeyVer1].[dbo].[KeyTravail] AS Atr2 ON Atr2.Cat1 = 'TIT_QtyUnitId' AND Atr2.Cat6 LIKE N'cat6MeasUnit:%'" + Environment.NewLine;
            // The trailing -- NotModel is an SQL comment; every later condition starts on a new
            // line with AND, so it stays outside that comment.
            query += "WHERE PlpPlanningMode < 2 -- NotModel" + Environment.NewLine;
            // OneCompany

            if (withTaskInfo)
            {
                // With withTaskInfo the items are limited to tasks of company @CpyId and to
                // activated resources; without it, items of every company are returned.
                query += "AND Tsk.CpyId = @CpyId" + Environment.NewLine;
                query += "AND rsc.RscActivated = 1" + Environment.NewLine;
            }

            if (withProjectInfo)
            {
                // withProjectInfo keeps only tasks whose PrjId equals their own TskId.
                query += "AND Tsk.PrjId = Tsk.TskId" + Environment.NewLine;
            }

            query += "AND rsc.RscId = @RscId" + Environment.NewLine;

            // OrUpperThan0
            if (provisional)
            {
                // provisional picks one of two disjoint sets: true keeps items with TitProvisional
                // greater than zero and false keeps only those equal to zero, so no single call
                // returns both.
                query += "AND tit.TitProvisional > 0" + Environment.NewLine;
            }
            else
            {
                query += "AND tit.TitProvisional = 0" + Environment.NewLine;
            }

            // from ... to...    
            if (start.HasValue)
            {
                // The start bound tests TitDateStart and the finish bound tests TitFinishDate, so
                // with both set an item must lie wholly inside the range. For example, with bounds
                // of day 1 and day 31, an item from day 3 to day 20 is kept but one from day 28 to
                // day 33 is not.
                query += "AND tit.TitDateStart >= @DateStart" + Environment.NewLine;
            }
            if (finish.HasValue)
            {
                query += "AND tit.TitFinishDate <= @DateEnd" + Environment.NewLine;
            }



            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(query);
            SP_DataTable dt = null;

            // @CpyId is bound on every call, though the text refers to it only when withTaskInfo
            // is set. @DateStart and @DateEnd are bound under the same HasValue tests that wrote
            // their conditions, so text and parameters stay in step.
            ConnexionManager.PlmMain.AddParameter(cmd, "@CpyId", DbType.Int32, cpyId);
            ConnexionManager.PlmMain.AddParameter(cmd, "@RscId", DbType.Int32, RscId);
            if (start.HasValue)
            {
                ConnexionManager.PlmMain.AddParameter(cmd, "@DateStart", DbType.DateTime2, start.Value);
            }
            if (finish.HasValue)
            {
                ConnexionManager.PlmMain.AddParameter(cmd, "@DateEnd", DbType.DateTime2, finish.Value);
            }

            // The adapter built for this explicit column list replaces da, so a Save after this
            // call writes through it.
            da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt);

            return new TaskItem_Table(dt);
        }
        #endregion


        #region Delete()
        /// <summary>
        /// Passes the TaskItem_Enum.TaskItem name to DeleteAll, which is the table itself rather
        /// than the view the loaders read.
        /// </summary>
        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll(TaskItem_Enum.TaskItem.ToString());
        }
        #endregion


        #region RowCount()
        /// <summary>
        /// Counts rows of the same TaskItem table, not of the view.
        /// </summary>
        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount(TaskItem_Enum.TaskItem.ToString());
        }
        #endregion

        #region Save()
        /// <summary>
        /// <para/> TABLE : plm.TaskItem
        /// </summary>
        /// <param name="tblTaskItem"></param>
        public static void Save(TaskItem_Table tblTaskItem)
        {
            // Writes tblTaskItem through da, the adapter of the latest loader that assigned it.
            // Saving a table from one loader after calling another hands it the other query's
            // adapter, and before any loader has run, da is still null.
            ConnexionManager.PlmMain.SaveTable(da, tblTaskItem);
        }
        #endregion

        #region GetProgressState
        /// <summary>
        /// Builds a progress report for one company as mostly formatted text columns. A plpId or
        /// rscId of zero or below, including the default -1, adds no filter; a positive value
        /// narrows both the main rows and the productivity subquery.
        /// </summary>
        public static DataTable GetProgressState(int cpyId, int plpId = -1, int rscId = -1)

        {
            string query;
            // A cpyId of zero or below is rejected before any text is built; the value is written
            // into two WHERE clauses on every call.
            if (cpyId <= 0) { throw new ArgumentOutOfRangeException(); }

            query = string.Empty;
            query += "SELECT Tsk.TskRank" + Environment.NewLine;
            query += ", Tsk.TskParentTaskId" + Environment.NewLine;
            query += ", RSC.RscRank" + Environment.NewLine;
            query += ", WKC.WkcName " + Environment.NewLine;
            query += ", RSC.RscCode" + Environment.NewLine;
            query += ", Tsk.RscId" + Environment.NewLine;
            query += ", Tsk.TitId" + Environment.NewLine;
            query += ", Tsk.DescText" + Environment.NewLine;
            query += ", '' AS cierRange" + Environment.NewLine;
            // TimeProgress joins hours and percentage, e.g. 12.5 hours and 40 give "12,50 hr
            // ~40,00 %". After the numeric(10,2) cast, 'N' with the fr-fr culture gives two
            // decimals with a comma separator.
            query += ", CONCAT(CONCAT(FORMAT(CAST(Tsk.TitEffHourQty AS numeric(10,2)), 'N', 'fr-fr'), ' hr ~')," + Environment.NewLine;
            query += "         CONCAT(FORMAT(CAST(Tsk.TitEffActPct AS numeric(10,2)), 'N', 'fr-fr'), ' %')" + Environment.NewLine;

            query += "		) AS TimeProgress" + Environment.NewLine;
            query += ", CAST(Tsk.TitEffNotInTime1Active AS INT) AS TitEffNotInTime1Active" + Environment.NewLine;
            query += ", CAST(Tsk.TitEffNotInTime2Active AS INT) AS TitEffNotInTime2Active" + Environment.NewLine;
            query += "--, '' AS TotalActTime" + Environment.NewLine;
            query += "--, '' AS TotalPrevTime" + Environment.NewLine;
            // Like most numeric columns here, this is returned as culture-formatted text with a
            // comma decimal and a grouping separator, so callers receive strings and must parse
            // them before doing arithmetic.
            query += ", FORMAT(CAST(Tsk.TitProdHourQty AS NUMERIC(10,2)), 'N', 'fr-fr') AS TimeProduction" + Environment.NewLine;
            query += ", FORMAT(CAST(Tsk.TitHourQty AS NUMERIC(10,2)), 'N', 'fr-fr') AS TitHourQty" + Environment.NewLine;
            query += ", FORMAT(CAST(Tsk.TitHourValueQty AS NUMERIC(10,2)), 'N', 'fr-fr') AS TitHourValueQty" + Environment.NewLine;
            query += ", FORMAT(CAST(Tsk.SumOfHours AS NUMERIC(10,2)), 'N', 'fr-fr') AS SumOfHours" + Environment.NewLine;
            query += ", Tsk.TitHourUnit" + Environment.NewLine;
            query += ", Tsk.TitHourUnitId" + Environment.NewLine;
            query += ", FORMAT(CAST(Tsk.TitQty AS NUMERIC(10,2)), 'N', 'fr-fr') AS Pieces" + Environment.NewLine;
            query += ", Tsk.TitQtyUnitId" + Environment.NewLine;
            query += ", Tsk.TitQtyUnit" + Environment.NewLine;
            // MeanProductivity divides TitHourValueQty by TitDateDuration, e.g. 12 over 8 gives
            // "1,50".
            query += ", FORMAT(CAST((Tsk.TitHourValueQty / Tsk.TitDateDuration) AS NUMERIC(10,2)), 'N', 'fr-fr') AS MeanProductivity" + Environment.NewLine;
            query += ", FORMAT(Tsk.TitEffHourQty, 'N', 'fr-fr') AS RlTimeSpnt" + Environment.NewLine;
            query += ", CONCAT(FORMAT(CAST(Tsk.TitEffActPct AS numeric(10,2)), 'N', 'fr-fr'),' %') AS Progress" + Environment.NewLine;
            // AvailableTime is planned minus effective hours, formatted without the numeric cast,
            // e.g. 10 minus 7.25 gives "2,75".
            query += ", FORMAT(Tsk.TitHourQty - Tsk.TitEffHourQty, 'N', 'fr-fr') AS AvailableTime" + Environment.NewLine;
            // RemainHour scales the item duration by the unfinished share, e.g. a TitEffActPct of
            // 0.25 and a TitDateDuration of 8 give (1 - 0.25) * 8 = 6 and the text "6,00 hr".
            query += ", CONCAT(FORMAT(CAST((1 - Tsk.TitEffActPct) * Tsk.TitDateDuration AS numeric(10,2)), 'N', 'fr-fr'), ' hr') AS RemainHour" + Environment.NewLine;
            // Productivity comes unformatted from the ProC subquery and is null when no ProC row
            // matches.
            query += ", ProC.Productivity" + Environment.NewLine;
            // EstDte comes from the finish date of the delay subquery's item and RlDte from this
            // item's own finish date, both as dd/MM/yyyy text.
            query += ", FORMAT(CAST(ProjideDelay.TitFinishDate AS DateTime), 'dd/MM/yyyy') AS EstDte" + Environment.NewLine;
            query += ", FORMAT(CAST(Tsk.TitFinishDate AS DateTime), 'dd/MM/yyyy') AS RlDte" + Environment.NewLine;
            query += ", ProjideDelay.Delay" + Environment.NewLine;
            query += ", ProjideDelay.DelayType" + Environment.NewLine;
            query += ", PlP.PlpDateStart" + Environment.NewLine;
            query += ", PlP.PlpDateEnd" + Environment.NewLine;
            // PlpDuration counts day boundaries between start and end, so a project that starts
            // and ends on the same day gives 0.
            query += ", DATEDIFF(DAY, PlP.PlpDateStart, PlP.PlpDateEnd) AS PlpDuration" + Environment.NewLine;
            query += ", Cus.CptName" + Environment.NewLine;
            query += ", '' AS [End]" + Environment.NewLine;

            query += "FROM (  " + Environment.NewLine;

            // The derived table Tsk pairs each task of the company with each of its items through
            // a LEFT JOIN. A task with no items gives one row with a null RscId, which the later
            // inner join on plm.Resource removes.
            query += "SELECT Tsk.TskId" + Environment.NewLine;
            query += ", Tsk.TskRank" + Environment.NewLine;
            query += ", Tsk.TskParentTaskId" + Environment.NewLine;
            query += ", Tit.RscId" + Environment.NewLine;
            query += ", Tit.TitId" + Environment.NewLine;
            query += ", Tsk.TskDescText AS DescText" + Environment.NewLine;
            query += ", Tit.TitEffActPct" + Environment.NewLine;
            // TitEffHourQty in this table is the task-level TskEffHourQty, so every item of one
            // task shows the same effective hours.
            query += ", Tsk.TskEffHourQty AS TitEffHourQty" + Environment.NewLine;
            query += ", Tit.TitEffNotInTime1Active" + Environment.NewLine;
            query += ", Tit.TitEffNotInTime2Active" + Environment.NewLine;
            query += ", Tit.TitProdHourQty" + Environment.NewLine;
            // SumOfHours maps a null TitProdHourQty to 1, so null never takes the THEN branch;
            // only an explicit 0 does, and only if the task has an item above zero TitEffActPct
            // under parent 122 or 129. That branch sums those items' TitProdHourQty; otherwise the
            // item's own value or 0 is used. E.g. null gives 0, 5 gives 5, and 0 with started
            // items of 3 and 4 gives 7.
            query += ", (CASE WHEN ((CASE WHEN (Tit.TitProdHourQty IS NULL) THEN 1 ELSE Tit.TitProdHourQty END) = 0 " + Environment.NewLine;
            query += " AND ((SELECT COUNT(*) FROM plm.TaskItem AS tit WHERE tit.TskId = Tsk.TskId AND tit.TskId IN " + Environment.NewLine;
            query += " (SELECT tsk.TskId FROM plm.Task AS tsk WHERE (tsk.TskParentTaskId = 122 OR tsk.TskParentTaskId = 129)" + Environment.NewLine;
            // With a positive plpId, the parent-task subqueries are also limited to that planning
            // project; otherwise the conditional adds nothing before the closing parenthesis.
            query += (plpId > 0 ? "  AND tsk.PlpId = " + plpId.ToString() : "") + ")" + Environment.NewLine;
            query += " AND tit.TitEffActPct > 0) > 0)" + Environment.NewLine;
            query += " THEN (SELECT SUM(tit.TitProdHourQty) AS Prd FROM plm.TaskItem AS tit WHERE tit.TskId = Tsk.TskId AND tit.TitEffActPct > 0 AND tit.TskId IN " + Environment.NewLine;
            query += " (SELECT tsk.TskId FROM plm.Task AS tsk WHERE (tsk.TskParentTaskId = 122 OR tsk.TskParentTaskId = 129)" + Environment.NewLine;
            query += (plpId > 0 ? " AND tsk.PlpId = " + plpId.ToString() : "") + ")) ELSE COALESCE(Tit.TitProdHourQty, 0) END) AS SumOfHours" + Environment.NewLine;
            query += "FROM plm.Task AS Tsk " + Environment.NewLine;
            query += "LEFT JOIN plm.TaskItem AS Tit ON Tit.TskId = Tsk.TskId " + Environment.NewLine;

            // The company filter and the optional project and resource filters are applied inside
            // the derived table, before the joins below.
            query += "WHERE Tsk.CpyId = " + cpyId.ToString() + Environment.NewLine;

            if (plpId > 0)
            {
                query += "AND Tsk.PlpId = " + plpId.ToString() + Environment.NewLine;
            }

            if (rscId > 0)
            {
                query += "AND Tit.RscId = " + rscId.ToString() + Environment.NewLine;
            }

            query += ") as Tsk" + Environment.NewLine;

            query += "-- Resource" + Environment.NewLine;
            query += "INNER JOIN  plm.Resource AS RSC ON RSC.RscId = Tsk.RscId" + Environment.NewLine;

            query += "-- WorkCenter" + Environment.NewLine;
            query += "INNER JOIN plm.WorkCenter AS WKC ON WKC.WkcId = RSC.WkcId" + Environment.NewLine;

            query += "-- Planning Project" + Environment.NewLine;
            // The planning project is reached by joining plm.Task a second time on the same TskId,
            // and the customer through PlpCptId. Both are inner joins, so rows without a planning
            // project or customer are dropped.
            query += "INNER JOIN plm.Task As A on A.Tskid = Tsk.tskid" + Environment.NewLine;
            query += "INNER JOIN plm.PlanningProject AS Plp ON Plp.PlpId = A.Plpid" + Environment.NewLine;


            query += "-- Customer" + Environment.NewLine;
            query += "INNER JOIN plm.Customer AS Cus ON Cus.CptId = Plp.PlpCptId" + Environment.NewLine;

            query += "-- Productivity" + Environment.NewLine;
            query += "LEFT JOIN (" + Environment.NewLine;

            // ProC groups by parent task and resource, giving each pair its summed item duration
            // and the ratio of summed value hours to summed duration. Only tasks under parent 95
            // with activated items, and the same company, project and resource filters, are
            // included.
            query += "SELECT Tsk.TskParentTaskId" + Environment.NewLine;
            query += ", RSC.RscId" + Environment.NewLine;
            query += ", SUM(Tit.TitDateDuration) AS Duration" + Environment.NewLine;
            // This is a ratio of sums rather than a mean of ratios, e.g. items with 4 value hours
            // over 2 and 2 over 2 give 6 / 4 = 1.5.
            query += ", SUM(Tit.TitHourValueQty) / SUM(Tit.TitDateDuration) AS Productivity" + Environment.NewLine;
            query += "FROM plm.Task AS Tsk" + Environment.NewLine;

            query += "-- TaskItem" + Environment.NewLine;
            query += "INNER JOIN  plm.TaskItem AS Tit ON Tit.TskId = Tsk.TskId" + Environment.NewLine;

            query += "-- Resource" + Environment.NewLine;
            query += "INNER JOIN  plm.Resource AS RSC ON RSC.RscId = Tit.RscId" + Environment.NewLine;

            query += "-- WorkCenter" + Environment.NewLine;
            query += "INNER JOIN plm.WorkCenter AS WKC ON WKC.WkcId = RSC.WkcId" + Environment.NewLine;

            query += "-- Planning Project" + Environment.NewLine;
            query += "INNER JOIN plm.Task As A on A.Tskid = Tsk.tskid" + Environment.NewLine;
            query += "INNER JOIN plm.PlanningProject AS Plp ON Plp.PlpId = A.Plpid" + Environment.NewLine;


            query += "-- QualityDirector" + Environment.NewLine;
            query += "LEFT JOIN  plm.Resource AS QAD ON Plp.PlpPrjCrtRscId = QAD.RscId" + Environment.NewLine;
            query += "LEFT JOIN plm.Task AS PT ON PT.TskId = Tsk.PrjId" + Environment.NewLine;


            query += "WHERE Tsk.CpyId = " + cpyId.ToString() + Environment.NewLine;

            query += "AND Tsk.TskParentTaskId = 95" + Environment.NewLine;
            query += "AND Tit.TitActivated = 1" + Environment.NewLine;


            if (plpId > 0)
            {
                query += "AND Tsk.PlpId = " + plpId.ToString() + Environment.NewLine;
            }


            if (rscId > 0)
            {
                query += "AND RSC.RscId = " + rscId.ToString() + Environment.NewLine;
            }


            query += "GROUP BY Tsk.TskParentTaskId" + Environment.NewLine;
            query += ", RSC.RscId" + Environment.NewLine;

            // A row's productivity comes from the child tasks of that row's task for the same
            // resource, since ProC's parent id is matched to the outer TskId.
            query += ") AS ProC ON ProC.TskParentTaskId = Tsk.TskId" + Environment.NewLine;

            query += "AND ProC.RscId = Tsk.RscId           " + Environment.NewLine;


            query += "-- ProjectDeliveryDelay" + Environment.NewLine;
            query += "LEFT JOIN (" + Environment.NewLine;

            query += "SELECT Tit.TitId" + Environment.NewLine;
            query += ", Tit.TskId" + Environment.NewLine;
            query += ", PD.Delay" + Environment.NewLine;
            query += ", PD.DelayType" + Environment.NewLine;
            query += ", Tit.TitFinishDate" + Environment.NewLine;
            // MIN is taken separately for Delay and DelayType for each parent task, so the two
            // values in one row may come from different delay records.
            query += "FROM ( SELECT TskParentTaskId, MIN(Delay) AS Delay, MIN(DelayType) AS DelayType FROM hr.ProjectDeliveryDelay GROUP BY TskParentTaskId )" + Environment.NewLine;
            query += "AS PD" + Environment.NewLine;
            query += "INNER JOIN plm.TaskItem AS Tit ON Tit.TskId = PD.TskParentTaskId" + Environment.NewLine;
            query += "INNER JOIN plm.Resource AS R ON R.RscId = Tit.RscId" + Environment.NewLine;
            query += "INNER JOIN plm.Task AS Tsk ON Tsk.TskId = Tit.TskId" + Environment.NewLine;
            // ProjideDelay attaches through the item's own task id, matched to the delay's
            // TskParentTaskId, and through the item id; rows with no delay record get null Delay,
            // DelayType and EstDte.
            query += ") AS ProjideDelay ON ProjideDelay.TskId = Tsk.TskId AND ProjideDelay.TitId = Tsk.TitId" + Environment.NewLine;



            SP_DataTable dt = null;
            // The adapter returned here is discarded, so da keeps the previous loader's adapter
            // and a Save would not use this query.
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(query, out dt);

            // The primary key is the task item id, unique even when a task has several items, and
            // a single column so that TaskItem_Row can find its row with Rows.Find(TSI_ID).
            dt.PrimaryKey = new DataColumn[] { dt.Columns["TitId"] };

            return dt;
        }
        #endregion


        #region SelectResourceAvailability()
        /// <summary>
        /// Select
        /// 
        /// <para/> TABLE : plm.Resource, plm.Task
        /// </summary>
        /// <param name="plpId"></param>
        public static DataTable GetAvailabledResourceForTask(int plpId)
        {
            // Reuses the text builder with plpId only; a plpId of zero or below produces no WHERE
            // clause and returns the whole resource-task cross product.
            string query = QueryGetAvailabledResourceForTask(plpId, -1);
            
            SP_DataTable dt = null;

             // As in GetProgressState, the returned adapter is not kept, so da is unchanged by
             // this call.
             ConnexionManager.PlmMain.GetSPTableEtDataAdapter(query, out dt ,false, false);

            return  dt;
        }
        #endregion
    }
}
