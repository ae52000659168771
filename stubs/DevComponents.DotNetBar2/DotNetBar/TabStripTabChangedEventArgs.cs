// Stand-in for DevComponents.DotNetBar.TabStripTabChangedEventArgs of the DevComponents DotNetBar control library
// (not served by any registry): the tabs before and after a change of the selected tab.
using System;

namespace DevComponents.DotNetBar
{
    public class TabStripTabChangedEventArgs : EventArgs
    {
        public TabStripTabChangedEventArgs(TabItem oldTab, TabItem newTab, eEventSource eventSource)
        {
            OldTab = oldTab;
            NewTab = newTab;
            EventSource = eventSource;
        }

        public TabItem OldTab { get; }

        public TabItem NewTab { get; }

        public eEventSource EventSource { get; }
    }
}
