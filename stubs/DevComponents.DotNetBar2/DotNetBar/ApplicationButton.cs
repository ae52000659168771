// Stand-in for DevComponents.DotNetBar.ApplicationButton of the DevComponents DotNetBar control library
// (not served by any registry): the application (file) button of a ribbon; its menu is its sub-items.

namespace DevComponents.DotNetBar
{
    public class ApplicationButton : ButtonItem
    {
    }
}
