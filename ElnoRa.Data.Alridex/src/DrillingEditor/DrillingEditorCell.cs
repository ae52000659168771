/*
 * Lets a DataGridView column edit DrillingValue objects through a hosted DrillingEditor control.
 * When editing starts, the cell copies display options from its DrillingEditorColumn into the
 * editing control, loads the cell value and subscribes to the control's unit and source-drilling
 * requests. DetachEditingControl removes those handlers and drops the reference, so the two calls
 * must stay paired. Unit requests go to the owning column inside UnitCellEventArgs, which add the
 * cell's column and row indexes, and the column's answer is copied back to the control. The
 * editing control tells the grid the cell is dirty whenever its Value property changes.
 */
using Jalvavel;
using ValvoNia.Cad.Cam;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Linq;
using System.Data;
using ValvoNia.Cad.Cam.ToolingValue;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;


namespace ElnoRa.Data.Alridex.DrillingEditor
{
    /// <summary>
    /// The cell casts OwningColumn to DrillingEditorColumn in several places, so it must sit in
    /// such a column or those casts throw InvalidCastException.
    /// </summary>
    public class DrillingEditorCell : DataGridViewTextBoxCell
    {      
        /// <summary>
        /// Set by a constructor or the setter, and overwritten with the value's own CadDrilling
        /// flag each time editing starts on a non-null value.
        /// </summary>
        private bool _cadDrilling;
        /// <summary>
        /// Holds the editing control only between InitializeEditingControl and DetachEditingControl
        /// and is null otherwise, so the two event handlers below rely on running during an edit.
        /// </summary>
        private DrillingEditorEditingControl _drillingEditorEditingControl;

        public override Type EditType
        {
            get
            {
                return typeof(DrillingEditorEditingControl);
            }
        }
 
        /// <summary>
        /// Value and formatted value types are both DrillingValue, which is the type
        /// ParseFormattedValue checks for.
        /// </summary>
        public override Type ValueType
        {
            get
            {
                return typeof(DrillingValue);
            }
        }

        public override Type FormattedValueType
        {
            get
            {
                return typeof(DrillingValue);
            }
        }

        /// <summary>
        /// New rows start with no drilling, and InitializeEditingControl passes this null straight
        /// into the control.
        /// </summary>
        public override object DefaultNewRowValue
        {
            get
            {
                return null;
            }
        }

        public bool CadDrilling
        {
            get
            {
                return _cadDrilling;
            }
            set
            {
                _cadDrilling = value;
            }
        }

        public DrillingEditorCell()
            : base()
        {
            _cadDrilling = false;
        }

        /// <summary>
        /// A call with no arguments binds to the parameterless constructor, not this one, because
        /// C# prefers the overload that needs no default arguments; either way _cadDrilling starts
        /// false.
        /// </summary>
        public DrillingEditorCell(bool cadDrilling = false)
            : base()
        {
            _cadDrilling = cadDrilling;
        }

        // Determines which event handler will be used to bind
        // the cell editing control to the value along with other
        // auxiliary actions.
        public override void InitializeEditingControl(int rowIndex, object
            initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Set the value of the editing control to the current cell value.
            base.InitializeEditingControl(rowIndex, initialFormattedValue,
                dataGridViewCellStyle);

            // The grid creates the editing control from EditType; if it were another type, "as"
            // would give null and the assignments below would throw NullReferenceException.
            _drillingEditorEditingControl = this.DataGridView.EditingControl as DrillingEditorEditingControl;

            // Assign properties
            _drillingEditorEditingControl.ShowDelete = ((DrillingEditorColumn)this.OwningColumn).ShowDelete;
            // The column's display options are copied into the control each time editing starts.
            _drillingEditorEditingControl.ShowScribing = ((DrillingEditorColumn)this.OwningColumn).ShowScribing;
            _drillingEditorEditingControl.ShowNull = ((DrillingEditorColumn)this.OwningColumn).ShowNull;
            _drillingEditorEditingControl.ShowInline = ((DrillingEditorColumn)this.OwningColumn).ShowInline;
            _drillingEditorEditingControl.DefaultUnit = ((DrillingEditorColumn)this.OwningColumn).DefaultUnit;
            _drillingEditorEditingControl.ButtonClear.Visible = ((DrillingEditorColumn)this.OwningColumn).CanClear;
            // The border is removed, and the border and background colours are set to the text
            // box's background, so no frame shows around the editor inside the cell.
            _drillingEditorEditingControl.BackgroundStyle.Border = DevComponents.DotNetBar.eStyleBorderType.None;
            _drillingEditorEditingControl.BackgroundStyle.BorderColor = _drillingEditorEditingControl.TextBox.BackColor;
            _drillingEditorEditingControl.BackgroundStyle.BackColor = _drillingEditorEditingControl.TextBox.BackColor;
            _drillingEditorEditingControl.BackgroundStyle.BorderColor2 = _drillingEditorEditingControl.TextBox.BackColor;
            // Only the horizontal part of the cell alignment goes to the text; GetControlRect
            // handles the vertical part.
            _drillingEditorEditingControl.TextAlign = GetControlTextAlign(dataGridViewCellStyle.Alignment);

            // On the null branch _cadDrilling keeps the value it already had.
            if (this.Value == null)
            {
                // Assign default value
                _drillingEditorEditingControl.Value = (DrillingValue)this.DefaultNewRowValue;
            }
            else
            {
                _drillingEditorEditingControl.Value = (DrillingValue)this.Value;
                _cadDrilling = ((DrillingValue)this.Value).CadDrilling;
            }

            // Handlers are added on every edit start and removed in DetachEditingControl; calling
            // this twice without a detach would attach the same handler twice.
            _drillingEditorEditingControl.DefaultUnitRequested += new UnitEventHandler(EditingControl_DefaultUnitRequested);
            _drillingEditorEditingControl.SourceDrillingRequested += new SourceDrillingEventHandler(EditingControl_SourceDrillingRequested);
        }

