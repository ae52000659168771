// Stand-in for DevComponents.AdvTree.ICellEditControl of the DevComponents DotNetBar control library (not served by any
// registry): what a control hosted as a cell's editor offers the tree.
using System;

namespace DevComponents.AdvTree
{
    public interface ICellEditControl
    {
        void BeginEdit();

        void EndEdit();

        object CurrentValue { get; set; }

        event EventHandler EditComplete;

        event EventHandler CancelEdit;

        bool EditWordWrap { get; set; }
    }
}
