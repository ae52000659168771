// Stand-in for DevComponents.DotNetBar.RibbonPanel of the DevComponents DotNetBar control library
// (not served by any registry): the panel of a ribbon tab; LayoutRibbons lays its bars out again.

namespace DevComponents.DotNetBar
{
    public class RibbonPanel : PanelControl
    {
        public void LayoutRibbons()
        {
            PerformLayout();
        }
    }
}
