// Stand-in for DevComponents.DotNetBar.LocalizeStringEventHandler of the DevComponents DotNetBar
// control library (not served by any registry).
namespace DevComponents.DotNetBar
{
    public delegate void LocalizeStringEventHandler(object sender, LocalizeEventArgs e);
}
