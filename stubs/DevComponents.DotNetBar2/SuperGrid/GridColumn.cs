// Stand-in for DevComponents.DotNetBar.SuperGrid.GridColumn of the DevComponents DotNetBar control library
// (not served by any registry): a grid column, its name, header text, sizing and merging options, the editor its
// cells are shown with and its place among the panel's columns.
using System;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridColumn : GridElement
    {
        public GridColumn()
        {
        }

        public GridColumn(string name)
        {
            Name = name;
        }

        public string Name { get; set; }

        public string Text { get; set; } = "";

        public string HeaderText { get; set; }

        /// <summary>The tip shown over the column's header.</summary>
        public string ToolTip { get; set; }

        /// <summary>The column's place in the display order (-1: at its index).</summary>
        public int DisplayIndex { get; set; } = -1;

        public ColumnHeaderVisualStyles HeaderStyles { get; } = new ColumnHeaderVisualStyles();

        /// <summary>The name of the data item's property the column shows.</summary>
        public string DataPropertyName { get; set; }

        public bool AllowEdit { get; set; } = true;

        public bool ReadOnly { get; set; }

        public ColumnAutoSizeMode AutoSizeMode { get; set; }

        public CellHighlightMode CellHighlightMode { get; set; }

        public CellMergeMode CellMergeMode { get; set; }

        public ColumnSortMode ColumnSortMode { get; set; } = ColumnSortMode.Single;

        public int Width { get; set; } = 100;

        public Type EditorType { get; set; }

        /// <summary>Whether a cell's info image is drawn over its content rather than beside it.</summary>
        public bool InfoImageOverlay { get; set; } = true;

        public object[] EditorParams { get; set; }

        public CellVisualStyles CellStyles { get; } = new CellVisualStyles();

        /// <summary>The column's index in its panel's columns; -1 until it is added.</summary>
        public int ColumnIndex { get; internal set; } = -1;
    }
}
