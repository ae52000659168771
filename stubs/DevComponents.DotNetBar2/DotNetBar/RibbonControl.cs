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

        public void RecalcLayout()
        {
            PerformLayout();
        }
    }
}
