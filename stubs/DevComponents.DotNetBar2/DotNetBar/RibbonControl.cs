// Stand-in for DevComponents.DotNetBar.RibbonControl of the DevComponents DotNetBar control library
// (not served by any registry): the ribbon of a window; it keeps its tabs and items in order.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class RibbonControl : ContainerControl
    {
        public RibbonControl()
        {
            Items = new SubItemsCollection();
        }

        public SubItemsCollection Items { get; }
    }
}
