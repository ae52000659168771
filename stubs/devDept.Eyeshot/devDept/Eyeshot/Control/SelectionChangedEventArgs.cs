// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.
using System.Collections.Generic;

namespace devDept.Eyeshot.Control
{
    public class SelectionChangedEventArgs : System.EventArgs
    {
        /// <summary>The items the change selected.</summary>
        public IList<SelectedItem> AddedItems { get; } = new List<SelectedItem>();

        /// <summary>The items the change unselected.</summary>
        public IList<SelectedItem> RemovedItems { get; } = new List<SelectedItem>();
    }
}
