// Stand-in for DevComponents.AdvTree.CellEditEventHandler of the DevComponents DotNetBar control library
// (not served by any registry).

namespace DevComponents.AdvTree
{
    public delegate void CellEditEventHandler(object sender, CellEditEventArgs e);
}
