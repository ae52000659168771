// Stand-in for DevComponents.DotNetBar.Ribbon.QatCustomizePanel of the DevComponents DotNetBar control library
// (not served by any registry): the panel that customises a ribbon's quick access toolbar. LoadItems lists the
// ribbon's customisable commands (the items of the ribbon bars on its tabs) and its toolbar items; the add and
// remove buttons move the last clicked command into or out of the toolbar list and set DataChanged;
// RibbonControl.ApplyQatCustomizePanelChanges puts the list back on the ribbon.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;

namespace DevComponents.DotNetBar.Ribbon
{
    public class QatCustomizePanel : UserControl
    {
        protected ButtonX buttonAddToQat;
        protected ButtonX buttonRemoveFromQat;
        protected LabelX labelCategories;
        protected ItemPanel itemPanelCommands;
        protected ItemPanel itemPanelQat;
        protected CheckBoxX checkQatBelowRibbon;

        private BaseItem _selectedCommand;
        private BaseItem _selectedQatItem;

        public QatCustomizePanel()
        {
            labelCategories = new LabelX { Location = new Point(8, 8) };
            itemPanelCommands = new ItemPanel { Location = new Point(8, 30), Size = new Size(185, 230) };
            buttonAddToQat = new ButtonX();
            buttonRemoveFromQat = new ButtonX();
            itemPanelQat = new ItemPanel { Location = new Point(254, 30), Size = new Size(185, 230) };
            checkQatBelowRibbon = new CheckBoxX { Location = new Point(8, 268), AutoSize = true };
            Controls.AddRange(new Control[] { labelCategories, itemPanelCommands, buttonAddToQat, buttonRemoveFromQat, itemPanelQat, checkQatBelowRibbon });

            itemPanelCommands.ItemClick += (sender, e) => _selectedCommand = sender as BaseItem;
            itemPanelQat.ItemClick += (sender, e) => _selectedQatItem = sender as BaseItem;
            buttonAddToQat.Click += (sender, e) =>
            {
                if (_selectedCommand != null && !itemPanelQat.Items.Contains(_selectedCommand))
                {
                    itemPanelQat.Items.Add(_selectedCommand);
                    DataChanged = true;
                }
            };
            buttonRemoveFromQat.Click += (sender, e) =>
            {
                if (_selectedQatItem != null && itemPanelQat.Items.Remove(_selectedQatItem))
                {
                    _selectedQatItem = null;
                    DataChanged = true;
                }
            };
        }

        public bool DataChanged { get; private set; }

        internal IList<BaseItem> QatItems
        {
            get
            {
                List<BaseItem> items = new List<BaseItem>();
                foreach (BaseItem item in itemPanelQat.Items)
                    items.Add(item);
                return items;
            }
        }

        public void LoadItems(RibbonControl ribbon)
        {
            itemPanelCommands.Items.Clear();
            itemPanelQat.Items.Clear();
            foreach (BaseItem item in ribbon.Items)
            {
                RibbonTabItem tab = item as RibbonTabItem;
                if (tab == null || tab.Panel == null)
                    continue;
                foreach (Control control in tab.Panel.Controls)
                {
                    RibbonBar bar = control as RibbonBar;
                    if (bar == null)
                        continue;
                    foreach (BaseItem command in bar.Items)
                    {
                        if (command.CanCustomize)
                            itemPanelCommands.Items.Add(command);
                    }
                }
            }
            foreach (BaseItem item in ribbon.QuickToolbarItems)
                itemPanelQat.Items.Add(item);
            DataChanged = false;
        }
    }
}
