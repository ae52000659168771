// Stand-in for DevComponents.DotNetBar.SuperTabStripTabItemCloseEventArgs of the DevComponents DotNetBar
// control library (not served by any registry): the tab about to close; setting Cancel keeps it open.
using System;

namespace DevComponents.DotNetBar
{
    public class SuperTabStripTabItemCloseEventArgs : EventArgs
    {
        public SuperTabStripTabItemCloseEventArgs(SuperTabItem tab, eEventSource eventSource)
        {
            Tab = tab;
            EventSource = eventSource;
        }

        public SuperTabItem Tab { get; }

        public eEventSource EventSource { get; }

        public bool Cancel { get; set; }
    }
}
