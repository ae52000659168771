// Stand-in for DevComponents.DotNetBar.CheckBoxChangeEventHandler of the DevComponents DotNetBar control library
// (not served by any registry).

namespace DevComponents.DotNetBar
{
    public delegate void CheckBoxChangeEventHandler(object sender, CheckBoxChangeEventArgs e);
}
