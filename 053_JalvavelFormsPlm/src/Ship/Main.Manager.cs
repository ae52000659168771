namespace Jalvavel.Forms.Plm.Ship;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex;
using ElnoRa.Data.Alridex.Ship;
using ElnoRa.Dlg;
using ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Extensions;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.PackageChecking;
using NormeLin.Plm.Ship.PackageStatus;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.ShipmentDet;
using NormeLin.Plm.Ship.ShipmentRequiredDoc;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Nesting;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Processes.Plm.Ship.Market.Common;
using static Jalvavel.Forms.Plm.Ship.Contexts.ShippingManagerContext;
using Jalvavel.Forms.Plm.Ship.Contexts;
using ZalneBex;
using Jalvavel.Processes.Plm.Ship.Commons;
using Jalvavel.Processes.SiteOrder.Data;
using ElnoRa.Graphics;
using Jalvavel.Processes.QAlim.Mad;
using TeldaRia;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using static ElnoRa.NormeLinTableViewX;
using NormeLin.Hmi;
using NormeLin.Base;
using BaseResources = Jalvavel.Resources.FormsResourcesStd;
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
        if (Param.DrawingStatus && _form.projectMgrStateFilterSelector.GetSelectedValues().Count() > 0 && _form.projectMgrStateFilterSelector.GetSelectedValues().First() != DrawingStatus.None)
        {
            State_DrawingStatusFilterCheckStateChanged();
        }
        // The project filter is clicked first, so when a batch id is also set, the batch filter
        // below is applied after it and decides the final filter.
        if (_activeProjectId > 0)
        {
            // Each restore path records the name of the filter button that was active before the
            // refresh, taken before the simulated click changes it.
            _refreshFilterName = _btnActiveFilter.Name;
            _form.icHorizontal.Enabled = false;
            btnAnyFilter_Click(_form.btnProjectFilter, new EventArgs());
        }

        if (_activeMefId > 0)
        {
            _refreshFilterName = _btnActiveFilter.Name;           
            _form.icHorizontal.Enabled = false;
            btnAnyFilter_Click(_form.btnMefFilter, new System.EventArgs());
        }
        else if (_refreshComponentId > 0)
        {            
            _refreshFilterName = _btnActiveFilter.Name;
            btnAnyFilter_Click(_form.btnAnyFilter, new System.EventArgs());
            _form.spTabStrip1.SelectedTab = _form.btnLevelShipment;
            // The component id is copied only after the filter click and tab change, so whatever
            // those steps set is overwritten by the saved value.
            _activeComponentId = _refreshComponentId;            
            //The level 2 panel has already been initialized, so the control is disabled
            _form.dgvAvailableShipments.AllowUserToDeleteRows = false;
        }
        else if (_activeWorkshopCarriageId != null)
        {
            _refreshFilterName = _btnActiveFilter.Name;
            btnAnyFilter_Click(_form.btnProjectFilter, new EventArgs());
            // The carriage id goes in the second slot of the filter with an empty first slot; the
            // project filter click above runs first so this value replaces whatever that click
            // set.
            _activeFilter.Set("", _activeWorkshopCarriageId.Item2);
            _activeCarriageId = _activeWorkshopCarriageId.Item1;
            InitializeProjectShippingFilter();
        }
        else if (_vrowClicEvent != null)
        {
            _refreshFilterName = _btnActiveFilter.Name;
            _form.icHorizontal.Enabled = false;
            btnAnyFilter_Click(_form.btnAnyFilter, new System.EventArgs());
            _form.spTabStrip1.SelectedTab = _form.btnLevelComposition;
            if (_vrowClicEvent.Level1 != null)
                _activeComponentId = _vrowClicEvent.Level1.ID;

            if (_vrowClicEvent.Level2 != null)
                _activeCarriageId = _vrowClicEvent.Level2.ID;
        }
            

        // Runs on every path, including when no saved filter applies.
        RefreshContext_RefreshToRight(true);
    }

    void RefreshContext_CollectShipmentsToDestock()
    {
        // When either stock setting is off the previous set is left as it is, and the destock step
        // below does nothing while that setting stays off.
        if (StockManagementEnabled && AutoDestockEnabled)
        {
            _shipmentsToDestock = new HashSet<int>();
            // Only rows changed since the last accept are read, so shipments that were not edited
            // in this session are never destocked.
            var rows = _tour.SelectDataRows(string.Format("SHIPMENT_STATUS_FILTER {0}", 256), "", DataViewRowState.ModifiedCurrent);
            if (rows != null && rows.Any())
            {
                foreach (var row in rows)
                {
                    // A missing or unreadable id becomes 0 and is still added to the set; the
                    // HashSet keeps one entry per shipment however many rows share it.
                    var shipmentId = row.ToSpRow<Shipment_Row>().SHP_ID.ToInt32(0);
                    _shipmentsToDestock.Add(shipmentId);
                }
            }
        }
    }

    void RefreshContext_DestockShippingParts()
    {
        var list = _shipmentsToDestock;
        if (list?.Any() == true && StockManagementEnabled && AutoDestockEnabled)
        {
            var mgr = new FormShippingProductDestockManager(
                new ShippingProductDestockContext(connectionId)
                {
                    ShipmentToDestockList = _shipmentsToDestock
                });
            try
            {
                mgr.Load();
                mgr.ShowDialog();
            }
            finally
            {
                // The dialog is disposed even when Load or ShowDialog throws.
                mgr?.Dispose();
            }

            // The set is cleared only after the dialog closes without an exception, so the same
            // shipments are not offered again on the next refresh.
            _shipmentsToDestock = new HashSet<int>();
        }
    }
    #endregion Event Handlers

    void UpdateShipmentsDeleteState()
    {
        // Recomputed on each call so the grid follows the current delete right.
        _form.dgvShipments.AllowUserToDeleteRows = CanDeleteShipments();
    }

    void ComponentPreview_ActivateZoom()
    {
        _componentPreview.Activate(ManagerType.Zoom, true);
    }

    void ComponentPreview_Deactivate()
    {
        _componentPreview.Deactivate();
    }

    void ComponentPreview_ActivatePan()
    {
        _componentPreview.Activate(ManagerType.Pan, true);
    }

    void ResetGestionProduitImpact()
    {
        HandleGestionProduitImpact(false);
    }
}
