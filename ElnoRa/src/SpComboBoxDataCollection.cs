/*
 * Holds the items of a combo box as a bindable list and fills it through the abstract Populate,
 * which derived classes supply. Find looks items up by name, and the indexer looks them up by
 * position. ApplyFilter removes each item whose filter key differs from a chosen item's value.
 * ResetFilter hands the list back to Populate.
 */
namespace ElnoRa
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;

    public abstract class SpComboBoxDataCollection<TItem> : BindingList<TItem>, SolveVanComboBoxDataCollection, ICloneable where TItem: SolveVanComboBoxDataItem
    {
        public SpComboBoxDataCollection()
        {
            // Populate is a virtual call made from the base constructor, so it runs before any
            // derived constructor body and cannot see fields that the body sets.
            this.Populate();
        }

        public SpComboBoxDataCollection(SolveVanComboBoxDataCollection collection)
        {
        }

        public abstract void Populate();

        /// <summary>
        /// Scans the items in order and returns the first one whose Name equals item under ordinal
        /// string equality. It returns null when the list is empty or nothing matches.
        /// </summary>
        public SolveVanComboBoxDataItem Find(string item)
        {
            if (this.Count > 0)
            {
                IEnumerator<TItem> enumerator = base.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        SolveVanComboBoxDataItem current = (SolveVanComboBoxDataItem)enumerator.Current;
                        if (current.Name == item)
                        {
                            return current;
                        }
                    }
                }
                finally
                {
                    if (enumerator != null)
                    {
                        enumerator.Dispose();
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Hides BindingList's indexer. It counts positions while enumerating, and null entries
        /// still take a position. An index outside the list returns null instead of throwing, so
        /// with three items index 2 gives the third and index 5 gives null.
        /// </summary>
        public new SolveVanComboBoxDataItem this[int index]
        {
            get
            {
                object current = null;
                int num = -1;
                IEnumerator<TItem> enumerator = base.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    num++;
                    current = enumerator.Current;
                    if (current == null)
                    {
                        continue;
                    }
                    if (current is SolveVanComboBoxDataItem)
                    {
                        if (index == num)
                        {
                            return (SolveVanComboBoxDataItem)current;
                        }
                        continue;
                    }
                }
                return null;
            }
        }

        public void ApplyFilter(SolveVanComboBoxDataItem filter)
        {
            if (this.Count > 0)
            {
                // Walks backwards so that RemoveAt shifts only entries that have already been
                // visited; a forward walk would skip the item after each removal.
                for (int i = this.Count - 1; i >= 0; i--)
                {
                    // Items without a filter always stay. If filter.ValueInt is 1, an item with
                    // FilterInt 1 stays and one with FilterInt 2 is removed.
                    if (this[i].HasFilter && (this[i].FilterInt != filter.ValueInt))
                    {
                        base.RemoveAt(i);
                    }
                }
            }
        }

        public void ResetFilter()
        {
            // Rebuilding depends entirely on the derived Populate; this method does nothing else.
            this.Populate();
        }

        public abstract object Clone();
    }
}
