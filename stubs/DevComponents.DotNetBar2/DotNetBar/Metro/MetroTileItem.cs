// Stand-in for DevComponents.DotNetBar.Metro.MetroTileItem of the DevComponents DotNetBar control library
// (not served by any registry): a tile of a metro tile panel, a button item with a title, a colour and a style.
using System.Drawing;

namespace DevComponents.DotNetBar.Metro
{
    public class MetroTileItem : ButtonItem
    {
        public eMetroTileCheckBehavior CheckBehavior { get; set; }

        public ContentAlignment ImageTextAlignment { get; set; }

        public Point ImageIndent { get; set; }

        public string TitleText { get; set; } = "";

        public ContentAlignment TitleTextAlignment { get; set; }

        public Font TitleTextFont { get; set; }

        public Color TitleTextColor { get; set; }

        public eMetroTileColor TileColor { get; set; }

        public Size TileSize { get; set; }

        public ElementStyle TileStyle { get; } = new ElementStyle();
    }
}
