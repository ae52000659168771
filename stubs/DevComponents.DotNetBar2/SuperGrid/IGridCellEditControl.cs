// Stand-in for DevComponents.DotNetBar.SuperGrid.IGridCellEditControl of the DevComponents DotNetBar control library
// (not served by any registry): the editor that shows a cell's value and draws the cell.
using System.Drawing;

namespace DevComponents.DotNetBar.SuperGrid
{
    public interface IGridCellEditControl
    {
        GridCell EditorCell { get; set; }

        void SetValue(object value);

        void CellRender(Graphics g);
    }
}
