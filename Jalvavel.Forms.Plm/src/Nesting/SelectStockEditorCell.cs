/*
 * A DataGridView cell and its hosted editing control let a user edit a
 * NestDorrevikAnomalyCollection value with a drop-down editor inside the grid. When editing
 * starts, the cell takes the current row's bound OptimizeCuttingAnomaly and two settings from its
 * SelectStockEditorColumn, gives them to the control, calls LoadEditor and then sets the control's
 * Value from the cell. The cell places the control one pixel inside the cell bounds. The control
 * reports an edit back to the grid only when it raises a "FilterBy" property change, which marks
 * the current cell dirty so the grid will commit the value.
 */
using DevComponents.DotNetBar.Controls;
using Jalvavel.Forms.Plm.Nesting;
using System;
using System.Drawing;
using System.Linq;
using System.Security.Permissions;
using System.Windows.Forms;
using System.ComponentModel;

namespace Jalvavel.Forms.Plm.Nesting
{
    /// <summary>
    /// This grid cell holds a NestDorrevikAnomalyCollection and edits it through
    /// SelectStockEditorEditingControl. It shows the value as the collection's ToString text.
    /// </summary>
    public class SelectStockEditorCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// Set during InitializeEditingControl and cleared in DetachEditingControl, so it refers to
        /// a control only while an edit session is open.
        /// </summary>
        private SelectStockEditorEditingControl editingControl;

        public override Type EditType => typeof(SelectStockEditorEditingControl);

        public override System.Type ValueType => typeof(NestDorrevikAnomalyCollection);

        public override System.Type FormattedValueType => typeof(NestDorrevikAnomalyCollection);

        /// <summary>
        /// Null, so a new row or a cell with no value hands the editing control a null collection
        /// through the else branch at the end of InitializeEditingControl.
        /// </summary>
        public override object DefaultNewRowValue => null;

        public SelectStockEditorCell()
        {
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue,
            DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Reads the grid's current row rather than rowIndex; if that row is not bound to an
            // OptimizeCuttingAnomaly, the method returns before the base setup and none of the
            // settings below are applied.
            var SelectStockEditorAnomaly = DataGridView.CurrentRow.DataBoundItem as OptimizeCuttingAnomaly;
            if (SelectStockEditorAnomaly == null) return;

            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            // The cast relies on EditType, which makes the grid create a
            // SelectStockEditorEditingControl.
            editingControl = DataGridView.EditingControl as SelectStockEditorEditingControl;
            // The border is removed and the background takes the inner text box's back color, so
            // the editor blends into the cell.
            editingControl.BackgroundStyle.Border = DevComponents.DotNetBar.eStyleBorderType.None;
            editingControl.BackgroundStyle.BorderColor = editingControl.TextBox.BackColor;
            editingControl.BackgroundStyle.BorderColor2 = editingControl.TextBox.BackColor;
            editingControl.BackgroundStyle.BackColor = editingControl.TextBox.BackColor;
            editingControl.OptimizeCuttingAnomaly = SelectStockEditorAnomaly;
            // Both casts require the cell to sit in a SelectStockEditorColumn; any other owning
            // column throws InvalidCastException.
            editingControl.OptimizeCuttingViewTable = ((SelectStockEditorColumn)OwningColumn).OptimizeCuttingViewTable;
            editingControl.NestDorrevikUsedCollection = ((SelectStockEditorColumn)OwningColumn).NestDorrevikUsedCollection;

            // Runs after the anomaly, view table and used collection are assigned and before Value
            // is set, so the editor is loaded with its inputs already in place.
            editingControl.LoadEditor();
            editingControl.TextAlign = TranslateAlignment(dataGridViewCellStyle.Alignment);
            if (Value != null) editingControl.Value = (NestDorrevikAnomalyCollection)Value;
            else editingControl.Value = (NestDorrevikAnomalyCollection)DefaultNewRowValue;
        }

        public override void DetachEditingControl()
        {
            base.DetachEditingControl();
            // Dropping the reference means the next edit session works only with the control
            // passed in by InitializeEditingControl.
            editingControl = null;
        }

        public override void PositionEditingControl(bool setLocation, bool setSize, Rectangle cellBounds,
            Rectangle cellClip, DataGridViewCellStyle cellStyle, bool singleVerticalBorderAdded,
            bool singleHorizontalBorderAdded, bool isFirstDisplayedColumn, bool isFirstDisplayedRow)
        {
            // The base method positions the editing panel and returns the rectangle that the
            // control gets inside it, which is then inset and aligned.
            var editingPanelBounds = PositionEditingPanel(cellBounds, cellClip, cellStyle,
                singleVerticalBorderAdded, singleHorizontalBorderAdded, isFirstDisplayedColumn, isFirstDisplayedRow);
            editingPanelBounds = GetAdjustedEditingControlBounds(editingPanelBounds, cellStyle);
            DataGridView.EditingControl.Location = new Point(editingPanelBounds.X, editingPanelBounds.Y);
            DataGridView.EditingControl.Size = new Size(editingPanelBounds.Width, editingPanelBounds.Height);
        }

