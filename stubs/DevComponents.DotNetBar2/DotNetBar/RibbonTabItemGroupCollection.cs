// Stand-in for DevComponents.DotNetBar.RibbonTabItemGroupCollection of the DevComponents DotNetBar control library
// (not served by any registry): the tab groups of a ribbon, in order.
using System.Collections.ObjectModel;

namespace DevComponents.DotNetBar
{
    public class RibbonTabItemGroupCollection : Collection<RibbonTabItemGroup>
    {
        public void AddRange(RibbonTabItemGroup[] groups)
        {
            foreach (RibbonTabItemGroup group in groups)
                Add(group);
        }
    }
}
