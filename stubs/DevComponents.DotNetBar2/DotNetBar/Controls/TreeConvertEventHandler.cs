// Stand-in for DevComponents.DotNetBar.Controls.TreeConvertEventHandler of the DevComponents DotNetBar
// control library (not served by any registry).
namespace DevComponents.DotNetBar.Controls
{
    public delegate void TreeConvertEventHandler(object sender, TreeConvertEventArgs e);
}
