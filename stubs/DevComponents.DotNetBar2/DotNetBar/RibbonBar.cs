// Stand-in for DevComponents.DotNetBar.RibbonBar of the DevComponents DotNetBar control library
// (not served by any registry): a group of items on a ribbon panel; it keeps its items in order.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class RibbonBar : Control
    {
        public RibbonBar()
        {
            Items = new SubItemsCollection();
        }

        public SubItemsCollection Items { get; }

        public string Tooltip { get; set; } = "";

        public void RecalcLayout()
        {
            PerformLayout();
        }

        public int GetAutoSizeWidth()
        {
            return PreferredSize.Width;
        }
    }
}
