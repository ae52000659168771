// Stand-in for DevComponents.DotNetBar.DockTabClosingEventArgs of the DevComponents DotNetBar control library
// (not served by any registry): the dock tab about to close; a handler may ask that the tab be taken out of
// its bar instead of hidden.
using System;

namespace DevComponents.DotNetBar
{
    public class DockTabClosingEventArgs : EventArgs
    {
        public DockTabClosingEventArgs(DockContainerItem dockContainerItem)
        {
            DockContainerItem = dockContainerItem;
        }

        /// <summary>The tab that is closing.</summary>
        public DockContainerItem DockContainerItem { get; }

        /// <summary>Set by a handler to take the tab out of its bar rather than hide it.</summary>
        public bool RemoveDockTab { get; set; }
    }
}
