/*
 * Edits a port number in a grid cell, limited to the range -1 to 65535, and copies a change into
 * the cell only while EditorValueChanged is set.
 */
using System;
using DevComponents.DotNetBar.SuperGrid;

namespace Jalvavel.Forms.Data
{
  internal class PortColumn : GridIntegerInputEditControl
  {
    public PortColumn()
    {
      this.MinValue = -1;
      this.MaxValue = (int) ushort.MaxValue;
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
