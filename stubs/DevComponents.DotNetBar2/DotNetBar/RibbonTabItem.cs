// Stand-in for DevComponents.DotNetBar.RibbonTabItem of the DevComponents DotNetBar control library
// (not served by any registry): a tab of a ribbon and the panel it shows.

namespace DevComponents.DotNetBar
{
    public class RibbonTabItem : ButtonItem
    {
        public RibbonPanel Panel { get; set; }
    }
}
