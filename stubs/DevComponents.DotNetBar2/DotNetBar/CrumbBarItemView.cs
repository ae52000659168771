// Stand-in for DevComponents.DotNetBar.CrumbBarItemView of the DevComponents DotNetBar control library
// (not served by any registry): the drawn form of a crumb on the bar.

namespace DevComponents.DotNetBar
{
    public class CrumbBarItemView : ButtonItem
    {
    }
}
