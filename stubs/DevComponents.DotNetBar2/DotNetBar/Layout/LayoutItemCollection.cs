// Stand-in for DevComponents.DotNetBar.Layout.LayoutItemCollection of the DevComponents DotNetBar control
// library (not served by any registry): the items of a layout group, in order.
using System.Collections.ObjectModel;

namespace DevComponents.DotNetBar.Layout
{
    public class LayoutItemCollection : Collection<LayoutItemBase>
    {
        public void AddRange(LayoutItemBase[] items)
        {
            foreach (LayoutItemBase item in items)
                Add(item);
        }
    }
}
