// Stand-in for DevComponents.DotNetBar.SuperGrid.GridCircularProgressEditControl of the DevComponents DotNetBar control
// library (not served by any registry): a busy indicator in a grid cell, shown while the cell's value is true.
using DevComponents.DotNetBar.Controls;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridCircularProgressEditControl : CircularProgress, IGridCellEditControl
    {
        public GridCell EditorCell { get; set; }

        public void SetValue(object value)
        {
            Visible = value is bool && (bool)value;
        }

        public void CellRender(System.Drawing.Graphics g)
        {
        }
    }
}
