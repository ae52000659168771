// Stand-in for DevComponents.DotNetBar.Controls.TreeConvertEventArgs of the DevComponents DotNetBar control
// library (not served by any registry): a bound field's value on its way into a tree cell; a handler may
// replace the value the cell shows.
using System;

namespace DevComponents.DotNetBar.Controls
{
    public class TreeConvertEventArgs : EventArgs
    {
        public TreeConvertEventArgs(object value, Type desiredType, object dataItem, string fieldName)
        {
            Value = value;
            DesiredType = desiredType;
            DataItem = dataItem;
            FieldName = fieldName;
        }

        public object Value { get; set; }

        public Type DesiredType { get; }

        public object DataItem { get; }

        public string FieldName { get; }

        /// <summary>The bound item of the row being converted (the same as DataItem).</summary>
        public object ListItem => DataItem;
    }
}
