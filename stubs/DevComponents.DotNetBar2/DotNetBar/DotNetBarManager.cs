// Stand-in for DevComponents.DotNetBar.DotNetBarManager of the DevComponents DotNetBar control library
// (not served by any registry): the component that owns a form's bars and reports the active dock container.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DevComponents.DotNetBar
{
    public class DotNetBarManager : Component
    {
        /// <summary>The bars the manager owns.</summary>
        public List<Bar> Bars { get; } = new List<Bar>();

        /// <summary>Raised when another dock container item becomes active.</summary>
        public event EventHandler<ActiveDockContainerChangedEventArgs> ActiveDockContainerChanged;

        /// <summary>Takes the bar from the manager and from the dock site that holds it; a null bar is ignored.</summary>
        public void RemoveBar(Bar bar)
        {
            if (bar == null)
                return;
            Bars.Remove(bar);
            bar.Parent?.Controls.Remove(bar);
        }

        /// <summary>Reports that a dock container item became active or inactive.</summary>
        protected virtual void OnActiveDockContainerChanged(ActiveDockContainerChangedEventArgs e)
        {
            ActiveDockContainerChanged?.Invoke(this, e);
        }
    }
}
