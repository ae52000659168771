// Stand-in for DevComponents.DotNetBar.ItemPanel of the DevComponents DotNetBar control library
// (not served by any registry): a panel that lists items.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class ItemPanel : Control
    {
        public ItemPanel()
        {
            Items = new SubItemsCollection();
        }

        public SubItemsCollection Items { get; }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        public bool ContainerControlProcessDialogKey { get; set; }

        public bool DragDropSupport { get; set; }

        public eOrientation LayoutOrientation { get; set; }

        public string LicenseKey { get; set; } = "";

        public bool ReserveLeftSpace { get; set; }
    }
}
