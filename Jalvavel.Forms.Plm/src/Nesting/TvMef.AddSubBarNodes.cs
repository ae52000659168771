/*
 * Builds and searches a tree of bars, sub-bars and nested item nodes for a nesting view, and turns
 * tree selection into events. AddSubBarNodes reads bundle rows linked by BAR_PID and adds a
 * sub-bar node under a parent. It then either recurses for rows that point to another bar or adds
 * leaf item nodes, with every node addition passed through _multiThread.InvokeMethod. Both
 * selection handlers lead to SelectTreeNode, which keeps the selected bar and item in
 * nodePpBarreTole and nodePpItemPp and raises events only when one of them changes. Three
 * recursive searches find bar, item or bundle nodes by id.
 */
using System.Data;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using NormeLin.Plm.LinearNesting.Result;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Schedule;
using Jalvavel.Solrozo.Base;
using ValvoNia.Base.TradCombos;
using NormeLin.Plm.NestBar;
using Jalvavel.Fnc;
using Jalvavel.Processes.Api.Model;
using StockType = ValvoNia.Base.TradCombos.StockType;
using Traduction = ValvoNia.Base.Traduction;
using Variables = ValvoNia.Base.Variables;

namespace Jalvavel.Forms.Plm.Nesting
{
    internal partial class TvMef : SpUserControl, SOLVEVANReadOnly
    {
        /// <summary>
        /// Builds depth-first: the sub-bar node for id is attached to parentNode first, then each
        /// child row either recurses with its BAR_MAT_ID as the new id under this sub-bar, or
        /// becomes a leaf item under it.
        /// </summary>
        private void AddSubBarNodes(int id, Node parentNode,
            DataTable dtBundleMate, int planId)
        {
            var isCutting = false;
            NodeBarreTole nodeBarTole;

            nodeBarTole = parentNode as NodeBarreTole;

            // Only a NodeBarreTole parent in TrimCut state takes the trim-cut branch; any other
            // parent type uses the plain sub-bar branch.
            if (nodeBarTole != null) isCutting = BarState.TrimCut == nodeBarTole.BarState;

            NodeBarreTole nodeSubBar;
            // The filter is built by concatenating the id, so id 12 selects rows whose BAR_PID
            // equals 12.
            var drsSubBars = dtBundleMate.Select(@" BAR_PID =" + id);

            double length;
            if (isCutting)
            {
                length = 0;
                // When BAR_LOC is null or DBNull, the trim-cut sub-bar keeps a length of 0.
                if (!CompareFunctions.NullOrDbNull(nodeBarTole.NestbarRow.BAR_LOC))
                {
                    var barResult =
                        BeamResult.Deserialize(
                            nodeBarTole.NestbarRow.BAR_LOC.ToString(String.Empty));
                    // Prefers the trim-cut length when one exists and is positive: TrimCut.Length
                    // 1200 gives 1200, while TrimCut.Length 0 or no TrimCut falls back to the
                    // bar's full Length.
                    length = barResult.TrimCut != null &&
                             barResult.TrimCut.Length > 0
                        ? barResult.TrimCut.Length
                        : barResult.Length;
                }

                // The trim-cut sub-bar carries only the id, the parent's unit and the computed
                // length; names are empty, stage and scrap are -1 and the state is FREE.
                nodeSubBar = new NodeBarreTole(barId: id, bar: 0, profileName: "", materialName: string.Empty,
                    treatmentName: string.Empty, qty: "", fabQty: "", type: NestingType.Linear,
                    stockType: (StockType)null,
                    unit: nodeBarTole.Unit,
                    length: length, width: 0, stage: (SolrozoConstants.PlateNesting.NestingStage)(-1),
                    wsNam: "",
                    scrap: -1, barState: BarState.FREE, barExportStatus: 1, guid: "",
                    nstLock: null);
                // The display name comes from the plan id and the parent row's BAR_IDT, with 0
                // used when BAR_IDT cannot be converted.
                nodeSubBar.Text = NestBar_Row.GetTrimCutBarName(planId,
                    nodeBarTole.NestbarRow.BAR_IDT.ToInt32(0));
            }
            else
            {
                // With no row, the text is set only when child rows exist, built from a translated
                // label, the first row's sbi_name, ProjectNameSubBar and the id.
                nodeSubBar = new NodeBarreTole(id, (NestBar_Row)null);
                if (drsSubBars != null && drsSubBars.Length > 0)
                {
                    nodeSubBar.Text = string.Format(@"{0} {1} {2} {3}",
                        Traduction.TradWord(@"Plaques chutes"),
                        drsSubBars[0][@"sbi_name"],
                        ValvoNia.Base.Param.ProjectNameSubBar, id);
                }
            }

            // Attaching the sub-bar before the loop means the recursive calls below add into a
            // node that is already in the tree.
            _multiThread.InvokeMethod(new MethodInvoker(() => parentNode.Nodes.Add(nodeSubBar)));

            {
                if (drsSubBars != null)
                {
                    foreach (var dr in drsSubBars)
                    {
                        // A non-null BAR_MAT_ID marks a row that points to another bar rather than
                        // to an item.
                        if (dr[@"BAR_MAT_ID"] != System.DBNull.Value)
                        {
                            AddSubBarNodes(dr[@"BAR_MAT_ID"].ToInt32(0), nodeSubBar, dtBundleMate, planId);
                        }
                        else
                        {
                            // default(Unite) is passed as the fallback for a missing or
                            // unconvertible mat_uni_id.
                            Unite unite = (Unite)dr[@"mat_uni_id"].ToEnumType(typeof(Unite), default(Unite));
                            string linearAlias = null;
                            string laize = null;
                            // The link columns are read only when Param.bPhase is set; otherwise
                            // both stay null.
                            if (Param.bPhase)
                            {
                                linearAlias = dr[@"LIN_DIA_LINK"].ToString();
                                laize = dr[@"LAZ_GRD_LINK"].ToString();
                            }

                            // tra_line_width and NEL_ID are passed -1 and 0 as their conversion
                            // fallbacks.
                            var item = new NodeItemBarreTole(
                                dr[@"sbi_id"].ToString(),
                                dr[@"sbi_name"].ToString(),
                                dr[@"STO_NAME"].ToString(),
                                dr[@"MAT_NAME"].ToString(),
                                dr[@"LIN_DIA_ALIAS"].ToString(),
                                dr[@"LAZ_GRD_ALIAS"].ToString(),
                                dr[@"tra_line_width"].ToDouble(-1),
                                -1,
                                unite, linearAlias, laize,
                                dr[@"NEL_ID"].ToInt32(0));

                            // Leaf items are added through InvokeMethod, like nodeSubBar above.
                            _multiThread.InvokeMethod(new MethodInvoker(() => nodeSubBar.Nodes.Add(item)));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stops the wait animation, closes the tree's update batch and then signals that loading
        /// has ended.
        /// </summary>
        private void PreloadRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            spTreeView.EnableWaitAnim = false;

            spTreeView.EndUpdate();
            OnEndLoading();
        }

        private void ApplyMode(ModeTvMef mode)
        {
            mode = mode;
            // buttonItem1 visibility is changed only in design mode, debug mode or when the
            // ProductionManager module is present; otherwise it is left as it was.
            if (DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime
                || Variables.IsModeDebug || ModuleManager.Manager.HaveModule(Features.ProductionManager))
            {
                buttonItem1.Visible = mode == ModeTvMef.MefFabjob;
            }

            // In MefFabjob mode a fixed-width, non-sortable Laize column is inserted at index 1,
            // right after the first column; each call in this mode inserts another one.
            if (mode == ModeTvMef.MefFabjob)
            {
                DevComponents.AdvTree.ColumnHeader col = new DevComponents.AdvTree.ColumnHeader(@"Laize");
                col.Width.Absolute = 150;
                col.SortingEnabled = false;
                spTreeView.Columns.Insert(1, col);
            }
        }

        /// <summary>
        /// A single selection goes through SelectTreeNode, a multiple selection clears both stored
        /// nodes and raises OnSelectionChanged, and an empty selection does nothing.
        /// </summary>
        private void TreeSelectionChanged(object sender, EventArgs e)
        {
            if (spTreeView != null)
            {
                if (spTreeView.SelectedNodes != null && spTreeView.SelectedNodes.Count > 0)
                {
                    if (spTreeView.SelectedNodes.Count == 1)
                        SelectTreeNode(spTreeView.SelectedNode);
                    else
                    {
                        nodePpBarreTole = null;
                        nodePpItemPp = null;
                        OnSelectionChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Both this handler and TreeSelectionChanged can reach SelectTreeNode for the same node,
        /// but a repeat call raises nothing because the stored nodes no longer change.
        /// </summary>
        private void TreeAfterNodeSelect(object sender, EventArgs e)
        {
            if (spTreeView != null)
            {
                if (spTreeView.SelectedNode != null)
                {
                    SelectTreeNode(spTreeView.SelectedNode);
                }
            }
        }

        /// <summary>
        /// Maps the clicked node to a bar and an optional item: a bar node gives that bar with no
        /// item, and an item node gives its parent bar plus the item.
        /// </summary>
        private void SelectTreeNode(Node node)
        {
            NodeBarreTole nodeBar = null;
            NodeItemBarreTole nodeItemFab = null;

            // Any other node type clears the selection and always raises both the selection and
            // preview events.
            if (!(node is NodeBarreTole) && !(node is NodeItemBarreTole))
            {
                nodePpBarreTole = null;
                nodePpItemPp = null;
                OnSelectedIndexChanged();
                OnUpdatePreviewPanel();
            }
            else
            {
                if (node is NodeBarreTole)
                {
                    nodeBar = (NodeBarreTole)node;
                    nodeItemFab = null;
                }
                else if (node is NodeItemBarreTole)
                {
                    // An item whose parent is not a bar leaves both values null, so it behaves
                    // like selecting nothing.
                    if (node.Parent != null)
                    {
                        if (node.Parent is NodeBarreTole)
                        {
                            nodeBar = (NodeBarreTole)node.Parent;
                            nodeItemFab = (NodeItemBarreTole)node;
                        }
                    }
                }

                // A bar change wins: both values are stored and the full preview update runs, then
                // the method returns. Clicking an item under a different bar therefore never
                // reaches RefreshPreviewPanel.
                if (nodePpBarreTole != nodeBar)
                {
                    nodePpBarreTole = nodeBar;
                    nodePpItemPp = nodeItemFab;
                    OnSelectedIndexChanged();
                    OnUpdatePreviewPanel();
                    return;
                }

                // Same bar, different item: for example, moving from an item back to its own bar
                // sets the item to null, and RefreshPreviewPanel then unselects entities.
                if (nodePpItemPp != nodeItemFab)
                {
                    nodePpItemPp = nodeItemFab;
                    OnSelectedIndexChanged();
                    RefreshPreviewPanel();
                }
            }
        }

        /// <summary>
        /// Acts only when no item is selected; any exception from OnUnselectEntities is discarded
        /// here.
        /// </summary>
        private void RefreshPreviewPanel()
        {
            try
            {
                if (nodePpItemPp == null)
                {
                    OnUnselectEntities();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Forwards the double-click only when the sender is a NodeBonDebit.
        /// </summary>
        private void NodeBonDebitDoubleClick(object sender, EventArgs e)
        {
            NodeBonDebit debitSup = sender as NodeBonDebit;
            if (debitSup != null)
            {
                OnNestingDoubleClick(debitSup);
            }
        }

        /// <summary>
        /// Depth-first search that returns the first bar node whose BarId, or whose Tag row's
        /// BAR_ID, equals barId, or null when none matches.
        /// </summary>
        private NodeBarreTole SearchNestBarreTole(NodeCollection nodes, int barId)
        {
            NodeBarreTole result = null;

            foreach (Node node in nodes)
            {
                var nodeBarreTole = node as NodeBarreTole;
                if (nodeBarreTole != null)
                {
                    if (nodeBarreTole.BarId == barId)
                    {
                        return nodeBarreTole;
                    }


                    // The Tag row's BAR_ID is checked before the node's children are searched.
                    if (nodeBarreTole.Tag != null)
                    {
                        if (((NestBar_Row)nodeBarreTole.Tag).BAR_ID.ToInt32(0) == barId)
                        {
                            result = nodeBarreTole;
                            break;
                        }

                        if (nodeBarreTole.Nodes.Count > 0)
                        {
                            result = SearchNestBarreTole(node.Nodes, barId);
                            if (result != null)
                                break;
                        }
                    }
                    else
                    {
                        if (node.Nodes.Count > 0)
                        {
                            result = SearchNestBarreTole(node.Nodes, barId);
                            if (result != null)
                                break;
                        }
                    }
                }
                else
                {
                    if (node.Nodes.Count > 0)
                    {
                        result = SearchNestBarreTole(node.Nodes, barId);
                        if (result != null)
                            break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Depth-first search by NedId that also descends into matching-type nodes' children; it
        /// returns null when nothing matches.
        /// </summary>
        private NodeItemBarreTole SearchNestItem(NodeCollection nodesFabrication, int nedId)
        {
            NodeItemBarreTole result = null;
            foreach (Node node in nodesFabrication)
            {
                var nodeBarreTole = node as NodeItemBarreTole;
                if (nodeBarreTole != null)
                {
                    if (nodeBarreTole.NedId == nedId)
                    {
                        return nodeBarreTole;
                    }

                    if (node.Nodes.Count > 0)
                    {
                        result = SearchNestItem(node.Nodes, nedId);
                        if (result != null)
                            break;
                    }
                }
                else
                {
                    if (node.Nodes.Count > 0)
                    {
                        result = SearchNestItem(node.Nodes, nedId);
                        if (result != null)
                            break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Descends only into nodes that are not bundles, so a bundle nested inside another bundle
        /// node is never found.
        /// </summary>
        private NodeBundleMef SearchNestBundle(NodeCollection nodesOptim, int bdlId)
        {
            NodeBundleMef result = null;
            foreach (Node node in nodesOptim)
            {
                var nodeBarreTole = node as NodeBundleMef;
                if (nodeBarreTole != null)
                {
                    if (nodeBarreTole.BdlId == bdlId)
                    {
                        result = nodeBarreTole;
                        break;
                    }

                }
                else
                {
                    if (node.Nodes.Count > 0)
                    {
                        result = SearchNestBundle(node.Nodes, bdlId);
                        if (result != null)
                            break;
                    }
                }
            }

            return result;
        }
    }
}