        /// <summary>
        /// A DrillingValue is returned unchanged; any other input, including text, becomes null and
        /// clears the cell instead of raising a parse error. Both converters are ignored.
        /// </summary>
        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            if (formattedValue is DrillingValue)
                return formattedValue;
            else
                return null;
        }

        protected override object GetFormattedValue(object value,
            int rowIndex, ref DataGridViewCellStyle cellStyle,
            TypeConverter valueTypeConverter,
            TypeConverter formattedValueTypeConverter,
            DataGridViewDataErrorContexts context)
        {
            base.GetFormattedValue(new DrillingValue(), rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
            // The displayed text comes from DrillingValue.ToString(), and a null value shows as an
            // empty string.
            if (value == null)
                return String.Empty;
            else
                return value.ToString(); 
        }

        // Positions and sizes the drilling editing control within the cell.
        public override void PositionEditingControl(bool setLocation,
            bool setSize, Rectangle cellBounds, Rectangle cellClip,
            DataGridViewCellStyle cellStyle, bool singleVerticalBorderAdded,
            bool singleHorizontalBorderAdded, bool isFirstDisplayedColumn,
            bool isFirstDisplayedRow)
        {
            // Locate and size the editing panel appropriately, but not the actual editing control
            // which is just an element of the editing panel (in DevComponents, everything is a control including
            // the editing panel.
            Rectangle newBounds = PositionEditingPanel(cellBounds, cellClip, cellStyle,
                singleVerticalBorderAdded, singleHorizontalBorderAdded,
                isFirstDisplayedColumn, isFirstDisplayedRow);

            // Shrinks the bounds by a one-pixel border and sets the height from the editing panel
            // rectangle.
            newBounds = GetControlRect(newBounds, cellStyle);

            // Directly move the editing control (as it is nested in the dotnetbar editing control)
            this.DataGridView.EditingControl.Size = new Size(newBounds.Width, newBounds.Height);
            this.DataGridView.EditingControl.Location = new Point(newBounds.X, newBounds.Y);
        }

        /// <summary>
        /// The base detach runs first; then the handlers are removed and the reference is cleared
        /// so no further requests reach this cell.
        /// </summary>
        public override void DetachEditingControl()
        {
            base.DetachEditingControl();

            _drillingEditorEditingControl.DefaultUnitRequested -= EditingControl_DefaultUnitRequested;
            _drillingEditorEditingControl.SourceDrillingRequested -= EditingControl_SourceDrillingRequested;
            _drillingEditorEditingControl = null;
        }

        #region Methods

        /// <summary>
        /// Takes the horizontal part of each content alignment; NotSet falls to the default branch
        /// and gives Left.
        /// </summary>
        private HorizontalAlignment GetControlTextAlign(DataGridViewContentAlignment contentAlignment)
        {
            switch (contentAlignment)
            {
                case DataGridViewContentAlignment.BottomLeft:
                case DataGridViewContentAlignment.MiddleLeft:
                case DataGridViewContentAlignment.TopLeft:
                    return HorizontalAlignment.Left;
                case DataGridViewContentAlignment.BottomCenter:
                case DataGridViewContentAlignment.MiddleCenter:
                case DataGridViewContentAlignment.TopCenter:
                    return HorizontalAlignment.Center;
                case DataGridViewContentAlignment.BottomRight:
                case DataGridViewContentAlignment.MiddleRight:
                case DataGridViewContentAlignment.TopRight:
                    return HorizontalAlignment.Right;
                default:
                    return HorizontalAlignment.Left;
            }
        }

        /// <summary>
        /// Example: bounds at (0,0) sized 100x22 become (1,1) sized 98x20; the panel rectangle
        /// keeps that height of 20, so there is no vertical shift and the result is (1,1) 98x20.
        /// </summary>
        private Rectangle GetControlRect(Rectangle bounds, DataGridViewCellStyle style)
        {
            // Reduce the display area by a one pixel border on each side.
            bounds.X += 1;
            bounds.Y += 1;
            // Math.Max stops the width and height going negative for cells smaller than two
            // pixels.
            bounds.Width = Math.Max(0, bounds.Width - 2);
            bounds.Height = Math.Max(0, bounds.Height - 2);

            DataGridViewContentAlignment alignment = style.Alignment;
            Rectangle panelRect = GetEditingPanelRect(bounds);

            // With wrapping on, the height stays as computed above and only the width floor below
            // applies.
            if (style.WrapMode != DataGridViewTriState.True)
            {
                if (panelRect.Height < bounds.Height)
                {
                    // Position bounds based on alignment and the panel height.
                    switch (alignment)
                    {
                        case DataGridViewContentAlignment.BottomLeft:
                        case DataGridViewContentAlignment.BottomCenter:
                        case DataGridViewContentAlignment.BottomRight:
                            // Bottom alignment moves the rectangle down by all of the spare
                            // height.
                            bounds.Y += bounds.Height - panelRect.Height;
                            break;

                        case DataGridViewContentAlignment.MiddleLeft:
                        case DataGridViewContentAlignment.MiddleCenter:
                        case DataGridViewContentAlignment.MiddleRight:
                            // Middle alignment moves it down by half the spare height, rounded
                            // down by integer division, so a spare of 5 gives 2.
                            bounds.Y += (bounds.Height - panelRect.Height) / 2;
                            break;
                    }
                }
                // Height is at least one pixel even if the panel height is zero or negative.
                bounds.Height = Math.Max(1, panelRect.Height);
            }
            bounds.Width = Math.Max(1, bounds.Width);

            return bounds;
        }

        /// <summary>
        /// Sets the location to (1,1), subtracts the column's divider width from the width and
        /// leaves the height unchanged; GetControlRect uses only the height of the result.
        /// </summary>
        private Rectangle GetEditingPanelRect(Rectangle bounds)
        {
            DrillingEditorColumn col = (DrillingEditorColumn)this.OwningColumn;
            bounds.Location = new Point(1, 1);

            // Adjust for the width of the divider
            bounds.Width -= col.DividerWidth;

            return bounds;
        }

        /// <summary>
        /// Wraps the request with this cell's indexes and passes it to the owning column; whatever
        /// Unit the column leaves in the args is written back to the control's event args.
        /// </summary>
        private void EditingControl_DefaultUnitRequested(object sender, UnitEventArgs e)
        {
            // Raise a Unit cell event
            UnitCellEventArgs args = new UnitCellEventArgs(this.ColumnIndex, this.RowIndex, e.Unit);
            ((DrillingEditorColumn)this.OwningColumn).DoDefaultUnitRequested(_drillingEditorEditingControl, args);
            e.Unit = args.Unit;
        }

        private void EditingControl_SourceDrillingRequested(object sender, SourceDrillingEventArgs e)
        {
            // Looks up the column named exactly "CL_Drilling"; First throws
            // InvalidOperationException if there is none.
            int columnIndex = this.DataGridView.Columns.Cast<DataGridViewColumn>().First(c => c.Name == "CL_Drilling").Index;
            // Reads from the same row; a null value or one that is not a DrillingValue comes back
            // as null.
            e.DrillingValue = this.OwningRow.Cells[columnIndex].Value as DrillingValue;
        }

        #endregion
    }


