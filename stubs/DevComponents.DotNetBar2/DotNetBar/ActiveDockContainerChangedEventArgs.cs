// Stand-in for DevComponents.DotNetBar.ActiveDockContainerChangedEventArgs of the DevComponents DotNetBar
// control library (not served by any registry).
using System;

namespace DevComponents.DotNetBar
{
    public class ActiveDockContainerChangedEventArgs : EventArgs
    {
        public ActiveDockContainerChangedEventArgs(DockContainerItem item, bool isActive)
        {
            Item = item;
            IsActive = isActive;
        }

        /// <summary>The dock container item whose state changed.</summary>
        public DockContainerItem Item { get; }

        /// <summary>Whether the item became active.</summary>
        public bool IsActive { get; }
    }
}
