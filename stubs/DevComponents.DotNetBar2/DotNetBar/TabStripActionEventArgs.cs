// Stand-in for DevComponents.DotNetBar.TabStripActionEventArgs of the DevComponents DotNetBar control library
// (not served by any registry): what a tab strip's user action (closing a tab) carries.
using System;

namespace DevComponents.DotNetBar
{
    public class TabStripActionEventArgs : EventArgs
    {
        public TabStripActionEventArgs(eEventSource eventSource)
        {
            EventSource = eventSource;
        }

        public eEventSource EventSource { get; }
    }
}
