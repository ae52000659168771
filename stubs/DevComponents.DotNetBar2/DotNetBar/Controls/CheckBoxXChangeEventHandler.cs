// Stand-in for DevComponents.DotNetBar.Controls.CheckBoxXChangeEventHandler of the DevComponents DotNetBar control library
// (not served by any registry).

namespace DevComponents.DotNetBar.Controls
{
    public delegate void CheckBoxXChangeEventHandler(object sender, CheckBoxXChangeEventArgs e);
}
