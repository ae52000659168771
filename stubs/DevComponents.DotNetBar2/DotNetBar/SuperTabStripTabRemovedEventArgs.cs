// Stand-in for DevComponents.DotNetBar.SuperTabStripTabRemovedEventArgs of the DevComponents DotNetBar
// control library (not served by any registry): the tab that was taken off the strip.
using System;

namespace DevComponents.DotNetBar
{
    public class SuperTabStripTabRemovedEventArgs : EventArgs
    {
        public SuperTabStripTabRemovedEventArgs(BaseItem tab, eEventSource eventSource)
        {
            Tab = tab;
            EventSource = eventSource;
        }

        public BaseItem Tab { get; }

        public eEventSource EventSource { get; }
    }
}
