// Stand-in for DevComponents.DotNetBar.ControlContainerItem of the DevComponents DotNetBar control library
// (not served by any registry): an item that shows a Windows Forms control on its bar.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class ControlContainerItem : BaseItem
    {
        public Control Control { get; set; }

        public bool AllowItemResize { get; set; }

        public eMenuVisibility MenuVisibility { get; set; }
    }
}
