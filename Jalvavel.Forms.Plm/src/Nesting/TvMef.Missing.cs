// Members of the MEF tree TvMef that no piece declares (its designer piece did not come), written from their
// callers in the TvMef pieces: the controls the pieces use, the event raisers, the cutting-order node search, and
// the worker's scope types (akd/ako/akp/akq/akr/akg) that hand each new node to the UI thread. What no piece shows
// (the order summary cells, the drag feedback, the stock-info switch, a row's nesting-detail ids) throws.
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ElnoRa;
using NormeLin.Plm.Nestdet;
using ValvoNia.UI;

namespace Jalvavel.Forms.Plm.Nesting
{
    internal partial class TvMef
    {
        public void SetReadOnly(bool value)
        {
            ReadOnly = value;
        }

        private void InitializeComponent()
        {
            components = new Container();
            imageList = new ImageList(components);
            spTreeView = new SpTreeView();
            backgroundWorker = new SpBackgroundWorker(components);
            panelEx = new PanelEx();
            bar = new Bar();
            btnExpand = new ButtonItem();
            btnCollapse = new ButtonItem();
            buttonItem1 = new ButtonItem();
            SuspendLayout();
            spTreeView.Dock = DockStyle.Fill;
            spTreeView.ImageList = imageList;
            btnExpand.Click += ExpandAllNodes;
            btnCollapse.Click += acku;
            // the stock-info switch
            buttonItem1.AutoCheckOnClick = true;
            bar.Items.AddRange(new BaseItem[] { btnExpand, btnCollapse, buttonItem1 });
            bar.Dock = DockStyle.Top;
            panelEx.Dock = DockStyle.Fill;
            panelEx.Controls.Add(spTreeView);
            panelEx.Controls.Add(bar);
            backgroundWorker.DoWork += ackv;
            backgroundWorker.RunWorkerCompleted += PreloadRunWorkerCompleted;
            Controls.Add(panelEx);
            ResumeLayout(false);
        }

        private void OnSelectionChanged() => _selectionChanged?.Invoke(this, EventArgs.Empty);

        private void OnSelectedIndexChanged() => _selectedIndexChanged?.Invoke(this, EventArgs.Empty);

        // the sender is the cutting-order node: the bar nesting screen opens the node it is handed
        private void OnNestingDoubleClick(NodeBonDebit node) => _nestingDoubleClick?.Invoke(node, EventArgs.Empty);

        private void OnUpdatePreviewPanel() => _updatePreviewPanel?.Invoke(this, EventArgs.Empty);

        private void OnUnselectEntities() => _eventHandler1?.Invoke(this, EventArgs.Empty);

        private void OnBeginLoading() => _eventHandler2?.Invoke(this, EventArgs.Empty);

        private void OnEndLoading() => _eventHandler3?.Invoke(this, EventArgs.Empty);

        private void tvMef_BeforeNodeDragStart(object sender, AdvTreeNodeCancelEventArgs e) => _nodeCancelHandler?.Invoke(this, e);

        private void tvMef_NodeDragFeedback(object sender, TreeDragFeedbackEventArgs e)
        {
            throw new NotImplementedException("TvMef drag feedback: no piece shows which drops the tree accepts");
        }

        private void mitemStockInfo_CheckedChanged(object sender, EventArgs e)
        {
            throw new NotImplementedException("TvMef stock-info switch: no piece shows what it changes");
        }

        /// <summary>The cutting-order node of the given order number (its Tag), at any depth.</summary>
        private NodeBonDebit FindCuttingOrderNode(NodeCollection nodes, int bon)
        {
            foreach (Node node in nodes)
            {
                if (node is NodeBonDebit nodeBonDebit && nodeBonDebit.Tag is int tag && tag == bon)
                    return nodeBonDebit;
                if (!(node is NodeBonDebit) && node.Nodes.Count > 0)
                {
                    NodeBonDebit result = FindCuttingOrderNode(node.Nodes, bon);
                    if (result != null)
                        return result;
                }
            }
            return null;
        }

