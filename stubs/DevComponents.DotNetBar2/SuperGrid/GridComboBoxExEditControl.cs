// Stand-in for DevComponents.DotNetBar.SuperGrid.GridComboBoxExEditControl of the DevComponents DotNetBar control
// library (not served by any registry): the drop-down list a grid cell is edited with; InitializeContext ties it to the cell.
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridComboBoxExEditControl : ComboBoxEx, IGridCellEditControl
    {
        public GridCell EditorCell { get; set; }

        /// <summary>The text the cell shows when it is not being edited: the list's text.</summary>
        public virtual string EditorFormattedValue => Text;

        public virtual void InitializeContext(GridCell cell, CellVisualStyle style)
        {
            EditorCell = cell;
        }

        public void SetValue(object value)
        {
            SelectedValue = value;
        }

        public void CellRender(System.Drawing.Graphics g)
        {
        }
    }
}
