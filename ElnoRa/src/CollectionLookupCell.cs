/*
 * Shows a grid cell's stored key as the display text that its owning lookup column finds for that
 * key. It returns an empty string when the column finds no match or when the cell is not in a
 * lookup column.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ElnoRa
{
    public class CollectionLookupCell : DataGridViewTextBoxCell
    {
        public CollectionLookupCell()
            : base()
        {
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            String found = String.Empty;

            base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);

            CollectionLookupColumn column = this.OwningColumn as CollectionLookupColumn;

            if (column != null)
            {
                // found stays empty when LookupValue fails, so a null or unmatched key shows as a
                // blank cell.
                if (!column.LookupValue(value, out found))
                {
                    context = DataGridViewDataErrorContexts.Parsing;
                }
            }
            else
            {
                context = DataGridViewDataErrorContexts.Formatting;
            }
            
            return found;
        }
    }
}
