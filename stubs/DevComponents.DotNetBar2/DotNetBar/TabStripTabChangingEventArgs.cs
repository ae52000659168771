// Stand-in for DevComponents.DotNetBar.TabStripTabChangingEventArgs of the DevComponents DotNetBar control library
// (not served by any registry): the tabs before and after a change of the selected tab; a handler may cancel it.
using System.ComponentModel;

namespace DevComponents.DotNetBar
{
    public class TabStripTabChangingEventArgs : CancelEventArgs
    {
        public TabStripTabChangingEventArgs(TabItem oldTab, TabItem newTab, eEventSource eventSource)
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
