// Stand-in for DevComponents.DotNetBar.CancelIntValueEventHandler of the DevComponents DotNetBar control library
// (not served by any registry).

namespace DevComponents.DotNetBar
{
    public delegate void CancelIntValueEventHandler(object sender, CancelIntValueEventArgs e);
}
