// Stand-in for DlhSoft.Windows.Data.TaskManager of the DlhSoft Gantt chart library (not served by any registry): holds
// the task items of a chart, their resources and the working calendar; each task item gets the manager's schedule.
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace DlhSoft.Windows.Data
{
    public class TaskManager
    {
        public TaskManager(ObservableCollection<TaskItem> taskItems, ResourceManager resourceManager, Schedule schedule,
            bool areDependencyConstraintsEnabled, bool isAutomaticSummaryEnabled, bool isAutomaticSchedulingEnabled)
        {
            TaskItems = taskItems ?? new ObservableCollection<TaskItem>();
            ResourceManager = resourceManager;
            Schedule = schedule ?? Schedule.Continuous;
            AreDependencyConstraintsEnabled = areDependencyConstraintsEnabled;
            IsAutomaticSummaryEnabled = isAutomaticSummaryEnabled;
            IsAutomaticSchedulingEnabled = isAutomaticSchedulingEnabled;
            foreach (TaskItem item in TaskItems) item.Schedule = Schedule;
            TaskItems.CollectionChanged += OnTaskItemsChanged;
        }

        public ObservableCollection<TaskItem> TaskItems { get; private set; }

        public ResourceManager ResourceManager { get; private set; }

        public Schedule Schedule { get; private set; }

        public bool AreDependencyConstraintsEnabled { get; set; }

        public bool IsAutomaticSummaryEnabled { get; set; }

        public bool IsAutomaticSchedulingEnabled { get; set; }

        private void OnTaskItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems == null) return;
            foreach (TaskItem item in e.NewItems) item.Schedule = Schedule;
        }
    }
}
