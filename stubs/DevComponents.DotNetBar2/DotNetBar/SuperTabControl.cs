// Stand-in for DevComponents.DotNetBar.SuperTabControl of the DevComponents DotNetBar control library
// (not served by any registry): a tabbed container; it keeps its tab items in order.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class SuperTabControl : ContainerControl
    {
        public SuperTabControl()
        {
            Tabs = new SubItemsCollection();
        }

        public SubItemsCollection Tabs { get; }
    }
}
