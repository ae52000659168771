/*
 * Event handlers for a shipping planning calendar and its side lists of carriages, shipments and
 * packages. A mouse-up on the calendar records either the clicked plan item (currentPlanItem) or
 * the clicked date (selectedDate), and swaps which context menu the calendar shows. Later menu
 * clicks read that stored state to open the editor matching the row behind the item, or to reset
 * and refresh it. Each list load runs a begin, loading and completed cycle: isAudit is true during
 * the load, and the matching loaded flag is reset at the start and set at the end. Row changes in
 * the carriage and shipment grids store the current row and reload the composition grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Data;
using NormeLin.Plm.Ship.Vehicle;
using NormeLin.Plm.Ship.VehicleClass;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.Carriage;
using NormeLin.Plm.Ship.CarriageShp;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex.Nesting;
using ElnoRa.Data.Alridex.Ship;
using ElnoRa.Data.Alridex.Plan;




namespace Jalvavel.Forms.Plm.Ship
{
    public partial class FormShpPlanningManager : FormStandardManager<FormShpPlanning>
    {

        #region events

        private void SolvevanPlan_MouseUp(object sender, MouseEventArgs e)
        {
            // A click on a plan item stores the item and binds only the items menu. The return
            // skips the date logic, so selectedDate keeps its earlier value.
            if (sender is ElnoRa.Data.Alridex.Ship.CalendarShpPlanItem cal)
            {
                currentPlanItem = cal;
                // The calendar menu is cleared before the items menu is set, so only one of the
                // two menus is bound to calendarView1 at a time.
                Form.CalendarShpPlanning.cmbCalendar.SetContextMenuEx(Form.CalendarShpPlanning.calendarView1, null);
                Form.CalendarShpPlanning.cmbItems.SetContextMenuEx(Form.CalendarShpPlanning.calendarView1, Form.CalendarShpPlanning.biItems);
                return;
            }

            // A click on empty calendar space clears the stored item, so the item commands below
            // (open, refresh, PDF) return early until an item is clicked again.
            currentPlanItem = null;

            // In Day view the whole view is a single date, so the toolbar start date is used
            // instead of the point under the mouse.
            if (((ElnoRa.EnumSelectorItem<ElnoRa.Data.Alridex.Plan.CalendarView>)Form.periodToolBar1.PeriodSelector).Value == ElnoRa.Data.Alridex.Plan.CalendarView.Day)
            {
                selectedDate = Form.periodToolBar1.StartDate;
            }
            else
            {
                // If the point maps to no date, selectedDate keeps its previous value. start.Date
                // drops the time, so a cell starting at 14:30 gives midnight of that day.
                if (Form.CalendarShpPlanning.calendarView1.GetDateSelectionFromPoint(new Point(e.X, e.Y), out DateTime start, out DateTime end))
                    selectedDate = start.Date;
            }
            // This mirrors the item case: the calendar menu is bound and the items menu is
            // removed.
            Form.CalendarShpPlanning.cmbCalendar.SetContextMenuEx(Form.CalendarShpPlanning.calendarView1, Form.CalendarShpPlanning.biCalendar);
            Form.CalendarShpPlanning.cmbItems.SetContextMenuEx(Form.CalendarShpPlanning.calendarView1, null);
        }

        /// <summary>
        /// Opens the carriage editor with no row and the default status of -1, so it starts a new
        /// carriage on selectedDate.
        /// </summary>
        private void New_Click(object sender, EventArgs e)
        {
            OpenCarriage();
        }


        /// <summary>
        /// Opens the shipment editor with no row, so it starts a new shipment on selectedDate.
        /// </summary>
        private void biNewShipment_Click(object sender, EventArgs e)
        {
            OpenShipment();
        }
        private void biNewPackage_Click(object sender, EventArgs e)
        {
            OnLoadingPackagingManager();
        }


        /// <summary>
        /// Opens the editor that matches the runtime type of the clicked item's row. A row of none
        /// of the three types opens nothing.
        /// </summary>
        private void OpenAndRefreshCarriage_Click(object sender, EventArgs e)
        {
            if (currentPlanItem == null)
                return;

            // If ForceUserToSave returns false, the command stops before any editor opens.
            if (!ForceUserToSave())
                return;

            if (currentPlanItem.Row is NormeLin.Plm.Ship.Carriage.Carriage_Row carriageRow)
            {
                OpenCarriage(carriageRow);
            }
            if (currentPlanItem.Row is NormeLin.Plm.Ship.Shipment.Shipment_Row shipmentRow)
            {
                OpenShipment(shipmentRow);
            }
            if (currentPlanItem.Row is NormeLin.Plm.Ship.Package.Package_Row packageRow)
            {
                OnLoadingPackagingManager(packageRow);
            }


        }

        private void RefreshEvent_Click(object sender, EventArgs e)
        {
            DateTime d = new DateTime();
            try
            {
                if (currentPlanItem == null)
                    return;

                // The display date is read before the item is removed from the view, because the
                // non-Day refresh needs it afterwards.
                d = currentPlanItem.DisplayDate;
                currentPlanItem.ResetForecast();
                // After removal, currentPlanItem still refers to this item, so a second refresh
                // click runs again on it.
                Form.CalendarShpPlanning.calendarView1.CustomItems.Remove(currentPlanItem);

                // Day view refreshes without a date. Other views refresh around the date captured
                // from the item.
                if (((ElnoRa.EnumSelectorItem<ElnoRa.Data.Alridex.Plan.CalendarView>)Form.periodToolBar1.PeriodSelector).Value == ElnoRa.Data.Alridex.Plan.CalendarView.Day)
                {
                    Form.CalendarShpPlanning.RefreshAndSortCalendarViewDay();
                }
                else
                {
                    Form.CalendarShpPlanning.RefreshAndSortCalendar(d);

                }
            }
            catch (Exception ex)
            {
                // Any failure is shown in a message box instead of escaping the click handler.
                ElnoRa.MessageBox.Show(ex);
            }
        }

        private void PDF_Click(object sender, EventArgs e)
        {
            if (currentPlanItem == null)
                return;

            if (!ForceUserToSave())
                return;

            // A carriage passes its CAR_ID and no shipment pair. A shipment passes -1 as the
            // carriage id and the pair (SHP_ID, COM_ID). A package goes to the package ribbon
            // loader instead.
            if (currentPlanItem.Row is NormeLin.Plm.Ship.Carriage.Carriage_Row carriageRow)
            {
                OnLoadingShipmentManager(carriageRow.CAR_ID.ToInt32(0), null);
            }
            if (currentPlanItem.Row is NormeLin.Plm.Ship.Shipment.Shipment_Row shipmentRow)
            {
                OnLoadingShipmentManager(-1, new Tuple<int, int>(shipmentRow.SHP_ID.ToInt32(0), shipmentRow.COM_ID.ToInt32(0)));
            }
            if (currentPlanItem.Row is NormeLin.Plm.Ship.Package.Package_Row packageRow)
            {
                OnLoadingCalendarPackageRibbon(packageRow);
            }
        }



        /// <summary>
        /// Works like the calendar-item open command, but it takes the current row of the grid on
        /// the selected tab. The `as` cast gives null for an unexpected row type, and with a null
        /// row OpenCarriage and OpenShipment open the editor for a new record.
        /// </summary>
        private void biSelected_Click(object sender, EventArgs e)
        {
            if (!ForceUserToSave())
                return;

            if (Form.calendarShpItemComp1.tabControl1.SelectedTab == Form.calendarShpItemComp1.tiCarriage)
            {
                if (Form.calendarShpItemComp1.dgvCarriage.CurrentRow != null)
                {
                    var row = Form.calendarShpItemComp1.dgvCarriage.CurrentRow.DataBoundItem as NormeLin.Plm.Ship.Carriage.Carriage_Row;
                    OpenCarriage(row);
                }
            }
            if (Form.calendarShpItemComp1.tabControl1.SelectedTab == Form.calendarShpItemComp1.tiShipment)
            {
                if (Form.calendarShpItemComp1.dgvShipment.CurrentRow != null)
                {
                    var row = Form.calendarShpItemComp1.dgvShipment.CurrentRow.DataBoundItem as NormeLin.Plm.Ship.Shipment.Shipment_Row;
                    OpenShipment(row);
                }
            }
            if (Form.calendarShpItemComp1.tabControl1.SelectedTab == Form.calendarShpItemComp1.tiPackage)
            {
                if (Form.calendarShpItemComp1.dgvPackage.CurrentRow != null)
                {
                    var row = Form.calendarShpItemComp1.dgvPackage.CurrentRow.DataBoundItem as NormeLin.Plm.Ship.Package.Package_Row;
                    OnLoadingPackagingManager(row);
                }
            }
        }

        /// <summary>
        /// The grid counterpart of the PDF command. It uses the same id mapping: CAR_ID for a
        /// carriage, and -1 with (SHP_ID, COM_ID) for a shipment.
        /// </summary>
        private void biSelectedRefresh_Click(object sender, EventArgs e)
        {
            if (!ForceUserToSave())
                return;

            if (Form.calendarShpItemComp1.tabControl1.SelectedTab == Form.calendarShpItemComp1.tiCarriage)
            {
                if (Form.calendarShpItemComp1.dgvCarriage.CurrentRow != null)
                {
                    var row = Form.calendarShpItemComp1.dgvCarriage.CurrentRow.DataBoundItem as NormeLin.Plm.Ship.Carriage.Carriage_Row;
                    OnLoadingShipmentManager(row.CAR_ID.ToInt32(0), null);
                }
            }
            if (Form.calendarShpItemComp1.tabControl1.SelectedTab == Form.calendarShpItemComp1.tiShipment)
            {
                if (Form.calendarShpItemComp1.dgvShipment.CurrentRow != null)
                {
                    var row = Form.calendarShpItemComp1.dgvShipment.CurrentRow.DataBoundItem as NormeLin.Plm.Ship.Shipment.Shipment_Row;
                    OnLoadingShipmentManager(-1, new Tuple<int, int>(row.SHP_ID.ToInt32(0), row.COM_ID.ToInt32(0)));
                }
            }
            if (Form.calendarShpItemComp1.tabControl1.SelectedTab == Form.calendarShpItemComp1.tiPackage)
            {
                if (Form.calendarShpItemComp1.dgvPackage.CurrentRow != null)
                {
                    var row = Form.calendarShpItemComp1.dgvPackage.CurrentRow.DataBoundItem as NormeLin.Plm.Ship.Package.Package_Row;
                    OnLoadingCalendarPackageRibbon(row);
                }
            }
        }

        #endregion

        #region CARRIAGE
        /// <summary>
        /// Start of the carriage list load. The loaded flag is reset when it exists, and isAudit
        /// stays true until the completed handler runs.
        /// </summary>
        void bsCarriageList_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
            if (carriageLoaded != null)
                carriageLoaded.Reset();

            isAudit = true;
        }
        void bsCarriageList_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            // The view is built only on the first load and reused on every later load.
            if (carriageView == null)
                carriageView = carriageTable.GetView("LoadFromShp", null, ListSortDirection.Ascending);
            e.DataSource = carriageView;
        }

        private void bsCarriageList_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            // The current item is reset while isAudit is still true. Only then is the flag cleared
            // and carriageLoaded set, so the set marks a fully finished load.
            Form.calendarShpItemComp1.bsCarriageTable.ResetCurrentItem();
            isAudit = false;
            if (carriageLoaded != null)
                carriageLoaded.Set();
        }
       
        private void dgvCarriage_CurrentlyDisplayedRowChanged(object sender, EventArgs e)
        {
            if (Form.calendarShpItemComp1.bsCarriageTable.Current != null)
            {
                var row = Form.calendarShpItemComp1.bsCarriageTable.Current as NormeLin.Plm.Ship.Carriage.Carriage_Row;
                // The two tests together equal `currentCarriage != row`, except when both are
                // null; in that case SpecificDataGridViewRow(null) still runs and leaves the
                // composition grid untouched.
                if (currentCarriage == null || currentCarriage != row)
                    SpecificDataGridViewRow(row);
            }
            else
            {
                // With no current item, the stored carriage and the composition grid are both
                // cleared.
                currentCarriage = null;
                Form.calendarShpItemComp1.dgvComposition.DataSource = null;
            }
           
        }

        /// <summary>
        /// Rebinds the carriage list to carriageView if it is bound to another source, stores the
        /// row, and reloads the composition grid only for a non-null row. The shipment overload
        /// below follows the same steps.
        /// </summary>
        private void SpecificDataGridViewRow(NormeLin.Plm.Ship.Carriage.Carriage_Row row)
        {
            if (row != null)
            {
                if (carriageView != Form.calendarShpItemComp1.bsCarriageTable.DataSource)
                    Form.calendarShpItemComp1.bsCarriageTable.DataSource = carriageView;
            }

            if (currentCarriage != row)
                currentCarriage = row;

            if (currentCarriage != null)
            {
                Form.calendarShpItemComp1.dgvComposition.LoadDataAuto();
            }
        }

        #region CARRIAGE OPEN
        /// <summary>
        /// status defaults to -1 and is passed through as StatusToApply. The rights allow creation
        /// and modification but not deletion.
        /// </summary>
        void OpenCarriage(NormeLin.Plm.Ship.Carriage.Carriage_Row row = null, int status = -1)
        {
            try
            {
                // The suspend flag is set before the form opens and is not reset in this method.
                SuspendBindingNormeLinBase = true;
                var newForm = new FormCarriageManager();
                newForm.SetDroits(new Function() { bCreation = true, bModification = true, bDelete = false });

                newForm.CarriageTable = carriageTable;
                newForm.CarriageRow = row;
                // PlanningDate is given only for a new carriage. An existing row keeps its own
                // date.
                if (row == null)
                {
                    if (selectedDate != null)
                    {
                        newForm.PlanningDate = selectedDate;
                    }
                }
                newForm.VehicleTable = vehicleTable;
                newForm.VehicleClassTable = vehicleClassTable;
                newForm.FermetureSurAutreSaisie = true;
                newForm.StatusToApply = status;
                // The editor receives the shared carriage, vehicle and vehicle class tables, not
                // copies made here.
                OpenModalManagedForm(newForm, false);
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }

        #endregion
        #endregion

        #region SHIPMENT  

        /// <summary>
        /// Same load cycle as the carriage list, using shipmentLoaded.
        /// </summary>
        void bsShipmentList_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
            if (shipmentLoaded != null)
                shipmentLoaded.Reset();
            isAudit = true;
        }

        private void bsShipmentList_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            // Built once from the "LoadFromShpPlanning" view and reused on later loads.
            if (shipmentView == null)
                shipmentView = shipmentTable.GetView("LoadFromShpPlanning", null, ListSortDirection.Ascending);
            e.DataSource = shipmentView;
        }

        private void bsShipmentList_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            Form.calendarShpItemComp1.bsShipmentTable.ResetCurrentItem();
            isAudit = false;
            if (shipmentLoaded != null)
                shipmentLoaded.Set();
        }

        private void dgvShipment_CurrentlyDisplayedRowChanged(object sender, EventArgs e)
        {
            if (Form.calendarShpItemComp1.bsShipmentTable.Current != null)
            {
                var row = Form.calendarShpItemComp1.bsShipmentTable.Current as NormeLin.Plm.Ship.Shipment.Shipment_Row;
                // As with carriages, a null current shipment with a null row still calls the row
                // method, which then does nothing visible.
                if (currentShipment == null || currentShipment != row)
                    SpecificDataGridViewRow(row);
            }
            else
            {
                currentShipment = null;
                Form.calendarShpItemComp1.dgvComposition.DataSource = null;
            }
        }
        private void SpecificDataGridViewRow(NormeLin.Plm.Ship.Shipment.Shipment_Row row)
        {
            if (row != null)
            {
                if (shipmentView != Form.calendarShpItemComp1.bsShipmentTable.DataSource)
                    Form.calendarShpItemComp1.bsShipmentTable.DataSource = shipmentView;
            }

            if (currentShipment != row)
                currentShipment = row;

            if (currentShipment != null)
            {
                Form.calendarShpItemComp1.dgvComposition.LoadDataAuto();
            }
        }

        #region SHIPMENT OPEN
        /// <summary>
        /// WsId stays -1 unless the row has a positive WS_ID. For example, WS_ID 7 gives 7, while 0
        /// or a new shipment gives -1.
        /// </summary>
        void OpenShipment(NormeLin.Plm.Ship.Shipment.Shipment_Row row = null)
        {
            try
            {
                SuspendBindingNormeLinBase = true;
                int idWs = -1;
                if (row != null)
                {
                    if (row.WS_ID.ToInt32(0) > 0)
                    {
                        idWs = row.WS_ID.ToInt32(0);
                    }
                }
                var newForm = new FormShipmentManager();
                newForm.SetDroits(new Function() { bCreation = true, bModification = true, bDelete = false });

                newForm.ShipmentTable = shipmentTable;
                newForm.ShipmentRow = row;
                if (row == null)
                {
                    if (selectedDate != null)
                    {
                        newForm.PlanningDate = selectedDate;
                    }
                }
                newForm.CarriageShpTable = carriageShpTable;
                newForm.FermetureSurAutreSaisie = true;
                // Deletion is blocked twice: through the rights (bDelete false) and through
                // DisableBtnDelete.
                newForm.DisableBtnDelete = true;
                newForm.WsId = idWs;
                OpenModalManagedForm(newForm, false);
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }

        }

        #endregion
        #endregion

        /// <summary>
        /// The package list load only raises isAudit. No view is built and no loaded flag is reset
        /// here.
        /// </summary>
        void bsPackageList_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
            isAudit = true;
        }

    }
}
