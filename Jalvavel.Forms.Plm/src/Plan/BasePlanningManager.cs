/*
 * Builds or refreshes the planning project tasks for one schedule item row of type T, with
 * subclasses supplying the project table and the source data. CheckPlanning(T) looks up the item's
 * planning project. If there is none, it creates and validates one and calls BuildPlanning;
 * otherwise it calls UpdatePlanning. Both start five loaders for the project's task tables and
 * five for the item's source tables on the thread pool. A ContinueWhenAll continuation then runs
 * GetWorkingData, which stores the tables in fields and registers them in a new SP_Database. The
 * continuation then creates or reconciles tasks, task items, processing rows, resources and links,
 * orders the tasks, and the caller saves after waiting. The item row stays in _plannedItemRow for
 * the whole run because the source loaders read it from pool threads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

using NormeLin;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Plan.PlanningProject;
using NormeLin.Plm.Plan.Task;
using NormeLin.Plm.Plan.TaskItem;
using NormeLin.Plm.Plan.TaskLink;
using NormeLin.Plm.Plan.TaskProcessing;
using NormeLin.Plm.Plan.TaskResource;
using NormeLin.Plm.WorkResource.Resource;
using NormeLin.Plm.WorkResource.ResourceCategory;
using ElnoRa.Data.Alridex.Plan;
using ValvoNia.Base.Enums;
using ElnoRa.Data.Alridex.Plan.DataControl;

namespace Jalvavel.Forms.Plm.Plan {
    /// <summary>
    /// Subclasses bind the planner to one kind of row and supply its planning project and source
    /// DataTables. The private fields hold the state of a single planning run between the loaders,
    /// the continuation and the final save.
    /// </summary>
    public abstract class BasePlanningManager<T> : IPlanningManager, IDisposable where T : NormeLin.Row {
        /// <summary>
        /// Set by CheckPlanning, or by UpdatePlanning when called directly. The source loaders read
        /// it on pool threads, and it is reset to default when a run ends.
        /// </summary>
        private T _plannedItemRow;
        /// <summary>
        /// Created fresh in GetWorkingData for each run, then saved, cleared and set to null after
        /// the wait. It stays non-null only if a run fails between GetWorkingData and Save, which
        /// is the case Dispose handles.
        /// </summary>
        private SP_Database _plannedDatabase;
        private PlanningProject_Table _planningProjectTable;
        /// <summary>
        /// Filled by GetWorkingData from the loader results; these tables are meaningful only while
        /// a run is in progress.
        /// </summary>
        private Task_Table _taskTable;
        private TaskResource_Table _taskResourceTable;
        private TaskItem_Table _taskItemTable;
        private TaskProcessing_Table _taskProcessingTable;
        private TaskLink_Table _taskLinkTable;

        public abstract void CheckPlanning(int id);
        /// <summary>
        /// Must fill MEF_ID or NES_ID, plus PLP_NAM and CPY_ID, on the new row; CheckPlanning
        /// throws InvalidOperationException before adding the row if any of these is still null or
        /// DBNull.
        /// </summary>
        protected abstract void InitNewPlanningProjectWithScheduleItemRow(PlanningProject_Row planningProjectRow, T scheduleItemRow);
        protected abstract PlanningProject_Table GetPlanningProjectTableForScheduleItemRow(T scheduleItemRow);
        /// <summary>
        /// Used only when UpdatePlanning is entered without a current item row, for example when
        /// called directly rather than through CheckPlanning.
        /// </summary>
        protected abstract T GetScheduleItemRowForPlanningProject(PlanningProject_Row planningProjectRow);
        /// <summary>
        /// The source tables below are filtered by RCA_ID, so each needs that column. Workstation
        /// tables are also read for RSC_ID, RCA_NAM and RCA_DURATION, processing rows for PCS_ID,
        /// and transition rows for ELEMENT_COUNT and VECTOR_FORMAT.
        /// </summary>
        protected abstract ResourceCategory_Table GetResourceCategoryTable(T scheduleItemRow);
        protected abstract DataTable GetWorkstationForCompany(T scheduleItemRow);
        protected abstract DataTable GetUsedWorkstation(T scheduleItemRow);
        protected abstract DataTable GetProcessing(T scheduleItemRow);
        protected abstract DataTable GetTransitionDetails(T scheduleItemRow);

        /// <summary>
        /// A null row throws ArgumentNullException before any state is touched. The finally block
        /// resets _plannedItemRow even when planning throws, so a failed call leaves no item row
        /// behind for the next one.
        /// </summary>
        public void CheckPlanning(T plannedItemRow) {
            if (plannedItemRow == null) {
                throw new ArgumentNullException();
            }

            _plannedItemRow = plannedItemRow;
            try {
                PlanningProject_Table planningProjectTableTemp = GetPlanningProjectTableForScheduleItemRow(_plannedItemRow);

                // An empty table means the item has no project yet, so a new one is built from
                // scratch; otherwise the first existing project is refreshed.
                if (planningProjectTableTemp.Count == 0) {
                    PlanningProject_Row newPlanningProject = new PlanningProject_Row(planningProjectTableTemp.GetTable());
                    InitNewPlanningProjectWithScheduleItemRow(newPlanningProject, _plannedItemRow);

                    // Either MEF_ID or NES_ID is enough; only both missing is rejected. All three
                    // checks run before the row joins the table, so a rejected project is never
                    // added.
                    if (newPlanningProject.MEF_ID.IsNullOrDbNull()) {
                        if (newPlanningProject.NES_ID.IsNullOrDbNull()) {
                            throw new InvalidOperationException();
                        }
                    }

                    if (newPlanningProject.PLP_NAM.IsNullOrDbNull()) {
                        throw new InvalidOperationException();
                    }

                    if (newPlanningProject.CPY_ID.IsNullOrDbNull()) {
                        throw new InvalidOperationException();
                    }

                    planningProjectTableTemp.NewRow(newPlanningProject);
                    // The table was empty before the new row was added, so index 0 is the project
                    // just created.
                    this.BuildPlanning(planningProjectTableTemp[0]);
                } else
                    this.UpdatePlanning(planningProjectTableTemp[0]);
            } finally {
                _plannedItemRow = default(T);
            }
        }

        /// <summary>
        /// Reconciles an existing project with the current source data instead of rebuilding it:
        /// existing tasks are reused where processing steps already sit on them, and tasks no
        /// category claims are removed. All work happens only when PLP_CHK is 1; otherwise the call
        /// just resets the item row.
        /// </summary>
        public void UpdatePlanning(PlanningProject_Row planningProjectRow) {
            if (_plannedItemRow == null) {
                _plannedItemRow = this.GetScheduleItemRowForPlanningProject(planningProjectRow);
            }

            // The row's table must be a PlanningProject_Table; the as cast yields null otherwise,
            // and that null is what gets registered in the database.
            _planningProjectTable = planningProjectRow.Table as PlanningProject_Table;

            // PLP_CHK equal to 1 marks the project as needing a refresh; it is set back to 0 just
            // before saving, so a second call finds nothing to do.
            if (planningProjectRow.PLP_CHK.ToInt32(0) == 1) {
                // Passing the project row makes the task loaders fetch the project's existing rows
                // rather than empty tables.
                var TaskLoadingDataAsync = GetDataAsync(planningProjectRow);
                var TaskLoadingUsefullDataAsync = GetUsefullDataAsync();

                // The continuation starts only after all ten loaders have finished, so the Result
                // reads in GetWorkingData do not block. ContinueWhenAll also runs it when a loader
                // faulted, in which case Result throws an AggregateException inside it.
                Task TaskLoadingWorkingData = Task.Factory.ContinueWhenAll(new Task[] { TaskLoadingUsefullDataAsync.TaskLoadingMefResourceCategoryTable, TaskLoadingUsefullDataAsync.TaskLoadingWorkstationCategoryCpy, TaskLoadingUsefullDataAsync.TaskLoadingWorkstationCategoryMef, TaskLoadingUsefullDataAsync.TaskLoadingProcessingResource, TaskLoadingUsefullDataAsync.TaskLoadingTransitionDetails, TaskLoadingDataAsync.TaskLoadingTask, TaskLoadingDataAsync.TaskLoadingTaskResource, TaskLoadingDataAsync.TaskLoadingTaskItem, TaskLoadingDataAsync.TaskLoadingTaskProcessing, TaskLoadingDataAsync.TaskLoadingTaskLink }, (tasks) => {
                    var workingData = GetWorkingData(TaskLoadingDataAsync, TaskLoadingUsefullDataAsync);

                    // Links and task resources are rebuilt entirely from the source data below, so
                    // the existing ones are discarded first. Task items and processing rows are
                    // instead reconciled in place.
                    _taskLinkTable.Delete(false);
                    _taskResourceTable.Delete(false);

                    // Maps each category's RCA_ID to the TSK_ID of its task. Its values decide
                    // which tasks survive the cleanup, and AddTaskLink translates transition
                    // entries through it. A repeated RCA_ID makes Add throw ArgumentException.
                    Dictionary<int, int> resourceForTask = new Dictionary<int, int>();

                    foreach (ResourceCategory_Row mefResourceCategory in workingData.MefResourceCategoryTable) {
                        // Counts, for this category, how many of its processing steps already sit
                        // on each task, keyed by the TSK_ID of the matching TaskProcessing row.
                        // Only positive ids are counted.
                        Dictionary<int, int> workstationTally = new Dictionary<int, int>();
                        var listProcessingResource = workingData.ProcessingResource.Select(string.Format("RCA_ID={0}", mefResourceCategory.RCA_ID));

                        for (int index = 0; index < listProcessingResource.Length; index++) {
                            var RowOfProcessingResource = listProcessingResource[index];
                            var rowById = _taskProcessingTable.SelectDataRows(string.Format("PCS_ID={0}", RowOfProcessingResource["PCS_ID"]));

                            if (rowById.Length != 0) {
                                // A null TSK_ID reads as -1 and is skipped by the positive check
                                // below.
                                int workstationId = rowById[0]["TSK_ID"].ToInt32(-1);

                                if (workstationId > 0) {
                                    if (workstationTally.ContainsKey(workstationId)) {
                                        workstationTally[workstationId]++;
                                    } else {
                                        workstationTally.Add(workstationId, 1);
                                    }
                                }
                            }
                        }

                        // Picks the task that already holds most of this category's steps; ties
                        // keep the pair enumerated first. For example, tallies 12→2, 15→3, 9→3
                        // enumerated in that order give task 15. No tally means no step is placed
                        // yet, and a new task is created.
                        KeyValuePair<int, int>? mostUsedWorkstationCategory = null;

                        foreach (KeyValuePair<int, int> frequencyPair in workstationTally) {
                            if (!mostUsedWorkstationCategory.HasValue)
                                mostUsedWorkstationCategory = frequencyPair;
                            else if (frequencyPair.Value > mostUsedWorkstationCategory.Value.Value)
                                mostUsedWorkstationCategory = frequencyPair;
                        }

                        Task_Row task = null;

                        if (mostUsedWorkstationCategory.HasValue) {
                            task = _taskTable.FindPrimaryKey(new object[] { mostUsedWorkstationCategory.Value.Key });

                            // RCA_DURATION is in seconds and task durations are in hours, so 5400
                            // becomes 1.5; a null duration gives 0.
                            task.TSK_DURATION = TimeSpan.FromSeconds(mefResourceCategory["RCA_DURATION"].ToDouble(0)).TotalHours;

                            // Two categories can pick the same task and both map to it;
                            // AddTaskLink then skips links between them because both ends are the
                            // same task.
                            resourceForTask.Add(mefResourceCategory.RCA_ID.ToInt32(-1), mostUsedWorkstationCategory.Value.Key);

                            // Items whose resource is no longer listed for this category in the
                            // used-workstation data are removed. The Select result is an array
                            // taken before the loop, so removing rows does not disturb the
                            // iteration.
                            TaskItem_Row[] listOfResource = _taskItemTable.Select(string.Format("TSK_ID={0}", task.TSK_ID));

                            for (int taskItemIndex = 0; taskItemIndex < listOfResource.Length; taskItemIndex++) {
                                TaskItem_Row resourceCategoryTaskItem = listOfResource[taskItemIndex];

                                if (workingData.WorkstationCategoryMef.Select(string.Format("RCA_ID={0} and RSC_ID={1}", mefResourceCategory.RCA_ID, resourceCategoryTaskItem.RSC_ID)).Length == 0) {
                                    _taskItemTable.Remove(resourceCategoryTaskItem);
                                }
                            }

                            // Each listed workstation either updates the load of the task's
                            // existing item for that resource or gets a new item with the same
                            // fields a new task would receive.
                            foreach (DataRow workstationMef in workingData.WorkstationCategoryMef.Select(string.Format("RCA_ID={0}", mefResourceCategory.RCA_ID))) {
                                TaskItem_Row[] existingTaskItems = _taskItemTable.Select(string.Format("TSK_ID={0} and RSC_ID={1}", task.TSK_ID, workstationMef["RSC_ID"]));

                                if (existingTaskItems != null && existingTaskItems.Length != 0) {
                                    existingTaskItems[0].TSI_LOAD = TimeSpan.FromSeconds(workstationMef["RCA_DURATION"].ToDouble(0)).TotalHours;
                                } else {
                                    TaskItem_Row resourceCategoryTaskItem = new TaskItem_Row(_taskItemTable.GetTable());
                                    resourceCategoryTaskItem.TSK_ID = task.TSK_ID;
                                    resourceCategoryTaskItem.TSI_NAM = workstationMef["RCA_NAM"];
                                    resourceCategoryTaskItem.RSC_ID = workstationMef["RSC_ID"];
                                    resourceCategoryTaskItem.TSI_START = DateTime.Now;
                                    resourceCategoryTaskItem.TSI_FINISH = DateTime.Now;
                                    resourceCategoryTaskItem.TSI_LOAD = TimeSpan.FromSeconds(workstationMef["RCA_DURATION"].ToDouble(0)).TotalHours;
                                    _taskItemTable.NewRow(resourceCategoryTaskItem);
                                }
                            }
                        } else {
                            // None of the category's steps sits on any task yet, so a fresh task
                            // is created, and every listed workstation gets an item on it.
                            task = new Task_Row(_taskTable.GetTable());
                            task.RSC_TYP = 1;
                            task.PLP_ID = planningProjectRow.PLP_ID;
                            task.TSK_NAM = mefResourceCategory.RCA_NAM;
                            task.TSK_DURATION = TimeSpan.FromSeconds(mefResourceCategory["RCA_DURATION"].ToDouble(0)).TotalHours;
                            _taskTable.NewRow(task);

                            resourceForTask.Add(mefResourceCategory["RCA_ID"].ToInt32(0), task.TSK_ID.ToInt32(0));

                            foreach (DataRow workstationMef in workingData.WorkstationCategoryMef.Select(string.Format("RCA_ID={0}", mefResourceCategory.RCA_ID))) {
                                TaskItem_Row resourceCategoryTaskItem = new TaskItem_Row(_taskItemTable.GetTable());
                                resourceCategoryTaskItem.TSK_ID = task.TSK_ID;
                                resourceCategoryTaskItem.RSC_ID = workstationMef["RSC_ID"];
                                resourceCategoryTaskItem.TSI_START = DateTime.Now;
                                resourceCategoryTaskItem.TSI_FINISH = DateTime.Now;
                                resourceCategoryTaskItem.TSI_NAM = workstationMef["RCA_NAM"];
                                resourceCategoryTaskItem.TSI_LOAD = TimeSpan.FromSeconds(workstationMef["RCA_DURATION"].ToDouble(0)).TotalHours;
                                _taskItemTable.NewRow(resourceCategoryTaskItem);
                            }
                        }

                        // Every step of the category gets a processing row on the task chosen or
                        // created above; a step that already has one is moved to that task, unless
                        // one of its rows already sits there.
                        foreach (var RowOfProcessingResource in listProcessingResource) {
                            var existingProcessing = _taskProcessingTable.SelectDataRows(string.Format("PCS_ID={0}", RowOfProcessingResource["PCS_ID"]));

                            if (existingProcessing.Length != 0) {
                                // Both sides default to -1, so a step whose processing row has a
                                // null TSK_ID is moved even when the task's id also reads as -1
                                // only in that corner case.
                                if (!existingProcessing.Any(processing => processing["TSK_ID"].ToInt32(-1) == task.TSK_ID.ToInt32(-1)))
                                    existingProcessing[0]["TSK_ID"] = task.TSK_ID;
                                continue;
                            }

                            TaskProcessing_Row taskProcessing = new TaskProcessing_Row(_taskProcessingTable.GetTable());
                            taskProcessing.TSK_ID = task.TSK_ID;
                            taskProcessing.PCS_ID = RowOfProcessingResource["PCS_ID"];
                            _taskProcessingTable.NewRow(taskProcessing);
                        }

                        // One resource row per company workstation of the category; the old rows
                        // were all discarded above, so no duplicates arise.
                        foreach (var workstationCpy in workingData.WorkstationCategoryCpy.Select(string.Format("RCA_ID={0}", mefResourceCategory.RCA_ID))) {
                            TaskResource_Row taskResource = new TaskResource_Row(_taskResourceTable.GetTable());
                            taskResource.TSK_ID = task.TSK_ID;
                            taskResource.RSC_ID = workstationCpy["RSC_ID"];
                            _taskResourceTable.NewRow(taskResource);
                        }
                    }

                    // A task that no category mapped to is obsolete. Its child rows are removed by
                    // relation name before the task itself, so no item, processing, resource or
                    // link rows keep pointing at it.
                    foreach (Task_Row tsk in _taskTable) {
                        if (!resourceForTask.ContainsValue(tsk.TSK_ID.ToInt32(0))) {
                            tsk.RemoveChildRows("FK_TaskItem_Task");
                            tsk.RemoveChildRows("TaskProcessing_FK_Task_TSK_ID");
                            tsk.RemoveChildRows("TaskResource_FK_Task_TSK_ID");
                            tsk.RemoveChildRows("Task_FK_Task_Predecessor");
                            tsk.RemoveChildRows("TaskLink_FK_Task_Long_TSK_ID");
                            _taskTable.Remove(tsk);
                        }
                    }

                    // Links are built after the cleanup, and every target comes from
                    // resourceForTask, so they only join surviving tasks.
                    AddTaskLink(workingData, resourceForTask);
                    {
                        // Orders the tasks using the links just rebuilt; the manager is disposed
                        // straight after sorting.
                        using (var taskOrder = new TaskOrderManager(_taskTable, _taskLinkTable)) {
                            taskOrder.SortTask();
                        }
                    }
                });

                // Blocks the caller until the continuation ends. An exception inside it surfaces
                // here as an AggregateException, and the save below is then skipped.
                Task.WaitAll(TaskLoadingWorkingData);

                // Cleared before Save so that the flag change is written together with the rebuilt
                // tasks.
                planningProjectRow.PLP_CHK = 0;
                _plannedDatabase.Save();
                // Clearing and dropping the database means the next run registers freshly loaded
                // tables.
                _plannedDatabase.Clear();
                _plannedDatabase = null;
            }

            // Reached even when PLP_CHK was not 1. On an exception this line is skipped, and only
            // CheckPlanning's finally resets the field.
            _plannedItemRow = default(T);
        }

        /// <summary>
        /// Releases a database left behind by a run that threw before its save, and forgets the
        /// item row.
        /// </summary>
        public void Dispose() {
            _plannedItemRow = default(T);

            if (_plannedDatabase != null) {
                _plannedDatabase.Clear();
                _plannedDatabase = null;
            }
        }

        /// <summary>
        /// Without a project row, this returns an empty table, which is how BuildPlanning starts
        /// from nothing. A null PLP_ID loads with -1.
        /// </summary>
        private Task_Table getTask(PlanningProject_Row planningProjectRow = null) {
            if (planningProjectRow == null) {
                return Task_Factory.GetEmpty();
            }

            return Task_Factory.GetByPlpId(planningProjectRow.PLP_ID.ToInt32(-1), true);
        }

        /// <summary>
        /// Follows the same pattern as getTask: a null row gives an empty table, otherwise rows are
        /// loaded by PLP_ID, with -1 for a null id.
        /// </summary>
        private TaskResource_Table getTaskResource(PlanningProject_Row planningProjectRow) {
            if (planningProjectRow == null) {
                return TaskResource_Factory.GetEmpty();
            }

            return TaskResource_Factory.GetByPlpId(planningProjectRow.PLP_ID.ToInt32(-1));
        }

        private TaskItem_Table getTaskItem(PlanningProject_Row planningProjectRow) {
            if (planningProjectRow == null) {
                return TaskItem_Factory.GetEmpty();
            }

            return TaskItem_Factory.GetByPlpId(planningProjectRow.PLP_ID.ToInt32(-1));
        }

        private TaskProcessing_Table getProcessingResource(PlanningProject_Row planningProjectRow) {
            if (planningProjectRow == null) {
                return TaskProcessing_Factory.GetEmpty();
            }

            return TaskProcessing_Factory.GetByPlpId(planningProjectRow.PLP_ID.ToInt32(-1));
        }

        private TaskLink_Table getTaskLink(PlanningProject_Row planningProjectRow) {
            if (planningProjectRow == null) {
                return TaskLink_Factory.GetEmpty();
            }

            return TaskLink_Factory.GetByPlpId(planningProjectRow.PLP_ID.ToInt32(-1));
        }

        /// <summary>
        /// The loader tasks are stored as plain Task so they fit the ContinueWhenAll array.
        /// GetWorkingData casts each back to its exact Task of table type, so changing a loader's
        /// return type makes that cast throw InvalidCastException.
        /// </summary>
        private class TaskLoadingData {
            public Task TaskLoadingTask { get; set; }
            public Task TaskLoadingTaskResource { get; set; }
            public Task TaskLoadingTaskItem { get; set; }
            public Task TaskLoadingTaskProcessing { get; set; }
            public Task TaskLoadingTaskLink { get; set; }
        }

        /// <summary>
        /// All five loaders start at once; with no project row, each returns an empty table.
        /// </summary>
        private TaskLoadingData GetDataAsync(PlanningProject_Row planningProjectRow = null) {
            return new TaskLoadingData() {

                TaskLoadingTask =
                Task.Factory.StartNew<Task_Table>(new Func<Task_Table>(() => {
                    return getTask(planningProjectRow);
                })),

                TaskLoadingTaskResource = Task.Factory.StartNew<TaskResource_Table>(new Func<TaskResource_Table>(() => {
                    return getTaskResource(planningProjectRow);
                })),

                TaskLoadingTaskItem = Task.Factory.StartNew<TaskItem_Table>(new Func<TaskItem_Table>(() => {
                    return getTaskItem(planningProjectRow);
                })),

                TaskLoadingTaskProcessing = Task.Factory.StartNew<TaskProcessing_Table>(new Func<TaskProcessing_Table>(() => {
                    return getProcessingResource(planningProjectRow);
                })),
                TaskLoadingTaskLink = Task.Factory.StartNew<TaskLink_Table>(new Func<TaskLink_Table>(() => {
                    return getTaskLink(planningProjectRow);
                }))
            };
        }

        /// <summary>
        /// These wrappers read _plannedItemRow when the pool thread runs them, not when they are
        /// queued. The field stays set because every caller waits for the loaders before resetting
        /// it.
        /// </summary>
        private NormeLin.Plm.WorkResource.ResourceCategory.ResourceCategory_Table getResourceCategoryTable() {
            return this.GetResourceCategoryTable(_plannedItemRow);
        }

        private DataTable getWorkstationForCompany() {
            return this.GetWorkstationForCompany(_plannedItemRow);
        }

        private DataTable getUsedWorkstation() {
            return this.GetUsedWorkstation(_plannedItemRow);
        }

        private DataTable getProcessing() {
            return this.GetProcessing(_plannedItemRow);
        }

        private DataTable getTransitionDetails() {
            return this.GetTransitionDetails(_plannedItemRow);
        }


        private class TaskLoadingUsefullData {
            public Task TaskLoadingMefResourceCategoryTable { get; set; }
            public Task TaskLoadingWorkstationCategoryCpy { get; set; }
            public Task TaskLoadingWorkstationCategoryMef { get; set; }
            public Task TaskLoadingProcessingResource { get; set; }
            public Task TaskLoadingTransitionDetails { get; set; }
        }

        /// <summary>
        /// Starts the five source loads at once. They run alongside the task loads and are joined
        /// by the same ContinueWhenAll.
        /// </summary>
        private TaskLoadingUsefullData GetUsefullDataAsync() {
            return new TaskLoadingUsefullData() {

                TaskLoadingMefResourceCategoryTable =
                Task.Factory.StartNew<ResourceCategory_Table>(new Func<ResourceCategory_Table>(() => {
                    return getResourceCategoryTable();
                })),

                TaskLoadingWorkstationCategoryCpy = Task.Factory.StartNew<DataTable>(new Func<DataTable>(() => {
                    return getWorkstationForCompany();
                })),

                TaskLoadingWorkstationCategoryMef = Task.Factory.StartNew<DataTable>(new Func<DataTable>(() => {
                    return getUsedWorkstation();
                })),

                 TaskLoadingProcessingResource = Task.Factory.StartNew<DataTable>(new Func<DataTable>(() => {
                    return getProcessing();
                })),

                TaskLoadingTransitionDetails = Task.Factory.StartNew<DataTable>(new Func<DataTable>(() => {
                    return getTransitionDetails();
                }))
            };
        }

        private class WorkingData {
            public ResourceCategory_Table MefResourceCategoryTable { get; set; }
            public DataTable WorkstationCategoryCpy { get; set; }
            public DataTable WorkstationCategoryMef { get; set; }
            public DataTable ProcessingResource { get; set; }
            public DataTable TransitionDetails { get; set; }
        }

        /// <summary>
        /// Called only inside the continuation, so every Result is already complete. Besides
        /// returning the source tables, it replaces the five task table fields and creates a new
        /// SP_Database holding the project and task tables.
        /// </summary>
        private WorkingData GetWorkingData(TaskLoadingData taskLoadingData, TaskLoadingUsefullData taskLoadingUsefullData) {
            WorkingData workingData = new WorkingData();

            workingData.MefResourceCategoryTable = ((Task<ResourceCategory_Table>)taskLoadingUsefullData.TaskLoadingMefResourceCategoryTable).Result;
            workingData.WorkstationCategoryCpy = ((Task<DataTable>)taskLoadingUsefullData.TaskLoadingWorkstationCategoryCpy).Result;
            workingData.WorkstationCategoryMef = ((Task<DataTable>)taskLoadingUsefullData.TaskLoadingWorkstationCategoryMef).Result;
            workingData.ProcessingResource = ((Task<DataTable>)taskLoadingUsefullData.TaskLoadingProcessingResource).Result;
            workingData.TransitionDetails = ((Task<DataTable>)taskLoadingUsefullData.TaskLoadingTransitionDetails).Result;

            _taskTable = ((Task<Task_Table>)taskLoadingData.TaskLoadingTask).Result;
            _taskResourceTable = ((Task<TaskResource_Table>)taskLoadingData.TaskLoadingTaskResource).Result;
            _taskItemTable = ((Task<TaskItem_Table>)taskLoadingData.TaskLoadingTaskItem).Result;
            _taskProcessingTable = ((Task<TaskProcessing_Table>)taskLoadingData.TaskLoadingTaskProcessing).Result;
            _taskLinkTable = ((Task<TaskLink_Table>)taskLoadingData.TaskLoadingTaskLink).Result;

            _plannedDatabase = new SP_Database();

            _plannedDatabase.Add(_planningProjectTable);
            _plannedDatabase.Add(_taskTable);
            _plannedDatabase.Add(_taskResourceTable);
            _plannedDatabase.Add(_taskItemTable);
            _plannedDatabase.Add(_taskProcessingTable);
            _plannedDatabase.Add(_taskLinkTable);

            // The relation names registered here are the ones that RemoveChildRows calls in
            // UpdatePlanning can use to find child rows of a task; the project-to-task dependency
            // has no name.
            _plannedDatabase.AddDependency(_taskTable, new string[] { "PLP_ID" }, _planningProjectTable, new string[] { "PLP_ID" }, "");
            _plannedDatabase.AddDependency(_taskResourceTable, new string[] { "TSK_ID" }, _taskTable, new string[] { "TSK_ID" }, "TaskResource_FK_Task_TSK_ID");
            _plannedDatabase.AddDependency(_taskItemTable, new string[] { "TSK_ID" }, _taskTable, new string[] { "TSK_ID" }, "FK_TaskItem_Task");
            _plannedDatabase.AddDependency(_taskProcessingTable, new string[] { "TSK_ID" }, _taskTable, new string[] { "TSK_ID" }, "TaskProcessing_FK_Task_TSK_ID");

            _plannedDatabase.AddDependency(_taskLinkTable, new string[] { "TSK_SID" }, _taskTable, new string[] { "TSK_ID" }, "Task_FK_Task_Successor");
            _plannedDatabase.AddDependency(_taskLinkTable, new string[] { "TSK_PID" }, _taskTable, new string[] { "TSK_ID" }, "Task_FK_Task_Predecessor");

            return workingData;
        }

        /// <summary>
        /// Each transition row yields an ordered array of category ids with elapsed seconds, and
        /// each adjacent pair becomes a predecessor and successor link between the categories'
        /// tasks. For example, entries (3, 1800), (5, 7200), (8, 0) with 3 and 5 on task 10 and 8
        /// on task 11 give a single link, 10→11, with a lag of 2 hours. The lag comes from the
        /// earlier entry of the pair. A category id missing from resourceForTask throws
        /// KeyNotFoundException.
        /// </summary>
        private void AddTaskLink(WorkingData workingData, Dictionary<int, int> resourceForTask) {
            foreach (DataRow transitionRow in workingData.TransitionDetails.Rows) {
                // The parser is static and ignores T, so calling it through the closed Fabjob_Row
                // type runs the same code for every subclass.
                var taskIdPairWithPeriod = BasePlanningManager<Fabjob_Row>.ExtractTaskIdPairsAndElapsedTime(transitionRow);

                // The loop stops one short of the end because each step reads two adjacent
                // entries; a zero-length array runs no steps.
                for (int taskLinkIndex = 0; taskLinkIndex < taskIdPairWithPeriod.Length - 1; taskLinkIndex++) {
                    int previousTaskId = resourceForTask[taskIdPairWithPeriod[taskLinkIndex].Key];
                    int nextTaskId = resourceForTask[taskIdPairWithPeriod[taskLinkIndex + 1].Key];

                    if (previousTaskId == nextTaskId)
                        continue;

                    var transitionTimeSpan = TimeSpan.FromSeconds(taskIdPairWithPeriod[taskLinkIndex].Value);

                    var transitionDurationTotalHours = transitionTimeSpan.TotalHours;

                    TaskLink_Row taskLink = null;
                    // An existing link is looked up by its (predecessor, successor) pair, so
                    // repeated transitions between the same tasks reuse one row.
                    if ((taskLink = _taskLinkTable.FindPrimaryKey(new object[] { previousTaskId, nextTaskId })) == null) {
                        taskLink = new TaskLink_Row(_taskLinkTable.GetTable());
                        taskLink.TSK_PID = previousTaskId;
                        taskLink.TAL_LNK_MOD = 1;
                        taskLink.TSK_NID = nextTaskId;

                        _taskLinkTable.NewRow(taskLink);
                    }

                    // The link keeps the largest lag seen across all transitions, and a null lag
                    // counts as 0.
                    if (transitionDurationTotalHours > taskLink.TAL_PRED_LAG.ToDouble(0))
                        taskLink.TAL_PRED_LAG = transitionDurationTotalHours;
                }
            }
        }

        /// <summary>
        /// VECTOR_FORMAT holds comma-separated entries of space-separated KEY=VALUE tokens.
        /// PNT/FROM gives the slot index, PNT/TO the category id, and ELAPSED the seconds. For
        /// example, ELEMENT_COUNT 2 with "PNT/FROM=0 PNT/TO=7 ELAPSED=900,PNT/FROM=1 PNT/TO=9
        /// ELAPSED=0" yields (7, 900) and (9, 0). A count of 0 returns an empty array.
        /// </summary>
        private static KeyValuePair<int, double>[] ExtractTaskIdPairsAndElapsedTime(DataRow transitionRow) {
            int elementCount = transitionRow["ELEMENT_COUNT"].ToInt32(0);

            string vectorFormat = transitionRow["VECTOR_FORMAT"].ToString();

            var returnValue = new KeyValuePair<int, double>[elementCount];

            // Split with a count keeps any extra commas inside the last piece, so the string
            // yields at most ELEMENT_COUNT entries.
            string[] vectorCity = vectorFormat.Split(new char[] { ',' }, elementCount);

            for (int vectorCityIndex = 0; vectorCityIndex < vectorCity.Length; vectorCityIndex++) {
                string line = vectorCity[vectorCityIndex];

                int r1 = -1, r2 = -1;
                double e = 0;

                string[] lineItems = line.Split(' ');

                for (int lineIndex = 0; lineIndex < lineItems.Length; lineIndex++) {
                    string item = lineItems[lineIndex].Trim();

                    if (item.Length > 0) {
                        // A token without '=' has no second part and throws
                        // IndexOutOfRangeException on the next line.
                        var itemKeyValue = item.Split(new char[] { '=' }, 2);
                        var key = itemKeyValue[0].Trim();
                        var value = itemKeyValue[1].Trim();

                        if (key == "PNT/FROM")
                            r1 = value.ToInt32(-1);
                        else if (key == "PNT/TO")
                            r2 = value.ToInt32(-1);
                        else if (key == "ELAPSED")
                            e = value.ToDouble(0);
                    }
                }

                // Entries with no usable slot or category are dropped and leave their slot at the
                // default pair (0, 0). A slot index at or beyond ELEMENT_COUNT throws
                // IndexOutOfRangeException.
                if (r1 >= 0 && r2 > 0) {
                    returnValue[r1] = new KeyValuePair<int, double>(r2, e);
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Creates the whole plan for a new project. The task loaders get no project row, so every
        /// task table starts empty, and each category gets exactly one new task with its resources,
        /// items and processing rows.
        /// </summary>
        protected void BuildPlanning(PlanningProject_Row planningProjectRow) {
            _planningProjectTable = planningProjectRow.Table as PlanningProject_Table;

            var TaskLoadingDataAsync = GetDataAsync();
            var TaskLoadingUsefullDataAsync = GetUsefullDataAsync();
            var TaskLoadingWorkingData = Task.Factory.ContinueWhenAll(new Task[] { TaskLoadingUsefullDataAsync.TaskLoadingMefResourceCategoryTable, TaskLoadingUsefullDataAsync.TaskLoadingWorkstationCategoryCpy, TaskLoadingUsefullDataAsync.TaskLoadingWorkstationCategoryMef, TaskLoadingUsefullDataAsync.TaskLoadingProcessingResource, TaskLoadingUsefullDataAsync.TaskLoadingTransitionDetails, TaskLoadingDataAsync.TaskLoadingTask, TaskLoadingDataAsync.TaskLoadingTaskResource, TaskLoadingDataAsync.TaskLoadingTaskItem, TaskLoadingDataAsync.TaskLoadingTaskProcessing, TaskLoadingDataAsync.TaskLoadingTaskLink }, (tasks) => {

                var workingData = GetWorkingData(TaskLoadingDataAsync, TaskLoadingUsefullDataAsync);

                // Each view is reused with its RowFilter switched for every category, instead of
                // building a new Select result each time.
                DataView workstationCpyView = new DataView(workingData.WorkstationCategoryCpy);
                DataView workstationMefView = new DataView(workingData.WorkstationCategoryMef);
                DataView processingResourceView = new DataView(workingData.ProcessingResource);

                Dictionary<int, int> resourceForTask = new Dictionary<int, int>();

                foreach (ResourceCategory_Row mefResourceCategory in workingData.MefResourceCategoryTable) {
                    Task_Row taskRow = new Task_Row(_taskTable.GetTable());
                    taskRow.TSK_NAM = mefResourceCategory.RCA_NAM;
                    taskRow.RSC_TYP = 1;
                    taskRow.PLP_ID = planningProjectRow.PLP_ID;
                    taskRow.TSK_DURATION = TimeSpan.FromSeconds(mefResourceCategory["RCA_DURATION"].ToDouble(0)).TotalHours;
                    _taskTable.NewRow(taskRow);

                    // A repeated RCA_ID makes Add throw ArgumentException; AddTaskLink relies on
                    // this map to find each category's task.
                    resourceForTask.Add(mefResourceCategory["RCA_ID"].ToInt32(0), taskRow.TSK_ID.ToInt32(0));

                    workstationCpyView.RowFilter = string.Format("RCA_ID={0}", mefResourceCategory.RCA_ID);

                    foreach (DataRowView woskstationMef in workstationCpyView) {
                        TaskResource_Row taskResourceRow = new TaskResource_Row(_taskResourceTable.GetTable());
                        taskResourceRow.TSK_ID = taskRow.TSK_ID;
                        taskResourceRow.RSC_ID = woskstationMef["RSC_ID"];

                        _taskResourceTable.NewRow(taskResourceRow);
                    }

                    workstationMefView.RowFilter = string.Format("RCA_ID={0}", mefResourceCategory.RCA_ID);

                    foreach (DataRowView workstation in workstationMefView) {
                        TaskItem_Row taskItemRow = new TaskItem_Row(_taskItemTable.GetTable());
                        taskItemRow.TSK_ID = taskRow.TSK_ID;
                        taskItemRow.RSC_ID = workstation["RSC_ID"];
                        taskItemRow.TSI_START = DateTime.Now;
                        taskItemRow.TSI_FINISH = DateTime.Now;
                        taskItemRow.TSI_NAM = workstation["RCA_NAM"];
                        taskItemRow.TSI_LOAD = TimeSpan.FromSeconds(workstation["RCA_DURATION"].ToDouble(0)).TotalHours;

                        _taskItemTable.NewRow(taskItemRow);
                    }

                    processingResourceView.RowFilter = string.Format("RCA_ID={0}", mefResourceCategory.RCA_ID);
                    foreach (DataRowView processingResource in processingResourceView) {
                        TaskProcessing_Row taskProcessingRow = new TaskProcessing_Row(_taskProcessingTable.GetTable());
                        taskProcessingRow.TSK_ID = taskRow.TSK_ID;
                        taskProcessingRow.PCS_ID = processingResource["PCS_ID"];

                        _taskProcessingTable.NewRow(taskProcessingRow);
                    }
                }

                AddTaskLink(workingData, resourceForTask);
                {
                    using (var taskOrder = new TaskOrderManager(_taskTable, _taskLinkTable)) {
                        taskOrder.SortTask();
                    }
                }

                // CheckPlanning has already rejected a null CPY_ID; when this method is called
                // from elsewhere, a null company id reads as 0.
                var companyId = planningProjectRow.CPY_ID.ToInt32(0);

                new GanttDataBinder(
                                _taskTable,
                                _taskItemTable,
                                Resource_Factory.GetByCpyIdAndType(companyId, ResourceType.Virtual),
                                new ScheduleManager(ResourceType.Virtual),
                                null
                                );

                TaskItem_Factory
                    .GetByCpyId(
                                    companyId,
                                    NormeLin.Plm.Plan.PlanningProject.PlanningProjectMode.Production
                                )
                                .ProgressStateDataTable = TaskItem_Factory.GetProgressState(companyId);
            });

            // As in UpdatePlanning, an exception inside the continuation arrives here as an
            // AggregateException and the save below is skipped. The item row is reset by
            // CheckPlanning's finally rather than here.
            Task.WaitAll(TaskLoadingWorkingData);

            _plannedDatabase.Save();
            _plannedDatabase.Clear();
            _plannedDatabase = null;
        }
    }
}
