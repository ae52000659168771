// Stand-in for DevComponents.DotNetBar.SuperGrid.GridPanel of the DevComponents DotNetBar control library
// (not served by any registry): a grid panel with its columns, its column header, its rows and its merging and
// style settings.
using DevComponents.DotNetBar.SuperGrid.Style;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridPanel
    {
        public GridPanel()
        {
            Rows.Panel = this;
        }

        /// <summary>The grid control whose primary panel this is.</summary>
        public SuperGridControl SuperGrid { get; internal set; }

        public bool MultiSelect { get; set; } = true;

        public bool AllowEdit { get; set; } = true;

        public bool AllowRowResize { get; set; }

        public bool AllowSelection { get; set; } = true;

        public RelativeSelection InitialSelection { get; set; } = RelativeSelection.Primary;

        public bool ShowColumnHeader { get; set; } = true;

        public bool ShowRowHeaders { get; set; } = true;

        public SortLevel SortLevel { get; set; } = SortLevel.Root;

        public string Name { get; set; }

        public bool AllowRowDelete { get; set; } = true;

        public bool AllowRowInsert { get; set; } = true;

        /// <summary>The key action that starts a cell's edit.</summary>
        public KeyboardEditMode KeyboardEditMode { get; set; }

        /// <summary>The bound data source (the stand-in makes no rows of it).</summary>
        public object DataSource { get; set; }

        /// <summary>Drops the bound data source; the stand-in holds no rows of it to keep.</summary>
        public void DetachDataSource(bool keepRows)
        {
            DataSource = null;
        }

        /// <summary>The images the panel's cells and rows take theirs from.</summary>
        public System.Windows.Forms.ImageList ImageList { get; set; }

        /// <summary>The mouse action that starts a cell's edit.</summary>
        public MouseEditMode MouseEditMode { get; set; } = MouseEditMode.DoubleClick;

        /// <summary>How the active row's header shows it (nothing is drawn).</summary>
        public ActiveRowIndicatorStyle ActiveRowIndicatorStyle { get; set; }

        /// <summary>Whether a bound data source makes its own columns (the stand-in makes none).</summary>
        public bool AutoGenerateColumns { get; set; } = true;

        /// <summary>The text row shown above the column header.</summary>
        public GridTextRow Caption { get; } = new GridTextRow();

        /// <summary>The title row shown above the caption.</summary>
        public GridTextRow Title { get; } = new GridTextRow();

        /// <summary>Whether the user may drag columns to reorder them.</summary>
        public ColumnDragBehavior ColumnDragBehavior { get; set; }

        /// <summary>What a click on a column group header does.</summary>
        public ColumnHeaderClickBehavior ColumnGroupHeaderClickBehavior { get; set; }

        public bool ShowCheckBox { get; set; }

        public bool CheckBoxes { get; set; }

        public int RowHeaderWidth { get; set; }

        public GridLines GridLines { get; set; } = GridLines.Both;

        public SelectionGranularity SelectionGranularity { get; set; }

        /// <summary>The cell at a row index and a column index.</summary>
        public GridCell GetCell(int rowIndex, int columnIndex)
        {
            return ((GridRow)Rows[rowIndex]).Cells[columnIndex];
        }

        public GridColumnCollection Columns { get; } = new GridColumnCollection();

        public GridColumnHeader ColumnHeader { get; } = new GridColumnHeader();

        public GridItemsCollection Rows { get; } = new GridItemsCollection();

        public bool EnableCellMerging { get; set; }

        public CellMergeMode CellMergeMode { get; set; }

        public DefaultVisualStyles DefaultVisualStyles { get; } = new DefaultVisualStyles();

        /// <summary>Starts a batch of row changes; the stand-in draws nothing, so there is no repaint to hold back.</summary>
        public void BeginDataUpdate()
        {
        }

        /// <summary>Ends a batch of row changes.</summary>
        public void EndDataUpdate()
        {
        }
    }
}
