// The shipping explorer tree (DbTvShipExplorer, in no part), written from its callers: only the members the built screens set.
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Ship
{
    /// <summary>
    /// The tree of carriages, shipments and filters that the shipping, packaging, stock-tracking and inventory screens
    /// dock on their left. The designers set its state filter (a SQL clause, null for none) and whether carriage nodes show.
    /// </summary>
    public class DbTvShipExplorer : UserControl
    {
        /// <summary>The state clause the screens pass to the tree (null: no state filter).</summary>
        public string Filter { get; set; }

        /// <summary>Whether the filter nodes show their carriages node (FilterNode.Create's showCarriagesNode).</summary>
        public bool ShowCarriageNodes { get; set; }

        /// <summary>Whether a tree load runs; the screens cancel it when they close or hide the tree. No load is written here, so none runs.</summary>
        public bool IsLoading { get; private set; }

        /// <summary>Stops the running load (the inventory and stock-tracking screens call it on close and when the tree panel hides).</summary>
        public void CancelLoading()
        {
            IsLoading = false;
        }
    }
}
