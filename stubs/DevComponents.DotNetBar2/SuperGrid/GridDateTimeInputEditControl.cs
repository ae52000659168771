// Stand-in for DevComponents.DotNetBar.SuperGrid.GridDateTimeInputEditControl of the DevComponents DotNetBar control
// library (not served by any registry): the date and time input a grid cell is edited with. InitializeContext shows the
// cell's value (an empty or null cell shows no date).
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.Editors.DateTimeAdv;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridDateTimeInputEditControl : DateTimeInput, IGridCellEditControl
    {
        public GridCell EditorCell { get; set; }

        public virtual void InitializeContext(GridCell cell, CellVisualStyle style)
        {
            EditorCell = cell;
            SetValue(cell?.Value);
        }

        public void SetValue(object value)
        {
            ValueObject = value is System.DateTime ? value : null;
        }

        public void CellRender(System.Drawing.Graphics g)
        {
        }
    }
}
