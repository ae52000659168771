// Stand-in for DevComponents.DotNetBar.SuperGrid.GridDoubleInputEditControl of the DevComponents DotNetBar control
// library (not served by any registry): the decimal-number box a grid cell is edited with. InitializeContext shows the
// cell's value (an empty or unreadable cell shows 0, kept within MinValue and MaxValue).
using System;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.Editors;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridDoubleInputEditControl : DoubleInput, IGridCellEditControl
    {
        public GridCell EditorCell { get; set; }

        public virtual void InitializeContext(GridCell cell, CellVisualStyle style)
        {
            EditorCell = cell;
            SetValue(cell?.Value);
        }

        public void SetValue(object value)
        {
            double number;
            Value = value != null && double.TryParse(Convert.ToString(value), out number) ? number : 0;
        }

        public void CellRender(System.Drawing.Graphics g)
        {
        }
    }
}
