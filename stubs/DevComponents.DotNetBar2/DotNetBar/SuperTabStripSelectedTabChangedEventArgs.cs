// Stand-in for DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs of the DevComponents DotNetBar
// control library (not served by any registry): the tab that was selected before and the one selected now.
using System;

namespace DevComponents.DotNetBar
{
    public class SuperTabStripSelectedTabChangedEventArgs : EventArgs
    {
        public SuperTabStripSelectedTabChangedEventArgs(BaseItem oldValue, BaseItem newValue, eEventSource eventSource)
        {
            OldValue = oldValue;
            NewValue = newValue;
            EventSource = eventSource;
        }

        public BaseItem OldValue { get; }

        public BaseItem NewValue { get; }

        public eEventSource EventSource { get; }
    }
}
