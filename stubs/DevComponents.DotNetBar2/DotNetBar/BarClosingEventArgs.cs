// Stand-in for DevComponents.DotNetBar.BarClosingEventArgs of the DevComponents DotNetBar control library
// (not served by any registry): a bar about to close (it has no visible tab left); a handler may keep it open.
using System;

namespace DevComponents.DotNetBar
{
    public class BarClosingEventArgs : EventArgs
    {
        public BarClosingEventArgs(eEventSource source)
        {
            Source = source;
        }

        /// <summary>What closes it: code, the mouse or the keyboard.</summary>
        public eEventSource Source { get; }

        /// <summary>Set by a handler to keep the bar open.</summary>
        public bool Cancel { get; set; }
    }
}
