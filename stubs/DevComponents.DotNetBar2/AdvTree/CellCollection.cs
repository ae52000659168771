// Stand-in for DevComponents.AdvTree.CellCollection of the DevComponents DotNetBar control library (not
// served by any registry): the cells of a row in column order.
using System.Collections.ObjectModel;

namespace DevComponents.AdvTree
{
    public class CellCollection : Collection<Cell>
    {
        internal Node Owner { get; set; }

        protected override void InsertItem(int index, Cell item)
        {
            item.Parent = Owner;
            base.InsertItem(index, item);
        }

        /// <summary>The first cell with this Name, or null.</summary>
        public Cell this[string name]
        {
            get
            {
                foreach (Cell cell in this)
                {
                    if (cell.Name == name)
                        return cell;
                }
                return null;
            }
        }
    }
}
