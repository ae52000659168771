/*
 * Handles a drop onto a workstation in the send-to-production form and moves production entities
 * to that station. The branch is chosen by what the drag data carries: a part-grid row, a
 * workstation, a cutting-optimisation tree node, a bundle tree node, or other tree nodes. Each
 * branch works out which entities and quantities to move. It then calls
 * processProductionManager.MoveProductionEntity per entity, or the class's own
 * MoveProductionEntity for the whole selection. The branches share selectedProductionEntities,
 * currentOptimizeCuttingNode, cuttingNodeDragStarted and the view and parameter tables. A common
 * refresh sequence runs at the end.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Bundle;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.NestdetFile;
using NormeLin.Plm.Production;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WSPARAM;
using ActcutManager = Jalvavel.Solrozo.Base.Helpers.ActcutManager;
using Workstation = ElnoRa.Data.Alridex.LayoutGamme.Workstation;

namespace Jalvavel.Forms.Plm.Production
{
    /// <summary>Manager du formulaire FormSendToProduction permettant d'envoyer une production sur un poste de travail</summary>
    public sealed partial class FormSendToProductionManager : FormWorkflowBaseManager<FormSendToProduction>
    {
        /// <summary>Traite le glisser/dropper des données entre treview ou datagridview (personnalisé par type de workstation)
        /// <para>Déplace les productionentity d'un poste de travail à un autre en prennant en compte le type de poste de travail</para>
        /// </summary>
        /// <param name="sender">Obtient l'instance qui envoie l'evénement</param>
        /// <param name="e">Obtient les données pour l'événement DragEventArgs</param>
        private void layoutManager_InnerControlDragDrop(object sender, DragEventArgs e)
        {
            // Nothing happens while currentMefId is zero or negative: no cursor change, no move
            // and no refresh.
            if (currentMefId > 0)
            {
                // Only a Workstation sender is handled, and drops raised by any other sender are
                // ignored without feedback.
                if (sender is Workstation)
                {
                    var workstation = (Workstation)sender;
                    // The destination id falls back to -1 when the row value can't be converted,
                    // which is the same value the moves below use as the unassigned source.
                    var wsIdDest = workstation.WorkstationItem.WorkstationViewRow.WS_ID.ToInt32(-1);
                    Log.WriteLog(LogEventType.DEBUG, global::aps.aicm(363114) + wsIdDest);
                    // The wait cursor is reset to Arrow at the end of the handler, or in the
                    // quantity dialog's cancel path.
                    workstation.Cursor = Cursors.WaitCursor;
                    // A drop from the part grid acts only when the effect is Copy, and any other
                    // effect leaves the data untouched.
                    if (e.Data.GetDataPresent(base.Form.dgvPart.GetType()))
                    {
                        if (e.Effect == DragDropEffects.Copy)
                        {
                            // The grid's selection handler is invoked by hand before
                            // selectedProductionEntities is read by the move below.
                            dgvPart_SelectionChanged(base.Form.dgvPart, EventArgs.Empty);
                            // Source -1 makes the entities come from the unassigned pool rather
                            // than from another workstation.
                            MoveProductionEntity(selectedProductionEntities, -1, wsIdDest, false, true);
                            nestDetViewTable.Build();
                        }
                    }
                    else if (e.Data.GetDataPresent(typeof(Workstation)))
                    {
                        // The source stays -1 when the selected layout has no current workstation.
                        var wsIdSource = -1;
                        if (GetSelectedLayout().CurrentWorksation != null)
                        {
                            wsIdSource = GetSelectedLayout().CurrentWorksation.WorkstationViewRow
                                .WS_ID.ToInt32(-1);
                        }

                        Log.WriteLog(LogEventType.DEBUG, global::aps.aicm(363153) + wsIdSource);
                        // With an empty selection nothing is moved, but the shared refresh at the
                        // end still runs.
                        if (selectedProductionEntities.Count > 0)
                        {
                            var isBundle = false;
                            var quantity = 0;
                            NestDetViewRow nestdetViewRow = null;
                            var entities = new List<ProductionEntity>();
                            // Only the first selected entity drives this branch, and later entries
                            // in selectedProductionEntities are not read here.
                            var firstEntity = selectedProductionEntities[0];
                            // For a part, every child row of its nestdet view row is gathered.
                            // Example: children holding 2, 0 and 3 units on the source give
                            // quantity 5 and two entities.
                            if (firstEntity is ProductionEntity_Part)
                            {
                                nestdetViewRow = nestDetViewTable.GetNestdetViewRow((Nestdet_Row)firstEntity.RowAttached);
                                foreach (Nestdet_Row nestdetRow in nestdetViewRow.ChildRows)
                                {
                                    var entityRow = processProductionManager.ProcessProductionData.ProductionEntityTable
                                        .GetProductionEntityRow(ProductionEntityType.Part, nestdetRow.NED_ID.ToInt32());
                                    if (entityRow != null && entityRow.ProductionEntity.GetQuantityOnWs(wsIdSource) > 0)
                                    {
                                        quantity += entityRow.ProductionEntity.GetQuantityOnWs(wsIdSource);
                                        entities.Add(entityRow.ProductionEntity);
                                    }

                                    // isBundle becomes true if any child row has nesting type
                                    // BUNDLE, and it stays true for the rest of the loop.
                                    if (!isBundle && nestdetRow[global::aps.aicm(363210)].ToEnumType<NestingType>() == NestingType.BUNDLE)
                                    {
                                        isBundle = true;
                                    }
                                }
                            }
                            else
                            {
                                // For other entity types the single entity is moved, and the
                                // bundle flag comes from the selected optimize-cutting node
                                // instead of the rows.
                                entities.Add(firstEntity);
                                quantity = firstEntity.GetQuantityOnWs(wsIdSource);
                                if (currentOptimizeCuttingNode != null && currentOptimizeCuttingNode.NestingType == NestingType.BUNDLE)
                                {
                                    isBundle = true;
                                }
                            }

                            // The move goes ahead only when the check returns an empty list, so a
                            // single rejected entity cancels the whole drop.
                            if (CheckWsCanReceiveEntityUser(entities, wsIdDest, wsIdSource).Count == 0)
                            {
                                // The quantity dialog is shown only for a Move of more than one
                                // unit that is not a bundle. A Copy, a single unit or a bundle
                                // moves the full summed quantity.
                                if (quantity > 1 && e.Effect == DragDropEffects.Move && !isBundle)
                                {
                                    Log.WriteLog(LogEventType.DEBUG, global::aps.aicm(363218));
                                    var formSetQuantity = new FormSetQuantity(firstEntity.DisplayName, quantity, null);
                                    formSetQuantity.LblType = firstEntity.DisplayType;
                                    // The dialog is placed relative to the drop point using fixed
                                    // offsets from the event coordinates.
                                    formSetQuantity.Location = new Point(e.X - 185, e.Y - 75);
                                    // Cancel abandons the drop and returns before the shared
                                    // refresh runs.
                                    if (formSetQuantity.ShowDialog() == DialogResult.Cancel)
                                    {
                                        Log.WriteLog(LogEventType.DEBUG, global::aps.aicm(362761));
                                        workstation.Cursor = Cursors.Arrow;
                                        formSetQuantity.Dispose();
                                        return;
                                    }

                                    // The chosen quantity becomes the budget that the loop below
                                    // spreads across the entities.
                                    quantity = formSetQuantity.Quantity;
                                    formSetQuantity.Dispose();
                                }

                                if (nestdetViewRow != null)
                                {
                                    // List-change notifications are suspended during the moves and
                                    // turned back on after the loop.
                                    nestdetViewRow.ChildRows.RaiseListChangedEvents = false;
                                }

                                // The budget is spent in entity order. Example: with a budget of 4
                                // and entities holding 3 and 2, the first moves 3 and leaves 1,
                                // the second is capped at 1, and the loop then stops at zero.
                                for (var i = 0; i < entities.Count; i++)
                                {
                                    var quantityOnWs = entities[i].GetQuantityOnWs(wsIdSource, true);
                                    // Entities with nothing left on the source are skipped and
                                    // don't use up any of the budget.
                                    if (quantityOnWs <= 0)
                                    {
                                        continue;
                                    }

                                    if (quantityOnWs > quantity)
                                    {
                                        quantityOnWs = quantity;
                                    }

                                    // A type-1 entity goes one unit per call when the
                                    // destination's user parameter is true and more than one unit
                                    // moves. Example: 3 units become three calls with quantity 1.
                                    if (entities[i].PDE_TYP.ToInt32() == 1 && wsParamTable.GetParameterValue(wsIdDest, global::aps.aicm(362825), WsParamType.USER).ToBoolean() && quantityOnWs > 1)
                                    {
                                        for (var j = 0; j < quantityOnWs; j++)
                                        {
                                            processProductionManager.MoveProductionEntity(entities[i], wsIdSource, wsIdDest, 1);
                                        }
                                    }
                                    else
                                    {
                                        processProductionManager.MoveProductionEntity(entities[i], wsIdSource, wsIdDest, quantityOnWs);
                                        // Related bundles are carried along only in the bulk path,
                                        // never in the unit-by-unit path.
                                        if (entities[i] is ProductionEntity_Bundle productionEntity_Bundle)
                                        {
                                            MoveRelatedBundles(productionEntity_Bundle, wsIdSource, wsIdDest);
                                        }
                                    }

                                    quantity -= quantityOnWs;
                                    // Each step is capped at the remaining budget, so a positive
                                    // budget can't go negative. Entities after the one that brings
                                    // it to exactly zero are left in place.
                                    if (quantity == 0)
                                    {
                                        break;
                                    }
                                }

                                // After the moves, notifications come back on and the status of
                                // each non-deleted child row is updated for the new station.
                                if (nestdetViewRow != null)
                                {
                                    nestdetViewRow.ChildRows.RaiseListChangedEvents = true;
                                    foreach (Nestdet_Row childRow in nestdetViewRow.ChildRows)
                                    {
                                        if (childRow == null || childRow.IsDelete)
                                        {
                                            continue;
                                        }

                                        // Bundle rows get NED_STA 1 whatever the destination is.
                                        if (childRow[global::aps.aicm(363210)].ToEnumType<NestingType>() == NestingType.BUNDLE)
                                        {
                                            childRow.NED_STA = 1;
                                        }
                                        else if (processProductionManager.ProcessProductionData.WsTable.FindById(wsIdDest) != null && (int)ActcutManager.DetectedVersion == 1000)
                                        {
                                            // Moving onto a station in cutting3DWsTable sets export status 2,
                                            // moving off one keeps NED_STA 1, and any other move
                                            // sets the export status back to 0.
                                            if (cutting3DWsTable.Any(ws => ws.WS_ID.ToInt32(0) == wsIdDest))
                                            {
                                                childRow.NED_STA = 1;
                                                childRow.PCE_3D_STATUS_EXPORT = 2;
                                            }
                                            else if (cutting3DWsTable.Any(ws => ws.WS_ID.ToInt32(0) == wsIdSource))
                                            {
                                                childRow.NED_STA = 1;
                                            }
                                            else
                                            {
                                                childRow.PCE_3D_STATUS_EXPORT = 0;
                                            }
                                        }
                                    }

                                    // The view table is rebuilt so the grid shows the status
                                    // changes made above.
                                    nestDetViewTable.Build();
                                }

                                // For bundle drops the class's own MoveProductionEntity also runs
                                // on the whole selection from -1, after the per-entity moves.
                                if (isBundle && currentOptimizeCuttingNode != null && currentOptimizeCuttingNode.NestingType == NestingType.BUNDLE)
                                {
                                    MoveProductionEntity(selectedProductionEntities, -1, wsIdDest, true);
                                }
                            }
                        }
                    }
                    else if ((base.Form.tvOptimizeCutting.SelectedNode != null && e.Data.GetDataPresent(base.Form.tvOptimizeCutting.SelectedNode.GetType()))
                             || (base.Form.tvOptimizeCutting.SelectedNodes != null && cuttingNodeDragStarted
                                 && (e.Data.GetDataPresent(typeof(Node[])) || e.Data.GetDataPresent(typeof(Node)))))
                    {
                        // This branch takes the selected cutting node's type, or Node and Node[]
                        // data when a cutting-tree drag was started.
                        Log.WriteLog(LogEventType.DEBUG, global::aps.aicm(362833));
                        // The drag flag is cleared here, so a later Node drop without a new drag
                        // start falls through to the production-tree branch instead.
                        cuttingNodeDragStarted = false;
                        var list = new List<ProductionEntity>();
                        // Entities are collected only when the destination's user parameter is
                        // true. Otherwise the list stays empty and everything moves in one bulk
                        // call.
                        if (wsParamTable.GetParameterValue(wsIdDest, global::aps.aicm(362825), WsParamType.USER).ToBoolean())
                        {
                            foreach (var item2 in selectedProductionEntities)
                            {
                                // Example: a type-1 entity with PDE_QTY 3 is taken out of the
                                // selection and moved from the pool in three unit calls.
                                if (item2.PDE_TYP.ToInt32() == 1 && item2.PDE_QTY.ToInt32() > 1)
                                {
                                    list.Add(item2);
                                }
                            }
                        }

                        // Entities removed from selectedProductionEntities here are moved one unit at a time from the
                        // unassigned pool (-1), so the bulk call below doesn't move them a second
                        // time.
                        if (list.Count() > 0)
                        {
                            foreach (var item3 in list)
                            {
                                selectedProductionEntities.Remove(item3);
                                var quantity3 = item3.PDE_QTY.ToInt32();
                                for (var k = 0; k < quantity3; k++)
                                {
                                    processProductionManager.MoveProductionEntity(item3, -1, wsIdDest, 1);
                                }
                            }
                        }

                        // The rest of the selection moves from the pool in one call.
                        MoveProductionEntity(selectedProductionEntities, -1, wsIdDest);
                    }
                    else if (base.Form.tvBundle.SelectedNode != null && e.Data.GetDataPresent(base.Form.tvBundle.SelectedNode.GetType()))
                    {
                        // This branch handles drops from the bundle tree.
                        Log.WriteLog(LogEventType.DEBUG, global::aps.aicm(362882));
                        var flag = false;
                        for (var l = 0; l < selectedProductionEntities.Count; l++)
                        {
                            // The check runs before the move because it decides whether the bundle
                            // tree is rebuilt afterwards, and any bundle with more than one bar
                            // entity sets it.
                            if (selectedProductionEntities[l] is ProductionEntity_Bundle productionEntity_Bundle2 && productionEntity_Bundle2.BradavanProductionEntityBar.Count > 1)
                            {
                                flag = true;
                                break;
                            }
                        }

                        MoveProductionEntity(selectedProductionEntities, -1, wsIdDest);
                        if (flag)
                        {
                            // Every bundle row is walked. Rows with no tree node get a new node
                            // with their bars moved under it, and existing nodes get LotNum synced
                            // to BDL_ORD.
                            foreach (Bundle_Row item4 in processProductionManager.ProcessProductionData.BundleTable)
                            {
                                var nodeWithBundle = base.Form.tvBundle.GetNodeWithBundle(item4.BDL_ID.ToInt32());
                                if (nodeWithBundle == null)
                                {
                                    // The nesting table's primary-key lookup result is passed to
                                    // AddNodeBundle as the position for the new node.
                                    var index = processProductionManager.ProcessProductionData.NestingTable.FindPrimaryKey(item4.NES_ID);
                                    nodeWithBundle = base.Form.tvBundle.AddNodeBundle(index, item4);
                                    var productionEntity_Bundle3 = processProductionManager.ProcessProductionData.ProductionEntityTable
                                        .GetProductionEntityRow(ProductionEntityType.Bundle, item4.BDL_ID.ToInt32()).ProductionEntity as ProductionEntity_Bundle;
                                    // The entity's attached row must be this same bundle row
                                    // object. Otherwise the exception ends the handler before the
                                    // refresh and the cursor reset.
                                    if (productionEntity_Bundle3.RowAttached != item4)
                                    {
                                        throw new InvalidDataException(global::aps.aicm(363004));
                                    }

                                    foreach (var item5 in productionEntity_Bundle3.BradavanProductionEntityBar)
                                    {
                                        // Each bar of the bundle entity has its tree node moved
                                        // under the new bundle node.
                                        base.Form.tvBundle.MoveBarNodeOnBundleNode(item5.RowAttached as NestBar_Row, nodeWithBundle);
                                    }
                                }
                                else if (nodeWithBundle.LotNum != item4.BDL_ORD.ToInt32())
                                {
                                    nodeWithBundle.LotNum = item4.BDL_ORD.ToInt32();
                                }
                            }
                        }
                    }
                    else if (e.Data.GetDataPresent(typeof(Node[])) || e.Data.GetDataPresent(typeof(Node)))
                    {
                        // This branch handles nodes dragged from the production tree.
                        Log.WriteLog(LogEventType.DEBUG, global::aps.aicm(362970));
                        var flag2 = false;
                        var list2 = new List<ProductionEntity>();
                        for (var m = 0; m < base.Form.processProductionTreeView.SelectedNodes.Count; m++)
                        {
                            // Entities are taken from the tree's selected nodes here, not from
                            // selectedProductionEntities.
                            var productionEntity = base.Form.processProductionTreeView.SelectedNodes[m].Tag as ProductionEntity;
                            // The call runs before BradavanPENestdetRow is read, and its return
                            // value is not used.
                            productionEntity.GetListNestdetRow();
                            // flag2 is set from the first nestdet row of any selected entity whose
                            // nesting type is BUNDLE.
                            if (!flag2 && productionEntity.BradavanPENestdetRow != null && productionEntity.BradavanPENestdetRow[0].NestdetRow[global::aps.aicm(363210)].ToEnumType<NestingType>() == NestingType.BUNDLE)
                            {
                                flag2 = true;
                            }

                            list2.Add(productionEntity);
                        }

                        var num5 = -1;
                        if (GetSelectedLayout().CurrentWorksation != null)
                        {
                            num5 = GetSelectedLayout().CurrentWorksation.WorkstationViewRow.WS_ID.ToInt32(-1);
                        }

                        // Entities returned by the check are skipped below, and when every entity
                        // is returned nothing moves.
                        var list3 = CheckWsCanReceiveEntityUser(list2, wsIdDest, num5);
                        if (list3.Count != list2.Count)
                        {
                            for (var n = 0; n < base.Form.processProductionTreeView.SelectedNodes.Count; n++)
                            {
                                var productionEntity2 = base.Form.processProductionTreeView.SelectedNodes[n].Tag as ProductionEntity;
                                if (list3.IndexOf(productionEntity2) >= 0)
                                {
                                    continue;
                                }

                                // The quantity moved is read from the node's cell text, not from
                                // the entity.
                                var quantity4 = base.Form.processProductionTreeView.SelectedNodes[n].Cells[global::aps.aicm(362599)].Text.ToInt32();
                                // The same unit-by-unit rule applies as in the workstation branch,
                                // for type-1 entities on a destination whose user parameter is
                                // true.
                                if (productionEntity2.PDE_TYP.ToInt32() == 1 && wsParamTable.GetParameterValue(wsIdDest, global::aps.aicm(362825), WsParamType.USER).ToBoolean() && quantity4 > 1)
                                {
                                    for (var num6 = 0; num6 < quantity4; num6++)
                                    {
                                        processProductionManager.MoveProductionEntity(productionEntity2, num5, wsIdDest, 1);
                                    }
                                }
                                else
                                {
                                    processProductionManager.MoveProductionEntity(productionEntity2, num5, wsIdDest, quantity4);
                                }

                                // Export status is only touched when cutting3DWsTable has stations: rows with a
                                // 3D cut set get 2 when the destination is in cutting3DWsTable and 0 otherwise,
                                // and rows without a 3D cut always get 0.
                                if (cutting3DWsTable != null && cutting3DWsTable.Count > 0)
                                {
                                    // Export status and file cleanup apply only to entities
                                    // attached to a nestdet row.
                                    var nestdetRow = productionEntity2.RowAttached as Nestdet_Row;
                                    if (nestdetRow != null)
                                    {
                                        if (nestdetRow.PCE_3D_CUT.ToInt32() != 0)
                                        {
                                            if (cutting3DWsTable.Any(ws => ws.WS_ID.ToInt32(0) == wsIdDest))
                                            {
                                                nestdetRow.PCE_3D_STATUS_EXPORT = 2;
                                            }
                                            else
                                            {
                                                nestdetRow.PCE_3D_STATUS_EXPORT = 0;
                                            }
                                        }
                                        else
                                        {
                                            nestdetRow.PCE_3D_STATUS_EXPORT = 0;
                                        }

                                        // After the status update, every nestdet file row with the
                                        // same NED_ID is deleted through its DataRow.
                                        if (nestdetFileTable != null && nestdetFileTable.Count > 0)
                                        {
                                            // The matches are copied with ToList before deleting,
                                            // so rows aren't deleted while the query is still
                                            // enumerating the table.
                                            var list4 = (from item in nestdetFileTable
                                                         where item.NED_ID == nestdetRow.NED_ID
                                                         select item).ToList();
                                            list4.ForEach(delegate (NestdetFile_Row row)
                                            {
                                                row.DataRow.Delete();
                                            });
                                        }
                                    }
                                }
                            }

                            // Bundle follow-up runs only when the first entry in selectedProductionEntities is a nesting.
                            if (flag2 && selectedProductionEntities.Count > 0 && selectedProductionEntities[0].PDE_TYP.ToEnumType<ProductionEntityType>() == ProductionEntityType.Nesting)
                            {
                                // This follow-up moves from the current workstation, where the
                                // other branches use -1.
                                MoveProductionEntity(selectedProductionEntities, num5, wsIdDest, true);
                            }
                        }
                    }

                    // The shared refresh runs after every branch, including empty drops and
                    // rejected moves. The cursor is restored last, and nothing here runs after a
                    // dialog cancel or the bundle exception.
                    nestDetViewTable.UpdatePartError();
                    workstationViewTable.UpdateProgressMonitor();
                    RefreshProductionEntities(sender);
                    base.Form.tvProductionWorkflow.ResetBinding();
                    base.Form.processProductionTreeView.RefreshData();
                    workstation.Cursor = Cursors.Arrow;
                }
            }
        }
    }
}
