// Stand-in for DevComponents.DotNetBar.CheckBoxChangeEventArgs of the DevComponents DotNetBar control library
// (not served by any registry): the data of a CheckBoxItem's change.
using System;

namespace DevComponents.DotNetBar
{
    public class CheckBoxChangeEventArgs : EventArgs
    {
        public CheckBoxChangeEventArgs(bool newChecked, CheckBoxItem item, eEventSource eventSource)
        {
            NewChecked = newChecked;
            Item = item;
            EventSource = eventSource;
        }

        public bool NewChecked { get; }

        public CheckBoxItem Item { get; }

        public eEventSource EventSource { get; }
    }
}
