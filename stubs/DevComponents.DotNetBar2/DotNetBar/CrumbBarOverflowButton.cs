// Stand-in for DevComponents.DotNetBar.CrumbBarOverflowButton of the DevComponents DotNetBar control library
// (not served by any registry): the button of a crumb bar that lists the crumbs with no room.

namespace DevComponents.DotNetBar
{
    public class CrumbBarOverflowButton : ButtonItem
    {
    }
}