        /// <summary>
        /// Only a NestDorrevikAnomalyCollection passes through. Any other input, including typed text,
        /// parses to null and clears the cell.
        /// </summary>
        public override object ParseFormattedValue(object formattedValue,
            DataGridViewCellStyle cellStyle,
            TypeConverter formattedValueTypeConverter,
            TypeConverter valueTypeConverter)
        {
            if (formattedValue is NestDorrevikAnomalyCollection)
            {
                return formattedValue;
            }
            else
            {
                return null;
            }
        }

        protected override object GetFormattedValue(object value, int rowIndex,
            ref DataGridViewCellStyle cellStyle,
            TypeConverter valueTypeConverter,
            TypeConverter formattedValueTypeConverter,
            DataGridViewDataErrorContexts context)
        {
            // The base result is discarded; only the text built below is returned.
            base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);

            if (value == null)
            {
                return string.Empty;
            }

            // Values of any other type display as empty text instead of raising a formatting
            // error.
            if (value is NestDorrevikAnomalyCollection)
            {
                return ((NestDorrevikAnomalyCollection)value).ToString();
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Folds the nine content alignments into three: every Center row maps to Center, every
        /// Right row to Right, and all Left values and NotSet fall through to Left. For example,
        /// BottomRight gives Right.
        /// </summary>
        private System.Windows.Forms.HorizontalAlignment TranslateAlignment(System.Windows.Forms.DataGridViewContentAlignment alignment)
        {
            switch (alignment)
            {
                case System.Windows.Forms.DataGridViewContentAlignment.TopCenter:
                case System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter:
                case System.Windows.Forms.DataGridViewContentAlignment.BottomCenter:
                    return System.Windows.Forms.HorizontalAlignment.Center;

                case System.Windows.Forms.DataGridViewContentAlignment.TopRight:
                case System.Windows.Forms.DataGridViewContentAlignment.MiddleRight:
                case System.Windows.Forms.DataGridViewContentAlignment.BottomRight:
                    return System.Windows.Forms.HorizontalAlignment.Right;
            }

            return System.Windows.Forms.HorizontalAlignment.Left;
        }

        private System.Drawing.Rectangle GetAdjustedEditingControlBounds(System.Drawing.Rectangle bounds,
            System.Windows.Forms.DataGridViewCellStyle cellStyle)
        {
            // Insets the control one pixel on every side; for a 100 by 22 cell this gives X+1, Y+1
            // and a 98 by 20 size, with width and height floored at 0.
            bounds.X += 1;
            var textBounds = default(System.Drawing.Rectangle);
            var alignment = default(System.Windows.Forms.DataGridViewContentAlignment);

            bounds.Y += 1;
            bounds.Width = System.Math.Max(0, bounds.Width - 2);
            bounds.Height = System.Math.Max(0, bounds.Height - 2);

            textBounds = GetTextBounds(bounds);
            // Without wrapping, the control is set to the height of the text area and shifted for
            // Middle or Bottom alignment; with wrapping, it keeps the full inset height.
            if (cellStyle.WrapMode != System.Windows.Forms.DataGridViewTriState.True)
            {
                if (textBounds.Height < bounds.Height)
                {
                    alignment = cellStyle.Alignment;
                    if (alignment == System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft ||
                        alignment == System.Windows.Forms.DataGridViewContentAlignment.MiddleRight ||
                        alignment == System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter)
                    {
                        bounds.Y += ((bounds.Height - textBounds.Height) / 2);
                    }
                    else if (alignment == System.Windows.Forms.DataGridViewContentAlignment.BottomLeft ||
                        alignment == System.Windows.Forms.DataGridViewContentAlignment.BottomCenter ||
                        alignment == System.Windows.Forms.DataGridViewContentAlignment.BottomRight)
                    {
                        bounds.Y += bounds.Height - textBounds.Height;
                    }
                }

                // At least one pixel, even when the text area has no height.
                bounds.Height = System.Math.Max(1, textBounds.Height);
            }

            // Keeps the control at least one pixel wide; a 1 pixel cell gives 1 - 2, floored to 0,
            // then raised to 1.
            bounds.Width = System.Math.Max(1, bounds.Width);

            return bounds;
        }

        /// <summary>
        /// Moves the rectangle to (1, 1), keeps its height and subtracts the owning column's
        /// divider width from its width, so a 98 pixel area with a 1 pixel divider gives 97.
        /// </summary>
        private System.Drawing.Rectangle GetTextBounds(System.Drawing.Rectangle bounds)
        {
            var column = (SelectStockEditorColumn)OwningColumn;
            bounds.Location = new System.Drawing.Point(1, 1);

            bounds.Width -= column.DividerWidth;
            return bounds;
        }
    }

