// Stand-in for DevComponents.DotNetBar.SuperTabStrip of the DevComponents DotNetBar control library (not
// served by any registry): a strip of tabs; tabs drawn at a fixed size when FixedTabSize is set. It shows a
// button per visible tab, raises SelectedTabChanging (which may cancel) and SelectedTabChanged when the
// selection moves, TabItemClose (which may cancel) and TabRemoved when a tab is closed, and with AutoSelectAttachedControl shows only the selected tab's AttachedControl.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class SuperTabStrip : Control
    {
        private readonly ToolStrip _strip = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden };
        private BaseItem _selectedTab;
        private int _updating;

        public SuperTabStrip()
        {
            Tabs = new SubItemsCollection(item =>
            {
                if (item is SuperTabItem tab)
                    tab.TabStrip = this;
                RefreshStrip();
            });
            Controls.Add(_strip);
        }

        public SubItemsCollection Tabs { get; }

        /// <summary>The size of every tab; a zero width or height means the tab is sized to its text.</summary>
        public Size FixedTabSize { get; set; }

        public bool AutoSelectAttachedControl { get; set; } = true;
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public bool ContainerControlProcessDialogKey { get; set; }
        public SuperTabControlBox ControlBox { get; } = new SuperTabControlBox();
        public ImageList ImageList { get; set; }
        public ImageList Images { get; set; }
        public bool ReorderTabsEnabled { get; set; } = true;
        public Font SelectedTabFont { get; set; }
        public Font TabFont { get; set; }
        public Image TabCloseButtonHot { get; set; }
        public Image TabCloseButtonPressed { get; set; }

        /// <summary>Whether tabs show a close button (an "x" beside each tab whose CloseButtonVisible is set).</summary>
        public bool CloseButtonOnTabsVisible { get; set; }

        /// <summary>The space around each tab's text; this stand-in keeps the values (the type is the chart stand-in's padding
        /// class: a DevComponents.DotNetBar.Padding would clash with System.Windows.Forms.Padding in the callers' files).</summary>
        public DevComponents.DotNetBar.Charts.Style.Padding ItemPadding { get; } = new DevComponents.DotNetBar.Charts.Style.Padding();

        /// <summary>The side the tabs stand on; this stand-in keeps the value.</summary>
        public eTabStripAlignment TabAlignment { get; set; }

        /// <summary>Selects the next visible tab after the selected one; false when there is none.</summary>
        public bool SelectNextTab()
        {
            for (int i = SelectedTabIndex + 1; i < Tabs.Count; i++)
            {
                if (Tabs[i].Visible)
                {
                    SelectTab(Tabs[i], eEventSource.Code);
                    return true;
                }
            }
            return false;
        }

        /// <summary>Selects the visible tab before the selected one; false when there is none.</summary>
        public bool SelectPreviousTab()
        {
            for (int i = SelectedTabIndex - 1; i >= 0; i--)
            {
                if (Tabs[i].Visible)
                {
                    SelectTab(Tabs[i], eEventSource.Code);
                    return true;
                }
            }
            return false;
        }

        /// <summary>Lays the tabs out again.</summary>
        public void RecalcLayout()
        {
            RefreshStrip();
        }

        public event EventHandler<SuperTabStripSelectedTabChangingEventArgs> SelectedTabChanging;
        public event EventHandler<SuperTabStripTabItemCloseEventArgs> TabItemClose;
        public event EventHandler<SuperTabStripTabRemovedEventArgs> TabRemoved;

        /// <summary>Closes a tab as its close button does: TabItemClose may cancel; otherwise the tab leaves the strip
        /// (the next visible tab is selected if it was selected) and TabRemoved is raised.</summary>
        public void CloseTab(SuperTabItem tab)
        {
            if (tab == null || !Tabs.Contains(tab))
                return;
            var closing = new SuperTabStripTabItemCloseEventArgs(tab, eEventSource.Code);
            TabItemClose?.Invoke(this, closing);
            if (closing.Cancel)
                return;
            if (tab == SelectedTab && !SelectNextTab())
                SelectPreviousTab();
            Tabs.Remove(tab);
            RefreshStrip();
            TabRemoved?.Invoke(this, new SuperTabStripTabRemovedEventArgs(tab, eEventSource.Code));
        }
        public event EventHandler<SuperTabStripSelectedTabChangedEventArgs> SelectedTabChanged;

        public BaseItem SelectedTab
        {
            get { return _selectedTab != null && Tabs.Contains(_selectedTab) ? _selectedTab : null; }
            set { SelectTab(value, eEventSource.Code); }
        }

        public int SelectedTabIndex
        {
            get { return SelectedTab == null ? -1 : Tabs.IndexOf(SelectedTab); }
            set { SelectTab(value >= 0 && value < Tabs.Count ? Tabs[value] : null, eEventSource.Code); }
        }

        /// <summary>Holds the strip's buttons back until EndUpdate.</summary>
        public void BeginUpdate()
        {
            _updating++;
        }

        public void EndUpdate()
        {
            if (_updating > 0)
                _updating--;
            RefreshStrip();
        }

        private void SelectTab(BaseItem tab, eEventSource source)
        {
            BaseItem old = SelectedTab;
            if (tab == old)
                return;
            var changing = new SuperTabStripSelectedTabChangingEventArgs(old, tab, source);
            SelectedTabChanging?.Invoke(this, changing);
            if (changing.Cancel)
                return;
            _selectedTab = tab;
            if (AutoSelectAttachedControl)
            {
                foreach (BaseItem item in Tabs)
                {
                    if (item is SuperTabItem tabItem && tabItem.AttachedControl != null)
                        tabItem.AttachedControl.Visible = item == tab;
                }
            }
            RefreshStrip();
            SelectedTabChanged?.Invoke(this, new SuperTabStripSelectedTabChangedEventArgs(old, tab, source));
        }

        private void RefreshStrip()
        {
            if (_updating > 0)
                return;
            _strip.Items.Clear();
            foreach (BaseItem item in Tabs)
            {
                if (!item.Visible)
                    continue;
                BaseItem tab = item;
                var button = new ToolStripButton(item.Text) { Checked = item == SelectedTab };
                button.Click += (s, e) => SelectTab(tab, eEventSource.Mouse);
                _strip.Items.Add(button);
                if (CloseButtonOnTabsVisible && item is SuperTabItem closable && closable.CloseButtonVisible)
                {
                    var close = new ToolStripButton("x");
                    close.Click += (s, e) => CloseTab(closable);
                    _strip.Items.Add(close);
                }
            }
        }
    }
}
