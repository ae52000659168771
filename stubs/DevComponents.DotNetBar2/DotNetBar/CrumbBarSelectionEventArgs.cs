// Stand-in for DevComponents.DotNetBar.CrumbBarSelectionEventArgs of the DevComponents DotNetBar control library
// (not served by any registry): the crumb that a crumb bar selects.
using System;

namespace DevComponents.DotNetBar
{
    public class CrumbBarSelectionEventArgs : EventArgs
    {
        public CrumbBarSelectionEventArgs(CrumbBarItem newSelectedItem)
        {
            NewSelectedItem = newSelectedItem;
        }

        public CrumbBarItem NewSelectedItem { get; }
    }
}
