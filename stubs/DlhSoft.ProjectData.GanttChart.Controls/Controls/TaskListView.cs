// Stand-in for DlhSoft.Windows.Controls.TaskListView of the DlhSoft Gantt chart library (not served by any registry):
// the WPF task grid beside a Gantt chart; adding a task adds a task item to the task manager it shows.
using System.Collections.ObjectModel;
using System.Windows.Controls;
using DlhSoft.Windows.Data;

namespace DlhSoft.Windows.Controls
{
    public class TaskListView : ListView
    {
        public TaskListView()
        {
            ManagedTasks = new ObservableCollection<Task>();
        }

        public TaskManager TaskManagerSource { get; set; }

        public ObservableCollection<Task> ManagedTasks { get; private set; }

        public Task AddNew()
        {
            var item = new TaskItem { Content = "Task " + (ManagedTasks.Count + 1) };
            if (TaskManagerSource != null) TaskManagerSource.TaskItems.Add(item);
            var task = new Task(item);
            ManagedTasks.Add(task);
            return task;
        }
    }
}
