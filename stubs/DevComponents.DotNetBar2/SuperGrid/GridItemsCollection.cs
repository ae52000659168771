// Stand-in for DevComponents.DotNetBar.SuperGrid.GridItemsCollection of the DevComponents DotNetBar control library (not served by any
// registry): the rows of a panel; each row added takes its index and its panel.
using System.Collections.ObjectModel;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridItemsCollection : Collection<GridElement>
    {
        /// <summary>The panel whose rows these are.</summary>
        internal GridPanel Panel { get; set; }

        protected override void InsertItem(int index, GridElement item)
        {
            base.InsertItem(index, item);
            if (item is GridContainer container)
                container.GridPanel = Panel;
            Renumber();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Renumber();
        }

        private void Renumber()
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i] is GridRow row)
                    row.RowIndex = i;
            }
        }
    }
}
