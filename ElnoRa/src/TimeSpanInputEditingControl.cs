/*
 * Hosts a TimeSpanInput as a DataGridView cell editor by implementing IDataGridViewEditingControl.
 * The grid assigns the owning grid and row index, and TimeSpanInputCell then pushes the column
 * settings and the cell value in. Each reported change of TimeSpanValue marks the control as
 * changed and flags the grid's current cell as dirty, so the grid knows there is an edit to
 * commit. The value handed back to the grid is Value converted with ToString.
 */
using ElnoRa.NormeLinGridView.Filters.TextBoxFilter;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace ElnoRa
{
    [ToolboxItem(false)]
    [ComVisible(false)]
    public class TimeSpanInputEditingControl : TimeSpanInput, IDataGridViewEditingControl
    {
        public TimeSpanInputEditingControl() : base()
        {
            // Starts at a zero time span until the cell assigns a Value.
            this.TimeSpanValue = TimeSpan.Parse("0");
        }
        private DataGridView dataGridView;
        public DataGridView EditingControlDataGridView { get { return dataGridView; } set { dataGridView = value; } }
        private int rowIndex = -1;
        public int EditingControlRowIndex { get { return rowIndex; } set { rowIndex = value; } }
        private bool valueChanged;
        public bool EditingControlValueChanged { get { return valueChanged; } set { valueChanged = value; } }
        public Cursor EditingPanelCursor { get { return this.Cursor; } }
        public bool RepositionEditingControlOnValueChange { get { return false; } }
        /// <summary>
        /// The setter passes the object straight to Value, so any conversion is left to
        /// TimeSpanInput.
        /// </summary>
        public object EditingControlFormattedValue { get { return this.Value.ToString(); } set { this.Value = value; } }
        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
        }
        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            // Modifier bits are masked off, so Shift+Left is treated as Left. Left, Right, Home
            // and End stay in the control for moving within the text. Up and Down go to the grid
            // for row navigation. Any other key goes to the control only when the grid does not
            // claim it.
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                    return true;
                case Keys.Down:
                case Keys.Up:
                    return false;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }
        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return this.EditingControlFormattedValue;
        }
        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            // Only TimeSpanValue changes count as edits, and the string must match the name
            // TimeSpanInput raises. The null check covers changes made before a grid is attached,
            // such as any raised during construction.
            if (propertyName == "TimeSpanValue")
            {
                this.valueChanged = true;
                if (this.EditingControlDataGridView != null) { this.EditingControlDataGridView.NotifyCurrentCellDirty(true); }
            }
        }
    }
}
