// Stand-in for DevComponents.DotNetBar.PropertyErrorTooltipEventArgs of the DevComponents DotNetBar control
// library (not served by any registry): the tooltip shown for a refused property value.
using System;

namespace DevComponents.DotNetBar
{
    public class PropertyErrorTooltipEventArgs : EventArgs
    {
        public PropertyErrorTooltipEventArgs(string propertyName, object value, SuperTooltipInfo tooltipInfo, Exception exception)
        {
            PropertyName = propertyName;
            Value = value;
            TooltipInfo = tooltipInfo;
            Exception = exception;
        }

        public string PropertyName { get; }

        public object Value { get; }

        public SuperTooltipInfo TooltipInfo { get; set; }

        public Exception Exception { get; }
    }
}
