// Stand-in for DlhSoft.Windows.Data.TaskManager of the DlhSoft Gantt chart library (not served by any registry): holds
// the task items of a chart, their resources and the working calendar; each task item gets the manager's schedule.
// VisibilityFilter is kept for the chart views (an entity it answers false for is not shown). Given a collection of
// another item type, TaskItems follows that collection as it changes.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace DlhSoft.Windows.Data
{
    public class TaskManager : IDisposable
    {
        private Schedule schedule;
        private IEnumerable<TaskItem> source;

        public TaskManager(IEnumerable<TaskItem> taskItems, ResourceManager resourceManager)
            : this(taskItems, resourceManager, null, true, true, true)
        {
        }

        /// <summary>Over a collection of another item type (053's resource calendar gives its own task items), which
        /// TaskItems follows as it changes.</summary>
        public TaskManager(IEnumerable<TaskItem> taskItems, ResourceManager resourceManager, Schedule schedule,
            bool areDependencyConstraintsEnabled, bool isAutomaticSummaryEnabled, bool isAutomaticSchedulingEnabled)
            : this(taskItems as ObservableCollection<TaskItem>, resourceManager, schedule, areDependencyConstraintsEnabled, isAutomaticSummaryEnabled, isAutomaticSchedulingEnabled)
        {
            if (taskItems == null || taskItems is ObservableCollection<TaskItem>) return;
            source = taskItems;
            CopySource();
            var notifying = taskItems as INotifyCollectionChanged;
            if (notifying != null) notifying.CollectionChanged += OnSourceChanged;
        }

        public TaskManager(ObservableCollection<TaskItem> taskItems, ResourceManager resourceManager, Schedule schedule,
            bool areDependencyConstraintsEnabled, bool isAutomaticSummaryEnabled, bool isAutomaticSchedulingEnabled)
        {
            TaskItems = taskItems ?? new ObservableCollection<TaskItem>();
            ResourceManager = resourceManager;
            if (resourceManager != null) resourceManager.TaskManagers.Add(this);
            Schedule = schedule ?? Schedule.Continuous;
            AreDependencyConstraintsEnabled = areDependencyConstraintsEnabled;
            IsAutomaticSummaryEnabled = isAutomaticSummaryEnabled;
            IsAutomaticSchedulingEnabled = isAutomaticSchedulingEnabled;
            foreach (TaskItem item in TaskItems) item.Schedule = Schedule;
            TaskItems.CollectionChanged += OnTaskItemsChanged;
        }

        public ObservableCollection<TaskItem> TaskItems { get; private set; }

        public ResourceManager ResourceManager { get; private set; }

        public Schedule Schedule
        {
            get { return schedule; }
            set
            {
                schedule = value ?? Schedule.Continuous;
                if (TaskItems == null) return;
                foreach (TaskItem item in TaskItems) item.Schedule = schedule;
            }
        }

        public Predicate<object> VisibilityFilter { get; set; }

        /// <summary>The number of tasks, one per task item.</summary>
        public int Count { get { return TaskItems.Count; } }

        /// <summary>The task of the task item at the index.</summary>
        public Task GetTaskAt(int index)
        {
            return new Task(TaskItems[index]);
        }

        public bool AreDependencyConstraintsEnabled { get; set; }

        public bool IsAutomaticSummaryEnabled { get; set; }

        public bool IsAutomaticSchedulingEnabled { get; set; }

        public void Dispose()
        {
            if (TaskItems != null) TaskItems.CollectionChanged -= OnTaskItemsChanged;
            if (ResourceManager != null) ResourceManager.TaskManagers.Remove(this);
            var notifying = source as INotifyCollectionChanged;
            if (notifying != null) notifying.CollectionChanged -= OnSourceChanged;
        }

        private void OnSourceChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            CopySource();
        }

        private void CopySource()
        {
            TaskItems.Clear();
            foreach (TaskItem item in source) TaskItems.Add(item);
        }

        private void OnTaskItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems == null) return;
            foreach (TaskItem item in e.NewItems) item.Schedule = Schedule;
        }
    }
}
