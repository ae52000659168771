// Stand-in for DevComponents.DotNetBar.RibbonControl of the DevComponents DotNetBar control library
// (not served by any registry): the ribbon of a window; it keeps its tabs, items and quick access toolbar items in order.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class RibbonControl : ContainerControl
    {
        public RibbonControl()
        {
            Items = new SubItemsCollection(item => item.Owner = this);
            QuickToolbarItems = new SubItemsCollection();
        }

        public SubItemsCollection QuickToolbarItems { get; }

        /// <summary>The groups that tabs of the ribbon belong to.</summary>
        public RibbonTabItemGroupCollection TabGroups { get; } = new RibbonTabItemGroupCollection();

        /// <summary>
        /// Puts the toolbar list of a customise panel back on the ribbon's quick access toolbar.
        /// </summary>
        public void ApplyQatCustomizePanelChanges(DevComponents.DotNetBar.Ribbon.QatCustomizePanel panel)
        {
            var items = new System.Collections.Generic.List<BaseItem>(panel.QatItems);
            QuickToolbarItems.Clear();
            foreach (BaseItem item in items)
                QuickToolbarItems.Add(item);
        }

        public SubItemsCollection Items { get; }

        private RibbonTabItem _selectedRibbonTabItem;

        public event System.EventHandler SelectedRibbonTabChanged;

        /// <summary>The selected tab; setting another one shows its panel and raises SelectedRibbonTabChanged.</summary>
        public RibbonTabItem SelectedRibbonTabItem
        {
            get { return _selectedRibbonTabItem; }
            set
            {
                if (_selectedRibbonTabItem == value)
                    return;
                if (_selectedRibbonTabItem != null)
                    _selectedRibbonTabItem.Checked = false;
                _selectedRibbonTabItem = value;
                if (value != null)
                {
                    value.Checked = true;
                    value.Panel?.BringToFront();
                }
                SelectedRibbonTabChanged?.Invoke(this, System.EventArgs.Empty);
            }
        }

        /// <summary>The texts the ribbon shows for its quick access toolbar and its minimise/restore commands.</summary>
        public RibbonLocalization SystemText { get; } = new RibbonLocalization();

        /// <summary>The strip that shows the ribbon's tabs and items.</summary>
        public RibbonStrip RibbonStrip { get; } = new RibbonStrip();

        /// <summary>The text shown in the ribbon's title bar.</summary>
        public string TitleText { get; set; } = "";

        private bool _expanded = true;

        public event System.EventHandler ExpandedChanged;

        /// <summary>Whether the ribbon shows its panels (false: only the tabs); a change raises ExpandedChanged.</summary>
        public bool Expanded
        {
            get { return _expanded; }
            set
            {
                if (_expanded == value)
                    return;
                _expanded = value;
                if (_selectedRibbonTabItem?.Panel != null)
                    _selectedRibbonTabItem.Panel.Visible = value;
                ExpandedChanged?.Invoke(this, System.EventArgs.Empty);
            }
        }

        /// <summary>Raised before the quick access toolbar customise dialog opens; a handler may cancel it.</summary>
        public event QatCustomizeDialogEventHandler BeforeQatCustomizeDialog;

        /// <summary>Puts an item on the quick access toolbar.</summary>
        public void AddItemToQuickAccessToolbar(BaseItem item)
        {
            QuickToolbarItems.Add(item);
        }

        /// <summary>Selects the first visible tab of the ribbon.</summary>
        public void SelectFirstVisibleRibbonTab()
        {
            foreach (BaseItem item in Items)
            {
                RibbonTabItem tab = item as RibbonTabItem;
                if (tab != null && tab.Visible)
                {
                    SelectedRibbonTabItem = tab;
                    return;
                }
            }
        }

        public void RecalcLayout()
        {
            PerformLayout();
        }
    }
}
