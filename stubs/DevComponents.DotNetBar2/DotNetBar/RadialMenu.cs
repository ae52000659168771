// Stand-in for DevComponents.DotNetBar.RadialMenu of the DevComponents DotNetBar control library
// (not served by any registry): a control that opens its items in a circle; here it holds its items and image,
// and a click on an item raises ItemClick with the item as sender.
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public class RadialMenu : ItemControl
    {
        public RadialMenu()
        {
            Items = new SubItemsCollection(HookItem);
        }

        public SubItemsCollection Items { get; }

        public Image Image { get; set; }

        public RadialMenuColorTable Colors { get; } = new RadialMenuColorTable();

        public int Diameter { get; set; }

        public eRadialMenuType MenuType { get; set; }

        public string BackButtonSymbol { get; set; } = "";
    }
}
