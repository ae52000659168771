/*
 * Handles two jobs for the send-to-production form manager. The first reacts to a cut-entity
 * change event, either by rebuilding the accepted-entity list or by selecting the matching bar,
 * part or bundle in the form. The second moves production entities from a source workstation route
 * to a destination route. MoveProductionEntity copies and expands its input, asks
 * ChangeWayIntoNestDetDatarowWay which entities changed route, and lets ChangeQtyNestdet add bars
 * whose carried rows were rerouted. Entities still unchanged are then moved one by one through
 * processProductionManager, and the bars collected along the way go to
 * RecalcNeedableQtyandBarNeeded, which can raise a warning.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DevComponents;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Production;
using Jalvavel.Solrozo.Base.Helpers;
using ElnoRa.Data.Alridex.Production;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Ws;
using Jalvavel.Forms.Plm.Ship;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.NestBar;

namespace Jalvavel.Forms.Plm.Production
{
	#region Classe FormSendToProductionManager : Manager de la form FormSendToProduction.cs
	/// <summary>Manager de la form FormSendToProduction.cs</summary>
	public sealed partial class FormSendToProductionManager : FormWorkflowBaseManager<FormSendToProduction>
	{
        #region Méthodes


        /// <summary>
        /// A list in the event replaces the accepted entities and triggers OnEntityRadioChanged.
        /// Otherwise the single entity, if present and not already accepted, is located in the form
        /// from its type and PDE_KEY_1.
        /// </summary>
        private void ActCutEntityChanged(object sender, ProductionEntityChangedEventArgs e)
        {
            if (e.BradavanProductionEntity != null)
            {
                // The list is emptied and refilled in place, so the field keeps the same instance.
                bradavanProductionEntityOk.Clear();
                foreach (var pde in e.BradavanProductionEntity)
                {
                    bradavanProductionEntityOk.Add(pde);
                }
                OnEntityRadioChanged();
            }
            else
            {
                var pde = e.ProductionEntity;
                // IndexOf is negative only when the entity is absent, so entities already accepted
                // are not navigated to.
                if (pde != null && bradavanProductionEntityOk.IndexOf(pde) < 0)
                {
                    // A type value matching none of the three cases leaves the form unchanged.
                    switch ((ProductionEntityType)pde.PDE_TYP.ToInt32(0))
                    {
                        case ProductionEntityType.Bar:
                            Form.tabStripEntity.SelectedTab = Form.tiBar; Form.tvOptimizeCutting.Focus();
                            Form.tvOptimizeCutting.SelectNodeBarId(pde.PDE_KEY_1.ToInt32(0)); break;

                        case ProductionEntityType.Part:
                            // Clearing first means only rows found in the loop below end up
                            // selected.
                            Form.tabStripEntity.SelectedTab = Form.tiPart; Form.dgvPart.ClearSelection();
                            foreach (DataGridViewRow row in Form.dgvPart.Rows)
                            {
                                // Each grid row is bound to a view row grouping several Nestdet
                                // rows. The grid row is selected when any child's NED_ID equals
                                // the entity key.
                                NestDetViewRow nestdetViewRow = row.DataBoundItem as NestDetViewRow;
                                if (nestdetViewRow != null)
                                    foreach (Nestdet_Row nestdetRow in nestdetViewRow.ChildRows)
                                        if (nestdetRow.NED_ID.ToInt32(0) == pde.PDE_KEY_1.ToInt32(0))
                                        {
                                            row.Selected = true;
                                            EnsureViewNestDetVisible(nestdetViewRow);
                                            // This break only leaves the child loop, so the scan
                                            // goes on and several grid rows can end up selected.
                                            break;
                                        }
                            }
                            break;

                        case ProductionEntityType.Bundle: Form.tabStripEntity.SelectedTab = Form.tiBundle; Form.tvBundle.Focus(); Form.tvBundle.SelectNodeBundle(pde.PDE_KEY_1.ToInt32(0)); break;
                    }
                }
            }
        }



        private void MoveProductionEntity(List<ProductionEntity> bradavanPde, int idWsSrc, int idWsDest, bool newBarAndBundle = false, bool changeQtyPartToProcessBar = false)
        {
            // Working on a copy keeps the removals and additions below out of the caller's list.
            bradavanPde = new List<ProductionEntity>(bradavanPde);
            List<ProductionEntity> bradavanPdeSubstituted = new List<ProductionEntity>();
            // Walks a reversed snapshot so entities can be removed from bradavanPde while iterating. An
            // entity with substitutes is replaced by those substitutes and remembered in
            // bradavanPdeSubstituted, so its substitutes can be reverted later.
            foreach (ProductionEntity pde in Enumerable.Reverse(bradavanPde.ToArray())) if (pde.BradavanSubstitute.Count > 0) { bradavanPde.AddRange(pde.BradavanSubstitute); bradavanPdeSubstituted.Add(pde); bradavanPde.Remove(pde); }
            Dictionary< ProductionEntity , int> qtyModified = null;
            if (changeQtyPartToProcessBar)
            {
                qtyModified = new Dictionary<ProductionEntity, int>();
                // Walking backwards lets RemoveAt drop entries without skipping the next one.
                for (int j = bradavanPde.Count - 1; j >= 0; j--)
                {
                    ProductionEntity pde = bradavanPde[j];
                    Nestdet_Row nestdetRow = pde.RowAttached as Nestdet_Row;
                    var idealQty = nestdetRow == null ? 0 : nestdetRow.NED_QTY.ToInt32(0);
                    // The cap is the smaller of the row's NED_QTY and the entity's PDE_QTY. For
                    // example, PDE_QTY 5 with NED_QTY 3 gives 3. With no attached Nestdet row the
                    // cap is 0, so the entity is dropped.
                    var maxQtyCanBeProcessed = Math.Min(idealQty, Math.Min(pde.PDE_QTY.ToInt32(0), nestdetRow == null ? 0 : nestdetRow.NED_QTY.ToInt32(0)));
                    // In this mode, non-part entities and parts with nothing to process are left
                    // out of the move entirely.
                    if (!(pde is ProductionEntity_Part) || maxQtyCanBeProcessed <= 0)
                    {
                        bradavanPde.RemoveAt(j);
                        continue;
                    }
                    qtyModified.Add(pde, maxQtyCanBeProcessed);
                }
            }
            // The destination id is passed before the source id here. The returned list holds the
            // entities whose route was changed.
            List<ProductionEntity> bradavanPdeChanged = ChangeWayIntoNestDetDatarowWay(bradavanPde, idWsDest, idWsSrc, changeQtyPartToProcessBar);
            ChangeQtyNestdet(idWsSrc, idWsDest, bradavanPde, bradavanPdeChanged);

            // When every entity was changed by the route update, nothing more is done.
            if (bradavanPdeChanged.Count != bradavanPde.Count)
            {
                List<ProductionEntity> bradavanOkBar = new List<ProductionEntity>();
                for (int x = bradavanPde.Count - 1; x >= 0; x--)
                {
                    ProductionEntity pde = bradavanPde[x];
                    if (bradavanPdeChanged.IndexOf(pde) < 0)
                    {
                        // When a substitute was not rerouted, each substituted entity listing it
                        // calls Substitute() and is passed to EnsureVisibleActcut.
                        if (bradavanPdeSubstituted.Count > 0)
                            foreach (ProductionEntity pdeBar in bradavanPdeSubstituted)
                                if (pdeBar.BradavanSubstitute.IndexOf(pde) >= 0) { pdeBar.Substitute(); EnsureVisibleActcut(pdeBar); }

                        Nestdet_Row nestdetRow = null;
                        NestDetViewRow nestdetViewRow = null;
                        switch ((ProductionEntityType)pde.PDE_TYP.ToInt32(0))
                        {
                            case ProductionEntityType.Part:
                                nestdetRow = pde.RowAttached as Nestdet_Row;
								if (nestdetRow != null)
								{
									// Parts from normal nestings are marked Traited directly.
									// Other nesting types are updated only when the destination
									// workstation exists and the detected version is Vd_2_5. They
									// are marked Traited with ServerNotIntegrated when the
									// destination is on bradavanActCutWay or any way has WS_LF 1.
									// Otherwise only the export status becomes ExportEnabled.
									if (nestdetRow[NormeLin.Plm.Production.Nestdet_Cols.NED_TYP].ToEnumType<NestingType>() == NestingType.Normal)
										nestdetRow.NED_STA = (int)Jalvavel.Processes.Plm.Met.NestdetStatus.Traited;
									else
									{
										if (processProductionManager.ProcessProductionData.WsTable.FindById(idWsDest) != null && ActcutManager.DetectedVersion == ValvoNia.Base.Enums.ActcutVersion.Vd_2_5)
										{
											if (bradavanActCutWay.Any(ws => ws.WS_ID == idWsDest))
											{
												nestdetRow.NED_STA = (int)Jalvavel.Processes.Plm.Met.NestdetStatus.Traited;
												nestdetRow.PCE_3D_STATUS_EXPORT = (int)ActcutEnums.Status3DFilesExport.ServerNotIntegrated;
											}
											else
											{
												if (bradavanActCutWay.Any(ws => ws.WS_LF == 1))
												{
													nestdetRow.NED_STA = (int)Jalvavel.Processes.Plm.Met.NestdetStatus.Traited;
													nestdetRow.PCE_3D_STATUS_EXPORT = (int)ActcutEnums.Status3DFilesExport.ServerNotIntegrated;
												}
												else	
												{
													nestdetRow.PCE_3D_STATUS_EXPORT = (int)ActcutEnums.Status3DFilesExport.ExportEnabled;
												}
											}
                                        }
									}
									// List change events are suspended on the view row while the
									// entity moves, and turned back on after the move below.
									nestdetViewRow = nestDetViewTable.GetNestdetViewRow(nestdetRow);
									if (nestdetViewRow != null)
										nestdetViewRow.ChildRows.RaiseListChangedEvents = false;
                                }
                                break;

                            case ProductionEntityType.Bundle:
                                // Each new bundle produced for the destination route is moved with
                                // its own quantity, then one history row is written for the
                                // original bundle.
                                foreach (ProductionEntity pdeBundleRow in ((ProductionEntity_Bundle)pde).GetNewBundleToNewWay(idWsDest))
                                {
                                    Log.WriteLog(LogEventType.Info, "Envoi dans la gamme : (" + idWsSrc + ") vers la gamme : (" + idWsDest + ") --> " + pdeBundleRow.PDE_ID, "", "");
                                    processProductionManager.MoveProductionEntity(pdeBundleRow, idWsSrc, idWsDest, pdeBundleRow.PDE_QTY.ToInt32(0), true);
                                }

                                CreateNewHistoryBundleRow((ProductionEntity_Bundle)pde, idWsSrc, idWsDest);
                                break;

                            case ProductionEntityType.Bar:
                                Nesting_Row nestRow = processProductionManager.ProcessProductionData.NestingTable.FindPrimaryKey(((ProductionEntity_Bar)pde).NestId);
                                if (nestRow != null && nestRow.NES_TYP.ToEnumType<NestingType>() == NestingType.Normal)
                                {
                                    var bradavanActCutWaybyDc2Process02 = pde.GetActuallyWay();
                                    // When a new bar is requested, or the destination is not in
                                    // the bar's current way, the bar is flagged for recalculation
                                    // and collected. Otherwise the bar is collected and a history
                                    // row is written for the destination. Bars whose nesting is
                                    // missing or not normal are not collected.
                                    if (newBarAndBundle == true || (bradavanActCutWaybyDc2Process02 != null && !bradavanActCutWaybyDc2Process02.Exists(way => way.WsId == idWsDest)))
                                    {
                                        NestBar_Row nestBar_Row = pde.RowAttached as NestBar_Row;
                                        // A bar without an attached NestBar row is still moved
                                        // below, but is neither flagged nor collected.
                                        if (nestBar_Row == null)
                                            break;

                                        //Laisser la capacité de produire meme si skip operator
                                        bool need_recalc = true;
                                        if (Param.SubContracting && processProductionManager.ProcessProductionData.SupplierTable.Count > 0)
                                        {
                                            Ws_Row ws_Row = processProductionManager.ProcessProductionData.WsTable.FindById(idWsDest);
                                            if (ws_Row != null)
                                            {
                                                // With subcontracting on and suppliers loaded, a
                                                // destination whose WS_CON is 1 does not get its bar
                                                // flagged for recalculation.
                                                need_recalc = ws_Row.WS_CON.ToInt32(0) != 1;
                                            }
                                        }
                                        if (need_recalc == true)
                                            nestBar_Row.BAR_NEED_RECALC = (int)RecalcType.bundles_and_bar_production;

                                        // Guards against adding the same bar to bradavanOkBar twice.
                                        if (bradavanOkBar.Contains(pde))
                                            break;
                                        bradavanOkBar.Add(pde);
                                    }
                                    else if (newBarAndBundle == false)
                                    {
                                        bradavanOkBar.Add(pde);
                                        CreateHistoryProdRowWs(idWsDest, pde);
                                    }
                                }
                                break;
                        }
                        // The moved quantity is PDE_QTY unless the part was capped earlier. For
                        // example, PDE_QTY 5 capped to 3 moves 3 with qtyChanged true. The
                        // short-circuit keeps the null dictionary untouched when the cap mode is
                        // off.
                        ProductionEntity pdeMoved = pde; int qlem = pde.PDE_QTY.ToInt32(0); bool qtyChanged = changeQtyPartToProcessBar == true && qtyModified.ContainsKey(pde) == true; if (qtyChanged) qlem = qtyModified[pde];
                        Log.WriteLog(LogEventType.Info, "Nouvelle pce dans la gamme : (" + idWsSrc + ") vers la gamme : (" + idWsDest + ") --> " + pdeMoved.PDE_ID, "", "");
                        // This flag records that at least one entity was moved.
                        isChangeEntity = true;
                        processProductionManager.MoveProductionEntity(pdeMoved, idWsSrc, idWsDest, qlem, true, qtyChanged);

						if (nestdetViewRow != null)
							nestdetViewRow.ChildRows.RaiseListChangedEvents = true;
                    }
                    else
                    {
                        Log.WriteLog(LogEventType.Info, "Déjà existant dans la gamme : (" + idWsSrc + ") vers la gamme : (" + idWsDest + ") --> " + pde.PDE_ID, "", "");
                    }
                }
                if (bradavanOkBar.Count > 0)
				{
                    // A true result means the destination is not tied to any route line, and a
                    // warning box is shown.
                    if (RecalcNeedableQtyandBarNeeded(bradavanOkBar, idWsSrc, idWsDest))
					{
                        string message = Traduction.TradWord("Le poste sélectionné n'est affecté à aucun fil dans la gamme");
                        SP_Message_Image style = SP_Message_Image.Warning;
                        string caption = Traduction.TradWord("Attention transfert de lignes");
                        ElnoRa.MessageBox.Show(message, caption, style, MessageBoxButtons.OK, true);
                    }
                }
            }
        }

        /// <summary>
        /// Bars that were not rerouted are retried through the Nestdet rows they carry. A bar
        /// counts as changed once any of those rows changes way. This updates bradavanPdeChanged in
        /// place, which MoveProductionEntity then reads.
        /// </summary>
        private void ChangeQtyNestdet(int idWsSrc, int idWsDest, List<ProductionEntity> bradavanPde, List<ProductionEntity> bradavanPdeChanged)
        {
            // There is nothing to retry when every entity was already changed.
            if (bradavanPdeChanged.Count != bradavanPde.Count)
            {
                foreach (var pde in bradavanPde)
                {
                    if (!bradavanPdeChanged.Contains(pde) && pde.PDE_TYP.ToEnumType<ProductionEntityType>() == ProductionEntityType.Bar)
                    {
                        var barNestRow = processProductionManager.ProcessProductionData.NestingTable.FindPrimaryKey(((ProductionEntity_Bar)pde).NestId);
                        if (barNestRow != null && barNestRow.NES_TYP.ToEnumType<NestingType>() == NestingType.Normal)
                        {
                            var nestBar_Row = pde.RowAttached as NestBar_Row;
                            if (nestBar_Row == null)
                                continue;

                            List<ProductionEntity> bradavanPdeMoved = new List<ProductionEntity>();
                            // Each Nestdet id carried by the bar is looked up as a production
                            // entity row of type Bar. Ids with no row or no entity are skipped.
                            int[] idS = GetNestdetIds(nestBar_Row);
                            for (int m = 0; m < idS.Length; m++)
                            {
                                Production_Entity_Row pdePart = processProductionManager.ProcessProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Bar, idS[m]);
                                if (pdePart != null && pdePart.ProductionEntity != null)
                                    bradavanPdeMoved.Add(pdePart.ProductionEntity);
                            }
                            // No quantity cap applies to this retry. One rerouted row is enough to
                            // count the whole bar as changed.
                            if (ChangeWayIntoNestDetDatarowWay(bradavanPdeMoved, idWsDest, idWsSrc, false).Count > 0)
                                bradavanPdeChanged.Add(pde);
                        }
                    }
                }
            }
        }

        #endregion
    }
    #endregion
}
