/*
 * Makes the heat list editor usable as a DataGridView editing control. The formatted value is the
 * HeatValueList itself, not text. The constructor shows both buttons, and the cell then sets the
 * clear button from its column's CanClear. A change to Value marks the control as changed and the
 * grid's current cell as dirty, so the grid commits the new list.
 */
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ElnoRa.Data.Alridex.Stock.HeatListEditor {
  [ToolboxItem(false)]
  [ComVisible(false)]
  class HeatListEditorEditingControl : HeatListEditor, IDataGridViewEditingControl {
    public object EditingControlFormattedValue {
      get => this.Value;
      set {
        // Anything other than a HeatValueList clears the editor to null.
        if (value is HeatValueList)
          Value = (HeatValueList)value;
        else Value = null;
      }
    }

    public int EditingControlRowIndex { get; set; } = -1;
    public bool RepositionEditingControlOnValueChange => false;

    DataGridView _dv;
    public DataGridView EditingControlDataGridView { get => _dv; set => _dv = value; }

    bool _evc = false;
    public bool EditingControlValueChanged { get => _evc; set => _evc = value; }
    public Cursor EditingPanelCursor => base.Cursor;

    public HeatListEditorEditingControl() {
      base.ButtonDropDown.Visible = true;
      this.ButtonClear.Visible = true;
    }
    public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context) {
      return this.EditingControlFormattedValue;
    }

    public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle) {
      this.Font = dataGridViewCellStyle.Font;
    }

    public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey) {
      // Masking with KeyCode drops modifiers, so Shift+Left is also kept. Navigation keys always
      // stay in the editor; any other key goes to it only when the grid does not want it.
      switch (key & Keys.KeyCode) {
        case Keys.PageUp:
        case Keys.PageDown:
        case Keys.End:
        case Keys.Home:
        case Keys.Left:
        case Keys.Up:
        case Keys.Right:
        case Keys.Down:
          return true;
        default:
          return !dataGridViewWantsInputKey;
      }
    }

    public void PrepareEditingControlForEdit(bool selectAll) {
    }

    protected override void OnPropertyChanged(string propertyName) {
      base.OnPropertyChanged(propertyName);
      // Only the "Value" property counts as an edit; NotifyCurrentCellDirty makes the grid treat
      // the cell as changed and read the new list back.
      if (propertyName == "Value") {
        _evc = true;
        EditingControlDataGridView.NotifyCurrentCellDirty(true);
      }
    }
  }
}
