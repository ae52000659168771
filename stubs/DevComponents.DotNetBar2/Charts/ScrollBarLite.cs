// Stand-in for DevComponents.DotNetBar.Charts.ScrollBarLite of the DevComponents DotNetBar chart library
// (not served by any registry): a chart's scroll bar (nothing is drawn: a renderer).

namespace DevComponents.DotNetBar.Charts
{
    public class ScrollBarLite
    {
        public void InvalidateStyle()
        {
        }
    }
}
