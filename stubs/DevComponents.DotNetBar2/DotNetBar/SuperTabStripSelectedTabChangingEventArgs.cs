// Stand-in for DevComponents.DotNetBar.SuperTabStripSelectedTabChangingEventArgs of the DevComponents DotNetBar
// control library (not served by any registry): the tab selected now and the one about to be selected; a
// handler may cancel the change.
using System.ComponentModel;

namespace DevComponents.DotNetBar
{
    public class SuperTabStripSelectedTabChangingEventArgs : CancelEventArgs
    {
        public SuperTabStripSelectedTabChangingEventArgs(BaseItem oldValue, BaseItem newValue, eEventSource eventSource)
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
