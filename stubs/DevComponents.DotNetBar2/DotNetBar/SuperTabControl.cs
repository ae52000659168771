// Stand-in for DevComponents.DotNetBar.SuperTabControl of the DevComponents DotNetBar control library
// (not served by any registry): a tabbed container; it keeps its tab items in order, shows a button per
// visible tab in a strip along the top, shows only the selected tab's AttachedControl, and raises SelectedTabChanging
// (which may cancel) and SelectedTabChanged when the selection changes; TabsVisible shows or hides the strip.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class SuperTabControl : ContainerControl, ISupportInitialize
    {
        private readonly ToolStrip _strip = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };

        private SuperTabItem _selectedTab;

        // SelectedTabIndex may be set before the tabs are added (designer order); it is applied when
        // that tab comes in.
        private int _pendingIndex = -1;

        public SuperTabControl()
        {
            Tabs = new SubItemsCollection(OnTabAdded);
            Controls.Add(_strip);
        }

        public SubItemsCollection Tabs { get; }

        public SuperTabControlBox ControlBox { get; } = new SuperTabControlBox();

        /// <summary>Whether the tab strip shows.</summary>
        public bool TabsVisible
        {
            get { return _tabsVisible; }
            set { _tabsVisible = value; _strip.Visible = value; }
        }

        private bool _tabsVisible = true;

        /// <summary>Rebuilds the strip and lays the control out again.</summary>
        public void RecalcLayout()
        {
            RefreshStrip();
            PerformLayout();
        }

        public bool ReorderTabsEnabled { get; set; } = true;

        public bool AutoCloseTabs { get; set; }

        // The strip draws no close buttons; these settings are kept for the designers that set them.
        public bool CloseButtonOnTabsVisible { get; set; }

        public bool CloseButtonOnTabsAlwaysDisplayed { get; set; }

        public Font TabFont { get; set; }

        public Font SelectedTabFont { get; set; }

        /// <summary>The images the tabs' ImageIndex picks from (held; the strip shows texts).</summary>
        public System.Windows.Forms.ImageList ImageList { get; set; }

        /// <summary>How the tabs are laid out in the strip (held).</summary>
        public eSuperTabLayoutType TabLayoutType { get; set; }

        /// <summary>The look of the tabs (held).</summary>
        public eSuperTabStyle TabStyle { get; set; }

        /// <summary>The fixed size of the tabs, 0 for a size that follows the text (held).</summary>
        public Size FixedTabSize { get; set; }

        /// <summary>The side of the control the tabs stand on (held; the stand-in shows them on top).</summary>
        public eTabStripAlignment TabAlignment { get; set; } = eTabStripAlignment.Top;

        public event EventHandler<SuperTabStripSelectedTabChangingEventArgs> SelectedTabChanging;

        public event EventHandler<SuperTabStripSelectedTabChangedEventArgs> SelectedTabChanged;

        public SuperTabItem SelectedTab
        {
            get { return _selectedTab; }
            set { SelectTab(value, eEventSource.Code); }
        }

        // The selected tab's panel; setting a panel selects the tab it belongs to.
        public SuperTabControlPanel SelectedPanel
        {
            get { return _selectedTab?.AttachedControl as SuperTabControlPanel; }
            set
            {
                if (value?.TabItem != null)
                    SelectTab(value.TabItem, eEventSource.Code);
            }
        }

        public int SelectedTabIndex
        {
            get { return _selectedTab == null ? -1 : Tabs.IndexOf(_selectedTab); }
            set
            {
                if (value >= 0 && value < Tabs.Count)
                    SelectTab(Tabs[value] as SuperTabItem, eEventSource.Code);
                else
                    _pendingIndex = value;
            }
        }

        /// <summary>
        /// Adds a tab with the given text and a panel filling the control as its attached control, and returns it; the
        /// first tab is selected.
        /// </summary>
        public SuperTabItem CreateTab(string text)
        {
            var panel = new SuperTabControlPanel { Dock = DockStyle.Fill };
            var tab = new SuperTabItem { Text = text, AttachedControl = panel };
            panel.TabItem = tab;
            panel.Visible = false;
            Controls.Add(panel);
            panel.BringToFront();
            Tabs.Add(tab);
            if (_selectedTab == null)
                SelectTab(tab, eEventSource.Code);
            return tab;
        }

        private void OnTabAdded(BaseItem item)
        {
            item.VisibleChanged += (s, e) => RefreshStrip();
            if (Tabs.Count - 1 == _pendingIndex)
            {
                _pendingIndex = -1;
                SelectTab(item as SuperTabItem, eEventSource.Code);
            }
            RefreshStrip();
        }

        private void SelectTab(SuperTabItem tab, eEventSource source)
        {
            if (tab == _selectedTab)
                return;
            SuperTabItem old = _selectedTab;
            var changing = new SuperTabStripSelectedTabChangingEventArgs(old, tab, source);
            SelectedTabChanging?.Invoke(this, changing);
            if (changing.Cancel)
                return;
            _selectedTab = tab;
            ShowSelectedPanel();
            RefreshStrip();
            SelectedTabChanged?.Invoke(this, new SuperTabStripSelectedTabChangedEventArgs(old, tab, source));
        }

        private void ShowSelectedPanel()
        {
            foreach (BaseItem item in Tabs)
            {
                if (item is SuperTabItem tab && tab.AttachedControl != null)
                    tab.AttachedControl.Visible = tab == _selectedTab;
            }
        }

        private void RefreshStrip()
        {
            _strip.Items.Clear();
            foreach (BaseItem item in Tabs)
            {
                if (!item.Visible)
                    continue;
                SuperTabItem tab = item as SuperTabItem;
                var button = new ToolStripButton(item.Text)
                {
                    ToolTipText = item.Tooltip,
                    Checked = item == _selectedTab,
                    Image = tab?.Icon?.ToBitmap()
                };
                button.Click += (s, e) => SelectTab(tab, eEventSource.Mouse);
                _strip.Items.Add(button);
            }
        }

        public void BeginInit()
        {
        }

        /// <summary>The designer has attached the panels to their tabs: only the selected one shows.</summary>
        public void EndInit()
        {
            ShowSelectedPanel();
            RefreshStrip();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // The strip docks first (last in the collection) so that the filled panels take the rest.
            _strip.SendToBack();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // The designer attaches the panels to their tabs after adding the tabs.
            ShowSelectedPanel();
            RefreshStrip();
        }
    }
}
