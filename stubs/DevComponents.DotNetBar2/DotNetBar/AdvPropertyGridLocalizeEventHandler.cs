// Stand-in for DevComponents.DotNetBar.AdvPropertyGridLocalizeEventHandler of the DevComponents DotNetBar
// control library (not served by any registry).
namespace DevComponents.DotNetBar
{
    public delegate void AdvPropertyGridLocalizeEventHandler(object sender, AdvPropertyGridLocalizeEventArgs e);
}
