// Stand-in for DevComponents.DotNetBar.MenuPanel of the DevComponents DotNetBar control library
// (not served by any registry): the popup window that lists an item's sub-items.

namespace DevComponents.DotNetBar
{
    public class MenuPanel : ItemControl
    {
    }
}
