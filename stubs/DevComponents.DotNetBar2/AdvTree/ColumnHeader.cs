// Stand-in for DevComponents.AdvTree.ColumnHeader of the DevComponents DotNetBar control library (not
// served by any registry): a column of a tree with its caption and width.
namespace DevComponents.AdvTree
{
    public class ColumnHeader
    {
        public ColumnHeader()
            : this("")
        {
        }

        public ColumnHeader(string text)
        {
            Text = text;
        }

        public string Text { get; set; }

        /// <summary>Whether the column's cells show their tooltips (053's workload sequencing screen turns it off): held.</summary>
        public bool ShowToolTips { get; set; } = true;

        public string Name { get; set; } = "";

        /// <summary>The column's name as the column lists give it (053's pallet and slot compare screens set it beside Name); the stand-in only keeps it.</summary>
        public string ColumnName { get; set; } = "";

        /// <summary>The data field the column shows; the stand-in only keeps it.</summary>
        public string DataFieldName { get; set; }

        public bool Editable { get; set; } = true;

        public ColumnWidth Width { get; } = new ColumnWidth();

        /// <summary>
        /// Sizes the column to its content; the stand-in's rows are laid out by the TreeView.
        /// </summary>
        public void AutoSize()
        {
        }

        public bool Visible { get; set; } = true;

        public bool DoubleClickAutoSize { get; set; } = true;

        public int DisplayIndex { get; set; } = -1;

        public int MinimumWidth { get; set; }

        public bool SortingEnabled { get; set; } = true;

        internal ColumnHeaderCollection Owner { get; set; }

        /// <summary>Puts the rows under the column in the order of their cells in it (or of its SortComparer).</summary>
        public void Sort()
        {
            Owner?.Rows?.Sort(Owner.IndexOf(this), SortComparer);
        }

        /// <summary>The comparers the column sorts its nodes with, ascending and descending.</summary>
        public System.Collections.IComparer SortComparer { get; set; }
        public System.Collections.IComparer SortComparerReverse { get; set; }

        public bool StretchToFill { get; set; }

        /// <summary>The longest text the column's cell editor takes (0: no limit).</summary>
        public int MaxInputLength { get; set; }

        /// <summary>The editor the column's cells are edited with.</summary>
        public eCellEditorType EditorType { get; set; }

        /// <summary>The column's area in the header: its width in pixels (the stand-in draws no header row).</summary>
        public System.Drawing.Rectangle Bounds => new System.Drawing.Rectangle(0, 0, Width.Absolute, 0);
    }
}
