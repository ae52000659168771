/*
 * Event data that pairs a property name with a value, starting the value at the supplied default;
 * both members have public setters, so a handler can replace either one.
 */
using System;

namespace Jalvavel.Forms.Base
{
    public class TreeViewCompareCellFormattingEventArgs : EventArgs
    {
        private object value;
        private string propertyName;

        public object Value
        {
            get { return value; }
            set { this.value = value; }
        }
        public string PropertyName
        {
            get { return propertyName; }
            set { propertyName = value; }
        }

        public TreeViewCompareCellFormattingEventArgs(
            string propertyName,
            object defaultvalue)
            : base()
        {
            this.propertyName = propertyName;
            // Value starts as the default, so it keeps that default unless a handler assigns
            // Value.
            this.value = defaultvalue;
        }
    }
}
