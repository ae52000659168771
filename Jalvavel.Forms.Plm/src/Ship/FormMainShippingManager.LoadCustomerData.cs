/*
 * Handles the three stages of the automatic data loads behind the shipping manager form, for the
 * customer, fabjob, subcontractor, carriage and shipment tables. Begin handlers set dataLoading,
 * refresh the display and, for carriages and shipments, detach row handlers and remove the old
 * tables from SpDatabase. Loading handlers pick a factory query from selectedFilter and the filter
 * ids and hand the resulting table back through the event args' DataSource. Completion handlers
 * store that table, register it again, reset the bound sources, clear dataLoading and call
 * Display. The carriage and shipment handlers share carriageTable and carriageShpTable, so a
 * reload undoes the previous registration before a new one is made.
 */
using ElnoRa;
using ElnoRa.Data.Alridex;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Customer;
using NormeLin.Base.Supplier;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Ship.Carriage;
using NormeLin.Plm.Ship.CarriageShp;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.Vehicle;
using NormeLin.Plm.Ship.VehicleClass;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Forms.Plm.Ship
{
    public partial class FormMainShippingManager : FormStandardManager<FormMainShipping>
    {
        /// <summary>
        /// Completion handler for the customer load; the as cast yields null when DataSource is not
        /// a Customer_Table, and that null is stored and passed on unchanged.
        /// </summary>
        private void LoadCustomerData(object sender, LoadDataAutoCompletedEventArgs e)
        {
            customerTable = e.DataSource as Customer_Table;

            // if it is a project progression we update the bar
            if (progressMonitorManager != null)
                progressMonitorManager.SetProgress(customerTable);

            // Clearing dataLoading before Display lets the display show the idle state; the begin
            // handlers set it back to true.
            dataLoading = false;

            Display();

            Form.dgvCustomerFilter.AllowUserToDeleteRows = false;
        }
        private void LoadFabjobData(object a, LoadDataAutoCompletedEventArgs b)
        {
            fabjobTable = b.DataSource as Fabjob_Table;

            // if it is a project
            if (progressMonitorManager != null)
                progressMonitorManager.SetProgress(fabjobTable);

            dataLoading = false;

            // ResetCurrentItem makes the binding source re-read its current item so the bound
            // controls show the freshly loaded fabjobs.
            form.bsFabJobTable.ResetCurrentItem();

            Display();

            Form.dgvMefFilter.AllowUserToDeleteRows = false;
        }
        private void BeginLoadingFabjobData(object a, BeginLoadDataAutoEventArgs b)
        {
            dataLoading = true;

            Display();
        }
        private void LoadingFabjobData(object a, LoadingDataAutoEventArgs b)
        {
            Fabjob_Table ret = null;

            // A positive filterMefId restricts the query to that fabjob; otherwise -1 is passed in
            // its place.
            if (filterMefId > 0)
                ret = Fabjob_Factory.GetOnlyNameIdByCpyId(CurrentCompany.ID, filterMefId);
            else
                ret = Fabjob_Factory.GetOnlyNameIdByCpyId(CurrentCompany.ID, -1);

            // The user's filter text from the event args is applied to the returned table before
            // it is handed back.
            ret.Filter = b.Filter.Value;

            b.DataSource = ret;
        }

        private void LoadSubcontractorData(object a, LoadDataAutoCompletedEventArgs b)
        {
            supplierTable = b.DataSource as Supplier_Table;

            // if it is a project
            if (progressMonitorManager != null)
                progressMonitorManager.SetProgress(supplierTable);

            dataLoading = false;

            form.bsSubcontractorTable.ResetCurrentItem();

            Display();

            Form.dgvSubcontractorFilter.AllowUserToDeleteRows = false;
        }
        private void BeginLoadingSubcontractor(object a, BeginLoadDataAutoEventArgs b)
        {
            dataLoading = true;

            Display();
        }
        private void LoadingSubcontractorData(object a, LoadingDataAutoEventArgs b)
        {
            // Subcontractors are fetched without a company id, so only the user's filter text
            // narrows them.
            Supplier_Table ret = Supplier_Factory.GetSubContractor();

            ret.Filter = b.Filter.Value;
            b.DataSource = ret;
        }

        /// <summary>
        /// Completion handler for carriages; it re-registers what BeginLoadingCarriagesData
        /// removed: the table in SpDatabase, the vehicle lookups and the column-change handler.
        /// </summary>
        private void LoadCarriagesData(object a, LoadDataAutoCompletedEventArgs b)
        {
            carriageTable = b.DataSource as Carriage_Table;

            if (carriageTable != null)
            {
                SpDatabase.Add(carriageTable);

                carriageTable.VehicleTable = vehicleTable;
                carriageTable.VehicleClassTable = vehicleClassTable;

                carriageTable.RowDataColumnChange += Carriage_RowDataColumnChange;
            }
            
            // LoadingCarriagesData clears carriageShpTable and fills it only for the project,
            // customer, MEF and subcontractor filters, so with AnyFilter nothing is added here and
            // LoadingShipmentData adds it instead.
            if (carriageShpTable != null)
                SpDatabase.Add(carriageShpTable);


            form.bsCarriageTable.ResetCurrentItem();

            // Navigation runs in order: the last carriage shipment first, then a pending carriage
            // that overrides it.
            SetTheNumber();
            // and navigate to the last carriage shipment
            NavigateToLastCarriageShipment();

            // A positive pendingCarriageId is used once and then reset to -1, so a later reload
            // goes back to the default navigation.
            if (pendingCarriageId > 0)
            {
                // then navigate to the current carriage Shipment
                NavigateToCurrentCarriageShipment(pendingCarriageId);
                pendingCarriageId = -1;
            }

            // When a lateLoadingManager exists it is given the new table; otherwise the grid is
            // simply repainted.
            if (lateLoadingManager != null)
                lateLoadingManager.StartLoading(carriageTable);
            else
                form.dgvCarriages.Refresh();

            TryNavigateToLastCarriage();

            // dataLoading is cleared only after every navigation step has run.
            dataLoading = false;

            Display();

            // snt is reset in BeginLoadingCarriagesData and set here, so it stays unset for the
            // whole span of a carriage load.
            if (snt != null)
                snt.Set();
        }

        private void BeginLoadingCarriagesData(object a, BeginLoadDataAutoEventArgs b)
        {
            if (snt != null)
                snt.Reset();

            dataLoading = true;

            // desactivate the binding data source event to the carriage shipment
            if (carriageTable != null)
            {
                // This removal pairs with the += in LoadCarriagesData, so the handler is attached
                // to the newly loaded table only once per load.
                carriageTable.RowDataColumnChange -= Carriage_RowDataColumnChange;
                SpDatabase.Remove(carriageTable);
            }

            if (carriageShpTable != null)
                SpDatabase.Remove(carriageShpTable);

            Display();
        }

        private void LoadingCarriagesData(object a, LoadingDataAutoEventArgs b)
        {
            // Cleared first so a carriage shipment table from a previous filter never carries
            // over; only the non-Any branches assign a new one.
            carriageShpTable = null;
            
            Carriage_Table ret = null;

            switch (selectedFilter)
            {
                case MainShippingFilter.AnyFilter:
                    // states stays null when no state is selected or when the joined list equals
                    // the aps.aicm(267131) string, and null is what GetByCpyId then receives;
                    // otherwise the selected values are joined as integers with the
                    // aps.aicm(267534) separator.
                    string states = null;

                    if(form.carriageStateFilterSelector.GetSelectedValues() != null)
                    {
                        states = string.Join(aps.aicm(267534), form.carriageStateFilterSelector.GetSelectedValues().Select(val => (int)val));
                        if (states == aps.aicm(267131))
                            states = null;
                    }

                    // Precedence is a ventilation row whose Level1 ID is positive, then a positive
                    // filterCarriageId, then all carriages of the current company limited by
                    // states.
                    if (ventilationRowArgs != null && ventilationRowArgs.Level1 != null && ventilationRowArgs.Level1.ID > 0)
                    {
                        // search for the CarriageId associated with the CarriageShipment
                        ret = Carriage_Factory.GetById(ventilationRowArgs.Level1.ID);
                    }
                    else if(filterCarriageId > 0)
                    {
                        ret = Carriage_Factory.GetById(filterCarriageId);
                    }
                    else
                        ret = Carriage_Factory.GetByCpyId(CurrentCompany.ID, states);
                    
                    break;

                case MainShippingFilter.ProjectFilter:

                    // filterElement.ID is read as a project, customer, MEF or subcontractor id
                    // depending on the branch, and each of these branches loads both carriages and
                    // carriage shipments for it.
                    int prjId = filterElement.ID;

                    ret = Carriage_Factory.GetByComId(prjId);
                    carriageShpTable = CarriageShp_Factory.GetByComId(prjId);
                    break;

                case MainShippingFilter.CustomerFilter:

                    int cliId = filterElement.ID;
                    ret = Carriage_Factory.GetByCliId(cliId);
                    carriageShpTable = CarriageShp_Factory.GetByCliId(cliId);
                    break;

                case MainShippingFilter.MefFilter:

                    int mefId = filterElement.ID;                    
                    ret = Carriage_Factory.GetByMefId(mefId);
                    carriageShpTable = CarriageShp_Factory.GetByMefId(mefId);

                    break;

                case MainShippingFilter.Subcontractor:

                    int subId = filterElement.ID;                    
                    ret = Carriage_Factory.GetBySupId(subId);
                    carriageShpTable = CarriageShp_Factory.GetBySupId(subId);

                    break;
                // An unknown filter leaves ret null, so the completion handler receives a null
                // DataSource.
                default:
                    break;
            }

            // The expression from FilterCarriage is applied only when a table was returned.
            if(ret != null)
                ret.Filter = FilterCarriage();
            b.DataSource = ret;
        }

        private void BeginLoadingShipmentData(object a, BeginLoadDataAutoEventArgs b)
        {
            // snv is reset at the start of each shipment load.
            if (snv != null)
                snv.Reset();

            dataLoading = true;

            if(shipmentTable != null)
            {
                shipmentTable.OnBeforeDeleteRow -= ShipmentTable_OnBeforeDeleteRow;
                shipmentTable.RowDataColumnChange -= ShipmentTable_RowDataColumnChange;
                SpDatabase.Remove(shipmentTable);
            }

            Display();
        }

        private void LoadingShipmentData(object a, LoadingDataAutoEventArgs b)
        {
            // carriageId comes from the current carriage, else from the ventilation row's Level1
            // ID (taken without a positive check), else from a positive filterCarriageId, and
            // stays -1 otherwise.
            int carriageId = -1;

            if (currentCarriage != null)
            {
                carriageId = currentCarriage.CAR_ID.ToInt32();
            }
            else
            {
                if (ventilationRowArgs != null && ventilationRowArgs.Level1 != null)
                {
                    // search for the CarriageId associated with the CarriageShipment
                    carriageId = ventilationRowArgs.Level1.ID;
                }
                else if(filterCarriageId > 0)
                {
                    carriageId = filterCarriageId;
                }
            }

            Shipment_Table ret = null;

            string tempFilter = null;

            switch (selectedFilter)
            {
                case MainShippingFilter.AnyFilter:

                    if (carriageId > 0)
                    {
                        // With AnyFilter, shipments load only for a known carriage; with
                        // carriageId at -1, ret stays null.
                        ret = Shipment_Factory.GetByCarId(carriageId);

                        // and we find the associated ShipmentShp
                        if (carriageShpTable != null)
                            SpDatabase.Remove(carriageShpTable);

                        // The old carriage shipment table was removed from SpDatabase before this
                        // replacement, and the new one is added next, so SpDatabase only ever
                        // holds the current one.
                        carriageShpTable = CarriageShp_Factory.GetByCarId(carriageId);
                        if (carriageShpTable != null)
                            SpDatabase.Add(carriageShpTable);

                    }

                    break;

                case MainShippingFilter.ProjectFilter:
                    // The whole project is fetched and then narrowed by a filter of up to three
                    // conditions joined with AND; for example, carriageId 12, spb 4 and spc 0 give
                    // "[a].[CAR_ID] = 12 AND [b].[Level1] = 4".
                    ret = Shipment_Factory.GetByComIdWithCarId(filterElement.ID);

                    if (carriageId > 0)
                        tempFilter = string.Format("[a].[CAR_ID] = {0}",carriageId);

                    // When tempFilter is still null, += on a null string yields just the new
                    // condition, so no leading AND appears.
                    if(spb > 0)
                    {
                        if(tempFilter != null)
                            tempFilter += " AND ";

                        tempFilter += string.Format("[b].[Level1] = {0}", spb);
                    }

                    if(spc > 0)
                    {
                        if (tempFilter != null)
                            tempFilter += " AND ";

                        tempFilter += string.Format("[c].[SUP_ID] = {0}", spc);
                    }
                    break;

                case MainShippingFilter.CustomerFilter:

                    ret = Shipment_Factory.GetByCliIdWithCarId(filterElement.ID);
                    if (carriageId > 0)
                        tempFilter = string.Format("[a].[CAR_ID] = {0}", carriageId);

                    break;

                case MainShippingFilter.MefFilter:

                    ret = Shipment_Factory.GetByMefIdWithCarId(filterElement.ID);
                    if (carriageId > 0)
                        tempFilter = string.Format("[a].[CAR_ID] = {0}", carriageId);

                    // A positive Level1 id from GetLevel1Id becomes the whole filter, or is
                    // appended to the CAR_ID condition after the aps.aicm(266596) string.
                    int actLevel1Id = GetLevel1Id();
                    if(actLevel1Id > 0)
                    {
                        if (tempFilter == null)
                            tempFilter = string.Format("[b].[Level1] = {0}", actLevel1Id);
                        else
                            tempFilter += aps.aicm(266596) + actLevel1Id.ToString();
                    }

                    break;

                case MainShippingFilter.Subcontractor:

                    ret = Shipment_Factory.GetBySupIdWithCarId(filterElement.ID);
                    if (carriageId > 0)
                        tempFilter = string.Format("[a].[CAR_ID] = {0}", carriageId);

                    break;

                default:
                    break;
            }

            // The table's Filter is replaced only when at least one condition was built; otherwise
            // the factory's filter stays as it is.
            if(ret != null)
            {
                if(tempFilter != null)
                    ret.Filter = tempFilter;
            }

            // DataSource is null for AnyFilter without a carriage id and for an unknown filter.
            b.DataSource = ret;
        }
    }
}
