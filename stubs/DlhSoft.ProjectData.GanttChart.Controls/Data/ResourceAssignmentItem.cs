// Stand-in for DlhSoft.Windows.Data.ResourceAssignmentItem of the DlhSoft Gantt chart library (not served by any
// registry): the assignment of a resource to a task, with the share of the resource it takes.
namespace DlhSoft.Windows.Data
{
    public class ResourceAssignmentItem
    {
        public ResourceAssignmentItem()
        {
            Value = 1;
        }

        public ResourceAssignmentItem(ResourceItem resourceItem, double value)
        {
            ResourceItem = resourceItem;
            Value = value;
        }

        public ResourceItem ResourceItem { get; set; }

        public double Value { get; set; }
    }
}
