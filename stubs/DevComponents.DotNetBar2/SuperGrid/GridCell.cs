// Stand-in for DevComponents.DotNetBar.SuperGrid.GridCell of the DevComponents DotNetBar control library
// (not served by any registry): a cell of a grid row that holds a value and names the editor that shows it;
// the grid hands it the mouse presses and clicks made on it.
using System;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridCell : GridElement
    {
        public GridCell()
        {
        }

        public GridCell(object value)
        {
            Value = value;
        }

        public object Value { get; set; }

        public bool ReadOnly { get; set; }

        /// <summary>The text the cell's info image shows as a tip.</summary>
        public string InfoText { get; set; }

        public DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyles CellStyles { get; } = new DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyles();

        public Type EditorType { get; set; }

        protected virtual void OnMouseDown(MouseEventArgs e)
        {
        }

        protected virtual void OnMouseClick(MouseEventArgs e)
        {
        }
    }
}
