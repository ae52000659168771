// Stand-in for DlhSoft.Windows.Data.Assignment of the DlhSoft Gantt chart library (not served by any registry): a
// task's use of a resource, as the schedule and load charts show it.
namespace DlhSoft.Windows.Data
{
    public class Assignment
    {
        public Assignment(Task task, Resource resource)
        {
            Task = task;
            Resource = resource;
        }

        public Task Task { get; private set; }

        public Resource Resource { get; private set; }

        /// <summary>The task the resource is assigned to.</summary>
        public Task ParentTask { get { return Task; } }
    }
}
