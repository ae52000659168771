/*
 * A DataGridView text cell that edits its value through TimeSpanInputEditingControl and shows it
 * as a formatted time span. When editing starts, the owning TimeSpanInputColumn's value type and
 * seconds setting are copied onto the hosted control, along with the cell's stored value. When the
 * cell is drawn, the column's value type, sign, seconds and sub-second settings drive the
 * conversion from the raw value to a TimeSpan and then to text. If the owner is not a
 * TimeSpanInputColumn, the editor keeps its own settings and display falls back to the defaults
 * below.
 */
using ElnoRa.NormeLinGridView.Filters.TextBoxFilter;
using ValvoNia.Base.Tools;
using System;
using System.ComponentModel;
using System.Windows.Forms;
namespace ElnoRa
{
    public class TimeSpanInputCell : DataGridViewTextBoxCell
    {
        public TimeSpanInputCell() : base() { }
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            // Either cast can give null, when the grid hosts another editor type or the column is
            // another type. In that case the editor is left untouched.
            TimeSpanInputEditingControl inputEditingControl = this.DataGridView.EditingControl as TimeSpanInputEditingControl;
            TimeSpanInputColumn column = this.OwningColumn as TimeSpanInputColumn;
            if (column != null && inputEditingControl != null)
            {
                inputEditingControl.ValueType = column.CellValueType;
                inputEditingControl.EditSecond = column.EditSecond;
                // The value is read from the grid row rather than from initialFormattedValue, so
                // the editor gets the raw stored value instead of its display string.
                inputEditingControl.Value = this.DataGridView.Rows[rowIndex].Cells[this.ColumnIndex].Value;
            }
        }
        public override Type EditType { get { return typeof(TimeSpanInputEditingControl); } }
        public override Type ValueType { get { return typeof(double); } }
        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
            // These defaults apply only when there is no TimeSpanInputColumn owner: seconds, no
            // sign, no seconds editing, and no empty display.
            ElnoRa.ValueType valueType = ElnoRa.ValueType.Seconds;
            bool showSign = false;
            bool editSecond = false;
            bool lt1sShowEmpty = false;
            TimeSpanInputColumn column = this.OwningColumn as TimeSpanInputColumn;
            if (column != null)
            {
                valueType = column.CellValueType;
                showSign = column.ShowSign;
                editSecond = column.EditSecond;
                lt1sShowEmpty = column.Lt1sShowEmpty;
            }
            // The third argument is the negation of ShowSign. With no owning column, ShowSign
            // stays false, so true is passed.
            return ConversionFunctions.TimeSpanToString(TimeSpanInput.ObjectToTimeSpan(value, valueType, !showSign), true, editSecond, lt1sShowEmpty, (string)null, false);
        }
    }
}