    /// <summary>
    /// A <b>Drilling Editor</b> control for use in DataGridView custom drop-down cells.
    /// </summary>
    [System.ComponentModel.ToolboxItem(false), ComVisible(false)]
    public class DrillingEditorEditingControl : DrillingEditor, IDataGridViewEditingControl
    {
        /// <summary>
        /// Set by the grid through EditingControlDataGridView; OnPropertyChanged uses it to report
        /// dirty cells.
        /// </summary>
        private DataGridView _dataGridView;
        /// <summary>
        /// Set to true on each Value change and read and reset by the grid through
        /// EditingControlValueChanged.
        /// </summary>
        private bool _valueChanged = false;

        public DrillingEditorEditingControl()
        {
            // The drop-down button is made visible for use inside the grid.
            this.ButtonDropDown.Visible = true;
        }

        #region Virtual methods implementations

        // Implements the IDataGridViewEditingControl.EditingControlFormattedValue
        // property.
        
        public object EditingControlFormattedValue
        {
            get
            {
                return this.Value;
            }
            set
            {
                // Anything that is not a DrillingValue, null included, clears the control's value.
                if (value is DrillingValue)
                {
                    this.Value = (DrillingValue)value;
                }
                else
                {
                    this.Value = null;
                }
            }
        }
        
