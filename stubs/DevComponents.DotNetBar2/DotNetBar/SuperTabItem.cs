// Stand-in for DevComponents.DotNetBar.SuperTabItem of the DevComponents DotNetBar control library
// (not served by any registry): one tab of a SuperTabControl; its AttachedControl is the panel shown
// while the tab is selected. It keeps its colours, sizes and close-button setting; Close closes it through its strip.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class SuperTabItem : BaseItem
    {
        public Control AttachedControl { get; set; }

        /// <summary>The index of the tab's picture in the strip's image list, -1 for none.</summary>
        public int ImageIndex { get; set; } = -1;

        public Icon Icon { get; set; }

        public Image Image { get; set; }

        public ImageAlignment ImageAlignment { get; set; }

        public Rendering.SuperTabItemColorTable TabColor { get; set; } = new Rendering.SuperTabItemColorTable();

        /// <summary>Whether the tab shows a close button where its strip shows them.</summary>
        public bool CloseButtonVisible { get; set; } = true;

        /// <summary>The tab's own size; a zero size leaves it to the strip.</summary>
        public Size FixedTabSize { get; set; }

        /// <summary>The strip that holds the tab (set when it is added to one).</summary>
        public SuperTabStrip TabStrip { get; internal set; }

        /// <summary>Closes the tab through its strip (see SuperTabStrip.CloseTab).</summary>
        public void Close()
        {
            TabStrip?.CloseTab(this);
        }
    }
}