        // run on the UI thread before the worker rebuilds the tree
        private void ClearTree()
        {
            spTreeView.Nodes.Clear();
        }

        /// <summary>A row of the loaded items as the worker reads it.</summary>
        internal sealed class akd : IRatInfoInput
        {
            private readonly DataRow row;
            private readonly RatInfoManager ratInfoManager;

            public akd(DataRow row, RatInfoManager ratInfoManager)
            {
                this.row = row;
                this.ratInfoManager = ratInfoManager;
            }

            public object this[string column] => row[column];

            public object NES_DORREVIK => row["NES_DORREVIK"];

            public object NST_LCK => row["NST_LCK"];

            public int Id => throw new NotImplementedException("TvMef row: the item query's nesting-detail id column is not shown");

            public int? RatId => throw new NotImplementedException("TvMef row: the item query's parent nesting-detail column is not shown");
        }

        /// <summary>The worker's current nodes; each method attaches one of them on the UI thread.</summary>
        internal sealed class ako
        {
            public TvMef acnp;
            public NodeType nodetype;
            public NodeBonDebit nodeBonDebit;
            public NodeBarreTole nodeBarreTole;
            public NodeBundleMef nodeBundle;
            public Node nodeTypology;
            public NodePacket nodePacket;
            public Node nodeNonTraiteNesting;
            public MethodInvoker acnq, acnr, acns, acnt, acnu, acnv, acnw, acnx, acny, acnz, acoa, acob;

            public void acoc() => acnp.spTreeView.Nodes.Add(nodetype);
            public void acod() => acnp.spTreeView.Nodes.Add(nodeBonDebit);
            public void acoe() => nodetype.Nodes.Add(nodeBonDebit);
            public void acof() => nodeBonDebit.Nodes.Add(nodeNonTraiteNesting);
            public void acog() => nodeTypology.Nodes.Add(nodeBundle);
            public void acoh() => nodeBonDebit.Nodes.Add(nodeBundle);
            public void acoi() => nodeTypology.Nodes.Add(nodePacket);
            public void acoj() => nodeBonDebit.Nodes.Add(nodePacket);
            public void acok() => nodeBundle.Nodes.Add(nodeBarreTole);
            public void acol() => nodePacket.Nodes.Add(nodeBarreTole);
            public void acom() => nodeTypology.Nodes.Add(nodeBarreTole);
            public void acon() => nodeBonDebit.Nodes.Add(nodeBarreTole);
        }

        internal sealed class akp
        {
            public ako acoo;
            public NodePart item;

            public void acop() => acoo.nodetype.Nodes.Add(item);
        }

        internal sealed class akq
        {
            public ako acoq;
            public NodePart item;

            public void acor() => acoq.nodeNonTraiteNesting.Nodes.Add(item);
        }

        internal sealed class akr
        {
            public ako acos;
            public NodeItemBarreTole item;

            public void acot() => acos.nodeBarreTole.Nodes.Add(item);
        }

        /// <summary>A cutting order's summary: its bar counts and lock cell.</summary>
        internal sealed class akg
        {
            public NodeBonDebit nodeBonDebit;
            public int nbBar;
            public int nbBarProduct;
            public Cell cellLock;

            public void acmo() => throw new NotImplementedException("TvMef order summary: no piece shows its cells");
            public void acmp() => throw new NotImplementedException("TvMef order summary: no piece shows its cells");
            public void acmq() => throw new NotImplementedException("TvMef order summary: no piece shows its cells");
            public void acmr() => throw new NotImplementedException("TvMef order summary: no piece shows its cells");
            public void acms() => throw new NotImplementedException("TvMef order summary: no piece shows its cells");
            public void acmt() => nodeBonDebit.Cells.Add(cellLock);
        }
    }
}
