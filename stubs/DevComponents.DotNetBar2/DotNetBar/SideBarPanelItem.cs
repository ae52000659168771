// Stand-in for DevComponents.DotNetBar.SideBarPanelItem of the DevComponents DotNetBar control library
// (not served by any registry): a panel of a side bar, holding its items as sub-items; it opens and closes
// through BaseItem.Expanded; ItemAtLocation finds the visible sub-item whose bounds hold a point.
namespace DevComponents.DotNetBar
{
    public class SideBarPanelItem : BaseItem
    {
        public BaseItem ItemAtLocation(int x, int y)
        {
            foreach (BaseItem item in SubItems)
            {
                if (item.Visible && item.Bounds.Contains(x, y))
                    return item;
            }
            return null;
        }
    }
}
