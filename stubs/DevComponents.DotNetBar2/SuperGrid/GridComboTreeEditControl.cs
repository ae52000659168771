// Stand-in for DevComponents.DotNetBar.SuperGrid.GridComboTreeEditControl of the DevComponents DotNetBar control
// library (not served by any registry): the drop-down tree a grid cell is edited with; it shows the cell's value as text.
using System.Drawing;
using DevComponents.DotNetBar.Controls;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridComboTreeEditControl : ComboTree, IGridCellEditControl
    {
        public GridCell EditorCell { get; set; }

        public void SetValue(object value)
        {
            Text = value?.ToString() ?? "";
        }

        public void CellRender(Graphics g)
        {
        }
    }
}
