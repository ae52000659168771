// Stand-in for DevComponents.DotNetBar.DockTabClosingEventHandler of the DevComponents DotNetBar control library
// (not served by any registry).

namespace DevComponents.DotNetBar
{
    public delegate void DockTabClosingEventHandler(object sender, DockTabClosingEventArgs e);
}
