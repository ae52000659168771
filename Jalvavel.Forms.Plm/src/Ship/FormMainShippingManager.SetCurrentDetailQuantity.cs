/*
 * Changes the quantity of the shipment detail line selected in the composition grid and carries
 * the change into the related views and totals. The new value comes from a dialog, or from a value
 * the caller passes in. A signed delta between the old and new line quantity drives most of the
 * updates. It is applied to the component-view row that matches the line, picked by the line's
 * kind and the selected filter, and to the piece quantities of the component table. It also
 * changes the shipment and carriage weights. For an assembly, each of its part lines is rescaled
 * in proportion, using GetComponentQuantity as each part's base and UpdateComponentPieceQuantity
 * to move the piece counts. All of this works on shared form state: the grid, selectedFilter,
 * currentShipment and view tables such as smw, smx, smy, sna and shipmentAssemblyViewTable.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using NormeLin.Plm.Ship.Commons;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Ship
{
    public partial class FormMainShippingManager : FormStandardManager<FormMainShipping>
    {
        /// <summary>
        /// Returns true whenever the dialog was accepted or a quantity was passed in, even if the
        /// value matched the old one. A negative requestedQuantity, which is the default, means ask
        /// the user. Nothing happens and false is returned when the grid has no current row.
        /// </summary>
        bool SetCurrentDetailQuantity(int requestedQuantity = -1)
        {
            NormeLin.Plm.Ship.ShipmentComponentView.ShipmentComponentView_Table componentTable = null;
            int delta = 0;
            bool unchanged = true;
            if (form.dgvComposition.CurrentRow != null)
            {
                NormeLin.Plm.Ship.ShipmentDet.ShipmentDet_Row detRow = form.dgvComposition.CurrentRow.DataBoundItem as NormeLin.Plm.Ship.ShipmentDet.ShipmentDet_Row;
                // In interactive mode the starting and maximum quantity is GetQuantity(null) plus
                // the row's SHP_DET_PCE_QTY cell, with 0 as the conversion fallback. A
                // non-negative requestedQuantity is used as given.
                int quantity = requestedQuantity < 0 ? GetQuantity(null) + ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(form.dgvComposition.CurrentRow.Cells["SHP_DET_PCE_QTY"].Value, 0) : requestedQuantity;
                int maxQuantity = quantity;
                // When BOO_PRODUCT is 1, the dialog receives -1 instead of the computed quantity
                // as its maximum.
                if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(detRow.BOO_PRODUCT, -1) == 1)
                {
                    maxQuantity = -1;
                }
                FormShpSetQuantity dialog = new FormShpSetQuantity((IDetRow)detRow, quantity, maxQuantity);
                dialog.MinValue = 1;
                DialogResult result = DialogResult.None;
                // A non-negative requestedQuantity skips the dialog. It is written into
                // dialog.Quantity and treated as an accepted dialog, so the code below reads
                // dialog.Quantity in both modes.
                if (requestedQuantity < 0)
                {
                    result = dialog.ShowDialog();
                }
                else
                {
                    dialog.Quantity = quantity;
                    result = DialogResult.OK;
                }
                if (DialogResult.OK == result)
                {
                    // The updates run only for a positive quantity that differs from the stored
                    // SHP_DET_QTY. An equal value skips them but still counts as a change in the
                    // return value.
                    if (null != detRow && dialog.Quantity > 0 && dialog.Quantity != ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(detRow.SHP_DET_QTY, 0))
                    {
                        // state.scvRow holds the component-view row found for the line, and every
                        // later view update depends on it. In the assembly branch it is set before
                        // the shipmentDetTable.Select call that uses state.MatchesComponent.
                        DetMatchClosure state = new DetMatchClosure();
                        state.scvRow = null;
                        componentTable = null;
                        // The delta must be taken before the next line overwrites SHP_DET_QTY. For
                        // example, going from 8 to 5 gives -3, which later lowers the view
                        // quantity and both weights.
                        delta = dialog.Quantity - ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(detRow.SHP_DET_QTY, 0);
                        detRow.SHP_DET_QTY = dialog.Quantity;
                        if (detRow.IsAssembly())
                        {
                            string assemblyFilter = null;
                            // Under the MEF filter with smv loaded, the assembly row is matched on
                            // MEF_ID, and otherwise on JOB_ID. A missing FAS_ID, JOB_ID or MEF_ID
                            // is written into the filter as -1.
                            if (selectedFilter == MainShippingFilter.MefFilter && null != smv)
                            {
                                assemblyFilter = string.Format("DWG_ID={0} AND ASS_ID={1} AND ASS_FAS_ID={2} AND MEF_ID={3}", ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(detRow.DWG_ID, 0), ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(detRow.ASS_ID, 0), ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(detRow.FAS_ID, -1), ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(detRow.MEF_ID, -1));
                            }
                            else
                            {
                                assemblyFilter = string.Format("DWG_ID={0} AND ASS_ID={1} AND ASS_FAS_ID={2} AND JOB_ID={3}", ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(detRow.DWG_ID, 0), ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(detRow.ASS_ID, 0), ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(detRow.FAS_ID, -1), ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(detRow.JOB_ID, -1));
                            }
                            if (null != shipmentAssemblyViewTable)
                            {
                                state.scvRow = ((NormeLin.Plm.Ship.ShipmentComponentView.ShipmentComponentView_Table)shipmentAssemblyViewTable).FindRow(assemblyFilter);
                            }
                            // Piece quantities are pushed to smw unless the package view mode is
                            // Count. In that mode componentTable stays null for the assembly.
                            if (ValvoNia.Base.Param.PackageComponentsView != ValvoNia.Base.Enums.PackageComponentsView.Count)
                            {
                                componentTable = smw;
                            }
                            // The part lines selected here are the ones rescaled below, each by
                            // its own component quantity.
                            NormeLin.Plm.Ship.ShipmentDet.ShipmentDet_Row[] partRows = shipmentDetTable.Select(new Predicate<NormeLin.Plm.Ship.ShipmentDet.ShipmentDet_Row>(state.MatchesComponent));
                            if (null != partRows && partRows.Any())
                            {
                                // Ratio of the new assembly quantity to the most the line can
                                // take (the dialog's starting quantity, or what is left plus the
                                // line's old quantity when a quantity is requested), used to scale
                                // each part's component quantity. Example: at most 10, new 6
                                // gives 0.6, so a part with a component quantity of 20 becomes 12.
                                double ratio = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(detRow.SHP_DET_QTY, 0) / (double)(requestedQuantity < 0 ? quantity : GetQuantity(null) + dialog.Quantity - delta);
                                if (ratio > 0)
                                {
                                    foreach (NormeLin.Plm.Ship.ShipmentDet.ShipmentDet_Row partRow in partRows)
                                    {
                                        int partQuantity = GetComponentQuantity(partRow);
                                        // partDelta uses the truncated product while the row
                                        // receives the unrounded one. With ratio 0.6, a component
                                        // quantity of 7 and an old quantity of 3, the row gets 4.2
                                        // and the piece counts move by 4 - 3 = 1.
                                        int partDelta = (int)(ratio * partQuantity) - ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(partRow.SHP_DET_QTY, 0);
                                        partRow.SHP_DET_QTY = ratio * partQuantity;
                                        // FAS_ID and JOB_ID fall back to 0 here.
                                        // UpdateComponentPieceQuantity treats any value of 0 or
                                        // less as a NULL match, the same as -1.
                                        UpdateComponentPieceQuantity(componentTable, ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(partRow.DWG_ID, 0), ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(partRow.ASS_ID, 0), ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(partRow.FAS_ID, 0), ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(partRow.JOB_ID, 0), partDelta, ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(partRow.PCE_ID, 0));
                                    }
                                }
                            }
                        }
                        else if (detRow.IsPartForSite())
                        {
                            // The site lookup compares the line's PCE_ID with BUI_ID and its WS_ID
                            // with LOC_ID in smy. componentTable stays null on this path.
                            string siteFilter = string.Format("DWG_ID={0} AND ASS_ID={1} AND BUI_ID={2}  AND LMF_ID={3} AND LOC_ID={4}", ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(detRow.DWG_ID, 0), ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(detRow.ASS_ID, 0), ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(detRow.PCE_ID, 0), ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(detRow.LMF_ID, 0), ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(detRow.WS_ID, 0));
                            state.scvRow = smy.FindRow(siteFilter);
                        }
                        else if (detRow.IsPart())
                        {
                            NormeLin.Plm.Ship.ShipmentComponentView.ShipmentComponentView_Table partTable = null;
                            string partFilter = null;
                            // This mirrors the part lookup in GetComponentQuantity. The MEF filter
                            // with smx loaded matches on LMF_ID, and any other case uses smw with
                            // ASS_FAS_ID and JOB_ID.
                            if (selectedFilter == MainShippingFilter.MefFilter && null != smx)
                            {
                                partTable = smx;
                                partFilter = string.Format("DWG_ID={0} AND ASS_ID= {1} AND PCE_ID={2} AND LMF_ID={3}", ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(detRow.DWG_ID, 0), ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(detRow.ASS_ID, 0), ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(detRow.PCE_ID, 0), ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(detRow.LMF_ID, 0));
                            }
                            else
                            {
                                partTable = smw;
                                partFilter = string.Format("DWG_ID={0} AND ASS_ID={1} AND PCE_ID={2} AND ASS_FAS_ID={3} AND JOB_ID={4}", ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(detRow.DWG_ID, 0), ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(detRow.ASS_ID, 0), ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(detRow.PCE_ID, 0), ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(detRow.FAS_ID, -1), ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(detRow.JOB_ID, -1));
                            }
                            if (null != partTable)
                            {
                                if (!string.IsNullOrWhiteSpace(partFilter))
                                {
                                    state.scvRow = partTable.FindRow(partFilter);
                                }
                            }
                            // For plain parts the component table is shipmentAssemblyViewTable unless the package view
                            // is set to Weight.
                            if (ValvoNia.Base.Param.PackageComponentsView != ValvoNia.Base.Enums.PackageComponentsView.Weight)
                            {
                                componentTable = shipmentAssemblyViewTable;
                            }
                        }
                        else if (detRow.IsPartProcessing())
                        {
                            NormeLin.Plm.Ship.ShipmentComponentView.ShipmentComponentView_Table processingTable = null;
                            string processingFilter = null;
                            // Processing lines are looked up only under the Subcontractor filter
                            // with smx loaded. Otherwise scvRow stays null, and only the line
                            // quantity and the weights change.
                            if (selectedFilter == MainShippingFilter.Subcontractor)
                            {
                                if (null != smx)
                                {
                                    processingTable = smx;
                                    processingFilter = string.Format("PCS_ID={0} AND LMF_ID={1}", ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(detRow.PCS_ID, 0), ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(detRow.LMF_ID, 0));
                                }
                            }
                            if (null != processingTable)
                            {
                                if (!string.IsNullOrWhiteSpace(processingFilter))
                                {
                                    state.scvRow = processingTable.FindRow(processingFilter);
                                }
                            }
                        }
                        else if (detRow.IsBarProcessing())
                        {
                            NormeLin.Plm.Ship.ShipmentComponentView.ShipmentComponentView_Table barTable = null;
                            string barFilter = null;
                            // Bar-processing lines follow the same rule, using sna and adding
                            // BAR_ID to the key.
                            if (selectedFilter == MainShippingFilter.Subcontractor)
                            {
                                if (null != sna)
                                {
                                    barTable = sna;
                                    barFilter = string.Format("PCS_ID={0} AND LMF_ID={1} AND BAR_ID={2}", ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(detRow.PCS_ID, 0), ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(detRow.LMF_ID, 0), ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(detRow.BAR_ID, 0));
                                }
                            }
                            if (null != barTable)
                            {
                                if (!string.IsNullOrWhiteSpace(barFilter))
                                {
                                    state.scvRow = barTable.FindRow(barFilter);
                                }
                            }
                        }
                        else if (detRow.IsPackage())
                        {
                            // Package lines are found in packageViewTable by the PKG_ID primary
                            // key. They get the absolute new quantity rather than the delta, and
                            // no component-view row is updated for them.
                            NormeLin.Plm.Ship.PackageView.PackageView_Row packageRow = packageViewTable.FindPrimaryKey(new object[] { ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(detRow.PKG_ID, 0) });
                            if (null != packageRow)
                            {
                                packageRow.QTY = dialog.Quantity;
                            }
                        }
                        // Only a matched view row takes the delta. componentTable is passed on as
                        // set by the branch above, and it is null for site, processing, bar and
                        // package lines.
                        if (null != state.scvRow)
                        {
                            state.scvRow.SHP_DET_QTY = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(state.scvRow.SHP_DET_QTY, 0) + delta;
                            LocationReceptionTable_UpdatedQuantities(componentTable, ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(detRow.DWG_ID, 0), ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(detRow.ASS_ID, 0), ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(detRow.FAS_ID, -1), ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(detRow.JOB_ID, -1), delta);
                        }
                        if (null != currentShipment)
                        {
                            double netWeight = 0;
                            // Both weights scale with the signed delta. For example, a delta of -2
                            // with PDS 15.5 gives -31, which currentShipment and the carriage are
                            // both given.
                            double weight = delta * ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(detRow.PDS, 0);
                            netWeight = delta * ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(detRow.PDS_NET, 0);
                            currentShipment.UpdateWeight(weight, netWeight);
                            UpdateCarriageWeight(weight, netWeight);
                        }
                    }
                    else if (dialog.Quantity == 0)
                    {
                        // A zero quantity removes the current row from the grid instead of
                        // updating any quantities.
                        form.dgvComposition.Rows.Remove(form.dgvComposition.CurrentRow);
                    }
                    unchanged = false;
                }
                // The dialog is built even when it is never shown, so it is disposed on both
                // paths.
                dialog.Dispose();
            }
            return !unchanged;
        }

        /// <summary>
        /// Adds delta to SHP_DET_PCE_QTY on every row of componentTable that matches the drawing,
        /// assembly and job key. A null table leaves everything unchanged.
        /// </summary>
        void UpdateComponentPieceQuantity(NormeLin.Plm.Ship.ShipmentComponentView.ShipmentComponentView_Table componentTable, int dwgId, int assId, int fasId, int jobId, int delta, int pceId = -1)
        {
            if (componentTable != null)
            {
                string filter = string.Format("DWG_ID={0} AND ASS_ID={1}", dwgId, assId);
                // A fasId or jobId of 0 or less matches rows where that column is NULL, not rows
                // holding the same number.
                if (fasId > 0)
                {
                    filter += string.Format(" AND ASS_FAS_ID={0}", fasId);
                }
                else
                {
                    filter += " AND ASS_FAS_ID IS NULL";
                }
                if (jobId > 0)
                {
                    filter += string.Format(" AND JOB_ID={0}", jobId);
                }
                else
                {
                    filter += " AND JOB_ID IS NULL";
                }
                // Without a positive pceId the piece column is left out of the filter. Every piece
                // of the matching assembly then receives the same delta.
                if (pceId > 0)
                {
                    filter += string.Format(" AND PCE_ID={0}", pceId);
                }
                DataRow[] rows = componentTable.SelectDataRows(filter);
                for (int index = 0; index < rows.Length; index++)
                {
                    // The selected DataRows are converted with ToSpRow so the typed
                    // SHP_DET_PCE_QTY column can be read and written.
                    NormeLin.Plm.Ship.ShipmentComponentView.ShipmentComponentView_Row componentRow = (NormeLin.Plm.Ship.ShipmentComponentView.ShipmentComponentView_Row)NormeLin.DataRowExtensions.ToSpRow(rows[index]);
                    componentRow.SHP_DET_PCE_QTY = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(componentRow.SHP_DET_PCE_QTY, 0) + delta;
                }
            }
        }

        /// <summary>
        /// Returns the QTY of the component view row for a plain part, and 0 when currentShipmentDet is null, the
        /// row is not a part, or nothing matches.
        /// </summary>
        int GetComponentQuantity(NormeLin.Plm.Ship.ShipmentDet.ShipmentDet_Row detRow)
        {
            if (currentShipmentDet == null)
                return 0;
            NormeLin.Plm.Ship.ShipmentDet.ShipmentDet_Row row = detRow;
            // A null argument falls back to the row bound to the grid's current row.
            if (row == null)
                row = form.dgvComposition.CurrentRow.DataBoundItem as NormeLin.Plm.Ship.ShipmentDet.ShipmentDet_Row;
            NormeLin.Plm.Ship.ShipmentComponentView.ShipmentComponentView_Row componentRow = null;
            int quantity = 0;
            if (row.IsPart())
            {
                NormeLin.Plm.Ship.ShipmentComponentView.ShipmentComponentView_Table partTable = null;
                string partFilter = null;
                // The key choice matches the part branch of SetCurrentDetailQuantity, so the
                // scaling base comes from the same view row that takes the delta there.
                if (selectedFilter == MainShippingFilter.MefFilter && null != smx)
                {
                    partTable = smx;
                    partFilter = string.Format("DWG_ID={0} AND ASS_ID= {1} AND PCE_ID={2} AND LMF_ID={3}", ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row.DWG_ID, 0), ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row.ASS_ID, 0), ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row.PCE_ID, 0), ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row.LMF_ID, 0));
                }
                else
                {
                    partTable = smw;
                    partFilter = string.Format("DWG_ID={0} AND ASS_ID={1} AND PCE_ID={2} AND ASS_FAS_ID={3} AND JOB_ID={4}", ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row.DWG_ID, 0), ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row.ASS_ID, 0), ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row.PCE_ID, 0), ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row.FAS_ID, -1), ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row.JOB_ID, -1));
                }
                if (null != partTable)
                {
                    if (!string.IsNullOrEmpty(partFilter))
                    {
                        componentRow = partTable.FindRow(partFilter);
                    }
                }
            }
            if (null != componentRow)
            {
                quantity = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(componentRow.QTY, 0);
            }
            return quantity;
        }
    }
}
