// Stand-in for DevComponents.DotNetBar.TabStrip of the DevComponents DotNetBar control library
// (not served by any registry): a row of tabs; selecting a tab shows its attached control and hides the others.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class TabStrip : Control
    {
        private TabItem _selectedTab;

        public TabStrip()
        {
            Tabs = new TabsCollection(this);
        }

        /// <summary>Whether the user may drag tabs to reorder them (this stand-in keeps the setting only).</summary>
        public bool ReorderTabsEnabled { get; set; } = true;

        public event TabStrip.SelectedTabChangedEventHandler SelectedTabChanged;

        public delegate void SelectedTabChangedEventHandler(object sender, TabStripTabChangedEventArgs e);

        /// <summary>Raised before the selected tab changes; a handler that cancels keeps the old tab.</summary>
        public event TabStrip.SelectedTabChangingEventHandler SelectedTabChanging;

        public delegate void SelectedTabChangingEventHandler(object sender, TabStripTabChangingEventArgs e);

        /// <summary>Raised when the close button of a tab is pressed (this stand-in draws no close button).</summary>
        public event TabStrip.UserActionEventHandler TabItemClose;

        public delegate void UserActionEventHandler(object sender, TabStripActionEventArgs e);

        public TabsCollection Tabs { get; }

        /// <summary>The style of the strip's background (053's component search sets its borders and text alignment).</summary>
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        /// <summary>The colours of the tabs.</summary>
        public ColorScheme ColorScheme { get; set; } = new ColorScheme();

        /// <summary>Sizes the strip to its tabs again.</summary>
        public void RecalcSize()
        {
            PerformLayout();
        }

        public bool AutoSelectAttachedControl { get; set; } = true;

        public bool CanReorderTabs { get; set; }

        /// <summary>A fixed size for every tab (0 in a dimension: that dimension follows the text); this stand-in keeps the value.</summary>
        public Size FixedTabSize { get; set; }

        public bool CloseButtonVisible { get; set; }

        /// <summary>Whether the tabs show a close button of their own.</summary>
        public bool CloseButtonOnTabsVisible { get; set; }

        public bool ShowFocusRectangle { get; set; }

        /// <summary>Whether the close and navigation box shows only when the tabs need it.</summary>
        public bool AutoHideSystemBox { get; set; } = true;

        /// <summary>Whether each tab shows its close button even when not selected.</summary>
        public bool CloseButtonOnTabsAlwaysDisplayed { get; set; } = true;

        public Font SelectedTabFont { get; set; }

        public eTabStripStyle Style { get; set; }

        public eTabStripAlignment TabAlignment { get; set; }

        public eTabLayoutType TabLayoutType { get; set; }

        public TabItem SelectedTab
        {
            get { return _selectedTab; }
            set
            {
                if (_selectedTab == value)
                    return;
                TabItem old = _selectedTab;
                var changing = new TabStripTabChangingEventArgs(old, value, eEventSource.Code);
                SelectedTabChanging?.Invoke(this, changing);
                if (changing.Cancel)
                    return;
                _selectedTab = value;
                if (AutoSelectAttachedControl)
                {
                    foreach (TabItem tab in Tabs)
                    {
                        if (tab.AttachedControl != null)
                            tab.AttachedControl.Visible = tab == value;
                    }
                }
                SelectedTabChanged?.Invoke(this, new TabStripTabChangedEventArgs(old, value, eEventSource.Code));
            }
        }

        public int SelectedTabIndex
        {
            get { return _selectedTab == null ? -1 : Tabs.IndexOf(_selectedTab); }
            set { SelectedTab = value >= 0 && value < Tabs.Count ? Tabs[value] : null; }
        }

        /// <summary>Selects the next visible tab after the selected one; false when there is none.</summary>
        public bool SelectNextTab()
        {
            for (int i = SelectedTabIndex + 1; i < Tabs.Count; i++)
            {
                if (Tabs[i].Visible)
                {
                    SelectedTab = Tabs[i];
                    return true;
                }
            }
            return false;
        }

        public bool SelectPreviousTab()
        {
            for (int i = SelectedTabIndex - 1; i >= 0; i--)
            {
                if (Tabs[i].Visible)
                {
                    SelectedTab = Tabs[i];
                    return true;
                }
            }
            return false;
        }

        internal void OnTabAdded(TabItem tab)
        {
            tab.Strip = this;
            if (_selectedTab == null)
                SelectedTab = tab;
            else if (AutoSelectAttachedControl && tab.AttachedControl != null)
                tab.AttachedControl.Visible = false;
        }
    }
}
