// Stand-in for DevComponents.DotNetBar.SuperGrid.GridIntegerInputEditControl of the DevComponents DotNetBar control
// library (not served by any registry): the integer box a grid cell is edited with. InitializeContext shows the cell's
// value; EditorValueChanged tells a change made since then from that load.
using System;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.Editors;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridIntegerInputEditControl : IntegerInput, IGridCellEditControl
    {
        private bool loading;

        public GridCell EditorCell { get; set; }

        public bool EditorValueChanged { get; set; }

        public virtual void InitializeContext(GridCell cell, CellVisualStyle style)
        {
            EditorCell = cell;
            SetValue(cell?.Value);
            EditorValueChanged = false;
        }

        public void SetValue(object value)
        {
            loading = true;
            try { Value = Convert.ToInt32(value ?? 0); }
            finally { loading = false; }
        }

        public void CellRender(System.Drawing.Graphics g)
        {
        }

        protected override void OnValueChanged(EventArgs e)
        {
            if (!loading)
                EditorValueChanged = true;
            base.OnValueChanged(e);
        }
    }
}
