/*
 * Edits a HeatValueList in a grid cell. The grid creates the editor from EditType,
 * InitializeEditingControl passes it the cell's list and the column's CanClear flag, and
 * PositionEditingControl fits it inside the cell. ParseFormattedValue returns the edited list, and
 * the display text comes from the list's ToString.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ElnoRa.Data.Alridex.Stock.HeatListEditor {
  class HeatListEditorCell : DataGridViewTextBoxCell {
    #region Base overrides
    public override Type EditType => typeof(HeatListEditorEditingControl);

    public override Type ValueType => typeof(HeatValueList);

    public override Type FormattedValueType => typeof(HeatValueList);

    public override object DefaultNewRowValue => null;

    /// <summary>
    /// Holds the grid's editing control only while this cell is being edited: it is set in
    /// InitializeEditingControl and cleared in DetachEditingControl.
    /// </summary>
    HeatListEditorEditingControl ctl;
    #endregion

    public HeatListEditorCell() {
    }

    public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle) {
      // The base call must run first, because DataGridView.EditingControl is read straight after
      // it.
      base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
      ctl = DataGridView.EditingControl as HeatListEditorEditingControl;
      ctl.ButtonClear.Visible = ((HeatListEditorColumn)OwningColumn).CanClear;
      ctl.TextAlign = getAlignment(dataGridViewCellStyle.Alignment);

      // DefaultNewRowValue is null, so an empty cell gives the control a null list, not an empty
      // one.
      if (Value == null)
        ctl.Value = (HeatValueList)DefaultNewRowValue;
      else
        ctl.Value = (HeatValueList)Value;
    }

    public override void DetachEditingControl() {
      base.DetachEditingControl();
      ctl = null;
    }

    public override void PositionEditingControl(bool setLocation, bool setSize, Rectangle cellBounds, Rectangle cellClip, DataGridViewCellStyle cellStyle, bool singleVerticalBorderAdded, bool singleHorizontalBorderAdded, bool isFirstDisplayedColumn, bool isFirstDisplayedRow) {
      // PositionEditingPanel fits the grid's editing panel to the cell and returns the control's
      // bounds within it, which are then inset and aligned.
      var ecbounds = PositionEditingPanel(cellBounds, cellClip, cellStyle, singleVerticalBorderAdded, singleHorizontalBorderAdded, isFirstDisplayedColumn, isFirstDisplayedRow);
      ecbounds = AlignEditingControlBounds(ecbounds, cellStyle);
      DataGridView.EditingControl.Location = new Point(ecbounds.X, ecbounds.Y);
      DataGridView.EditingControl.Size = new Size(ecbounds.Width, ecbounds.Height);
    }

   
    public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter) {
      // Any formatted value that is not a HeatValueList, such as a string, is stored as null.
      return formattedValue is HeatValueList ? formattedValue : null;
    }

    protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context) {
      var r = base.GetFormattedValue(new HeatValueList(), rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
      // Heats numbered A1 and B2 show as "A1, B2", and a null value shows as empty text.
      return value == null ? string.Empty : value.ToString();
    }

    #region Helpers
    /// <summary>
    /// Keeps only the horizontal part of the cell alignment; left, NotSet and any other value give
    /// Left.
    /// </summary>
    private HorizontalAlignment getAlignment(DataGridViewContentAlignment a) {
      if (a == DataGridViewContentAlignment.TopCenter || a == DataGridViewContentAlignment.MiddleCenter || a == DataGridViewContentAlignment.BottomCenter)
        return HorizontalAlignment.Center;
      else if (a == DataGridViewContentAlignment.TopRight || a == DataGridViewContentAlignment.MiddleRight || a == DataGridViewContentAlignment.BottomRight)
        return HorizontalAlignment.Right;
      else return HorizontalAlignment.Left;
    }

    private Rectangle AlignEditingControlBounds(Rectangle r2, DataGridViewCellStyle cellStyle) {
      // Insets one pixel on each side, so a 100 by 22 area becomes 98 by 20; Math.Max stops tiny
      // cells going negative.
      r2.X += 1;
      r2.Y += 1;
      r2.Width = Math.Max(0, r2.Width - 2);
      r2.Height = Math.Max(0, r2.Height - 2);

      // Without wrapping, the height comes from GetEditingControlBounds; when that height is
      // smaller, middle and bottom alignments move the control down by half or all of the spare
      // height.
      if (cellStyle.WrapMode != DataGridViewTriState.True) {
        Rectangle editingControlBounds = GetEditingControlBounds(r2);
        if (editingControlBounds.Height < r2.Height) {
          DataGridViewContentAlignment cellAlignment = cellStyle.Alignment;
          if (cellAlignment == DataGridViewContentAlignment.MiddleLeft || cellAlignment == DataGridViewContentAlignment.MiddleCenter || cellAlignment == DataGridViewContentAlignment.MiddleRight) {
            r2.Y += (r2.Height - editingControlBounds.Height) / 2;
          }
          else if (cellAlignment == DataGridViewContentAlignment.BottomLeft || cellAlignment == DataGridViewContentAlignment.BottomCenter || cellAlignment == DataGridViewContentAlignment.BottomRight) {
            r2.Y += r2.Height - editingControlBounds.Height;
          }
        }
        r2.Height = Math.Max(1, editingControlBounds.Height);
      }
      // Width is clamped in every case, but height only on the non-wrapping path above.
      r2.Width = Math.Max(1, r2.Width);

      return r2;
    }

    private Rectangle GetEditingControlBounds(Rectangle r) {
      // Keeps the height, narrows the width by the column's DividerWidth and moves the location to
      // (1, 1).
      HeatListEditorColumn hec = (HeatListEditorColumn)this.OwningColumn;
      r.Location = new Point(1, 1);
      r.Width -= hec.DividerWidth;
      return r;
    }
    #endregion
  }
}
