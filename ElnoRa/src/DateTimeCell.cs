/*
 * Provides a date and time grid cell whose text follows the owning DateTimeColumn's CustomFormat
 * when one is set, and falls back to the grid's normal formatting otherwise.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValvoNia.Base.Extensions;

namespace ElnoRa
{
    public class DateTimeCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// Reporting DateTime as the value type lets the grid convert edited and bound values to
        /// that type.
        /// </summary>
        public override Type ValueType
        {
            get
            {
                return typeof(DateTime);
            }
        }

        public DateTimeCell()
        {
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            DateTime dateTime;

            object formattedValue = base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);

            DateTimeColumn dateTimeColumn = this.OwningColumn as DateTimeColumn;

            // When the cell has no DateTimeColumn or the format is blank, the base result is
            // returned unchanged.
            if (dateTimeColumn != null && !String.IsNullOrWhiteSpace(dateTimeColumn.CustomFormat))
            {
                if (value != null && value != DBNull.Value)
                {
                    dateTime = ObjectExtensions.ToDateTime(value, true);
                    // With format "HH:mm", a value at half past two in the afternoon formats as
                    // "14:30".
                    formattedValue = dateTime.ToString(dateTimeColumn.CustomFormat);
                }
                else
                {
                    // Null and DBNull show as an empty cell instead of a formatted default date.
                    return String.Empty;
                }
            }

            return formattedValue;
        }
    }
}
