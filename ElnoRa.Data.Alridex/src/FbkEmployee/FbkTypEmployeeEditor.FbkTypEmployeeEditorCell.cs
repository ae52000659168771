/*
 * Hosts an employee-value editor inside a DataGridView cell. The cell tells the grid which editing
 * control and value type to use. When editing starts, the cell copies the column's settings, the
 * alignment, the font and its current value into the grid-created control, then fits the control
 * inside the cell bounds. The editing control implements the grid's editing contract and reports
 * its Value back as the formatted value. It marks the cell dirty each time Value changes, and
 * parsing keeps only FbkTypeEmployeeValue instances, turning anything else into null.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using NormeLin.Plm;
using ZalneBex.Plm;
using Jalvavel.Processes.Plm;
using System.Linq;

namespace ElnoRa.Data.Alridex.FbkEmployee
{
    public class FbkTypEmployeeEditorCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// Refers to the hosted editing control only between InitializeEditingControl and
        /// DetachEditingControl; it is null at other times.
        /// </summary>
        FbkTypEmployeeEditorEditingControl editor;

        public override Type EditType =>
            typeof(FbkTypEmployeeEditorEditingControl);

        public override Type ValueType =>
            typeof(FbkTypeEmployeeValue);

        public override Type FormattedValueType =>
            typeof(FbkTypeEmployeeValue);

        public override object DefaultNewRowValue =>
            null;

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue,
            DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            // The lines below assume the grid's current editing control is the EditType control.
            editor = DataGridView.EditingControl as FbkTypEmployeeEditorEditingControl;
            // The border is removed and the border and back colours are matched to the inner text
            // box, so the editor blends into the cell.
            editor.BackgroundStyle.Border = eStyleBorderType.None;
            editor.BackgroundStyle.BorderColor = editor.TextBox.BackColor;
            editor.BackgroundStyle.BorderColor2 = editor.TextBox.BackColor;
            editor.BackgroundStyle.BackColor = editor.TextBox.BackColor;
            // OwningColumn must be a FbkTypEmployeeEditorColumn, or these casts throw
            // InvalidCastException.
            editor.ShowDelete = ((FbkTypEmployeeEditorColumn) OwningColumn).ShowDelete;
            editor.ShowNull = ((FbkTypEmployeeEditorColumn) OwningColumn).ShowNull;
            editor.ButtonClear.Visible = ((FbkTypEmployeeEditorColumn) OwningColumn).CanClear;
            editor.TextAlign = GetHorizontalAlignment(dataGridViewCellStyle.Alignment);
            // DefaultNewRowValue is null, so an empty cell gives the editor a null value.
            if (Value == null)
                editor.Value = (FbkTypeEmployeeValue) DefaultNewRowValue;
            else
                editor.Value = (FbkTypeEmployeeValue) Value;

            // Replaces the style's font with a regular-weight copy, so a bold or italic cell font
            // is not carried into the editor.
            dataGridViewCellStyle.Font = new Font(dataGridViewCellStyle.Font, FontStyle.Regular);
            editor.ApplyCellStyleToEditingControl(dataGridViewCellStyle);
        }

        public override void DetachEditingControl()
        {
            base.DetachEditingControl();
            editor = null;
        }

        public override void PositionEditingControl(
            bool setLocation,
            bool setSize,
            Rectangle cellBounds,
            Rectangle cellClip,
            DataGridViewCellStyle cellStyle,
            bool singleVerticalBorderAdded,
            bool singleHorizontalBorderAdded,
            bool isFirstDisplayedColumn,
            bool isFirstDisplayedRow)
        {
            // The grid positions its editing panel and returns the control's bounds relative to
            // that panel.
            Rectangle r = PositionEditingPanel(
                cellBounds,
                cellClip,
                cellStyle,
                singleVerticalBorderAdded,
                singleHorizontalBorderAdded,
                isFirstDisplayedColumn,
                isFirstDisplayedRow);

            // Example: bounds of 100x24 shrink to location (1,1) and size 98x22. The inner height
            // equals the panel height here, so there is no vertical shift.
            r = GetAdjustedEditingPanelBounds(r, cellStyle);
            DataGridView.EditingControl.Location = new Point(r.X, r.Y);
            DataGridView.EditingControl.Size = new Size(r.Width, r.Height);
        }

        /// <summary>
        /// Strings or other objects are not converted; anything that is not already an
        /// FbkTypeEmployeeValue commits as null.
        /// </summary>
        public override object ParseFormattedValue(
            object formattedValue,
            DataGridViewCellStyle cellStyle,
            TypeConverter formattedValueTypeConverter,
            TypeConverter valueTypeConverter) =>
            formattedValue is FbkTypeEmployeeValue ? formattedValue : null;

        protected override object GetFormattedValue(object value,
            int rowIndex, ref DataGridViewCellStyle cellStyle,
            TypeConverter valueTypeConverter,
            TypeConverter formattedValueTypeConverter,
            DataGridViewDataErrorContexts context)
        {
            // The base result is discarded; the call still lets the base adjust cellStyle through
            // the ref parameter.
            base.GetFormattedValue(new FbkTypeEmployeeValue(), rowIndex, ref cellStyle,
                valueTypeConverter,
                formattedValueTypeConverter, context);

            // The displayed text is the value's ToString(), or an empty string when the cell holds
            // null.
            return (value != null ? value.ToString() : string.Empty);
        }

        /// <summary>
        /// Any Right alignment maps to Right and any Center alignment to Center; Left, NotSet and
        /// every other value fall to Left.
        /// </summary>
        private HorizontalAlignment GetHorizontalAlignment(DataGridViewContentAlignment a)
        {
            switch (a)
            {
                case DataGridViewContentAlignment.MiddleRight:
                case DataGridViewContentAlignment.TopRight:
                case DataGridViewContentAlignment.BottomRight:
                    return HorizontalAlignment.Right;
                case DataGridViewContentAlignment.MiddleCenter:
                case DataGridViewContentAlignment.TopCenter:
                case DataGridViewContentAlignment.BottomCenter:
                    return HorizontalAlignment.Center;
                default:
                    return HorizontalAlignment.Left;
            }
        }

        /// <summary>
        /// Insets the rectangle by one pixel on each side, clamping width and height at zero.
        /// Unless wrapping is on, it then sets the height to the inner height and shifts the
        /// rectangle down for middle or bottom alignment. Width and height end at least 1.
        /// </summary>
        private Rectangle GetAdjustedEditingPanelBounds(Rectangle pbs, DataGridViewCellStyle dgvCellStyle)
        {
            pbs.X = pbs.X + 1;
            pbs.Y = pbs.Y + 1;
            pbs.Width = Math.Max(0, pbs.Width - 2);
            pbs.Height = Math.Max(0, pbs.Height - 2);

            Rectangle inner = GetInnerEditingPanelBounds(pbs);

            if (dgvCellStyle.WrapMode != DataGridViewTriState.True)
            {
                // Example: with a height of 22 and an inner height of 16, middle alignment moves Y
                // down 3 and bottom alignment moves it down 6; top alignment leaves Y alone.
                if (inner.Height < pbs.Height)
                    switch (dgvCellStyle.Alignment)
                    {
                        case DataGridViewContentAlignment.MiddleRight:
                        case DataGridViewContentAlignment.MiddleCenter:
                        case DataGridViewContentAlignment.MiddleLeft:
                            pbs.Y = pbs.Y + (pbs.Height - inner.Height) / 2;
                            break;
                        case DataGridViewContentAlignment.BottomRight:
                        case DataGridViewContentAlignment.BottomCenter:
                        case DataGridViewContentAlignment.BottomLeft:
                            pbs.Y = pbs.Y + (pbs.Height - inner.Height);
                            break;
                    }

                pbs.Height = Math.Max(1, inner.Height);
            }

            pbs.Width = Math.Max(1, pbs.Width);
            return pbs;
        }

        /// <summary>
        /// Subtracts the column's DividerWidth from the width and resets the location to (1,1); the
        /// height is unchanged.
        /// </summary>
        private Rectangle GetInnerEditingPanelBounds(Rectangle pbs)
        {
            FbkTypEmployeeEditorColumn col = (FbkTypEmployeeEditorColumn) OwningColumn;

            pbs.Width = pbs.Width - col.DividerWidth;
            pbs.Location = new Point(1, 1);
            return pbs;
        }
    }

    [ToolboxItem(false)]
    [ComVisible(false)]
    public class FbkTypEmployeeEditorEditingControl : FbkTypEmployeeEditor, IDataGridViewEditingControl
    {
        DataGridView dataGridView;
        bool valueChanged;
        /// <summary>
        /// Stays -1 until the grid assigns the row being edited.
        /// </summary>
        int rowIndex = -1;

        public FbkTypEmployeeEditorEditingControl()
        {
            // Inside a grid the drop-down button is always shown.
            ButtonDropDown.Visible = true;
        }

        public object EditingControlFormattedValue
        {
            get => Value;
            set
            {
                // Any value that is not an FbkTypeEmployeeValue, including text, clears the
                // editor.
                if (value is FbkTypeEmployeeValue)
                    Value = (FbkTypeEmployeeValue) value;
                else
                    Value = null;
            }
        }

        public int EditingControlRowIndex
        {
            get => rowIndex;
            set => rowIndex = value;
        }

        /// <summary>
        /// False keeps the grid from moving or resizing the control when its value changes.
        /// </summary>
        public bool RepositionEditingControlOnValueChange => false;

        public DataGridView EditingControlDataGridView
        {
            get => dataGridView;
            set => dataGridView = value;
        }

        public bool EditingControlValueChanged
        {
            get => valueChanged;
            set => valueChanged = value;
        }

        public Cursor EditingPanelCursor => Cursor;

        /// <summary>
        /// The context is ignored; the same value is returned for every context.
        /// </summary>
        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context) =>
            EditingControlFormattedValue;

        /// <summary>
        /// Only the font is applied here; colours and alignment are set by the cell in
        /// InitializeEditingControl.
        /// </summary>
        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle) =>
            Font = dataGridViewCellStyle.Font;

        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            // Masking with KeyCode drops the modifiers, so Shift or Ctrl with an arrow or paging
            // key still stays in the control.
            switch (key & Keys.KeyCode)
            {
                case Keys.Prior:
                case Keys.Next:
                case Keys.End:
                case Keys.Home:
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    return true;
                default:
                    // Other keys go to the control only when the grid does not claim them.
                    return !dataGridViewWantsInputKey;
            }
        }

        /// <summary>
        /// No preparation is needed; selectAll is ignored.
        /// </summary>
        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            // Each change to Value flags the edit and tells the grid the cell is dirty, so the
            // grid commits it through GetEditingControlFormattedValue. EditingControlDataGridView
            // must already be set when Value changes.
            if (propertyName == "Value")
            {
                EditingControlValueChanged = true;
                EditingControlDataGridView.NotifyCurrentCellDirty(true);
            }
        }
    }
}
