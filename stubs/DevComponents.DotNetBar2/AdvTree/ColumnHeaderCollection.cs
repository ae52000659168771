// Stand-in for DevComponents.AdvTree.ColumnHeaderCollection of the DevComponents DotNetBar control library
// (not served by any registry): the columns of a tree in their order.
using System.Collections.ObjectModel;

namespace DevComponents.AdvTree
{
    public class ColumnHeaderCollection : Collection<ColumnHeader>
    {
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
    }
}