    /// <summary>
    /// Hidden from the designer toolbox and from COM, since it is only created by the grid as the
    /// cell's editing control.
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class SelectStockEditorEditingControl : SelectStockEditor, System.Windows.Forms.IDataGridViewEditingControl
    {
        private System.Windows.Forms.DataGridView dataGridView;
        /// <summary>
        /// Set by OnPropertyChanged and read or reset by the grid through
        /// EditingControlValueChanged.
        /// </summary>
        private bool valueChanged;
        /// <summary>
        /// Stays -1 until the grid assigns the row being edited.
        /// </summary>
        private int rowIndex = -1;

        /// <summary>
        /// The formatted value is the collection object itself, matching the cell's
        /// FormattedValueType; setting anything else, typed text included, clears Value to null.
        /// </summary>
        public object EditingControlFormattedValue
        {
            get
            {
                return Value;
            }

            set
            {
                if (value is NestDorrevikAnomalyCollection)
                {
                    Value = (NestDorrevikAnomalyCollection)value;
                }
                else
                {
                    Value = null;
                }
            }
        }

        public int EditingControlRowIndex
        {
            get
            {
                return rowIndex;
            }

            set
            {
                rowIndex = value;
            }
        }

        /// <summary>
        /// The grid does not move or resize the control when its value changes.
        /// </summary>
        public bool RepositionEditingControlOnValueChange => false;
        public System.Windows.Forms.DataGridView EditingControlDataGridView
        {
            get
            {
                return dataGridView;
            }

            set
            {
                dataGridView = value;
            }
        }

        public bool EditingControlValueChanged
        {
            get
            {
                return valueChanged;
            }

            set
            {
                valueChanged = value;
            }
        }

        //IDataGridViewEditingControl 
        public System.Windows.Forms.Cursor EditingPanelCursor => Cursor;

        public SelectStockEditorEditingControl()
        {
            // The drop-down button is shown for every grid-hosted instance, as it is the means of
            // editing here.
            ButtonDropDown.Visible = true;
        }

        /// <summary>
        /// The context is ignored, so display, parsing and commit all get the same collection
        /// object.
        /// </summary>
        public object GetEditingControlFormattedValue(System.Windows.Forms.DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void ApplyCellStyleToEditingControl(System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Only the font comes from the cell style; colors are set by the cell in
            // InitializeEditingControl.
            Font = dataGridViewCellStyle.Font;
        }

        public bool EditingControlWantsInputKey(System.Windows.Forms.Keys key, bool dataGridViewWantsInputKey)
        {
            // Masking with KeyCode drops modifiers, so Shift+Left or Ctrl+End are handled like
            // plain Left or End.
            System.Windows.Forms.Keys keyCode = key & System.Windows.Forms.Keys.KeyCode;
            switch (keyCode)
            {
                case System.Windows.Forms.Keys.Left:
                case System.Windows.Forms.Keys.Up:
                case System.Windows.Forms.Keys.Right:
                case System.Windows.Forms.Keys.Down:
                case System.Windows.Forms.Keys.Home:
                case System.Windows.Forms.Keys.End:
                case System.Windows.Forms.Keys.PageDown:
                case System.Windows.Forms.Keys.PageUp:
                    // Navigation keys always stay with the editor, so arrows move inside it rather
                    // than to another cell.
                    return true;

                default:
                    // Any other key goes to the editor only when the grid does not claim it; for
                    // example, Tab or Enter claimed by the grid still move between cells.
                    return !dataGridViewWantsInputKey;
            }
        }

        /// <summary>
        /// Left empty, so selectAll has no effect and the editor keeps its own selection state.
        /// </summary>
        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            // Only a "FilterBy" change counts as an edit; other property changes are not reported
            // to the grid.
            if (propertyName == "FilterBy")
            {
                valueChanged = true;
                // Marks the current cell dirty so the grid later reads the value through
                // GetEditingControlFormattedValue when it commits; this requires the grid to have
                // set EditingControlDataGridView first.
                EditingControlDataGridView.NotifyCurrentCellDirty(true);
            }
        }
    }
}
