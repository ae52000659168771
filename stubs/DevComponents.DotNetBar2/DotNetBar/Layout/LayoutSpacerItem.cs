// Stand-in for DevComponents.DotNetBar.Layout.LayoutSpacerItem of the DevComponents DotNetBar control library
// (not served by any registry): an empty cell of a layout control that only takes space.
using System.Drawing;

namespace DevComponents.DotNetBar.Layout
{
    public class LayoutSpacerItem : LayoutItemBase
    {
        internal override void Arrange(Rectangle bounds)
        {
        }
    }
}
