// Stand-in for DevComponents.DotNetBar.TabItem of the DevComponents DotNetBar control library
// (not served by any registry): a tab of a TabStrip and the control it shows.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class TabItem : BaseItem
    {
        public TabItem()
        {
        }

        /// <summary>A tab that the designer's container disposes.</summary>
        public TabItem(System.ComponentModel.IContainer container)
        {
            container?.Add(this);
        }

        public Control AttachedControl { get; set; }

        /// <summary>The strip the tab was added to; the tab is selected while it is the strip's selected tab.</summary>
        internal TabStrip Strip { get; set; }

        public bool IsSelected
        {
            get { return Strip != null && Strip.SelectedTab == this; }
        }

        public System.Drawing.Icon Icon { get; set; }

        /// <summary>The tab's gradient colours and text colour.</summary>
        public System.Drawing.Color BackColor { get; set; } = System.Drawing.Color.Empty;

        public System.Drawing.Color BackColor2 { get; set; } = System.Drawing.Color.Empty;

        public System.Drawing.Color TextColor { get; set; } = System.Drawing.Color.Empty;

        public eTabItemColor PredefinedColor { get; set; }

        /// <summary>Whether this tab shows its close button (when the strip shows close buttons on tabs).</summary>
        public bool CloseButtonVisible { get; set; } = true;
    }
}
