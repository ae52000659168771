/*
 * Keeps the optimize-cutting tree of the send-to-production form in step with the production
 * process manager, and opens and closes the nesting workspace behind it. Handlers for nestbar
 * updates, production entity deletion and bar quantity changes rebuild, remove or relabel tree
 * nodes from the rows in the process manager's production data. InitializeWorkspace loads the
 * nestbar, nest item, nestdet and optional nestdet file tables into SpDatabase, gives them to the
 * production data, and then builds the Cam3D manager and the view table whose error rows drive the
 * fab error button. CloseWorkspace reverses this, nulls the fields and detaches the three process
 * manager handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Cam3DUpdateMode = NormeLin.Cam3DUpdateMode;

using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Single;
using ElnoRa;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Module;
using NormeLin;
using NormeLin.Plm.Cam3D;
using NormeLin.Plm.Feedback.ViewWsWorkload;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.NestdetFile;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WsHoleParamset;
using NormeLin.Plm.WsPath;
using NormeLin.Plm.PartTool;
using NormeLin.Plm.Production;
using NormeLin.Plm.FabjobPi;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Plm.Nesting;
using Jalvavel.Forms.Plm.Plan;
using Jalvavel.Forms.Plm.WorkloadScheduling;
using Jalvavel.Hmi;
using ZalneBex.Enums;
using Jalvavel.Processes.Plm.Production;

namespace Jalvavel.Forms.Plm.Production
{
    public sealed partial class FormSendToProductionManager : FormWorkflowBaseManager<FormSendToProduction>
    {
        #region Events Handling
        /// <summary>
        /// Does nothing when the tree has no node for the event's BAR_ID; otherwise the bar's node
        /// is added again through AddNodeBarreTole at its current index, and then that bar is
        /// selected.
        /// </summary>
        private void ProcessProductionManager_NestbarUpdate(object sender, NestbarUpdateEventArgs e)
        {
            var nestbarRow = e.NestbarRow;
            var nodeBarreTole = Form.tvOptimizeCutting.GetNodeWithBarId(nestbarRow.BAR_ID.ToInt32());

            if (nodeBarreTole != null)
            {
                if (nodeBarreTole.Parent != null)
                {
                    // A match that sits under another bar node is replaced by that parent bar and
                    // its row, so the nesting and stock lookups below use the parent's NES_ID and
                    // NST_ID.
                    if (nodeBarreTole.Parent is NodeBarreTole)
                    {
                        nodeBarreTole = nodeBarreTole.Parent as NodeBarreTole;
                        nestbarRow = nodeBarreTole.NestbarRow;
                    }
                }
                var nestingRow = mefNestingTable.FindPrimaryKey(nestbarRow.NES_ID);

                var neststkRow = processProductionManager.ProcessProductionData.OptimizeCuttingViewTable.NestDorrevikTable.FindPrimaryKey(nestbarRow.NST_ID);
                // The item nodes and the index are read before any AddNodeBarreTole call, so the
                // re-added bar can be given its old children and position.
                var nodeItemBarreToles = Form.tvOptimizeCutting.GetNodeItemBarreTole(nodeBarreTole);
                var indexNodeBarreTole = Form.tvOptimizeCutting.GetIndexNodeBarreTole(nestingRow, nodeBarreTole, true);

                // The state is read from the event row, not from the parent row chosen above. With
                // state 2, the bar is added with its stock row but no item nodes; the items go
                // instead to the secondary bar from the optimize-cutting view, which is added with
                // the event row as its root bar and no stock row.
                if (e.NestbarRow.BAR_STATE.ToInt32() == 2)
                {
                    Form.tvOptimizeCutting.AddNodeBarreTole(nestbarRow, nestingRow, null, neststkRow, indexNodeBarreTole, null);

                    var optData = processProductionManager.ProcessProductionData.OptimizeCuttingViewTable.FindByNestBarRow(e.NestbarRow);
                    if (optData != null)
                    {
                        var opt = optData.GetOptimizeCuttingSec();
                        if (opt != null)
                        {
                            Form.tvOptimizeCutting.AddNodeBarreTole(opt.NestBarRow, nestingRow, e.NestbarRow, null, indexNodeBarreTole, nodeItemBarreToles);
                        }
                    }
                }
                else
                {
                    Form.tvOptimizeCutting.AddNodeBarreTole(nestbarRow, nestingRow, null, neststkRow, indexNodeBarreTole, nodeItemBarreToles);
                }

                // Selection uses the event's own BAR_ID, so a child bar stays selected even when
                // its parent was the one rebuilt.
                Form.tvOptimizeCutting.SelectNodeBarId(e.NestbarRow.BAR_ID.ToInt32());
            }
        }

        private void ProcessProductionManager_ProductionEntityDelete(object sender, ProductionEntityDeleteEventArgs e)
        {
            if (e.ProductionEntity != null)
            {
                ProductionEntityDelete(e.ProductionEntity);
            }
        }

        /// <summary>
        /// Only packet entities are handled. The search starts at the children of each top-level
        /// node, so any packet it finds always has a parent node.
        /// </summary>
        private void ProductionEntityDelete(ProductionEntity productionEntity)
        {
            if (productionEntity is ProductionEntity_Packet)
            {
                foreach (Node nestingNode in Form.tvOptimizeCutting.Nodes)
                {
                    RecursiveDeleteProductionEntity(nestingNode.Nodes, ProductionEntityType.Packet, productionEntity.PDE_KEY_1.ToInt32());
                }
            }
        }

        /// <summary>
        /// Walks the tree depth first, looking for the NodePacket whose BdlId equals idEntity. A
        /// matching packet is removed, and its children move up into its parent at the packet's old
        /// index. Returns true only when the match was found in this collection; the result of the
        /// recursive calls is not used.
        /// </summary>
        private bool RecursiveDeleteProductionEntity(NodeCollection nodes, ProductionEntityType typeEntity, int idEntity)
        {
            bool retVal = false;
            foreach (Node node in nodes)
            {
                if (typeEntity == ProductionEntityType.Packet)
                {
                    if (node is NodePacket)
                    {
                        if (((NodePacket)node).BdlId == idEntity)
                        {
                            var parentNode = node.Parent;
                            var index = node.Parent.Nodes.IndexOf(node);
                            var count = node.Nodes.Count - 1;

                            // Children are inserted from last to first at one index, so they keep
                            // their order. For example, children A, B and C of a packet at index 2
                            // end up as A, B, C at indexes 2 to 4, and the packet is pushed to
                            // index 5 before it is removed.
                            for (int i = count; i >= 0; i--)
                            {
                                var childNode = node.Nodes[i];
                                {
                                    node.Nodes.Remove(childNode);
                                    parentNode.Nodes.Insert(index, childNode);
                                }
                            }

                            parentNode.Nodes.Remove(node);

                            retVal = true;
                        }
                    }
                }

                // The loop stops right after a match, because the collection it is walking has
                // just been changed.
                if (retVal)
                {
                    break;
                }

                RecursiveDeleteProductionEntity(node.Nodes, typeEntity, idEntity);
            }

            return retVal;
        }


        /// <summary>
        /// Each id in the event is handled on its own. A bar that has a node is removed, or its
        /// quantity cell is updated. A bar with no node is built from the tables, and copies of its
        /// item nodes are added under it.
        /// </summary>
        private void ProcessProductionManager_ProductionEntityBarQtyChange(object sender, ProductionEntityBarQtyChangedEventArgs e)
        {
            for (int i = 0; i < e.BradavanNestBarRowID.Count; i++)
            {
                var node = Form.tvOptimizeCutting.GetNodeWithBarId(e.BradavanNestBarRowID[i]);
                if (node != null)
                {
                    var nestBarRow = processProductionManager.ProcessProductionData.NestbarTable.FindPrimaryKey(e.BradavanNestBarRowID[i]);

                    // A row that is missing or has a BAR_QTY of zero removes the node from its
                    // parent.
                    if (nestBarRow == null || nestBarRow.BAR_QTY.ToInt32() == 0)
                    {
                        node.Parent.Nodes.Remove(node);
                    }
                    else
                    {
                        // The quantity column is found by its header text from the resources, not
                        // by a fixed column index.
                        node.Cells[node.TreeControl.Columns.IndexOf(AppResources.Form_FormSendToProduction_TvOptimizeCutting_ColumnQtty)].Text = nestBarRow.BAR_QTY.ToString();
                    }
                }
                else
                {
                    // A bar with no node yet is created in the tree, when it still exists in the
                    // nestbar table.
                    var nestbarRow = processProductionManager.ProcessProductionData.NestbarTable.FindPrimaryKey(e.BradavanNestBarRowID[i]);
                    if (nestbarRow == null)
                    {
                        continue;
                    }

                    NestItem_Row[] nestItemRows;
                    var nestingRow = mefNestingTable.FindPrimaryKey(nestbarRow.NES_ID);
                    var neststkRow = processProductionManager.ProcessProductionData.OptimizeCuttingViewTable.NestDorrevikTable.FindPrimaryKey(nestbarRow.NST_ID);

                    NestBar_Row nestbarRowRoot = null;
                    // Without stock, the bar is placed under the bar whose item names it as sub-bar
                    // (BAR_IDS), when there is one. Otherwise the bar is added with no root.
                    if (neststkRow == null)
                    {
                        nestItemRows =
                            processProductionManager.ProcessProductionData.NestItemTable.Select(LinqExpressionBuilder.BinaryExpressionOm(c1 => c1.BAR_IDS, BinaryOperatorType.Equal, nestbarRow.BAR_ID));
                        if (nestItemRows.Length > 0)
                        {
                            nestbarRowRoot = processProductionManager.ProcessProductionData.NestbarTable.FindPrimaryKey(nestItemRows[0].BAR_ID);
                        }
                    }

                    Form.tvOptimizeCutting.AddNodeBarreTole(nestbarRow, nestingRow, nestbarRowRoot, neststkRow, -1, null);

                    // The node is looked up again after the add, because the item nodes are
                    // attached to the node that is now in the tree.
                    node = Form.tvOptimizeCutting.GetNodeWithBarId(e.BradavanNestBarRowID[i]);

                    if (node != null)
                    {
                        // Only existing item nodes, found by NED_ID, are copied. Each copy takes
                        // its quantity from this nest item row, and the original item node keeps
                        // its own.
                        var nestItemRows3 = processProductionManager.ProcessProductionData.NestItemTable.Select(LinqExpressionBuilder.BinaryExpressionOm(c1 => c1.BAR_ID, BinaryOperatorType.Equal, nestbarRow.BAR_ID));

                        foreach (var nestItemRow in nestItemRows3)
                        {
                            var nodeItem = Form.tvOptimizeCutting.GetNodeItemNedId(nestItemRow.NED_ID.ToInt32());
                            if (nodeItem != null)
                            {
                                // Contains tests the original item node, not a copy, so an earlier
                                // copy does not stop another one being added.
                                if (!node.Nodes.Contains(nodeItem))
                                {
                                    var nodeItemCopy = new NodeItemBarreTole(nodeItem.Project, nodeItem.Part, nodeItem.Drawing, nodeItem.Assembly, nodeItem.Customer, nestItemRow.ITM_QTY.ToString(), nodeItem.Length, nodeItem.Width, nodeItem.Unit, nodeItem.Phase, nodeItem.Job, nestItemRow.NED_ID.ToInt32());
                                    node.Nodes.Add(nodeItemCopy);
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Form Methods

        /// <summary>
        /// The base tab text is stored on the first call only, so later calls replace the job name
        /// instead of adding it again.
        /// </summary>
        private void InitializeTitle()
        {
            if (baseTabText == null)
            {
                baseTabText = RibbonToolPanel.TabText;
            }

            RibbonToolPanel.TabText = baseTabText + string.Format(AppResources.Form_FormSendToProduction_FormSendToProduction, fabjobRow.MEF_NAM.ToString());
        }

        /// <summary>
        /// Any earlier Cam3D manager is disposed first, so calling this again replaces the
        /// workspace instead of stacking managers.
        /// </summary>
        private void InitializeWorkspace()
        {
            if (cam3DNestdetTableManager != null)
            {
                cam3DNestdetTableManager.Dispose();
                cam3DNestdetTableManager = null;
            }

            // Grid settings are changed through InvokeMethod, like the tree setup at the end of
            // this method.
            InvokeMethod(new MethodInvoker(() =>
            {
                Form.dgvPart.SupportFiltering = false;
                Form.dgvPart.ShowColumnContextMenu = false;
            }));

            // nestbar :
            nestBarTable = NestBar_Factory.GetByMefIdWithInfoBar(currentMefId, cpyId, null);
            nestBarTable.MetaDataManager.MaxCount = 20;
            SpDatabase.Add(nestBarTable);

            // Nest items are loaded and linked to the nestbar table only when the id is positive.
            // Otherwise nestItemTable stays null and the production data gets a null item table.
            if (currentMefId > 0)
            {
                nestItemTable = NestItem_Factory.GetByMefId(currentMefId);
                SpDatabase.Add(nestItemTable);
                // These dependencies link the nest item table to the nestbar table by BAR_ID, and
                // they are set up only when the item table was loaded.
                SpDatabase.AddDependency(nestItemTable, new[] { NormeLin.Plm.Production.NestItem_Cols.BAR_ID }, nestBarTable, new[] { NormeLin.Plm.Production.NestItem_Cols.BAR_ID }, AppResources.NormeLin_NestBar_NestBar_Table);
                SpDatabase.AddDependency(nestItemTable, new[] { AppResources.NormeLin_NestItem_NestItem_Table_PropColumnNDE_ID }, nestBarTable, new[] { NormeLin.Plm.Production.NestItem_Cols.BAR_ID }, AppResources.NormeLin_NestItem_NestItem_Table_Nesting_Table);
            }

            nestdetTable = Nestdet_Factory.GetByMefIdWithOtherFields(cpyId, currentMefId, null);

            nestdetTable.SetWorkstationFromGrpFab(wsPathViewTable.GrpFabTable);
            nestdetTable.AddIndex(NormeLin.Plm.Production.Nestdet_Cols.ProjectId, NormeLin.Plm.Production.Nestdet_Cols.PartId, NormeLin.Plm.Production.Nestdet_Cols.DrawingId, NormeLin.Plm.Production.Nestdet_Cols.AssemblyId);
            nestdetTable.MetaDataManager.MaxCount = 400;
            SpDatabase.Add(nestdetTable);

            // The nestdet file table is loaded and linked to nestdet by REG_ID only when the 3D
            // cutting module is present. If the module is absent, the field stays null and
            // CloseWorkspace skips it.
            if (ModuleManager.Manager.HaveModule(Features._3DCutting))
            {
                nestdetFileTable = NestdetFile_Factory.GetByMefId(currentMefId);
                SpDatabase.Add(nestdetFileTable);
                SpDatabase.AddDependency(nestdetFileTable, new[] { AppResources.NormeLin_Nestdet_NestDetFile_Table_PropColumnREG_ID }, nestdetTable, new[] { AppResources.NormeLin_Nestdet_NestDetFile_Table_PropColumnREG_ID }, AppResources.NormeLin_Nestdet_NestDet_Table);
            }

            // The production data must hold these tables before the view table is built, because
            // NestDetViewTable receives ProcessProductionData.
            processProductionManager.ProcessProductionData.NestdetTable = nestdetTable;
            processProductionManager.ProcessProductionData.NestbarTable = nestBarTable;
            processProductionManager.ProcessProductionData.NestingTable = mefNestingTable;
            processProductionManager.ProcessProductionData.NestItemTable = nestItemTable;

            // The cast requires the nestdet table to be a SOLVEVAN_Cam3DTableItem. The context
            // level and mode are set before Load, so the load uses them.
            cam3DNestdetTableManager = new Cam3DNestdetTableManager((SOLVEVAN_Cam3DTableItem)nestdetTable);
            cam3DNestdetTableManager.Context.Level = Cam3DUpdateLevel.Item;
            cam3DNestdetTableManager.Context.Mode = Cam3DUpdateMode.Offline;
            cam3DNestdetTableManager.Load();

            nestDetViewTable = new NestDetViewTable(currentMefId, nestdetTable, partToolTable, wsTable, wsParamTable, wsHoleParamsetTable, processProductionManager.ProcessProductionData);

            if (nestDetViewTable != null)
            {
                nestDetViewTable.ErrorRow.ListChanged += ErrorRow_ListChanged;
            }

            InvokeMethod(new MethodInvoker(() =>
            {
                FormSendToProduction.InitializeProductionPartWorkspaceTree();
            }));
        }

        /// <summary>
        /// The fab error button is shown while the view table has at least one error row, and it is
        /// hidden when the count drops back to zero.
        /// </summary>
        private void ErrorRow_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (nestDetViewTable != null)
            {
                Form.btnFabError.Visible = nestDetViewTable.ErrorRow.Count > 0;
            }
        }

        /// <summary>
        /// Editable objects are closed first. The error handler is detached before the view table
        /// is disposed, and each table is removed from SpDatabase and nulled, so the next
        /// InitializeWorkspace starts from empty fields.
        /// </summary>
        private void CloseWorkspace()
        {
            CloseEditableObject(false);

            if (nestDetViewTable != null)
            {
                nestDetViewTable.ErrorRow.ListChanged -= ErrorRow_ListChanged;
                nestDetViewTable.Dispose();
                nestDetViewTable = null;
            }

            processProductionManager.Clear();

            if (viewWsWorkloadTable != null)
            {
                SpDatabase.Remove(viewWsWorkloadTable);
                viewWsWorkloadTable = null;
            }

            if (nestBarTable != null)
            {
                SpDatabase.Remove(nestBarTable);
                nestBarTable = null;
            }

            if (nestItemTable != null)
            {
                SpDatabase.Remove(nestItemTable);
                nestItemTable = null;
            }

            if (nestdetFileTable != null)
            {
                SpDatabase.Remove(nestdetFileTable);
                nestdetFileTable = null;
            }

            if (nestdetTable != null)
            {
                SpDatabase.Remove(nestdetTable);
                nestdetTable = null;
            }

            if (fabjobPiTable != null)
            {
                SpDatabase.Remove(fabjobPiTable);
                fabjobPiTable = null;
            }

            // The three process manager handlers are detached at the end, so they no longer change
            // the tree after the workspace is cleared.
            processProductionManager.ProductionEntityBarQtyChanged -= ProcessProductionManager_ProductionEntityBarQtyChange;
            processProductionManager.ProductionEntityDelete -= this.ProcessProductionManager_ProductionEntityDelete;
            processProductionManager.NestbarUpdate -= this.ProcessProductionManager_NestbarUpdate;
        }
        #endregion

        #region Form Events

        private void PnlCadViewerDockPanel_VisibleChanged(object sender, EventArgs e)
        {
            var x = previewDockPanel.Visible;
        }

        /// <summary>
        /// The tab workplaces are hidden only when the dock container becomes active, not when it
        /// loses focus.
        /// </summary>
        private void DockContainerItem_ActiveDockContainerChanged(object sender, ActiveDockContainerChangedEventArgs e)
        {
            if (e.IsActive)
            {
                HideTabWorkplaces();
            }
        }

        private void TabStrip_SelectedTabChanged(object sender, TabStripTabChangedEventArgs e)
        {
            UpdateSelectedTab(sender);
        }

        /// <summary>
        /// Changing tabs in the CAD viewer reloads the view of the layout that is now selected.
        /// </summary>
        private void TabControlPnlCadViewer_SelectedTabChanged(object sender, DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs e)
        {
            layout_ViewLoaded(GetSelectedLayout());
        }

        /// <summary>
        /// Ignored while dgvPart is processing. Otherwise the binding source's current item is
        /// passed, or null when that item is not a NestDetViewRow.
        /// </summary>
        private void TvOptimizeCuttingSelectNestedPartChanged(object sender, EventArgs e)
        {
            if (!Form.dgvPart.IsProcessing)
            {
                GrpFabTableView_SelectedChanged(Form.bsNestdetViewTable.Current as NestDetViewRow);
            }
        }
        #endregion
    }
}
