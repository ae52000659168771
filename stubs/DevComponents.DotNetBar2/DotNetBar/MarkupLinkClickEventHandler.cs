// Stand-in for DevComponents.DotNetBar.MarkupLinkClickEventHandler of the DevComponents DotNetBar control
// library (not served by any registry).
namespace DevComponents.DotNetBar
{
    public delegate void MarkupLinkClickEventHandler(object sender, MarkupLinkClickEventArgs e);
}
