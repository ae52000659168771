// Stand-in for DevComponents.DotNetBar.SuperTabItem of the DevComponents DotNetBar control library
// (not served by any registry): one tab of a SuperTabControl; its AttachedControl is the panel shown
// while the tab is selected.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class SuperTabItem : BaseItem
    {
        public Control AttachedControl { get; set; }

        public Icon Icon { get; set; }

        public ImageAlignment ImageAlignment { get; set; }
    }
}
