// Stand-in for DevComponents.DotNetBar.ExpandChangeEventHandler of the DevComponents DotNetBar control
// library (not served by any registry).
namespace DevComponents.DotNetBar
{
    public delegate void ExpandChangeEventHandler(object sender, ExpandedChangeEventArgs e);
}