        // Implements the 
        // IDataGridViewEditingControl.GetEditingControlFormattedValue method.
        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts
        context)
        {
            // The context is ignored; every context gets the same value.
            return EditingControlFormattedValue;
        }

        // Implements the
        // IDataGridViewEditingControl.ApplyCellStyleToEditingControl method.
        public void ApplyCellStyleToEditingControl(
            DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Only the font is taken from the cell style; colours and alignment are set by the
            // cell in InitializeEditingControl.
            this.Font = dataGridViewCellStyle.Font;
        }

        // Implements the IDataGridViewEditingControl
        // .EditingControlRowIndex property.
        private int _editingControlRowIndex = -1;

        public int EditingControlRowIndex
        {
            get
            {
                return _editingControlRowIndex;
            }
            set
            {
                _editingControlRowIndex = value;
            }
        }

        
        // Implements the IDataGridViewEditingControl
        // .RepositionEditingControlOnValueChange property.
        
        public bool RepositionEditingControlOnValueChange
        {
            get
            {
                // The grid never repositions the editor after a value change.
                return false;
            }
        }

        
        // Implements the IDataGridViewEditingControl
        // .EditingControlDataGridView property.
        public DataGridView EditingControlDataGridView
        {
            get
            {
                return _dataGridView;
            }
            set
            {
                _dataGridView = value;
            }
        }

        // Implements the IDataGridViewEditingControl
        // .EditingControlValueChanged property.
        public bool EditingControlValueChanged
        {
            get
            {
                return _valueChanged;
            }
            set
            {
                _valueChanged = value;
            }
        }

        // Implements the IDataGridViewEditingControl
        // .EditingPanelCursor property.
        public Cursor EditingPanelCursor
        {
            get
            {
                return base.Cursor;
            }
        }

       
        // Implements the IDataGridViewEditingControl
        // .EditingControlWantsInputKey method.
        public bool EditingControlWantsInputKey(
            Keys key, bool dataGridViewWantsInputKey)
        {
            // Let the editor handle the keys listed.
            switch (key & Keys.KeyCode)
            {
                // Navigation keys always stay with the editor, so arrows, Home, End and the page
                // keys act inside it and do not move to another cell.
                case Keys.Left:
                case Keys.Up:
                case Keys.Down:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.PageDown:
                case Keys.PageUp:
                    return true;
                default:
                    // Other keys reach the editor only when the grid does not claim them.
                    return !dataGridViewWantsInputKey;
            }
        }

        // Implements the IDataGridViewEditingControl
        // .PrepareEditingControlForEdit method.
        public void PrepareEditingControlForEdit(bool selectAll)
        {
            // No preparation needs to be done.
        }

        #endregion

        #region Methods
      
        /// <summary>
        /// Only a change to the property named exactly "Value" marks the edit as changed and calls
        /// NotifyCurrentCellDirty. EditingControlDataGridView must already be set when Value
        /// changes, or that call throws NullReferenceException.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == "Value")
            {
                _valueChanged = true;
                this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
            }

        }
        #endregion
    }

    // Defines an EventHandler-style event args class,
    // which adds the cell's column and row indexes.
    public class UnitCellEventArgs : UnitEventArgs
    {
        /// <summary>
        /// Stays -1 only until the constructor assigns the index.
        /// </summary>
        private int _columnIndex = -1;
        public int ColumnIndex
        {
            get
            {
                return _columnIndex;
            }
        }

        private int _rowIndex = -1;
        public int RowIndex
        {
            get
            {
                return _rowIndex;
            }
        }


        /// <summary>
        /// The cell passes its own ColumnIndex and RowIndex here; the unit goes to the base args,
        /// where handlers can replace it.
        /// </summary>
        public UnitCellEventArgs(int columnIndex, int rowIndex, Unite unit) : base(unit)
        {
            _columnIndex = columnIndex;
            _rowIndex = rowIndex;
        }
    }
   
}
