/*
 * Edits an IP address in a grid cell. A value change is copied into the cell's Value only while
 * EditorValueChanged is set; otherwise the cell is left untouched.
 */
using System;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace Jalvavel.Forms.Data
{
  internal class IpAddressColumn : GridIpAddressInputEditControl
  {
    public IpAddressColumn()
    {
    }

    public override void InitializeContext(GridCell cell, CellVisualStyle style)
    {
      base.InitializeContext(cell, style);
    }

    protected override void OnValueChanged(EventArgs e)
    {
      base.OnValueChanged(e);
      if (!this.EditorValueChanged)
        return;
      this.EditorCell.Value = (object) this.Value;
    }
  }
}
