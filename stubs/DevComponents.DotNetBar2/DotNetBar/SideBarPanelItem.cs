// Stand-in for DevComponents.DotNetBar.SideBarPanelItem of the DevComponents DotNetBar control library
// (not served by any registry): a panel of a side bar, holding its items as sub-items; it opens and closes
// through BaseItem.Expanded.
namespace DevComponents.DotNetBar
{
    public class SideBarPanelItem : BaseItem
    {
    }
}
