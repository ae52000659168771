// Stand-in for DevComponents.AdvTree.ColumnHeaderCollection of the DevComponents DotNetBar control library
// (not served by any registry): the columns of a tree in their order.
using System.Collections.ObjectModel;

namespace DevComponents.AdvTree
{
    public class ColumnHeaderCollection : Collection<ColumnHeader>
    {
        /// <summary>The rows the columns head (the tree's, or a row's children), which a column's Sort puts in order.</summary>
        internal NodeCollection Rows { get; set; }

        protected override void InsertItem(int index, ColumnHeader item)
        {
            item.Owner = this;
            base.InsertItem(index, item);
        }

        public ColumnHeader this[string name]
        {
            get
            {
                foreach (ColumnHeader column in this)
                {
                    if (column.Name == name)
                        return column;
                }
                return null;
            }
        }

        /// <summary>The place of the column of that name in the collection, -1 when none has it.</summary>
        public int IndexOf(string name)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].Name == name)
                    return i;
            }
            return -1;
        }

        /// <summary>The place at which the column shows: its set DisplayIndex, else its place in the collection.</summary>
        public int GetDisplayIndex(ColumnHeader column)
        {
            if (column == null || !Contains(column))
                return -1;
            return column.DisplayIndex >= 0 ? column.DisplayIndex : IndexOf(column);
        }
    }
}
