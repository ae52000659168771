// Stand-in for DevComponents.DotNetBar.TabControl of the DevComponents DotNetBar control library
// (not served by any registry): a tab strip docked at the top of a container; its tabs show their panels.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class TabControl : ContainerControl
    {
        private readonly TabStrip _tabStrip = new TabStrip { Dock = DockStyle.Top };

        public TabControl()
        {
            Controls.Add(_tabStrip);
        }

        public TabsCollection Tabs
        {
            get { return _tabStrip.Tabs; }
        }
    }
}
