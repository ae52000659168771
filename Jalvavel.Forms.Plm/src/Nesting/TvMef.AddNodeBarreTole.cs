/*
 * Builds and rearranges the nesting result tree held in spTreeView. Cutting-order nodes, found by
 * their NES_BON number, receive bar or plate nodes and bundle nodes; a bar node can also sit under
 * a parent bar as a trim-cut or sub-bar node, and can later be moved into a bundle.
 * GetIndexNodeBarreTole returns a node's position and can remove it, and GetNodeItemBarreTole
 * gathers its item leaves. Those are the kinds of values AddNodeBarreTole takes as index and
 * bradavanItem to place a node again with its items. The file also sets up the grid columns,
 * starts the background load and expands the whole tree.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using DevComponents.AdvTree;

using Jalvavel.Solrozo.Base;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.Base.Tools;
using ValvoNia.Base.TradCombos;
using ValvoNia.UI;
using NormeLin.Plm.Bundle;
using NormeLin.Plm.LinearNesting.Result;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Neststk;
using Jalvavel.Processes.Api.Model;
using StockType = ValvoNia.Base.TradCombos.StockType;
using Traduction = ValvoNia.Base.Traduction;
using Variables = ValvoNia.Base.Variables;

namespace Jalvavel.Forms.Plm.Nesting
{
    internal partial class TvMef : SpUserControl, SOLVEVANReadOnly
    {
        /// <summary>
        /// Adds a bar or plate node. With no parent bar it goes under the cutting-order node
        /// matched by NES_BON; with a parent it goes under that parent's node as a trim-cut or
        /// sub-bar. The nodes in bradavanItem are reattached under the new node.
        /// </summary>
        public void AddNodeBarreTole(NestBar_Row nestBarRow, Nesting_Row nestingRow, NestBar_Row nestBarRowParent, Neststk_Row nestDorrevikRow, int index = -1, List<NodeItemBarreTole> bradavanItem = null)
        {
            // A null parent row means a top-level bar or plate placed directly under its
            // cutting-order node; otherwise the node is built under an existing bar node.
            if (nestBarRowParent == null)
            {
                NodeBonDebit nodeMef = FindCuttingOrderNode(spTreeView.Nodes, nestingRow.NES_BON.ToInt32(0));
                if (nodeMef == null)
                {
                    // No node is added when the cutting-order node for this NES_BON is absent; the
                    // call fails instead.
                    throw new InvalidOperationException();
                }

                // The stock type is looked up only when stock info is visible, so the node is
                // otherwise built with a null stock type.
                StockType stockType = null;
                if (isVisibleStockInfo)
                {
                    stockType = _stockTypeCollection.GetByItem(nestDorrevikRow.NST_TYP.ToInt32(0));
                }

                // Length and width come from the stock row, the stage from BAR_STAGE, and the
                // state from BAR_STATE falling back to BarState.Default.
                NodeBarreTole item = new NodeBarreTole(nestBarRow.BAR_ID.ToInt32(0), nestBarRow.BAR_IDT.ToInt32(0), nestBarRow.BAR_PROJECT.ToString(), nestBarRow.BAR_CODE.ToStringValue(null), nestBarRow.BAR_IDT.ToStringValue(null), nestBarRow.BAR_DIM.ToString(), global::aps.aicm(460201), (NestingType)nestingRow.NES_TYP.ToInt32(0), stockType, (Unite)nestDorrevikRow.NST_UNI.ToInt32(0), nestDorrevikRow.NST_LEN.ToDouble(0), nestDorrevikRow.NST_WDT.ToDouble(0), (SolrozoConstants.PlateNesting.NestingStage)nestBarRow.BAR_STAGE.ToInt32(-1), string.Empty, -1, nestBarRow.BAR_STATE.ToEnumType(BarState.Default), 1, string.Empty, null);
                // The node keeps its source row in Tag, so the row can be read back from the tree
                // node.
                item.Tag = nestBarRow;

                // Rows flagged with BAR_NO_VALID equal to 1 get a separate image, index 3 for bar
                // nesting and 4 for any other nesting type; unflagged rows keep the constructor's
                // image.
                if (nestBarRow.BAR_NO_VALID.ToInt32(0) == 1)
                {
                    if (nestingRow.NES_TYP.ToInt32(0) != (int)NestingType.Bar)
                    {
                        item.ImageIndex = 4;
                    }
                    else
                    {
                        item.ImageIndex = 3;
                    }
                }

                // A non-negative index puts the node back at a given slot, for example one
                // returned by GetIndexNodeBarreTole before removal; the default -1 appends it
                // last.
                if (index >= 0)
                {
                    nodeMef.Nodes.Insert(index, item);
                }
                else
                {
                    nodeMef.Nodes.Add(item);
                }

                // The given item nodes are added below the new node in list order.
                if (bradavanItem != null)
                {
                    foreach (NodeItemBarreTole nodeItem in bradavanItem)
                    {
                        item.Nodes.Add(nodeItem);
                    }
                }
            }
            else
            {
                NodeBarreTole parentNodeBarreTole = GetNodeWithBarId(nestBarRowParent.BAR_ID.ToInt32(0));
                // A parent whose BAR_STATE is 2 gets a trim-cut node that takes over its existing
                // children; any other state gets a plain sub-bar node.
                bool moveToTrimCut = nestBarRowParent.BAR_STATE.ToInt32(0) == 2;
                NodeBarreTole trimCutBarreTole = null;

                if (moveToTrimCut)
                {
                    // The trim-cut length stays 0 when the parent's BAR_LOC is null or DBNull.
                    double trimCutBarreToleLength = 0;
                    if (!CompareFunctions.NullOrDbNull(nestBarRowParent.BAR_LOC))
                    {
                        BeamResult BarreToleLoc = BeamResult.Deserialize(nestBarRowParent.BAR_LOC.ToString(string.Empty));
                        // A trim cut with a positive length wins over the full beam length; e.g.
                        // TrimCut.Length 0 or a null TrimCut falls back to BarreToleLoc.Length.
                        trimCutBarreToleLength = BarreToleLoc.TrimCut != null && BarreToleLoc.TrimCut.Length > 0 ? BarreToleLoc.TrimCut.Length : BarreToleLoc.Length;
                    }

                    // This node carries only the bar id, the bar nesting type and the computed
                    // length; its other fields are left blank or default.
                    trimCutBarreTole = new NodeBarreTole(nestBarRow.BAR_ID.ToInt32(0), 0, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, NestingType.Bar, null, 0, trimCutBarreToleLength, 0d, SolrozoConstants.PlateNesting.NestingStage.None, string.Empty, -1, BarState.Default, 1, string.Empty, null);
                    // The display text is replaced by the trim-cut name built from the
                    // cutting-order number and the parent's BAR_IDT.
                    trimCutBarreTole.Text = NestBar_Row.GetTrimCutBarName(nestingRow.NES_BON.ToInt32(0), nestBarRowParent.BAR_IDT.ToInt32(0));

                    // The children are copied into a list first because the parent's collection is
                    // cleared before they are re-added, so everything the parent held ends up
                    // under the trim-cut node.
                    var bradavanNodes = new List<Node>();
                    foreach (Node node in parentNodeBarreTole.Nodes)
                    {
                        bradavanNodes.Add(node);
                    }
                    parentNodeBarreTole.Nodes.Clear();
                    trimCutBarreTole.Nodes.AddRange(bradavanNodes.ToArray());
                }
                else
                {
                    // A sub-bar node is built straight from its row, and its text combines the
                    // parent's BAR_IDT, the sub-bar project name and the row's own BAR_ID.
                    trimCutBarreTole = new NodeBarreTole(nestBarRow.BAR_ID.ToInt32(0), nestBarRow);
                    trimCutBarreTole.Text = string.Format(global::aps.aicm(460270), Traduction.TradWord(global::aps.aicm(459803)), nestBarRowParent.BAR_IDT, Param.ProjectNameSubBar, nestBarRow.BAR_ID);
                }

                // The new node is appended after any existing children of the parent bar node.
                parentNodeBarreTole.Nodes.Add(trimCutBarreTole);

                // The given items are added after the parent's moved children in the trim-cut
                // case.
                if (bradavanItem != null)
                {
                    foreach (NodeItemBarreTole nodeItem in bradavanItem)
                    {
                        trimCutBarreTole.Nodes.Add(nodeItem);
                    }
                }
            }
        }

        /// <summary>
        /// Returns -1 when the cutting-order node is missing or does not contain the node; with
        /// delete set, the index is read first and the node is then removed, so the caller still
        /// gets its former position.
        /// </summary>
        public int GetIndexNodeBarreTole(Nesting_Row nestingRow, NodeBarreTole node, bool delete)
        {
            int indexNode = -1;
            var nestMef = FindCuttingOrderNode(spTreeView.Nodes, nestingRow.NES_BON.ToInt32(0));
            if (nestMef != null)
            {
                indexNode = nestMef.Nodes.IndexOf(node);
            }
            if (delete && nestMef != null)
            {
                nestMef.Nodes.Remove(node);
            }
            return indexNode;
        }

        /// <summary>
        /// Walks the subtree depth first and returns item nodes in tree order; other nodes such as
        /// trim-cut or sub-bar nodes are searched but not returned, and an item node's own children
        /// are not searched.
        /// </summary>
        public List<NodeItemBarreTole> GetNodeItemBarreTole(Node nodeBarre)
        {
            var result = new List<NodeItemBarreTole>();
            foreach (Node item in nodeBarre.Nodes)
            {
                if (item is NodeItemBarreTole)
                {
                    result.Add(item as NodeItemBarreTole);
                }
                else
                {
                    foreach (NodeItemBarreTole childItem in GetNodeItemBarreTole(item))
                    {
                        result.Add(childItem);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The bundle node is appended last under its cutting-order node, and the call fails when
        /// that node is missing.
        /// </summary>
        public NodeBundleMef AddNodeBundle(Nesting_Row nestingRow, Bundle_Row bundleRow)
        {
            NodeBundleMef nodeBundle = null;
            NodeBonDebit nodeMef = FindCuttingOrderNode(spTreeView.Nodes, nestingRow.NES_BON.ToInt32(0));
            if (nodeMef == null)
            {
                throw new InvalidOperationException();
            }
            nodeBundle = new NodeBundleMef(bundleRow.NES_ID.ToInt32(0), bundleRow.BDL_ORD.ToInt32(0), bundleRow.BDL_ID.ToInt32(0));
            nodeMef.Nodes.Add(nodeBundle);
            return nodeBundle;
        }

        /// <summary>
        /// The bar node is first detached from its current parent, which may be a cutting-order
        /// node or another bar, and then appended under the bundle.
        /// </summary>
        public void MoveBarNodeOnBundleNode(NestBar_Row nestBarRow, NodeBundleMef nodeBundleMef)
        {
            var barNode = GetNodeWithBarId(nestBarRow.BAR_ID.ToInt32(0));
            barNode.Parent.Nodes.Remove(barNode);
            nodeBundleMef.Nodes.Add(barNode);
        }

        /// <summary>
        /// The double-click handler is removed from each top-level node before the reload, so a
        /// handler is not attached twice when nodes are set up again.
        /// </summary>
        private void StartLoading()
        {
            foreach (Node node in spTreeView.Nodes)
            {
                node.NodeDoubleClick -= new EventHandler(NodeBonDebitDoubleClick);
            }

            OnBeginLoading();
            spTreeView.EnableWaitAnim = true;
            spTreeView.BeginUpdate();
            // Redraw is suspended and the wait animation is shown before the worker starts;
            // RunWorkerAsync throws if the worker is still busy.
            backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// The columns are added in a fixed order, and that order sets their display position;
        /// several are kept in fields so their visibility can change later.
        /// </summary>
        private void InitializeColumns()
        {
            spTreeView.GridColumnLines = false;

            var designationColumn = new DevComponents.AdvTree.ColumnHeader(global::aps.aicm(459637));
            designationColumn.Name = global::aps.aicm(459644);
            designationColumn.Width.Absolute = 200;
            designationColumn.SortingEnabled = false;
            spTreeView.Columns.Add(designationColumn);

            var detailColumn = new DevComponents.AdvTree.ColumnHeader(global::aps.aicm(459594));
            detailColumn.Width.Absolute = 150;
            detailColumn.SortingEnabled = false;
            spTreeView.Columns.Add(detailColumn);

            var materialColumn = new DevComponents.AdvTree.ColumnHeader(global::aps.aicm(459587));
            materialColumn.Width.Absolute = 150;
            materialColumn.SortingEnabled = false;
            spTreeView.Columns.Add(materialColumn);
            // The material column shows when either of the two distinct-material settings is on.
            materialColumn.Visible = Param.MebDistinctMaterial || Param.MetDistinctMaterial;

            var treatmentColumn = new DevComponents.AdvTree.ColumnHeader(global::aps.aicm(459744));
            treatmentColumn.Width.Absolute = 150;
            treatmentColumn.SortingEnabled = false;
            spTreeView.Columns.Add(treatmentColumn);
            treatmentColumn.Visible = Param.MebDistinctTreatment;

            columnHeaderLength = new DevComponents.AdvTree.ColumnHeader(global::aps.aicm(459764));
            columnHeaderLength.Name = global::aps.aicm(459673);
            columnHeaderLength.Width.Absolute = 80;
            columnHeaderLength.SortingEnabled = false;
            spTreeView.Columns.Add(columnHeaderLength);

            var firstValueColumn = new DevComponents.AdvTree.ColumnHeader(global::aps.aicm(459665));
            firstValueColumn.Name = global::aps.aicm(459773);
            firstValueColumn.Width.Absolute = 80;
            firstValueColumn.SortingEnabled = false;
            spTreeView.Columns.Add(firstValueColumn);

            var secondValueColumn = new DevComponents.AdvTree.ColumnHeader(global::aps.aicm(459755));
            secondValueColumn.Name = global::aps.aicm(459715);
            secondValueColumn.Width.Absolute = 80;
            secondValueColumn.SortingEnabled = false;
            spTreeView.Columns.Add(secondValueColumn);

            // In the designer or in debug mode every optional column is shown, whatever modules
            // are licensed.
            bool designOrDebug = base.DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime || Variables.IsModeDebug;

            // The code column is created only in those modes or with the production manager
            // module; otherwise colCode is not assigned here.
            if (designOrDebug || ModuleManager.Manager.HaveModule(Features.ProductionManager))
            {
                colCode = new DevComponents.AdvTree.ColumnHeader(global::aps.aicm(459724));
                colCode.Name = global::aps.aicm(459742);
                colCode.Width.Absolute = 100;
                colCode.SortingEnabled = false;
                spTreeView.Columns.Add(colCode);
            }

            colOption = new DevComponents.AdvTree.ColumnHeader(global::aps.aicm(459311));
            colOption.Width.Absolute = 80;
            colOption.SortingEnabled = false;
            spTreeView.Columns.Add(colOption);

            columnHeaderQuantity = new DevComponents.AdvTree.ColumnHeader(global::aps.aicm(459317));
            columnHeaderQuantity.Name = global::aps.aicm(458869);
            columnHeaderQuantity.Width.Absolute = 80;
            columnHeaderQuantity.SortingEnabled = false;
            // Quantity shows with any of the three section-nesting modules.
            columnHeaderQuantity.Visible = designOrDebug
                || ModuleManager.Manager.HaveModule(Features.ManualSectionNesting)
                || ModuleManager.Manager.HaveModule(Features.SectionNesting)
                || ModuleManager.Manager.HaveModule(Features.SectionNestingLight);
            spTreeView.Columns.Add(columnHeaderQuantity);

            columnHeaderSurface = new DevComponents.AdvTree.ColumnHeader(global::aps.aicm(458875));
            columnHeaderSurface.Name = global::aps.aicm(458875);
            columnHeaderSurface.Width.Absolute = 80;
            columnHeaderSurface.SortingEnabled = false;
            columnHeaderSurface.Visible = designOrDebug || ModuleManager.Manager.HaveModule(Features.PlateNesting);
            spTreeView.Columns.Add(columnHeaderSurface);

            columnHeaderMass = new DevComponents.AdvTree.ColumnHeader(global::aps.aicm(458832));
            columnHeaderMass.Name = global::aps.aicm(458845);
            columnHeaderMass.Width.Absolute = 80;
            columnHeaderMass.SortingEnabled = false;
            // Mass needs both the supplies module and company stock management, unless in design
            // or debug mode.
            columnHeaderMass.Visible = designOrDebug || (ModuleManager.Manager.HaveModule(Features.SuppliesManagement) && CurrentCompany.StockManagement);
            spTreeView.Columns.Add(columnHeaderMass);
        }

        private void ExpandAllNodes(object sender, EventArgs e)
        {
            // Expand-change handling is suspended only for the ExpandAll call and is switched back
            // on right after it.
            spTreeView.SuspendExpandChanging = true;
            spTreeView.ExpandAll();
            spTreeView.SuspendExpandChanging = false;
        }
    }
}
