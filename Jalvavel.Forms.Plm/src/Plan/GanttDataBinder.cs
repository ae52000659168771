/*
 * Builds the observable task and resource collections behind a Gantt view from a task table, a
 * task-item table and a resource table, and keeps the task collection in step with the task-item
 * table. Load fills resources first, then for each task row a project header (shared by rows whose
 * trimmed project name matches), the task row under it and its task items under that, and finally
 * the task items whose IsVisible is false. Once loaded, ListChanged events on the task-item table
 * insert or remove single items or trigger a full reload. ResetBinding reloads through UnLoad then
 * Load, and Dispose unloads and detaches from the table.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using DlhSoft.Windows.Data;

using ValvoNia.Base.Collections;
using ElnoRa.Data.Alridex.Plan.DataControl;
using NormeLin;
using NormeLin.Plm.Plan.Task;
using NormeLin.Plm.Plan.TaskItem;
using NormeLin.Plm.WorkResource.Resource;

using ValvoNia.Base.Extensions;

namespace Jalvavel.Forms.Plm.Plan
{
    public class GanttDataBinder : IDisposable
    {
        /// <summary>
        /// Set once by Dispose; after that, Load, ResetBinding and the ListChanged handler throw
        /// ObjectDisposedException.
        /// </summary>
        private bool _disposed;
        /// <summary>
        /// True between Load and UnLoad; the ListChanged handler ignores table changes while this
        /// is false.
        /// </summary>
        private bool _loaded;

        private ObservableCollection<ResourceItem> _resourceItems;
        private ObservableCollection<SpTaskItem> _taskItems;

        private ResourceManager _resourceManager;
        private TaskManager _taskManager;

        private Task_Table _taskTable;
        private TaskItem_Table _taskItemTable;

        private Resource_Table _resourceTable;

        private ScheduleManager _scheduleManager;

        /// <summary>
        /// Optional filter of resources to show; when null, every resource with a schedule is
        /// loaded.
        /// </summary>
        private DataTable _allowdedResourceDataTable;

        #region PROPERTIES

        public TaskManager TaskManager
        {
            get { return _taskManager; }
        }

        public ResourceManager ResourceManager
        {
            get { return _resourceManager; }
        }

        public Task_Table TaskTable
        {
            get { return _taskTable; }
        }

        public TaskItem_Table TaskItemTable
        {
            get { return _taskItemTable; }
        }

        public Resource_Table ResourceTable
        {
            get { return _resourceTable; }
        } 
        #endregion

        /// <summary>
        /// The ListChanged handler is attached here but does nothing until Load has run. The task
        /// manager shares the resource manager and uses the main schedule from the schedule
        /// manager.
        /// </summary>
        public GanttDataBinder(Task_Table taskTable, TaskItem_Table taskItemTable, Resource_Table resourceTable,ScheduleManager scheduleManager, DataTable allowdedResourceDataTable=null)
        {
            _scheduleManager = scheduleManager; 

            _resourceItems = new ObservableCollection<ResourceItem>();
            _taskItems = new ObservableCollection<SpTaskItem>();

            _resourceManager = new ResourceManager(_resourceItems);
            _taskManager = new TaskManager(_taskItems, _resourceManager);

            _taskManager.Schedule = this._scheduleManager.MainSchedule.Schedule;

            _taskTable = taskTable;
            _taskItemTable = taskItemTable;

            _resourceTable = resourceTable;

            
            _taskItemTable.ListChanged += _taskItemTable_ListChanged;

            _allowdedResourceDataTable = allowdedResourceDataTable;

            // Hides a Task only when its item wraps a task-item row whose IsVisible is false;
            // every other entity stays visible.
            _taskManager.VisibilityFilter = entity => !((entity is Task) && ((Task)entity).TaskItem is TaskItemRowTaskItem &&
               !((TaskItemRowTaskItem)((Task)entity).TaskItem).Row.IsVisible);
        }

        void _taskItemTable_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (_disposed == true) throw new ObjectDisposedException("");
            if (_loaded == false) return;

            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                // The new row's TSK_ID finds its task row, so the item lands at indentation 2
                // under that task's entry.
                TaskItem_Row taskItem_Row = _taskItemTable.AddedItem;

                Task_Row task_Row = _taskTable.FindPrimaryKey(taskItem_Row.TSK_ID);
                AddTaskItem(taskItem_Row, 2, task_Row);
            }
            else if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                // Rows are mapped to grid items through their Tag; a row without an SpTaskItem tag
                // is skipped.
                SpTaskItem gridItem = GetGridItem(_taskItemTable.RemovedItem);
                if (gridItem != null)
                    _taskItems.Remove(gridItem);
            }
            else if (e.ListChangedType == ListChangedType.Reset)
                ResetBinding();
        }

        

        /// <summary>
        /// Wraps a task-item row, places it in the task collection and, for rows in state 0, copies
        /// the start and finish the task manager computed back into the row. With no parent row the
        /// item is appended at the end.
        /// </summary>
        private TaskItemRowTaskItem AddTaskItem(TaskItem_Row row, int indentation, Task_Row parentTaskRow = null)
        {
            TaskItemRowTaskItem taskItem = new TaskItemRowTaskItem(row);

            taskItem.Indentation = indentation;

            // adjust the maximum retained modifications to the maximum logged modifications 
            // as changes occure when the LoadProjectData method is called (for example TaskItem.Finish is modified)
            taskItem.SuspendCheckRowModification = true;

            taskItem.ResetBinding();

            if (parentTaskRow == null)
            {
                _taskItems.Add(taskItem);
            }
            else
            {
                // The parent entry is found through the task row's Tag. If it is not in the list,
                // IndexOf gives -1 and the scan below starts at index 0.
                TaskRowTaskItem parent = parentTaskRow.Tag as TaskRowTaskItem;

                int taskIndex = _taskItems.IndexOf(parent);
                int insertIndex = -1;

                // Parent is the last entry, so the child simply follows it.
                if (taskIndex + 1 == _taskItems.Count)
                {
                    _taskItems.Add(taskItem);
                }
                else
                {
                    // Scans for the next entry at indentation 0 or 1 and inserts before it,
                    // keeping the new child after the parent's existing children. Example: for
                    // [P(0), T(1), I(2), I(2), T2(1)] with parent T at index 1, the scan stops at
                    // 4 and the item is inserted there.
                    for (int i = taskIndex + 1; i < _taskItems.Count; i++)
                    {
                        if (_taskItems[i].Indentation == 1 || _taskItems[i].Indentation == 0)
                        {
                            insertIndex = i;
                            break;
                        }
                    }

                    // No later header or task row was found, so the item is appended.
                    if (insertIndex == -1)
                        insertIndex = _taskItems.Count;

                    _taskItems.Insert(insertIndex, taskItem);
                }

            }

            // resume changes to the maximum retained modifications 
            taskItem.SuspendCheckRowModification = false;
            // if the remove state is 0, finish and start time are not to be encoded by user, therefore
            // the values of the finish and start time are set by the exchange between the task manager and Info.PLM

            if (row.STATE.ToInt32(0) == 0)
            {
                if (row.TSI_FINISH.ToDateTime(true) != taskItem.Finish)//如果Finish有更改
                {
                    row.TSI_FINISH = taskItem.Finish;
                }

                if (row.TSI_START.ToDateTime(true) != taskItem.Start)//如果Start有更改
                {
                    row.TSI_START = taskItem.Start;
                }
            }

            taskItem.ResetBinding();
            return taskItem;
        }

        /// <summary>
        /// Returns null when the row's Tag is not an SpTaskItem.
        /// </summary>
        private static SpTaskItem GetGridItem(TaskItem_Row row)
        {
            return row.Tag as SpTaskItem;
        }

        #region METHODS
        public void Load()
        {
            if (_disposed == true) throw new ObjectDisposedException("");

            // A second Load without UnLoad does nothing; use ResetBinding to rebuild.
            if (_loaded == true) return;

            foreach (var resource in _resourceTable)
            {
                // Resources without a schedule, looked up by RSC_ID with -1 as fallback, are
                // skipped.
                ScheduleBase schedule = _scheduleManager[resource.RSC_ID.ToInt32(-1)];

                if (schedule != null)
                {
                    if (_allowdedResourceDataTable != null)
                    {
                        // Rows.Find matches RSC_ID against the filter table's primary key, so that
                        // table needs one.
                        if (_allowdedResourceDataTable.Rows.Find(resource.RSC_ID) == null) continue;
                    }

                    ResourceRowResourceItem resourceItem = new ResourceRowResourceItem(resource);
                    _resourceItems.Add(resourceItem);//在ResourceManager中增加人員列表
                    resourceItem.Schedule = schedule.Schedule;//指定人員任務的schedule
                    resourceItem.ResetBinding();
                }
            }

            #region 加入未鏈結項目

            // Header items keyed by trimmed project name, so several task rows with the same name
            // go under one indentation-0 header.
            Dictionary<string, PlanningProjectTaskItem> addedPlanningProjectTaskItems = new Dictionary<string, PlanningProjectTaskItem>();

            foreach (var planningProject in _taskTable)
            {
                string planningProjectName = planningProject.PLP_NAM.ToString().Trim();
                PlanningProjectTaskItem planningProjectTaskItem;

                if (addedPlanningProjectTaskItems.ContainsKey(planningProjectName))
                    planningProjectTaskItem = addedPlanningProjectTaskItems[planningProjectName];
                else
                {
                    planningProjectTaskItem = new PlanningProjectTaskItem();

                    planningProjectTaskItem.Content = planningProject.PLP_NAM;
                    // Example: PLP_ID 42 gives "PID00042". The first row with a given name sets
                    // the header's id.
                    planningProjectTaskItem.IndexString = string.Format("PID{0:00000}", planningProject.PLP_ID);

                    planningProjectTaskItem.Indentation = 0;

                    planningProjectTaskItem.Effort = TimeSpan.Zero;
                    planningProjectTaskItem.Start = DateTime.Now;

                    _taskItems.Add(planningProjectTaskItem);
                    addedPlanningProjectTaskItems.Add(planningProjectName, planningProjectTaskItem);
                }
                TaskRowTaskItem taskRowTaskItem = new TaskRowTaskItem(planningProjectTaskItem, planningProject,true);

                taskRowTaskItem.Indentation = 1;
                taskRowTaskItem.ResetBinding();
                _taskItems.Add(taskRowTaskItem);
                taskRowTaskItem.ResetBinding();

                // Reads the task's items straight from the underlying DataTable filtered by
                // TSK_ID. They are appended right after their task row, so no insert-position
                // search is needed.
                foreach (var row in new DataView(_taskItemTable.GetTable()) { RowFilter = string.Format("TSK_ID={0}", planningProject.TSK_ID) })
                {
                    TaskItem_Row taskItemRow = (TaskItem_Row)((DataRowView)row).Row.ToSpRow();

                    AddTaskItem(taskItemRow, 2);
                }
            }
            #endregion

            // Task items with IsVisible false are appended again at indentation 0 after all
            // projects, in addition to any placement under their task above.
            foreach (var row in _taskItemTable)
            {
                if (row.IsVisible == false)
                {
                    AddTaskItem(row, 0);
                }
            }

            // Runs only after every task item exists in the collection.
            _taskTable.LinkRows();

            _loaded = true;
        }

        public void UnLoad()
        {
            if (_loaded == true)
            {
                // Items and resources that implement IDisposable are released before the
                // collections are cleared.
                foreach (var item in this._taskItems)
                {
                    IDisposable disposable = item as IDisposable;

                    if (disposable != null) disposable.Dispose();
                }

                foreach (var item in this._resourceItems)
                {
                    IDisposable disposable = item as IDisposable;

                    if (disposable != null) disposable.Dispose();
                }

                this._taskItems.Clear();
                this._resourceItems.Clear();

                _loaded = false;
            }
        }

        public void ResetBinding()
        {
            // Does nothing when not loaded, so it cannot be used for the first load.
            if (_disposed == true) throw new ObjectDisposedException("");

            if (_loaded == true)
            {
                this.UnLoad();
                this.Load();
            }
        }

        public void Dispose()
        {
            // A repeated Dispose returns at once.
            if (_disposed == true) return;

            // Unloads first so the items are disposed while their managers still exist.
            this.UnLoad();

            // Detaching here stops the table from calling back into this binder after disposal.
            _taskItemTable.ListChanged -= _taskItemTable_ListChanged;//注銷相關事件鏈結

            _resourceManager.Dispose();
            _taskManager.Dispose();

            _resourceItems = null;
            _resourceManager = null;

            _taskManager = null;

            _taskTable = null;
            _taskItemTable = null;

            _taskItems = null;

            this._disposed = true;
        }
        #endregion
    }
}
