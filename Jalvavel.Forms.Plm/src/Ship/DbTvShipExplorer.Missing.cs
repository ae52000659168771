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

        /// <summary>Raised when a tree load starts (the packaging screen holds its preview meanwhile).</summary>
        public event System.EventHandler BeginLoad;

        /// <summary>Raised when a tree load ends (the packaging screen then selects the searched project's filter node).</summary>
        public event System.EventHandler EndLoad;

        /// <summary>Raised when a node is selected, with the node's data (type, filter, carriage, package ids).</summary>
        public event NodeShipExplorerEventHandler SelectionChanged;

        /// <summary>Raised when a node is double-clicked (the screens handle it as a selection).</summary>
        public event NodeShipExplorerEventHandler NodeDoubleClick;

        /// <summary>The tree's root node, null until a tree is loaded; its nodes are the filter nodes, found by name.</summary>
        public DevComponents.AdvTree.Node RootNode { get; private set; }

        /// <summary>The selected node (a filter, carriage, MEF or workstation node), null for none; the screens set it to a found filter node.</summary>
        public DevComponents.AdvTree.Node SelectedNode { get; set; }

        /// <summary>Loads the tree of the element for the screen's filter (the packaging screen's default tree). No piece shows the tree's loading, so it throws.</summary>
        public void LoadTree(ValvoNia.Base.Element element, MainShippingFilter filter)
        {
            throw new System.NotImplementedException("DbTvShipExplorer.LoadTree: the tree's loading is in no piece");
        }

        /// <summary>Loads the tree of the element centred on the searched project and the PAF project (the packaging screen opened on an id). No piece shows the tree's loading, so it throws.</summary>
        public void LoadTree(ValvoNia.Base.Element element, int searchProjectId, int pafProjectId)
        {
            throw new System.NotImplementedException("DbTvShipExplorer.LoadTree: the tree's loading is in no piece");
        }

        /// <summary>
        /// Loads the tree for a filter level (or for one customer's or project's live shipments), with the carriage states to
        /// show (null: all) and whether incoming carriages show (the main shipping screen). The tree's loading is in no piece,
        /// so each throws.
        /// </summary>
        public void LoadTree(ValvoNia.Base.Element element, MainShippingFilter filter, ElnoRa.Data.Alridex.Ship.CarriageStateFilter[] states, bool showIncomingCarriages)
        {
            throw new System.NotImplementedException("DbTvShipExplorer.LoadTree: no piece holds the tree's loading");
        }

        public void LoadTree(ValvoNia.Base.Element element, int customerId, int projectId, ElnoRa.Data.Alridex.Ship.CarriageStateFilter[] states, bool showIncomingCarriages)
        {
            throw new System.NotImplementedException("DbTvShipExplorer.LoadTree: no piece holds the tree's loading");
        }
    }
}
