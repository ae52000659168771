// Stand-in for DevComponents.DotNetBar.Events.CancelableEventSourceArgs of the DevComponents DotNetBar control library
// (not served by any registry): what asked for a change (mouse, keyboard, code), and Cancel to refuse it.
using System;

namespace DevComponents.DotNetBar.Events
{
    public class CancelableEventSourceArgs : EventArgs
    {
        public CancelableEventSourceArgs(eEventSource source)
        {
            Source = source;
        }

        public eEventSource Source { get; }

        public bool Cancel { get; set; }
    }
}
