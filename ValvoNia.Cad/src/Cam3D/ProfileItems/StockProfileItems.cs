/*
 * Holds a profile's stock entries as a typed list and lets callers select them by ProfileType or
 * look one up. StockProfileItem fixes its item kind and profile item type to stock when it is
 * constructed. Copying clones each entry one by one.
 */
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.ProfileItems
{
    public class StockProfileItems : Cam3DList<StockProfileItem>
    {
        /// <summary>
        /// Get all Beams
        /// </summary>
        public List<StockProfileItem> Beams
        {
            get
            {
                List<StockProfileItem> items = new List<StockProfileItem>();
                foreach (StockProfileItem item in this) if (item.ProfileType == ProfileType.Beam) items.Add(item);
                // Returns null instead of an empty list when no beam is present, so callers must
                // check for null.
                return items.Count > 0 ? items : null;
            }
        }
        /// <summary>
        /// Get all Plates
        /// </summary>
        public List<StockProfileItem> Plates
        {
            get
            {
                List<StockProfileItem> items = new List<StockProfileItem>();
                foreach (StockProfileItem item in this) if (item.ProfileType == ProfileType.Plate) items.Add(item);
                // As with Beams, returns null when no plate matches.
                return items.Count > 0 ? items : null;
            }
        }
        // To Use MVVM needs List not Collection
        public override List<StockProfileItem> Items { get => new List<StockProfileItem>(this); }

        public StockProfileItems() : base(Cad.Cam3D.ItemType.StockProfileItem) { }

        // Copy Constructor.
        public StockProfileItems(StockProfileItems clone) : base(clone)
        {
            for (int i = 0; i < clone.Count; i++) this.Add((StockProfileItem)clone[i].Clone());
        }

        public StockProfileItem FindItem(StockProfileItem profileItem)
        {
            // The cast to ProfileItem makes == resolve to the operator that applies to ProfileItem
            // operands. The first match is returned, or null if there is none.
            foreach (StockProfileItem item in this) if ((ProfileItem)item == profileItem) return item;
            return null;
        }
        public override object Clone() { return new StockProfileItems(this); }
    }

    public class StockProfileItem : ProfileItem
    {
        public StockProfileItem() : base()
        {
            // Sets the inherited fields after base() runs, which marks a new item as stock.
            itemType = Cad.Cam3D.ItemType.StockProfileItem;
            type = ProfileItemType.Stock;
        }

        // Copy Constructor.
        public StockProfileItem(ProfileItem clone) : base(clone) { }

        // Copy Constructor.
        public StockProfileItem(StockProfileItem clone) : base(clone) { }

        public override object Clone() { return new StockProfileItem(this); }
    }
}
