// Stand-in for DevComponents.DotNetBar.BarClosingEventArgs of the DevComponents DotNetBar control library
// (not served by any registry): a bar about to close (it has no visible tab left); a handler may keep it open.
using System;

namespace DevComponents.DotNetBar
{
    public class BarClosingEventArgs : EventArgs
    {
        /// <summary>Set by a handler to keep the bar open.</summary>
        public bool Cancel { get; set; }
    }
}
