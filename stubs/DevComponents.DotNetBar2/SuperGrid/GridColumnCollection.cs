// Stand-in for DevComponents.DotNetBar.SuperGrid.GridColumnCollection of the DevComponents DotNetBar control library
// (not served by any registry): the columns of a grid panel, in order (a CollectionBase, as the library's); a column
// is found by its place or its name, and each column knows its index.
using System.Collections;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridColumnCollection : CollectionBase
    {
        public GridColumn this[int index] => (GridColumn)List[index];

        public GridColumn this[string name]
        {
            get
            {
                foreach (GridColumn column in List)
                {
                    if (column.Name == name)
                        return column;
                }
                return null;
            }
        }

        public int Add(GridColumn column) => List.Add(column);

        public bool Contains(GridColumn column) => List.Contains(column);

        /// <summary>The stand-in shows the columns in the order they were added, so a column's display index is its index.</summary>
        public int GetDisplayIndex(GridColumn column) => List.IndexOf(column);

        /// <summary>The column shown at a display index: the column at that index, as the stand-in shows them in order.</summary>
        public GridColumn ColumnAtDisplayIndex(int displayIndex) => this[displayIndex];

        protected override void OnInsertComplete(int index, object value)
        {
            Renumber();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            Renumber();
        }

        private void Renumber()
        {
            for (int i = 0; i < List.Count; i++)
                ((GridColumn)List[i]).ColumnIndex = i;
        }
    }
}
