/*
 * Grid column whose cells are HeatListEditorCell instances; each cell reads CanClear, true by
 * default, when editing starts.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System;

namespace ElnoRa.Data.Alridex.Stock.HeatListEditor {
  [ToolboxItem(false)]
  [ComVisible(false)]
  public class HeatListEditorColumn : DataGridViewColumn {
    public bool CanClear { get; set; } = true;

    public override DataGridViewCell CellTemplate {
      get => base.CellTemplate;
      set {
        // A null template is allowed; any other cell type is rejected.
        if (value != null && !typeof(HeatListEditorCell).IsAssignableFrom(value.GetType()))
          throw new InvalidCastException("Must be a HeatListEditorColumn");
        base.CellTemplate = value;
      }
    }
    public HeatListEditorColumn() : base(new HeatListEditorCell()) {
      this.SortMode = DataGridViewColumnSortMode.Automatic;
    }
  }
}
