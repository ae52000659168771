/*
 * Supplies data to the shipping manager's grids and runs its background work. When a grid asks for
 * progress-monitor data, DataReqiredEventsHandler picks the grid column from the runtime type of
 * the requested table and registers a deferred query for it. The three Get…MonitorDataView methods
 * choose one query for the composition, assemblies or parts monitors from the current filter
 * state. Late-loaded data for carriages, shipments and projects is added by
 * DataLoadingEventsHandler, and DataLoadedEvents then repaints the grid for the same table type.
 * The worker that adds items to the composition is wired once by InitializeBackgroundWorker and
 * unwired by DeleteWorker.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data.Alridex;
using ElnoRa.Graphics;
using ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Customer;
using NormeLin.Base.Project;
using NormeLin.Plm.Ship.Carriage;
using NormeLin.Plm.Ship.Commons;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.ShipmentDet;
using Jalvavel.Forms.Data;
using ZalneBex.Enums;
using Jalvavel.Pni;
using Jalvavel.Processes;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm.ProgressMonitor;
using TeldaRia;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace Jalvavel.Forms.Plm.Ship
{
    public partial class FormMainShippingManager : FormStandardManager<FormMainShipping>
    {
		#region Methods
		/// <summary>
		/// Branches on the runtime type of e.Table, and the first matching branch returns. Each
		/// branch registers its entries under the matched column's ProgressDataPropertyName in
		/// e.ProgressType and e.Data, and in e.Superpose for the four filter grids. A table type
		/// that matches no branch leaves e unchanged.
		/// </summary>
		private void DataReqiredEventsHandler(object sender, DataReqiredEventArgs e)
        {
            if (e.Table is Project_Table || e.Table is List<Project_Row>)
            {
                // projectFilterList stays null for a Project_Table, so the loader below returns
                // null and no query runs. It is filled only when the request carries an explicit
                // List<Project_Row>.
                HashSet<int> projectFilterList = null;
                if (e.Table is List<Project_Row>)
                {
                    // A HashSet merges duplicate COM_ID values. An empty list gives Count 0, which
                    // makes the loader return null just as a null set does.
                    projectFilterList = new HashSet<int>();
                    foreach (Project_Row projectRow in e.Table as List<Project_Row>)
                    {
                        projectFilterList.Add(projectRow.COM_ID.ToInt32());
                    }
                }

                // The column must exist under this name and be a ProgressMonitorColumn; otherwise
                // the as-cast gives null and reading ProgressDataPropertyName throws. The same
                // holds for each column lookup below.
                ProgressMonitorColumn column = form.dgvProjectFilter.Columns["monitorProjectFilter2"] as ProgressMonitorColumn;

                e.ProgressType.Add(column.ProgressDataPropertyName, ProgressType.ProgressMonitor);
                // The lambda only runs when the LoadView is invoked, and it reads the
                // projectFilterList captured here at that time. Its three parameters are not used
                // in this branch.
                e.Data.Add(column.ProgressDataPropertyName, new LoadView(
                (sourceList, rowList, partialLoad) =>
                {
                    if (projectFilterList != null && projectFilterList.Count > 0)
                    {
                        return NormeLin.Plm.Ship.Commons.QueriesFactory.GetPMShippingDataByProject(ValvoNia.Base.CurrentCompany.ID, projectFilterList);
                    }
                    else { return null; }
                })
                );

                // Only the four filter-grid branches set Superpose and use
                // ProgressType.ProgressMonitor. The assemblies, parts and composition branches use
                // ProgressType.Progress and set no Superpose entry.
                e.Superpose.Add(column.ProgressDataPropertyName, true);
                return;
            }

            if (e.Table is Customer_Table)
            {
                ProgressMonitorColumn column = form.dgvCustomerFilter.Columns["monitorCustFilter1"] as ProgressMonitorColumn;

                e.ProgressType.Add(column.ProgressDataPropertyName, ProgressType.ProgressMonitor);
                e.Data.Add(column.ProgressDataPropertyName, new LoadView((sourceList, rowList, partialLoad)
                        => NormeLin.Plm.Ship.Commons.QueriesFactory.GetPMShippingDataByCustomer(ValvoNia.Base.CurrentCompany.ID))
                        );

                e.Superpose.Add(column.ProgressDataPropertyName, true);
                return;
            }

            // The Fabjob table feeds the Mef filter grid. This branch adds to e.Data before
            // e.ProgressType, unlike the project and customer branches; the entries are keyed by
            // the same name either way.
            if (e.Table is NormeLin.Plm.Fabjob.Fabjob_Table)
            {
                ProgressMonitorColumn column = form.dgvMefFilter.Columns["monitorMefFilter"] as ProgressMonitorColumn;
                e.Data.Add(column.ProgressDataPropertyName, new LoadView(
                              (sourceList, rowList, partialLoad)
                              => NormeLin.Plm.Ship.Commons.QueriesFactory.GetPMShippingDataByMef(ValvoNia.Base.CurrentCompany.ID))
                );
                e.ProgressType.Add(column.ProgressDataPropertyName, ProgressType.ProgressMonitor);
                e.Superpose.Add(column.ProgressDataPropertyName, true);
                return;
            }

            if (e.Table is NormeLin.Base.Supplier.Supplier_Table)
            {
                ProgressMonitorColumn column = form.dgvSubcontractorFilter.Columns["monitorSubcontractorFilter"] as ProgressMonitorColumn;
                e.Data.Add(column.ProgressDataPropertyName, new LoadView(
                              (sourceList, rowList, partialLoad)
                              => NormeLin.Plm.Ship.Commons.QueriesFactory.GetPMShippingDataBySubcontractor(ValvoNia.Base.CurrentCompany.ID))
                );
                e.ProgressType.Add(column.ProgressDataPropertyName, ProgressType.ProgressMonitor);
                e.Superpose.Add(column.ProgressDataPropertyName, true);
                return;
            }


            if (e.Table is NormeLin.Plm.Ship.ShipmentComponentView.ShipmentAssemblyView_Table)
            {
                ProgressMonitorColumn column = form.dgvAssemblies.Columns["monitorAssemblies"] as ProgressMonitorColumn;

                e.Data.Add(column.ProgressDataPropertyName, new LoadView(
                    (sourceList, rowList, partialLoad)
                        => QueriesFactory.GetDataMonitorAssemblies(ValvoNia.Base.CurrentCompany.ID)));
                e.ProgressType.Add(column.ProgressDataPropertyName, ProgressType.Progress);
                return;
            }

            // Part-view and component-view tables both feed the single monitor column of dgvParts.
            if (e.Table is NormeLin.Plm.Ship.ShipmentComponentView.ShipmentPartView_Table ||
                e.Table is NormeLin.Plm.Ship.ShipmentComponentView.ShipmentComponentView_Table)
            {
                ProgressMonitorColumn column = form.dgvParts.Columns["monitorParts"] as ProgressMonitorColumn;

                e.Data.Add(column.ProgressDataPropertyName, new LoadView(
                    (sourceList, rowList, partialLoad)
                        => QueriesFactory.GetDataMonitorParts(ValvoNia.Base.CurrentCompany.ID)));
                e.ProgressType.Add(column.ProgressDataPropertyName, ProgressType.Progress);
                return;
            }

            // This is the only loader here that uses its sourceList argument. If sourceList is not
            // a ShipmentDet_Table, the as-cast passes null to GetShippingDataMonitor. It is the
            // last branch, so it needs no return.
            if (e.Table is ShipmentDet_Table)
            {
                ProgressMonitorColumn column = form.dgvComposition.Columns["monitorComposition"] as ProgressMonitorColumn;

                e.Data.Add(column.ProgressDataPropertyName, new LoadView(
                    (sourceList, rowList, partialLoad)
                        => QueriesFactory.GetShippingDataMonitor(sourceList as ShipmentDet_Table)));
                e.ProgressType.Add(column.ProgressDataPropertyName, ProgressType.Progress);
            }
        }

        /// <summary>
        /// Returns the composition monitor view for the active filter, or null when no positive id
        /// is found.
        /// </summary>
        private System.Data.DataView GetShipmentdetLivMonitorDataView()
        {
            DataView dvData = null;
            int shippingId;
            // With the Mef filter, a positive filterMefId that differs from the element id takes
            // priority. For example, element 12 and filterMefId 30 query Mef 30, while filterMefId
            // 0 queries Mef 12.
            if (selectedFilter == MainShippingFilter.MefFilter)
            {
                shippingId = filterElement.ID;
                if (this.filterMefId > 0 && shippingId != this.filterMefId)
                    shippingId = this.filterMefId;
                dvData = QueriesFactory.GetShipmentCompositionDataMonitorByMefId(shippingId);
            }
            else
            {
                int comId = -1;
                int cliId = -1;
                int carId = -1;
                // The priority is the shipping filter's COM_ID, then the carriage filter's CAR_ID,
                // then the selected filter. Because these are else-if branches, a set
                // _shippingFilter hides _carriageFilter even if its COM_ID is not positive.
                if (_shippingFilter != null)
                    comId = _shippingFilter.COM_ID.ToInt32();
                else if (_carriageFilter != null)
                    carId = _carriageFilter.CAR_ID.ToInt32();
                else
                    switch (selectedFilter)
                    {
                        case MainShippingFilter.CustomerFilter: cliId = filterElement.ID; break;
                        case MainShippingFilter.ProjectFilter:
                            comId = filterElement.ID;
                            // When a positive _filterCustomerId differs from the element id, it
                            // is stored in cliId. The result is still queried by project id.
                            if (this._filterCustomerId > 0 && comId != this._filterCustomerId)
                                cliId = this._filterCustomerId;

                            break;
                    }

                // The first positive id wins, in the order project, customer, carriage. If all
                // three stay at -1, dvData remains null.
                if (comId > 0)
                    dvData = QueriesFactory.GetShipmentCompositionDataMonitorByComId(comId);
                else if (cliId > 0)
                    dvData = QueriesFactory.GetShipmentCompositionDataMonitorByCliId(cliId);
                else if (carId > 0)
                    dvData = QueriesFactory.GetShipmentCompositionDataMonitorByCarId(carId);
            }

            return dvData;
        }

        /// <summary>
        /// Unlike the composition and parts lookups, this lookup has no Mef branch and does not use
        /// the carriage filter. Those cases, and any other filter, return null.
        /// </summary>
        private DataView GetShipmentdetAssembliesMonitorDataView()
        {
            int comId = -1;
            int cliId = -1;
            if (this._shippingFilter != null)
                comId = this._shippingFilter.COM_ID.ToInt32();
            else
                switch (this.selectedFilter)
                {
                    case MainShippingFilter.CustomerFilter: cliId = this.filterElement.ID; break;
                    case MainShippingFilter.ProjectFilter:
                        comId = this.filterElement.ID;
                        break;
                }

            // comId is checked first. When _shippingFilter is set, cliId stays -1, so only the
            // project query can run.
            if (comId > 0)
                return QueriesFactory.GetAssembliesDataMonitorByComId(comId);
            else if (cliId > 0)
                return QueriesFactory.GetAssembliesDataMonitorByCliId(cliId);

            return null;
        }

        /// <summary>
        /// Follows the same Mef rule as the composition view, for example element 12 with
        /// filterMefId 30 gives 30. The non-Mef branch returns directly, so dvData is only assigned
        /// on the Mef path.
        /// </summary>
        private DataView GetShipmentdetPartsMonitorDataView()
        {
            DataView dvData = null;
            int shippingId;
            if (this.selectedFilter == MainShippingFilter.MefFilter)
            {
                shippingId = this.filterElement.ID;
                if (this.filterMefId > 0 && shippingId != this.filterMefId)
                    shippingId = this.filterMefId;
                dvData = QueriesFactory.GetPartsDataMonitorByMefId(shippingId);
            }
            else
            {
                int comId = -1;
                int cliId = -1;
                if (this._shippingFilter != null)
                    comId = this._shippingFilter.COM_ID.ToInt32();
                else
                    switch (this.selectedFilter)
                    {
                        // In the customer case cliId stays -1, so the customer query can only be
                        // reached through a positive _filterCustomerId in the project case, and
                        // only when comId is not positive.
                        case MainShippingFilter.CustomerFilter: break;
                        case MainShippingFilter.ProjectFilter:
                            comId = this.filterElement.ID;
                            if (this._filterCustomerId > 0 && comId != this._filterCustomerId)
                                cliId = this._filterCustomerId;

                            break;
                    }

                if (comId > 0)
                    return QueriesFactory.GetPartsDataMonitorByComId(comId);
                else if (cliId > 0)
                    return QueriesFactory.GetPartsDataMonitorByCliId(cliId);
            }

            return dvData;
        }

        /// <summary>
        /// Evaluated once when a refresh starts: the production button is disabled while the
        /// progress monitor manager reports work in progress.
        /// </summary>
        private void progMonManager_MonitorRefreshStarted(object arg0, IList arg1)
        {
            this.form.btnProduction.Enabled = !progressMonitorManager.IsInProgress();
        }

        /// <summary>
        /// Adds late-loaded DataViews to e.Data under fixed string keys, running each query on
        /// e.Connection. Only the first matching table type is handled.
        /// </summary>
        private void DataLoadingEventsHandler(object sender, LateLoadingDataRequiredEventArgs e)
        {
            if (e.Table is Carriage_Table)
            {
                e.Data.Add("livCarriages", QueriesFactory.GetDelayedCarriages((int)ValvoNia.Base.CurrentCompany.ID, e.Connection));
                return;
            }

            if (e.Table is Shipment_Table)
            {
                // The same DataView instance is stored under two keys, so readers of either key
                // see the same rows.
                DataView dv = QueriesFactory.GetShipmentsLiv(ValvoNia.Base.CurrentCompany.ID, e.Connection);
                e.Data.Add("livShipments", dv);
                e.Data.Add("shipmentsLiv", dv);


                // Drawing data is queried only when this parameter is true, using the SHP_ID of
                // every row in the shipment table. An empty table gives an empty id set.
                if (Param.ShipementDrawingInfo == true)
                {
                    HashSet<int> shipSelected = null;

                    shipSelected = new HashSet<int>();
                    foreach (Shipment_Row shipmentRow in e.Table)
                    {
                        shipSelected.Add(shipmentRow.SHP_ID.ToInt32());
                    }

                    DataView dvDrawing = QueriesFactory.GetShipmentsListDrawing(e.Connection, shipSelected);
                    e.Data.Add("shipmentDrawing", dvDrawing);
                }
                return;
            }

            if (e.Table is Project_Table)
            {
                HashSet<int> comSelected = null;

                // Collects the COM_ID of each project row, merging duplicates. The weight query
                // then receives these ids together with Param.GestionProduit.
                comSelected = new HashSet<int>();
                foreach (Project_Row projectRow in e.Table)
                {
                    comSelected.Add(projectRow.COM_ID.ToInt32());
                }

                DataView dvDrawing = QueriesFactory.GetProjectWeight(ValvoNia.Base.CurrentCompany.ID, e.Connection, Param.GestionProduit, comSelected);
                e.Data.Add("CommandeWeight", dvDrawing);
            }
        }

        /// <summary>
        /// Runs after late data has been added. It repaints the grid for the same table type so
        /// that cells bound to the new data are drawn again.
        /// </summary>
        private void DataLoadedEvents(object sender, LateLoadingDataRequiredEventArgs e)
        {
            if (e.Table is Carriage_Table)
            {
                form.dgvCarriages.Refresh();
                return;
            }

            if (e.Table is Shipment_Table)
            {
                form.dgvShipments.Refresh();
                return;
            }

            if (e.Table is Project_Table)
            {
                form.dgvProjectFilter.Refresh();
            }
        }

        #region BackGroundWorker
        /// <summary>
        /// Runs UpdateShip on the worker thread. Its return value becomes e.Result, which the
        /// completed handler shows as state text.
        /// </summary>
        private void bgwUpdateShip_DoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = UpdateShip();
        }

        private void bgwUpdateShip_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // e.Result is expected to be the string returned by UpdateShip. If DoWork threw,
            // the error message is shown instead, because reading Result rethrows the error.
            if (e.Error != null)
                this.SetStateString(e.Error.Message);
            else
                this.SetStateString((string)e.Result);
        }

        /// <summary>
        /// The _generatingTask flag attaches the handlers only once, so repeated calls do not
        /// subscribe them twice.
        /// </summary>
        private void InitializeBackgroundWorker()
        {
            if (!_generatingTask)
            {
                form.bgwfAddToCompo.LogEnabled = false;
                form.bgwfAddToCompo.LogFilePath = null;
                form.bgwfAddToCompo.DoWork += new DoWorkEventHandler(bgwAddToCompo_DoWork);
                form.bgwfAddToCompo.TradText = true;
                form.bgwfAddToCompo.WorkerReportsProgress = true;
                form.bgwfAddToCompo.WorkerSupportsCancellation = true;
                form.bgwfAddToCompo.TradStatusText = true;
                form.bgwfAddToCompo.Text = "WORK/ADDCOMPOTITLE";
                form.bgwfAddToCompo.CanceledAction += Bgwf_CanceledAction;
                form.bgwfAddToCompo.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgwAddToCompo_RunWorkerCompleted);
                _generatingTask = true;
            }
        }

        /// <summary>
        /// Cancels a running job, then detaches the handlers. Removing with new delegate instances
        /// works because delegates compare equal by target and method. _generatingTask stays true
        /// afterwards, so InitializeBackgroundWorker will not attach the handlers again.
        /// </summary>
        private void DeleteWorker()
        {
            if (form.bgwfAddToCompo != null)
                if (_generatingTask)
                {
                    if (form.bgwfAddToCompo.IsBusy)
                        form.bgwfAddToCompo.CancelAsync();

                    form.bgwfAddToCompo.DoWork -= new DoWorkEventHandler(bgwAddToCompo_DoWork);
                    form.bgwfAddToCompo.CanceledAction -= Bgwf_CanceledAction;
                    form.bgwfAddToCompo.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(bgwAddToCompo_RunWorkerCompleted);
                }
        }

        /// <summary>
        /// The argument must be a Tuple of IDetRow list and two strings; otherwise argument is
        /// null, the call throws, and the exception reaches the completed handler as e.Error. A
        /// true result from AddSelectedItemsToShip sets e.Cancel, which makes RunWorkerCompleted
        /// report Cancelled.
        /// </summary>
        private void bgwAddToCompo_DoWork(object sender, DoWorkEventArgs e)
        {
            var argument = e.Argument as Tuple<List<IDetRow>, string, string>;
            e.Cancel = AddSelectedItemsToShip(argument.Item1, argument.Item2, argument.Item3, true);
        }

        /// <summary>
        /// CancelAsync only asks for cancellation; the running work has to observe the request for
        /// it to take effect.
        /// </summary>
        private void Bgwf_CanceledAction(object sender, EventArgs e)
        {
            if (form.bgwfAddToCompo.WorkerSupportsCancellation)
            {
                form.bgwfAddToCompo.CancelAsync();
            }
        }

        /// <summary>
        /// Shipment details are reloaded only after a run that neither threw nor was cancelled,
        /// including runs where AddSelectedItemsToShip returned true.
        /// </summary>
        private void bgwAddToCompo_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error is null && !e.Cancelled)
                LoadShipmentDetails();
        }
        #endregion BackGroundWorker
        #endregion Methods
    }
}
