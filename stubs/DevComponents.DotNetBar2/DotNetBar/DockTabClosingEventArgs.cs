// Stand-in for DevComponents.DotNetBar.DockTabClosingEventArgs of the DevComponents DotNetBar control library
// (not served by any registry): the dock tab about to close; a handler may cancel the close, or ask that the
// tab be taken out of its bar instead of hidden.
using System;

namespace DevComponents.DotNetBar
{
    public class DockTabClosingEventArgs : EventArgs
    {
        public DockTabClosingEventArgs(DockContainerItem dockContainerItem, eEventSource source)
        {
            DockContainerItem = dockContainerItem;
            Source = source;
        }

        /// <summary>The tab that is closing.</summary>
        public DockContainerItem DockContainerItem { get; }

        /// <summary>What closes it: code, the mouse or the keyboard.</summary>
        public eEventSource Source { get; }

        /// <summary>Set by a handler to keep the tab open.</summary>
        public bool Cancel { get; set; }

        /// <summary>Set by a handler to take the tab out of its bar rather than hide it.</summary>
        public bool RemoveDockTab { get; set; }
    }
}
