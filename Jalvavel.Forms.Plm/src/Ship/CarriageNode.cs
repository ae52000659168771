using DevComponents.AdvTree;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Ship.Shipment;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace Jalvavel.Forms.Plm.Ship
{
    /// <summary>
    /// Node representing a carriage and the shipments loaded under it.
    /// </summary>
    public class CarriageNode : Node
    {
        // The shipments are loaded by a BackgroundWorker so that the tree is not blocked while loading
        private readonly BackgroundWorker backgroundWorker = new BackgroundWorker();
        /// <summary>
        /// Holds the table returned by the last background load; it is written on the worker thread
        /// and only read there.
        /// </summary>
        private DataTable carriageRef;
        /// <summary>
        /// Set once the worker has pushed every row into the tree; Update clears it on a collapsed
        /// node so the next expand reloads.
        /// </summary>
        private bool isLoaded;

        private MainShippingFilter filterType = MainShippingFilter.AnyFilter;
        private Element filter = Element.Null;
        private Element carriageElt = Element.Null;

        public Element CarriageElt => carriageElt;

        public Element Filter => filter;

        /// <summary>
        /// Event called after the node has been created but is about to loads its shipments
        /// </summary>
        public event EventHandler BeginLoad;

        /// <summary>
        /// Event called when node's shipment list has been loaded
        /// </summary>
        public event EventHandler EndLoad;

        /// <summary>
        /// The first argument becomes the carriage element; Update is reused so construction and
        /// later refreshes set the same state.
        /// </summary>
        public CarriageNode(Element fabJob, Element filter, MainShippingFilter filterType)
        {
            Update(fabJob, filter, filterType);
            Expanded = false;

            backgroundWorker.WorkerSupportsCancellation = true;
            backgroundWorker.DoWork += BackgroundWorker_DoWork;
            backgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
            ExpandVisibility = eNodeExpandVisibility.Visible;
            ImageKey = Res.icn_node;
        }

        /// <summary>
        /// Only an expanded node reloads at once; a collapsed one drops its children and waits
        /// until it is expanded again.
        /// </summary>
        public void Update(Element carriageElt, Element filter, MainShippingFilter filterType)
        {
            this.filter = filter;
            this.carriageElt = carriageElt;
            this.Text = this.carriageElt.Name;
            this.Name = FilterNode.GetNodeCarriageName(this.carriageElt);
            this.filterType = filterType;
            // A running load is cancelled and rows already shown are dropped, so reloading an
            // expanded node shows only the shipments matching the new filter.
            if (backgroundWorker.IsBusy)
                backgroundWorker.CancelAsync();
            if (Expanded)
            {
                this.Nodes.Clear();
                LoadNodes();
            }
            else
            {
                isLoaded = false;
                this.Nodes.Clear();
            }
        }

        private void LoadNodes()
        {
            // A load already in progress is not restarted here; Update cancels it when the filter
            // changes and the completion handler reloads an expanded node.
            if (backgroundWorker.IsBusy)
                return;

            // BeginLoad is raised on the calling thread before the worker starts, so listeners see
            // it before any row is added.
            OnBeginLoad();
            backgroundWorker.RunWorkerAsync();
        }

        private Node LoadRow(DataRow row)
        {
            // rows of a cancelled load are not added
            if (backgroundWorker.CancellationPending)
                return null;
            // check if a node exist in order to avoid duplicate key exception
            string nodeKey = FilterNode.GetNodeShipmentName(row);
            // Lookup is on direct children only, matching the key given to shipment nodes created
            // here.
            var nodes = this.Nodes.Find(nodeKey, false);
            Node node;
            if (nodes != null && nodes.Length > 0)
            {
                node = nodes[0];
            }
            else
            {
                // create the new node associated to this carriage
                node = new Node();
                // The node is added before its Name is set, so the key only exists on the tree
                // once the node is a child.
                this.Nodes.Add(node);
                node.Name = nodeKey;
            }
            node.ImageKey = Res.icn_node;
            node.Text = row[ShippingColumns.SHIPREF].ToString().Trim();
            // A shipment id that does not convert becomes 0.
            node.DataKey = row[ShippingColumns.SHIPID].ToInt32(0);
            return node;
        }

        private delegate Node LoadRowDelegate (DataRow row);

        /// <summary>
        /// This function loads the shipments with <see cref="filterType"/> criteria that
        /// the node is displaying
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Load the shipments from database
            this.carriageRef = Shipment_Factory.GetShipmentForTreeView(this.carriageElt.ID, this.filter.ID, (int) this.filterType);

            // consume it in the node's treeview component, row by row
            for (int i = 0; i < this.carriageRef.Rows.Count; i++)
            {
                var row = this.carriageRef.Rows[i];
                // Each row is added on the tree control's thread because tree nodes must only be
                // changed from the UI thread; Invoke blocks the worker until the row is added.
                this.TreeControl.Invoke(new LoadRowDelegate(LoadRow), row);
            }

            // Only reached when the loop finished; an exception in the query or in Invoke leaves
            // it false so a later expand retries, and so does a load cancelled by Update.
            e.Cancel = backgroundWorker.CancellationPending;
            this.isLoaded = !e.Cancel;
        }

        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Raised on completion whether the load succeeded or threw.
            this.OnEndLoad();
            // A load cancelled by Update starts again with the new filter on an expanded node.
            if (e.Cancelled && Expanded)
                this.LoadNodes();
        }

        protected override void OnExpandChanging(bool expanded, eTreeAction action)
        {
            // Loading starts before the base handler expands the node, so the node opens at once
            // and fills as rows arrive.
            if (expanded && !this.isLoaded)
                this.LoadNodes();

            base.OnExpandChanging(expanded, action);
        }

        protected virtual void OnBeginLoad()
        {
            if (this.BeginLoad != null)
                this.BeginLoad(this, new EventArgs());
        }

        protected virtual void OnEndLoad()
        {
            if (this.EndLoad != null)
                this.EndLoad(this, new EventArgs());
        }
    }
}
