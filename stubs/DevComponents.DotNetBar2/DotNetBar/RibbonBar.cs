// Stand-in for DevComponents.DotNetBar.RibbonBar of the DevComponents DotNetBar control library
// (not served by any registry): a group of items on a ribbon panel; it keeps its items in order.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class RibbonBar : Control
    {
        /// <summary>Drops the cached size of the bar's content so the next layout measures it again; the stand-in caches none.</summary>
        public void ResetCachedContentSize()
        {
        }

        public RibbonBar()
        {
            Items = new SubItemsCollection(item => item.Owner = this);
        }

        public SubItemsCollection Items { get; }

        public string Tooltip { get; set; } = "";

        public bool AutoOverflowEnabled { get; set; }

        public bool CanCustomize { get; set; } = true;

        public bool ContainerControlProcessDialogKey { get; set; }

        public string LicenseKey { get; set; }

        public bool ShowShortcutKeysInToolTips { get; set; }

        public eDotNetBarStyle Style { get; set; }

        public bool TitleVisible { get; set; } = true;

        /// <summary>The style of the bar's background, and the one used while the mouse is over it.</summary>
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        public ElementStyle BackgroundMouseOverStyle { get; } = new ElementStyle();

        public void InvalidateLayout()
        {
            Invalidate();
        }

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
