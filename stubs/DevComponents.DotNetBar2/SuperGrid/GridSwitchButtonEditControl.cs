// Stand-in for DevComponents.DotNetBar.SuperGrid.GridSwitchButtonEditControl of the DevComponents DotNetBar control
// library (not served by any registry): the switch a grid cell is edited with; InitializeContext shows the cell's value.
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridSwitchButtonEditControl : SwitchButton, IGridCellEditControl
    {
        public GridCell EditorCell { get; set; }

        public virtual void InitializeContext(GridCell cell, CellVisualStyle style)
        {
            EditorCell = cell;
            SetValue(cell?.Value);
        }

        /// <summary>Shows the value without asking (a value from the cell is not a change to refuse).</summary>
        public void SetValue(object value)
        {
            Checked = value is bool && (bool)value;
        }

        public void CellRender(System.Drawing.Graphics g)
        {
        }
    }
}
