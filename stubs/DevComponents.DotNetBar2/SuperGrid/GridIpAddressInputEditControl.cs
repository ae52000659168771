// Stand-in for DevComponents.DotNetBar.SuperGrid.GridIpAddressInputEditControl of the DevComponents DotNetBar control
// library (not served by any registry): the address box a grid cell is edited with. InitializeContext shows the cell's
// value; EditorValueChanged tells a change made since then from that load.
using System;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.Editors;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridIpAddressInputEditControl : IpAddressInput, IGridCellEditControl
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
            try { Value = value?.ToString(); }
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
