// Stand-in for DevComponents.DotNetBar.DocumentBarContainer of the DevComponents DotNetBar control library
// (not served by any registry): a document dock cell that holds one bar at a size.
namespace DevComponents.DotNetBar
{
    public class DocumentBarContainer : DocumentBaseContainer
    {
        public DocumentBarContainer(Bar bar, int layoutWidth, int layoutHeight)
        {
            Bar = bar;
            LayoutBounds = new System.Drawing.Size(layoutWidth, layoutHeight);
        }

        public Bar Bar { get; }

        public System.Drawing.Size LayoutBounds { get; set; }
    }
}
