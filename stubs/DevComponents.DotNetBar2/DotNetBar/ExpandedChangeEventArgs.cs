// Stand-in for DevComponents.DotNetBar.ExpandedChangeEventArgs of the DevComponents DotNetBar control
// library (not served by any registry): a panel's new open/closed state.
using System;

namespace DevComponents.DotNetBar
{
    public class ExpandedChangeEventArgs : EventArgs
    {
        public ExpandedChangeEventArgs(eEventSource eventSource, bool newExpandedValue)
        {
            EventSource = eventSource;
            NewExpandedValue = newExpandedValue;
        }

        public eEventSource EventSource { get; }

        public bool NewExpandedValue { get; }
    }
}
