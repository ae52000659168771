// Stand-in for DevComponents.DotNetBar.SuperTabStrip of the DevComponents DotNetBar control library (not
// served by any registry): a strip of tabs; tabs drawn at a fixed size when FixedTabSize is set.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class SuperTabStrip : Control
    {
        public SubItemsCollection Tabs { get; } = new SubItemsCollection();

        /// <summary>The size of every tab; a zero width or height means the tab is sized to its text.</summary>
        public Size FixedTabSize { get; set; }
    }
}
