// Stand-in for DevComponents.DotNetBar.SideBar of the DevComponents DotNetBar control library
// (not served by any registry): an Outlook-style side bar; it keeps its panels in order.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class SideBar : Control
    {
        public SideBar()
        {
            Panels = new SubItemsCollection();
        }

        public SubItemsCollection Panels { get; }
    }
}
