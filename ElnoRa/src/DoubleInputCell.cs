using System;
using System.Windows.Forms;
using DevComponents.Editors;
using System.ComponentModel;
using ValvoNia.Base.Tools;

namespace ElnoRa
{
    // Implements a double input cell with configurable minimum and maximum
    // values, increment, decimal places, and user interface (UI).

    // Inherits from the DataGridViewTextBoxCell class.
    public class DoubleInputCell : DataGridViewTextBoxCell
    {
        public override System.Type EditType
        {
            get
            {
                // Return the type of the editing control that DoubleInputCell uses.
                return typeof(DoubleInputEditingControl);
            }
        }

        public override System.Type ValueType
        {
            get
            {
                // Return the type of the value that DoubleInputCell contains.
                return typeof(double);
            }
        }

        // Initializes a new instance of the DoubleInputCell class.
        public DoubleInputCell()
            : base()
        {
        }
       
        // Sets the value of the editing control to the current cell value.
        public override void InitializeEditingControl(int rowIndex, object
            initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Set the value of the editing control to the current cell value.
            base.InitializeEditingControl(rowIndex, initialFormattedValue,
                dataGridViewCellStyle);

            // Both casts assume this cell sits in a DoubleInputColumn with its own editing
            // control. Any other pairing leaves ctl or col null.
            DoubleInputEditingControl ctl =
                DataGridView.EditingControl as DoubleInputEditingControl;

            DoubleInputColumn col = OwningColumn as DoubleInputColumn;

            // Set the minimum and maximum values and the increment on the editing control.
            ctl.MinValue = col.MinValue;
            ctl.MaxValue = col.MaxValue;
            ctl.Increment = col.Increment;

            // The column's format is passed along so the editor shows the same decimals as the
            // cell.
            ctl.DisplayFormat = col.DisplayFormat;

            ctl.ShowUpDown = col.ShowUpDown;


            // Set the value of the editing control to the cell value converted to a double.
            ctl.Value = Convert.ToString(Value).StringToDouble();
        }
        /// <summary>
        /// For a DoubleInputColumn, reformats with the column's DisplayFormat. Null and DBNull fall
        /// back on the base text, and empty text gives an empty string.
        /// </summary>
        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            double aValue;
            var valueString = base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);

            // Cells in any other column return the base formatted value unchanged.
            if (OwningColumn is DoubleInputColumn col)
            {
                if (value != null && value != DBNull.Value)
                {
                    aValue = Convert.ToDouble(value);
                    valueString = aValue.ToString(col.DisplayFormat);
                }
                else if (valueString != null && valueString != DBNull.Value)
                {
                    // Empty base text is returned as empty instead of being parsed.
                    if (valueString.ToString() != string.Empty)
                    {
                        aValue = Convert.ToDouble(valueString);
                        valueString = aValue.ToString(col.DisplayFormat);
                    }
                    else
                        return string.Empty;
                }
                else
                    return string.Empty;
            }
            return valueString;
        }
    }
}
