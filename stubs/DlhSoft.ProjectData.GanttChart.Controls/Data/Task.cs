// Stand-in for DlhSoft.Windows.Data.Task of the DlhSoft Gantt chart library (not served by any registry): the task a
// task manager makes of a task item, which the chart's bars are bound to.
namespace DlhSoft.Windows.Data
{
    public class Task
    {
        public Task(TaskItem taskItem)
        {
            TaskItem = taskItem;
        }

        public TaskItem TaskItem { get; private set; }

        public override string ToString() { return TaskItem == null ? string.Empty : TaskItem.ToString(); }
    }
}
