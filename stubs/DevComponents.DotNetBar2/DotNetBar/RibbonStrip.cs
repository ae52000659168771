// Stand-in for DevComponents.DotNetBar.RibbonStrip of the DevComponents DotNetBar control library
// (not served by any registry): the strip of a ribbon that shows its tabs and items.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class RibbonStrip : ContainerControl
    {
        public RibbonStrip()
        {
            Dock = DockStyle.Top;
        }
    }
}
