// Stand-in for DevComponents.DotNetBar.Metro.MetroTilePanel of the DevComponents DotNetBar control library
// (not served by any registry): the panel that lays out metro tiles; a click on a tile raises ItemClick.
namespace DevComponents.DotNetBar.Metro
{
    public class MetroTilePanel : ItemPanel
    {
        public eHorizontalItemsAlignment HorizontalItemAlignment { get; set; }

        public bool MultiLine { get; set; }
    }
}
