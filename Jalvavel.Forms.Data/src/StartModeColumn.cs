/*
 * Lets a grid cell pick a Windows service start mode from a drop-down list and writes the choice
 * to the row's ServicesDescription. All instances share one translated list of modes, and a new
 * selection reaches the row only after the drop-down closes.
 */
using System;
using System.ServiceProcess;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using ValvoNia.Base;
using ValvoNia.Base.TradCombos;
using TeldaRia;

namespace Jalvavel.Forms.Data
{
  internal class StartModeColumn : GridComboBoxExEditControl
  {
    private static SvcStartModeCollection startModes;
    private bool dropDownClosed;

    static StartModeColumn()
    {
      startModes = SvcStartModeCollection.GetAll();
      startModes.DoTrad();
    }

    public StartModeColumn()
    {
      this.DropDownStyle = ComboBoxStyle.DropDownList;
      this.ValueMember = "Value";
      this.DropDownClosed += new EventHandler(this.OnDropDownClosed);
      this.DisplayMember = "Name";
      this.DataSource = (object) startModes;
      this.SelectedIndexChanged += new EventHandler(this.OnSelectedIndexChanged);
    }

    public override void InitializeContext(GridCell cell, CellVisualStyle style)
    {
      base.InitializeContext(cell, style);
      if (cell.Value == null)
        return;
      // The cell value is cast to int and looked up in the shared list; a null value keeps the
      // current selection.
      this.SelectedItem = (object) startModes.GetByValue((int) cell.Value);
    }

    private void OnDropDownClosed(object d, EventArgs e)
    {
      this.dropDownClosed = true;
    }

    private void OnSelectedIndexChanged(object d, EventArgs e)
    {
      // A selection change that does not follow a drop-down close, such as setting SelectedItem in
      // InitializeContext, leaves the row unchanged; the flag is cleared afterwards in either
      // case.
      if (this.dropDownClosed)
      {
        ServicesDescription tag = this.EditorCell.GridRow.Tag as ServicesDescription;
        int val = -1;
        if (d is StartModeColumn)
        {
          if ((d as StartModeColumn).SelectedItem != null)
            val = (int) ((TradComboListItem) ((d as StartModeColumn).SelectedItem as SvcStartMode)).Value;
        }
        // Only positive values are stored, so the -1 used for no selection and a zero value both
        // leave StartMode unchanged.
        if (tag != null && val > 0)
          tag.StartMode = new ServiceStartMode?((ServiceStartMode) val);
      }
      this.dropDownClosed = false;
    }
  }
}
