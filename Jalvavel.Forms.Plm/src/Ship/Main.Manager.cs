/*
 * Partial manager logic for the shipping form: refreshing its context, destocking shipped parts,
 * and thin wrappers around the 2D preview and the impact handler. A refresh reloads the
 * drawing-status parameter, package and category data and the state selector, then replays a
 * filter click chosen by whichever active id is set, and always ends by refreshing the right-hand
 * side. The shipment ids in spp are gathered by the collect step and consumed by the destock step,
 * which clears them afterwards.
 */
namespace Jalvavel.Forms.Plm.Ship;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex;
using ElnoRa.Data.Alridex.Ship;
using ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.PackageStatus;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.ShipmentDet;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Nesting;
using Jalvavel.Forms.Plm.Stock.Contexts;
using ZalneBex;
using ElnoRa.Graphics;
using TeldaRia;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using NormeLin.Base;
using Jalvavel.Solrozo.Base;
using NormeLin.Plm.Ship.Carriage;

public partial class FormMainShippingManager : FormStandardManager<FormMainShipping>
{
    #region Event Handlers
    void RefreshContext()
    {
        Param_DrawingStatusUpdate();
        PackageUpdateContext();

        CategoryTabFillContext(); //For the selector only

        //Update Selectors list
        ProjectMgrStateFilterSelector_EnumsDataReqiring();

        //The filter to keep, the last one user clicked on
        if (Param.DrawingStatus && Form.projectMgrStateFilterSelector.GetSelectedValues().Count() > 0 && Form.projectMgrStateFilterSelector.GetSelectedValues().First() != DrawingStatus.None)
        {
            // Reapplied only when drawing status is on and the first selected state is not None,
            // so the user's last state choice survives the refresh.
            State_DrawingStatusFilterCheckStateChanged();
        }
        // This check stands apart from the chain below, so both the project filter and one of the
        // later filters can be replayed in one refresh.
        if (_activeProjectId > 0)
        {
            // The current filter button's name is saved before the simulated click replaces the
            // active button.
            _refreshFilterName = _btnActiveFilter.Name;
            Form.icHorizontal.Enabled = false;
            btnAnyFilter_Click(Form.btnProjectFilter, new EventArgs());
        }

        if (_activeMefId > 0)
        {
            _refreshFilterName = _btnActiveFilter.Name;           
            Form.icHorizontal.Enabled = false;
            btnAnyFilter_Click(Form.btnMefFilter, new System.EventArgs());
        }
        else if (_refreshComponentId > 0)
        {            
            _refreshFilterName = _btnActiveFilter.Name;
            btnAnyFilter_Click(Form.btnAnyFilter, new System.EventArgs());
            // Switching to the shipment tab happens after the filter click, and the component id
            // is restored only after that.
            Form.spTabStrip1.SelectedTab = Form.btnLevelShipment;
            _activeComponentId = _refreshComponentId;            
            //The level 2 panel has already been initialized, so the control is disabled
            Form.dgvAvailableShipments.AllowUserToDeleteRows = false;
        }
        else if (_activeWorkshopCarriageId != null)
        {
            // The project filter is applied first, then the tuple's second item becomes the filter
            // value and its first the active carriage, before the project shipping filter is
            // initialized.
            _refreshFilterName = _btnActiveFilter.Name;
            btnAnyFilter_Click(Form.btnProjectFilter, new EventArgs());
            _activeFilter.Set("", _activeWorkshopCarriageId.Item2);
            _activeCarriageId = _activeWorkshopCarriageId.Item1;
            InitializeProjectShippingFilter();
        }
        else if (ventilationRowArgs != null)
        {
            _refreshFilterName = _btnActiveFilter.Name;
            Form.icHorizontal.Enabled = false;
            btnAnyFilter_Click(Form.btnAnyFilter, new System.EventArgs());
            // Either level may be null, so each id is copied only when its level is present.
            Form.spTabStrip1.SelectedTab = Form.btnLevelComposition;
            if (ventilationRowArgs.Level1 != null)
                _activeComponentId = ventilationRowArgs.Level1.ID;

            if (ventilationRowArgs.Level2 != null)
                _activeCarriageId = ventilationRowArgs.Level2.ID;
        }
            

        // Runs on every refresh, whichever filter branch was taken.
        RefreshContext_RefreshToRight(true);
    }

    void RefreshContext_CollectShipmentsToDestock()
    {
        // With stock management or auto destock off, spp is left as it was.
        if (StockManagementEnabled && AutoDestockEnabled)
        {
            spp = new HashSet<int>();
            // Only rows modified in the current version that match the status filter expression
            // are collected.
            var rows = _tour.SelectDataRows(string.Format("SHIPMENT_STATUS_FILTER {0}", 256), "", DataViewRowState.ModifiedCurrent);
            if (rows != null && rows.Any())
            {
                foreach (var row in rows)
                {
                    var shipmentId = row.ToSpRow<Shipment_Row>().SHP_ID.ToInt32(0);
                    spp.Add(shipmentId);
                }
            }
        }
    }

    void RefreshContext_DestockShippingParts()
    {
        var list = spp;
        // Nothing happens when no shipments were collected or either stock setting is off.
        if (list?.Any() == true && StockManagementEnabled && AutoDestockEnabled)
        {
            var mgr = new FormShippingProductDestockManager(
                new ShippingProductDestockContext(connectionId)
                {
                    ShipmentToDestockList = spp
                });
            try
            {
                mgr.Load();
                mgr.ShowDialog();
            }
            finally
            {
                // The dialog is disposed even when loading or showing it throws.
                mgr?.Dispose();
            }

            // Cleared after the dialog so the same shipments are not offered again on the next
            // call.
            spp = new HashSet<int>();
        }
    }
    #endregion Event Handlers

    void UpdateShipmentsDeleteState()
    {
        // Deletion in the shipments grid follows CanDeleteShipments each time this is called.
        Form.dgvShipments.AllowUserToDeleteRows = CanDeleteShipments();
    }

    void ComponentPreview_ActivateZoom()
    {
        previewShp2D.Activate(ManagerType.Zoom, true);
    }

    void ComponentPreview_Deactivate()
    {
        previewShp2D.Deactivate();
    }

    void ComponentPreview_ActivatePan()
    {
        previewShp2D.Activate(ManagerType.Pan, true);
    }

    void ResetGestionProduitImpact()
    {
        // Resetting means calling the impact handler with false.
        HandleGestionProduitImpact(false);
    }
}
