// Stand-in for DevComponents.DotNetBar.SuperTooltipEventHandler of the DevComponents DotNetBar control library
// (not served by any registry).

namespace DevComponents.DotNetBar
{
    public delegate void SuperTooltipEventHandler(object sender, SuperTooltipEventArgs e);
}
