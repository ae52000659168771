// Stand-in for DlhSoft.Windows.Data.Resource of the DlhSoft Gantt chart library (not served by any registry): the
// resource a resource manager makes of a resource item.
namespace DlhSoft.Windows.Data
{
    public class Resource
    {
        public Resource(ResourceItem resourceItem)
        {
            ResourceItem = resourceItem;
        }

        public ResourceItem ResourceItem { get; private set; }

        public override string ToString() { return ResourceItem == null ? string.Empty : ResourceItem.ToString(); }
    }
}
