// Stand-in for DevComponents.DotNetBar.TabControl of the DevComponents DotNetBar control library
// (not served by any registry): a tab strip docked at the top of a container; its tabs show their panels.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class TabControl : ContainerControl, System.ComponentModel.ISupportInitialize
    {
        private readonly TabStrip _tabStrip = new TabStrip { Dock = DockStyle.Top };

        public TabControl()
        {
            Controls.Add(_tabStrip);
        }

        public TabsCollection Tabs
        {
            get { return _tabStrip.Tabs; }
        }

        /// <summary>The strip's settings and selection, as the strip holds them.</summary>
        public bool CanReorderTabs
        {
            get { return _tabStrip.CanReorderTabs; }
            set { _tabStrip.CanReorderTabs = value; }
        }

        public System.Drawing.Font SelectedTabFont
        {
            get { return _tabStrip.SelectedTabFont; }
            set { _tabStrip.SelectedTabFont = value; }
        }

        public eTabStripStyle Style
        {
            get { return _tabStrip.Style; }
            set { _tabStrip.Style = value; }
        }

        public eTabStripAlignment TabAlignment
        {
            get { return _tabStrip.TabAlignment; }
            set { _tabStrip.TabAlignment = value; }
        }

        public eTabLayoutType TabLayoutType
        {
            get { return _tabStrip.TabLayoutType; }
            set { _tabStrip.TabLayoutType = value; }
        }

        public TabItem SelectedTab
        {
            get { return _tabStrip.SelectedTab; }
            set { _tabStrip.SelectedTab = value; }
        }

        public int SelectedTabIndex
        {
            get { return _tabStrip.SelectedTabIndex; }
            set { _tabStrip.SelectedTabIndex = value; }
        }

        /// <summary>Raised by the strip before the selected tab changes.</summary>
        public event TabStrip.SelectedTabChangingEventHandler SelectedTabChanging
        {
            add { _tabStrip.SelectedTabChanging += value; }
            remove { _tabStrip.SelectedTabChanging -= value; }
        }

        /// <summary>Raised by the strip after the selected tab changed.</summary>
        public event TabStrip.SelectedTabChangedEventHandler SelectedTabChanged
        {
            add { _tabStrip.SelectedTabChanged += value; }
            remove { _tabStrip.SelectedTabChanged -= value; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
