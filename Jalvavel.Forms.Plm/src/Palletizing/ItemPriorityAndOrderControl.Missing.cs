// The pallet ordering screen's grouping criteria list, which no part holds: written from its caller
// (FormPalletizingOrderingManager): the criteria with their level (a ticked criterion groups the parts: Tri; an
// unticked one is not used: NonUtilise), set from the default collection or a stored set, read back by level, and a
// change raised when a criterion is ticked or unticked.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Jalvavel.Forms.Plm.Palletizing.Interface;
using static Jalvavel.Forms.Plm.Palletizing.Interface.PriorityTypeCollection;

namespace Jalvavel.Forms.Plm.Palletizing
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public class ItemPriorityAndOrderControl : UserControl
    {
        internal ListView lvCriteria;

        /// <summary>Raised after a criterion changed level.</summary>
        public event Action ItemPriorityChanged;

        public ItemPriorityAndOrderControl()
        {
            lvCriteria = new ListView
            {
                Name = "lvCriteria",
                Dock = DockStyle.Fill,
                View = View.List,
                CheckBoxes = true,
                HideSelection = false
            };
            lvCriteria.ItemChecked += lvCriteria_ItemChecked;
            Controls.Add(lvCriteria);
            Name = "ItemPriorityAndOrderControl";
        }

        /// <summary>Shows the criteria of the collection, in its order, each at its level.</summary>
        public void Init(PriorityTypeCollection priorities)
        {
            Fill(priorities);
        }

        /// <summary>Shows a stored set: each level's criteria, in their order.</summary>
        public void Init(Dictionary<ItemPriorityLevelName, List<ItemPriorityCriteria>> priorities)
        {
            var collection = new PriorityTypeCollection();
            foreach (KeyValuePair<ItemPriorityLevelName, List<ItemPriorityCriteria>> level in priorities)
            {
                foreach (ItemPriorityCriteria criteria in level.Value)
                    collection.Add(new PriorityType(criteria, level.Key));
            }
            Fill(collection);
        }

        /// <summary>The criteria by level, in the order shown: the ticked ones grouping (Tri), the others unused.</summary>
        public Dictionary<ItemPriorityLevelName, List<ItemPriorityCriteria>> GetItemPriorityList()
        {
            var result = new Dictionary<ItemPriorityLevelName, List<ItemPriorityCriteria>>
            {
                { ItemPriorityLevelName.Tri, new List<ItemPriorityCriteria>() },
                { ItemPriorityLevelName.NonUtilise, new List<ItemPriorityCriteria>() }
            };
            foreach (ListViewItem item in lvCriteria.Items)
            {
                var priority = (PriorityType)item.Tag;
                result[item.Checked ? ItemPriorityLevelName.Tri : ItemPriorityLevelName.NonUtilise].Add(priority.Value);
            }
            return result;
        }

        private void Fill(PriorityTypeCollection priorities)
        {
            lvCriteria.Items.Clear();
            foreach (PriorityType priority in priorities)
            {
                lvCriteria.Items.Add(new ListViewItem(priority.TradText)
                {
                    Tag = priority,
                    Checked = priority.Priority == ItemPriorityLevelName.Tri
                });
            }
        }

        private void lvCriteria_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Only a real change of level is raised (the list view also reports the items it is filled with, and its checked
            // items when its window is made).
            var priority = (PriorityType)e.Item.Tag;
            ItemPriorityLevelName level = e.Item.Checked ? ItemPriorityLevelName.Tri : ItemPriorityLevelName.NonUtilise;
            if (priority.Priority == level)
                return;
            priority.Priority = level;
            ItemPriorityChanged?.Invoke();
        }
    }
}
