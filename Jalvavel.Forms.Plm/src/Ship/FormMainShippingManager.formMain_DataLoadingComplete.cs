/*
 * Handles the end of background loads and selection changes for the carriage, shipment and
 * shipment-detail grids of the main shipping form, and opens the modal carriage and shipment
 * editors. Both editor-opening paths set SuspendBindingNormeLinBase to true. The two
 * RunWorkerCompleted handlers clear it again, release their lock if it is held, and restore the
 * form through SetMode(true). currentCarriage, currentShipment and currentShipmentDet hold the
 * selection that the selection handlers set and that the editors, link creation and
 * CarriageIsNotEmpty read. Selecting a carriage refreshes its shipments, and selecting a shipment
 * refreshes its details.
 */
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Lock;
using NormeLin.Plm.Ship;
using NormeLin.Plm.Ship.Carriage;
using NormeLin.Plm.Ship.Commons;
using NormeLin.Plm.Ship.CarriageShp;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.ShipmentDet;
using NormeLin.Plm.Ship.ShipmentStatus;
using NormeLin.Plm.Ship.Vehicle;
using NormeLin.Plm.Ship.VehicleClass;
using NormeLin.Plm.Ws;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Nesting;
using Jalvavel.Processes.Plm.Ship;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Ship
{
  public partial class FormMainShippingManager : FormStandardManager<Jalvavel.Forms.Plm.Ship.FormMainShipping>
  {
    private void formMain_DataLoadingComplete(object sender, RunWorkerCompletedEventArgs e)
    {
      // The carriage lock is deleted only when it exists and is set, so a load that never took the
      // lock leaves it alone.
      if (this.carriageLock != null && this.carriageLock.IsSet)
        this.carriageLock.Delete();
      if (this.SuspendBindingNormeLinBase)
        this.SuspendBindingNormeLinBase = false;
      this.SetMode(true);
      SetBtnAutoEnableDisable();
      this.form.dgvPackages.LoadDataAuto();
    }

    private void formMain_ShipmentsLoadingComplete(object sender, RunWorkerCompletedEventArgs e)
    {
      if (this.shipmentLock != null && this.shipmentLock.IsSet)
        this.shipmentLock.Delete();
      if (this.SuspendBindingNormeLinBase)
        this.SuspendBindingNormeLinBase = false;
      this.SetMode(true);
      // Unlike the carriage path, shipment completion goes on to load the shipment details rather
      // than reloading the packages grid.
      this.LoadDataShipmentDetails();
    }

    private bool AddCarriageShipLink(IDetRow[] rows, int nbCarriage = 1)
    {
      // The array is copied into a list and passed to AddItems with a Copy drag effect. nbCarriage
      // defaults to 1, and the result of AddItems is returned unchanged.
      return this.AddItems(((IEnumerable<IDetRow>) rows).ToList<IDetRow>(), DragDropEffects.Copy, nbCarriage);
    }

    private void HandleDragEnterOnCarriageGrid() 
    {
      // Nothing opens when no row is current, when the save button is enabled, or while the grid
      // is in edit mode.
      if (form.dgvCarriages.CurrentRow == null || form.tsBtnSave.Enabled || form.dgvCarriages.EditGrid)
        return;

      // currentCarriage becomes whatever row is current, or null if its bound item is not a Carriage_Row,
      // before the editor opens.
      currentCarriage = form.dgvCarriages.CurrentRow.DataBoundItem as Carriage_Row;
      MenuItemCarriageStatusClick();
    }

    private void RemoveCarriageRowIfEmpty()
    {
      // Only clears the current carriage reference; no row is removed from any table.
      this.currentCarriage = (Carriage_Row) null;
    }

    private void MenuItemCarriageStatusClick(int status = -1)
    {
      // Any exception raised while preparing or opening the editor is caught and discarded, which
      // can leave SuspendBindingNormeLinBase set.
      try
      {
        // The flag is not cleared in this method; the loading-complete handlers clear it.
        this.SuspendBindingNormeLinBase = true;
        // Details is built once from the carriage grid's rights and then reused, so the bDelete
        // value set below stays in it between calls.
        if (this.Details == null)
          this.Details = new Function(this.form.dgvCarriages.Function);
        Function details = this.Details;
        // Delete is allowed only when hasSelectedCarriages is set and the grid's own rights also allow deletion.
        details.bDelete = this.hasSelectedCarriages && this.form.dgvCarriages.Function.bDelete;
        FormCarriageManager formCarriageManager = new FormCarriageManager();
        formCarriageManager.SetDroits(this.Details);
        formCarriageManager.CarriageTable = this.carriageTable;
        formCarriageManager.CarriageRow = this.currentCarriage;
        formCarriageManager.VehicleTable = this.vehicleTable;
        formCarriageManager.VehicleClassTable = this.vehicleClassTable;
        formCarriageManager.FermetureSurAutreSaisie = true;
        // status is -1 when the method is called without an argument, as on the drag-enter path.
        formCarriageManager.StatusToApply = status;
        this.OpenModalManagedForm((ManagedForm) formCarriageManager, false);
      }
      catch
      {
      }
    }

    private void HandleCarriageSelectionChanged(Carriage_Row carriageRow)
    {
      // The binding source is repointed only when the selected row belongs to a different table
      // from the one bound now; a null row leaves it as it is.
      if (carriageRow != null && (object) carriageRow.Table != this.form.bsCarriageTable.DataSource)
        this.form.bsCarriageTable.DataSource = (object) carriageRow.Table;
      
      // This is a reference comparison. Reselecting the same row skips resetting the level
      // buttons, but shipments are still refreshed and the mode restored below.
      if ((object) this.currentCarriage != (object) carriageRow) 
      {
        this.currentCarriage = carriageRow;
        if (this.currentCarriage != null)  
        {
          // Both level selections are cleared before RefreshLevelButtons, so a newly chosen
          // carriage starts with no shipment or composition level selected.
          form.btnLevelShipment.SelectedElement = string.Empty;
          form.btnLevelComposition.SelectedElement = string.Empty;
          RefreshLevelButtons();
        }
      }
      RefreshCarriageShipments();
      SetMode(true);
    }

    private bool CarriageIsNotEmpty()
    {
      Carriage_Row carriageRow = (Carriage_Row) null;
      bool flag = true;
      bool carriageRowIsEmpty = false;
      // With no carriage selected, a selected shipment that still carries a positive CAR_ID counts
      // as linked without a carriage.
      if (base.Form.dgvCarriages.SelectedRow.Count == 0)
        carriageRowIsEmpty = true;
      // An empty shipment grid gives false whatever is selected.
      if (base.Form.dgvShipments.Rows.Count > 0)
      {
        foreach (DataGridViewRow selectedRow in (IEnumerable) base.Form.dgvShipments.SelectedRow)
        {
          // An exception on one row is ignored, and the loop moves on to the next selected row.
          try
          {
            Shipment_Row dataBoundItem = selectedRow.DataBoundItem as Shipment_Row;
            if (dataBoundItem != null)
            {
              bool linkedWithoutCarriage = carriageRowIsEmpty && dataBoundItem.CAR_ID.ToInt32(0) > 0;
              // Only the first selected shipment that is linked without a carriage, or whose
              // SHP_STA_Int is 2 or 4, decides the result; the others are skipped. For example,
              // selected shipments with statuses 1 and 3 and no such link leave flag true.
              if (!linkedWithoutCarriage && dataBoundItem.SHP_STA_Int != 2 && dataBoundItem.SHP_STA_Int != 4)
                continue;
              // A deciding shipment with no positive CAR_ID gives false.
              if (dataBoundItem.CAR_ID.ToInt32(0) <= 0)
              {
                flag = false;
                break;
              }
              carriageRow = this.currentCarriage;
              if (carriageRow == null)
              {
                flag = false;
                break;
              }
              // Otherwise the result is true only when the current carriage's CAR_STA converts to
              // PackageStatus.Pending; a missing current carriage gives false above.
              flag = carriageRow.CAR_STA.ToEnumType<PackageStatus>() == PackageStatus.Pending;
              break;
            }
          }
          catch
          {
          }
        }
      }
      else
        flag = false;
      return flag;
    }

    private void HandleDragEnterOnShipmentGrid()
    {
      // Uses the same guards as the carriage grid: no current row, an enabled save button or edit
      // mode stops it.
      if (form.dgvShipments.CurrentRow == null || form.tsBtnSave.Enabled || form.dgvShipments.EditGrid)
        return;
      currentShipment = form.dgvShipments.CurrentRow.DataBoundItem as Shipment_Row;
      // A positive filterCarriageId stops the shipment editor from opening, although currentShipment has already been
      // updated.
      if (filterCarriageId > 0)
        return;
      MenuItemShipClick();
    }

    private void RemoveShipmentRowIfEmpty()
    {
      this.currentShipment = (Shipment_Row) null;
    }

    private void MenuItemShipClick()
    {
      this.SuspendBindingNormeLinBase = true;
      // customerOrProjectId starts at -1. wsId is -1 with no current shipment and is otherwise
      // taken from that shipment's WS_ID.
      int customerOrProjectId = -1;
      int wsId = -1;
      if (this.currentShipment != null)
        wsId = this.currentShipment.WS_ID.ToInt32(0);
      // The customer, MEF and subcontractor filters pass the filter element's ID. The MEF filter
      // also replaces wsId with GetMefWsId, and the project filter replaces it with spb only when
      // spb is positive. Any other filter keeps customerOrProjectId at -1.
      switch (this.selectedFilter)
      {
        case MainShippingFilter.CustomerFilter:
          customerOrProjectId = this.filterElement.ID;
          break;
        case MainShippingFilter.MefFilter:
          customerOrProjectId = this.filterElement.ID;
          wsId = this.GetMefWsId();
          break;
        case MainShippingFilter.ProjectFilter:
          if (this.spb > 0)
            wsId = this.spb;
          break;
        case MainShippingFilter.Subcontractor:
          customerOrProjectId = this.filterElement.ID;
          break;
      }
      FormShipmentManager formShipmentManager = new FormShipmentManager(customerOrProjectId, this.selectedFilter);
      // The shipment editor takes its rights from the carriage grid's Function, not from Details.
      formShipmentManager.SetDroits(this.form.dgvCarriages.Function);
      formShipmentManager.ShipmentTable = this.shipmentTable;
      formShipmentManager.ShipmentRow = this.currentShipment;
      formShipmentManager.CarriageRow = this.currentCarriage;
      formShipmentManager.CarriageShpTable = this.carriageShpTable;
      formShipmentManager.FermetureSurAutreSaisie = true;
      formShipmentManager.DisableBtnDelete = this.ValidDisableBtnDelete();
      formShipmentManager.WsId = wsId;
      // The selected rows are mapped to Shipment_Row, with null for any row bound to another type,
      // and used to compute the earliest date allowed for a status change.
      List<Shipment_Row> list = ((IEnumerable) base.Form.dgvShipments.SelectedRow).Cast<DataGridViewRow>().Select<DataGridViewRow, Shipment_Row>((Func<DataGridViewRow, Shipment_Row>) (row => row.DataBoundItem as Shipment_Row)).ToList<Shipment_Row>();
      formShipmentManager.EarliestAllowedDateTimeForStatus = this.GetEarliestDateTimeForStatus(list, this.selectedShipmentStatusTable);
      this.OpenModalManagedForm((ManagedForm) formShipmentManager, false);
    }

    private void HandleShipmentSelectionChanged(Shipment_Row shipmentRow)
    {
      this.currentShipment = shipmentRow;
      if (this.currentShipment != null)
        this.form.btnLevelComposition.SelectedElement = string.Empty;
      this.RefreshShipmentDetails();
      this.SetMode(true);
    }

    private void HandleShipmentDetailSelectionChanged(ShipmentDet_Row shipmentDetRow)
    {
      this.currentShipmentDet = shipmentDetRow;
      if (shipmentDetRow != null && (object) shipmentDetRow.Table != this.form.bsShipmentDetTable.DataSource)
        this.form.bsShipmentDetTable.DataSource = (object) shipmentDetRow.Table;
      this.SetButtonsShipmentDetail();
    }

    private void AbortLoaders()
    {
      // The three events are only dropped here, not signalled. A main loader thread that is still
      // running then has its command cancelled through the main PLM connection before the
      // reference is cleared.
      this.snw = (ManualResetEvent) null;
      this.snu = (ManualResetEvent) null;
      this.snv = (ManualResetEvent) null;
      Thread threadMainLoader = this.mainLoaderThread;
      if (threadMainLoader != null && threadMainLoader.IsAlive)
        ((ConnectionFlavorBase) ConnexionManager.PlmMain).CancelThreadCommand(threadMainLoader);
      this.mainLoaderThread = (Thread) null;
    }

    private void UpdateShipmentWithNewCarriageShipLink(Shipment_Row row)
    {
        // A null row or a missing link table makes this call do nothing.
        if (row == null || this.carriageShpTable == null)
            return;
        // Expects currentCarriage to be set; the new link always goes to the current load.
        int num1 = this.currentCarriage.CAR_ID.ToInt32(0);
        // The new link row pairs the current carriage with the shipment, and the shipment row
        // itself gets the same CAR_ID.
        CarriageShp_Row new_row = new CarriageShp_Row(this.carriageShpTable.GetTable());
        new_row.CAR_ID = num1;
        new_row.SHP_ID = row.SHP_ID.ToInt32(0);
        row.CAR_ID = num1;
        this.carriageShpTable.NewRow((Row)new_row);
        DataRow[] shipmentRows = this.shipmentTable.SelectDataRows("SHP_ID = " + row.SHP_ID.ToInt32(0).ToString());
        // When the shipment is already in shipmentTable, only its CAR_ID is updated and the filter is
        // reapplied; otherwise the row is added and kept in snh.
        if (shipmentRows.Length == 1)
        {
          shipmentRows[0]["CAR_ID"] = num1;
          this.shipmentTable.DoFilterAndSort();
        }
        else
        {
          if (snh == null)
            snh = new List<Shipment_Row>();
          snh.Add(this.shipmentTable.AddRow(row));
        }
        // The shipment's gross and net weights, read as doubles, are passed to
        // UpdateCarriageWeight.
        double num2 = row.SHP_GRS_WGT.ToDouble(0);
        double num3 = row.SHP_NET_WGT.ToDouble(0);
        this.UpdateCarriageWeight(num2, num3);
    }

    private bool LoadDataWsMag()
    {
      // managedAssemblyWsTable is loaded only while it is null, using CurrentCompany.ID at that
      // moment.
      if (this.managedAssemblyWsTable == null)
        this.managedAssemblyWsTable = Ws_Factory.GetWsManagedAssembly(CurrentCompany.ID);
      // The assembly list is fetched once per company and cached in managedAssemblyWsTable; an empty list gives
      // false.
      return this.managedAssemblyWsTable.Count > 0;
    }
  }
}
