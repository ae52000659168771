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

        /// <summary>The index of the tab's picture in the strip's image list, -1 for none.</summary>
        public int ImageIndex { get; set; } = -1;

        public Icon Icon { get; set; }

        public Image Image { get; set; }

        public ImageAlignment ImageAlignment { get; set; }
    }
}
