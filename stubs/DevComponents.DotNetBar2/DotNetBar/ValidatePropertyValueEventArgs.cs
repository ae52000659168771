// Stand-in for DevComponents.DotNetBar.ValidatePropertyValueEventArgs of the DevComponents DotNetBar control
// library (not served by any registry): a property value about to be set, which a handler may refuse.
using System.ComponentModel;

namespace DevComponents.DotNetBar
{
    public class ValidatePropertyValueEventArgs : CancelEventArgs
    {
        public ValidatePropertyValueEventArgs(string propertyName, object newValue, object target)
        {
            PropertyName = propertyName;
            NewValue = newValue;
            Target = target;
        }

        public string PropertyName { get; }

        public object NewValue { get; }

        public object Target { get; }

        /// <summary>Why the value is refused.</summary>
        public string Message { get; set; }
    }
}
