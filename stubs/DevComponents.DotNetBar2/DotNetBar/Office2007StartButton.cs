// Stand-in for DevComponents.DotNetBar.Office2007StartButton of the DevComponents DotNetBar control library
// (not served by any registry): the round application button of an Office 2007 style ribbon; its menu is its sub-items.

namespace DevComponents.DotNetBar
{
    public class Office2007StartButton : ApplicationButton
    {
    }
}
