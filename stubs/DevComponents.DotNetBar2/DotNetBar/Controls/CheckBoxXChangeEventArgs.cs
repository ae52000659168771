// Stand-in for DevComponents.DotNetBar.Controls.CheckBoxXChangeEventArgs of the DevComponents DotNetBar control library
// (not served by any registry): the data of a CheckBoxX change.
using System;

namespace DevComponents.DotNetBar.Controls
{
    public class CheckBoxXChangeEventArgs : EventArgs
    {
        public CheckBoxXChangeEventArgs(CheckBoxX item, eEventSource eventSource)
        {
            Item = item;
            EventSource = eventSource;
        }

        public CheckBoxX Item { get; }

        public eEventSource EventSource { get; }
    }
}
