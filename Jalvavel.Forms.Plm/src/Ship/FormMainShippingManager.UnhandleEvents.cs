/*
 * Part of the shipping manager's controller for its form: it detaches the event handlers that tie
 * the form's grids, buttons, binding sources, background workers, progress and late-loading
 * managers and the database save hook to this manager, releases the packaging search manager on
 * disposal, and applies a project state filter. The state filter rebuilds shippingProjectTable's
 * filter string by splitting it on " AND ", dropping the existing COM_STATUT clause and appending
 * the new one. It passes only the state clause to the project grid and the explorer. It then hands
 * the projects visible in the grid to the progress monitor and starts late loading on the filtered
 * table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Project;
using NormeLin.Plm;
using NormeLin.Plm.Enums;
using Jalvavel.Forms;
using Jalvavel.Forms.Data;
using Jalvavel.Logic;
using Jalvavel.Processes.Plm;
using ValvoNia;
using ValvoNia.Base;
using Jalvavel.Fnc;
using Jalvavel.Fnc.Enums;
using Jalvavel.Hmi;
using ZalneBex.Enums;
using Jalvavel.Pni;
using TeldaRia;
using Jalvavel.Edition;
using ElnoRa.Data.Alridex;
using ElnoRa.Data.Alridex.Ship;

namespace Jalvavel.Forms.Plm.Ship
{
    public partial class FormMainShippingManager : FormStandardManager<FormMainShipping>
    {
        #region Eventi

        /// <summary>
        /// Undoes the manager's event subscriptions, grid by grid and control by control, after the
        /// base class has released its own. Several handlers are shared across grids (OnGridEvent,
        /// OnGridCellEventSuspended, DgvPackageCompositionDataGridViewCellFormatting,
        /// StartDragSelectedRows, OnGridDragOver), so each line detaches only that one grid's
        /// subscription. Any handler added when events are wired must get a matching removal here,
        /// or the control keeps calling this manager after it is torn down.
        /// </summary>
        protected override void UnhandleEvents()
        {
            // The base handlers are removed first, before the ones specific to this form.
            base.UnhandleEvents();
            form.dgvProjectFilter.LoadingDataAuto -= Manager_LoadingProjects;
            form.dgvProjectFilter.LoadDataAutoCompleted -= ModelTray_ProjectsLoadingAutoCompleted;
            form.dgvProjectFilter.BeginLoadDataAuto -= Manager_BeginLoadingProjects;
            form.dgvCustomerFilter.LoadDataAutoCompleted -= LoadCustomerData;
            form.dgvCustomerFilter.LoadingDataAuto -= Manager_LoadingCustomersFilter;
            form.dgvCustomerFilter.BeginLoadDataAuto -= Manager_BeginLoadingCustomersFilter;
            form.dgvMefFilter.LoadDataAutoCompleted -= LoadFabjobData;
            form.dgvMefFilter.LoadingDataAuto -= LoadingFabjobData;
            form.dgvMefFilter.BeginLoadDataAuto -= BeginLoadingFabjobData;
            form.dgvSubcontractorFilter.BeginLoadDataAuto -= BeginLoadingSubcontractor;
            form.dgvSubcontractorFilter.LoadDataAutoCompleted -= LoadSubcontractorData;
            form.dgvSubcontractorFilter.LoadingDataAuto -= LoadingSubcontractorData;
            form.dgvCarriages.DataGridViewKeyPressEnter -= dgvCarriages_DataGridViewKeyPressEnter;
            form.dgvCarriages.CellBeginEdit -= OnCellBeginEdit_dgvCarriages;
            // dgvComposition, dgvAssemblies, dgvPackages and dgvParts all route Enter and
            // double-click to the same two handlers, so those handlers must not assume which grid
            // raised the event.
            form.dgvComposition.DataGridViewKeyPressEnter -= OnGridEvent;
            form.dgvComposition.CellDoubleClick -= OnGridCellEventSuspended;
            form.dgvComposition.CellFormatting -= DgvPackageCompositionDataGridViewCellFormatting;
            form.dgvComposition.CellBeginEdit -= DgvComposition_CellBeginEdit;
            form.carriageStateFilterSelector.ValueChanged -= ChangeOrReportCarriage;
            form.dgvShipments.EndRowsRemoved -= DgvShipmentEndedAdded;
            form.dgvShipments.UserDeletingRow -= DgvShipmentUserDeletingRow;
            form.dgvShipments.SelectionChanged -= DgvShipmentSelectionChanged;
            form.btnShipmentCopyToOtherShipment.Click -= OnCopySubcontractorShipmentToShipment;
            form.btnShipmentCopyToOtherSubcontractor.Click -= OnCopySubcontractorShipmentToSubcontractor;
            form.dgvCarriages.CellEndEdit -= OnCellValueChanged_dgvCarriages;
            form.dgvCarriages.CellDoubleClick -= dgvCarriages_CellDoubleClick;
            form.dgvCarriages.ClickBtnNew -= dgvCarriages_ClickBtnNew;
            form.dgvCarriages.BeginLoadDataAuto -= BeginLoadingCarriagesData;
            form.dgvCarriages.LoadDataAutoCompleted -= LoadCarriagesData;
            form.dgvCarriages.LoadingDataAuto -= LoadingCarriagesData;
            form.dgvCarriages.EndRowsRemoved -= OnRowsRemoved;
            form.dgvPackages.LoadDataAutoCompleted -= OnLoadDataPackageCompleted;
            form.dgvPackages.LoadingDataAuto -= OnLoadingDataPackage;
            form.dgvPackages.DataGridViewDragStart -= StartDragSelectedRows;
            form.dgvPackages.DragOver -= OnGridDragOver;
            form.dgvAssemblies.DataGridViewKeyPressEnter -= OnGridEvent;
            form.dgvAssemblies.CellDoubleClick -= OnGridCellEventSuspended;
            form.dgvAssemblies.CellContentClick -= OnGridCellClick;
            form.dgvAvailableShipments.DataGridViewDragStart -= DgvParts_Event;
            form.dgvAvailableShipments.DragOver -= DgvParts_Event_QueryContinueDrag;
            form.dgvAvailableShipments.CurrentRowChanged -= OnExceptSelectionChanged;
            form.dgvPackages.DataGridViewKeyPressEnter -= OnGridEvent;
            form.dgvPackages.CellDoubleClick -= OnGridCellEventSuspended;
            form.dgvPackages.CellFormatting -= DgvPackageCompositionDataGridViewCellFormatting;
            form.dgvPackages.BeginLoadDataAuto -= OnBeginLoadingDataPackage;
            form.dgvCarriages.UserDeletingRow -= DgvCarriages_UserDeletingRows;
            form.dgvCarriages.BeforeDelete -= dgvCarriages_BeforeDelete;
            form.dgvCarriages.SelectionChanged -= DgvCarriages_SelectionChanged;
            form.dgvShipments.DataGridViewKeyPressEnter -= ShipmentReloaded;
            form.dgvShipments.CellBeginEdit -= DgvShipments_CellBeginEdit;
            form.dgvShipments.CellEndEdit -= DgvShipments_CellEndEdit;
            form.dgvShipments.CellDoubleClick -= DgvShipmentCellClick;
            form.dgvShipments.CellFormatting -= DgvPackageCompositionDataGridViewCellFormatting;
            form.dgvShipments.ClickBtnNew -= dgvShipments_ClickBtnNew;
            form.dgvShipments.BeginLoadDataAuto -= BeginLoadingShipmentData;
            form.dgvShipments.LoadDataAutoCompleted -= FormMainShippingManager_OnLoadDataAutoCompleted;
            form.dgvShipments.LoadingDataAuto -= LoadingShipmentData;
            form.dgvShipments.DragDrop -= DgvShipmentDragDrop;
            form.dgvShipments.DragOver -= DgvShipmentDragEnter;
            form.dgvComposition.BeforeDelete -= DgvPackageCompositionCancelUserDeletingRow;
            // The Load events of dgvComposition, dgvAssemblies and dgvParts each go to their own
            // OnProductionToggled handler, which is why they are removed one by one.
            form.dgvComposition.Load -= OnProductionToggledComposition;
            form.dgvComposition.CurrentRowChanged -= tabItemAssembly_Click;
            form.dgvAvailableShipments.CellFormatting -= DgvPackageCompositionDataGridViewCellFormatting;
            form.dgvAvailableShipments.BeginLoadDataAuto -= OnBeginLoadingDataShipment;
            form.dgvAvailableShipments.LoadDataAutoCompleted -= OnLoadDataShipmentCompleted;
            form.dgvAvailableShipments.LoadingDataAuto -= OnLoadingDataShipment;
            form.tsBtnSave.EnabledChanged -= Selection_Changed;
            form.dgvAssemblies.CurrentRowChanged -= tabItemDetail_Click;
            form.dgvParts.DataGridViewKeyPressEnter -= OnGridEvent;
            form.dgvParts.CellDoubleClick -= OnGridCellEventSuspended;
            form.dgvParts.CellContentClick -= OnGridCellClick;
            form.dgvParts.CellFormatting -= DgvPackageCompositionDataGridViewCellFormatting;
            form.dgvParts.BeginLoadDataAuto -= OnBeginLoadData;
            form.dgvParts.LoadDataAutoCompleted -= OnLoadDataCompleted;
            form.dgvAssemblies.CellFormatting -= DgvPackageCompositionDataGridViewCellFormatting;
            form.dgvAssemblies.BeginLoadDataAuto -= OnBeginLoadingDataSCV;
            form.dgvAssemblies.LoadDataAutoCompleted -= OnLoadDataSCVCompleted;
            form.dgvAssemblies.LoadingDataAuto -= OnLoadingDataSCV;
            form.dgvAssemblies.DataGridViewDragStart -= StartDragSelectedRows;
            form.dgvAssemblies.DragOver -= OnGridDragOver;
            form.dgvAssemblies.Load -= OnProductionToggledAssemblies;
            form.dgvComposition.CellEndEdit -= DgvComposition_CellEndEdit;
            form.dgvComposition.BeginLoadDataAuto -= FormMainShippingManager_BeginLoadDataAsync;
            form.dgvComposition.LoadDataAutoCompleted -= FormMainShippingManager_OnLoadDataAutoCompletedShipmentDet;
            form.dgvComposition.LoadingDataAuto -= FormMainShippingManager_OnLoadingDataAuto;
            form.dgvComposition.DragDrop -= DetRows_DragDrop;
            form.dgvComposition.DragOver -= DetRows_DragOver;
            form.dgvComposition.EndRowsRemoved -= DgvPackageEndedRemoved;
            form.dgvParts.LoadingDataAuto -= OnLoadingData;
            form.dgvParts.DataGridViewDragStart -= StartDragSelectedRows;
            form.dgvParts.DragOver -= OnGridDragOver;
            form.dgvParts.Load -= OnProductionToggledParts;
            form.dgvParts.CurrentRowChanged -= tabItemParts_Click;
            form.dgvBars.CellContentClick -= OnGridCellClick;
            form.dgvBars.BeginLoadDataAuto -= OnBeginLoadingDataMonitor;
            form.dgvBars.LoadingDataAuto -= OnLoadingDataGenProd;
            form.dgvBars.LoadDataAutoCompleted -= OnLoadDataGenProdCompleted;
            form.dgvBars.DataGridViewDragStart -= StartDragSelectedRows;
            form.dgvBars.DragOver -= OnGridDragOver;
            // Both SelectionChanged and NodeDoubleClick on the explorer were bound to
            // OnShipExplorerNodeSelected, so both must be removed to fully detach it.
            form.shipExplorer.SelectionChanged -= OnShipExplorerNodeSelected;
            form.shipExplorer.NodeDoubleClick -= OnShipExplorerNodeSelected;
            form.shipExplorer.EndLoad -= OnOptionUnchecked;
            form.spTabStrip1.SelectedTabChanged -= spTabStrip1_SelectedTabChanged;
            form.spTabStrip1.SelectedTabChanging -= spTabStrip1_SelectedTabChanging;
            // Both managers are dereferenced here without a null check, so they must exist
            // whenever this method runs. FilterProjectsByState, by contrast, tests them for null.
            progressMonitorManager.DataReqired -= DataReqiredEventsHandler;
            progressMonitorManager.ProgressCompleted -= progMonManager_MonitorRefreshStarted;
            lateLoadingManager.DataRequired -= DataLoadingEventsHandler;
            lateLoadingManager.EndLoad -= DataLoadedEvents;
            Form.btnShowIncomingCarriage.CheckedChanged -= btnShowIncomingCarriage_CheckedChanged;
            Form.projectMgrStateFilterSelector.ValueChanged -= OnProjectStateFilter_Changed;
            form.bsProject.CurrentItemChanged -= OnProjectChanged;
            form.bsCustomer.CurrentItemChanged -= OnCustomerChanged;
            form.bsFabJobTable.CurrentItemChanged -= OnFabJobChanged;
            form.bsCarriageTable.CurrentItemChanged -= OnCarriageChanged;
            form.bsShipmentTable.CurrentItemChanged -= OnShipmentChanged;
            form.bsShipmentDetTable.CurrentItemChanged -= OnShipmentDetChanged;
            form.bsSubcontractorTable.CurrentItemChanged -= OnSubcontractorChanged;
            form.barManager.ActiveDockContainerChanged -= spTabStrip1_ActiveDockContainerChanged;
            form.btnCmShpStatusChecked.Click -= btnCmShpStatusChecked_Click;
            form.cmbCarriages.PopupOpen -= menuItemSend_PopupOpen;
            form.cmbShipments.PopupOpen -= btnCmShpStatus_PopupOpen;
            form.btnControl.Click -= btnControl_Click;
            form.btnCmControl.Click -= btnControl_Click;
            form.btnCmCarAssociateMef.Click -= btnCmCarAssociateMef_Click;
            form.btnPlan.Click -= OnPlan_Click;
            form.btnCmCarCreateMef.Click -= btnCmCarCreateMef_Click;
            form.btnCmCarStatusPending.Click -= btnCmCarStatusPending_Click;
            form.btnCmCarStatusChecked.Click -= btnCmCarStatusChecked_Click;
            form.btnCmCarStatusSent.Click -= btnCmCarStatusSended_Click;
            form.btnCmCarStatusDelivered.Click -= btnCmCarStatusDelivered_Click;
            form.btnCmShpStatusPending.Click -= btnCmShpStatusPending_Click;
            form.btnCmShpStatusPrepared.Click -= btnCmShpStatusPrepared_Click;
            form.btnLevelFilter.MouseDown -= FilterGrid_MouseDown;
            form.btnLevelCarriage.MouseDown -= CarriageGrid_MouseDown;
            form.btnLevelShipment.MouseDown -= ShipmentGrid_MouseDown;
            // All five filter buttons share OnFilterButton_Click, so that handler has to tell them
            // apart from its sender.
            form.btnMefFilter.Click -= OnFilterButton_Click;
            form.btnSubcontractorFilter.Click -= OnFilterButton_Click;
            form.btnAnyFilter.Click -= OnFilterButton_Click;
            form.btnProjectFilter.Click -= OnFilterButton_Click;
            form.btnCustomerFilter.Click -= OnFilterButton_Click;
            form.btnPackages.Click -= OnPackages_Click;
            form.btnBarCodeInput.Click -= OnBarcodeInput_Click;
            form.btnProduction.Click -= btnProduction_Click;
            form.btnCmCarShowPath.Click -= btnCmCarShowPath_Click;
            form.btnRefresh.Click -= dgvFilter_btnRefresh_Clicked;
            form.btnEdition.Click -= OnEdition_Click;
            form.btnFind.Click -= OnFind_Click;
            form.btnSetQty.Click -= dgvFilter_btnSetQty_Clicked;
            // The worker handlers are removed but the workers are not stopped here, so a run
            // already in progress can still be executing DoWork.
            form.bgwTreeSelection.DoWork -= OnTreeSelectionDoWork;
            form.bgwTreeSelection.RunWorkerCompleted -= OnTreeSelectionCompleted;
            form.bgwStateString.DoWork -= bgwUpdateShip_DoWork;
            form.bgwStateString.RunWorkerCompleted -= bgwUpdateShip_RunWorkerCompleted;
            // Detaching from SpDatabase.BeforeSave stops later saves from invoking
            // SpDatabase_BeforeSave on this manager.
            SpDatabase.BeforeSave -= SpDatabase_BeforeSave;
        }

        #endregion


        #region InitializeManager

        /// <summary>
        /// Adds nothing to the base load; the override only forwards to it.
        /// </summary>
        public override void Load()
        {
            base.Load();
        }


        #endregion

        #region Dispose

        /// <summary>
        /// Extra cleanup runs only when the base reports that it actually disposed. The base result
        /// is returned unchanged, and any exception from that cleanup is logged rather than
        /// rethrown.
        /// </summary>
        public override bool Dispose()
        {
            var disposed = base.Dispose();
            try
            {
                if (disposed)
                {
                    // sox is set only on the path where the base disposal succeeded.
                    sox = true;
                    if (packagingSearchManager != null)
                    {
                        // The FormClosed handler is removed before Dispose, so closing the search
                        // form during its disposal cannot call back into FormSearchFormClosed. The
                        // field is then nulled, so a second Dispose call skips this block.
                        packagingSearchManager.FormClosed -= FormSearchFormClosed;
                        packagingSearchManager.Dispose();
                        packagingSearchManager = null;
                    }

                    // Runs whether or not a packaging search manager existed.
                    CleanControlView2d();
                }
            }
            catch (Exception e)
            {
                // A failure here is only logged, so the caller still gets the base result and
                // cannot tell that this cleanup was incomplete.
                Log.WriteLog(LogEventType.Error, "009 - FiXcDisposed: " + e.Message);
            }

            return disposed;
        }

        #endregion

        #region Metodi privati

        /// <summary>
        /// Reads the states currently ticked in the project state selector and applies them through
        /// FilterProjectsByState.
        /// </summary>
        private void FilterProjectsBySelectedState()
        {
            var selectedValue = Form.projectMgrStateFilterSelector.GetSelectedValues();

            FilterProjectsByState(selectedValue);
        }


        /// <summary>
        /// Replaces only the COM_STATUT part of shippingProjectTable.Filter and leaves the other
        /// clauses as they are. Example: Filter "CUS_ID = 5 AND COM_STATUT IN (...)" is split into
        /// ["CUS_ID = 5", "COM_STATUT IN (...)"]. The second item is removed and the new state
        /// clause is appended, giving "CUS_ID = 5 AND COM_STATUT IN (...) ". If no states are
        /// selected, the result is just "CUS_ID = 5".
        /// </summary>
        private void FilterProjectsByState(DrawingStatus[] selectedValue)
        {
            // The selector is disabled so it cannot be changed while the filter is being rebuilt;
            // the finally block re-enables it on both success and failure.
            Form.projectMgrStateFilterSelector.Enabled = false;
            try
            {
                string clause = null;
                var filteredProperty = "COM_STATUT";

                // When IsNull reports the selection as null, clause stays null. The old state
                // clause is then only removed and nothing replaces it.
                if (!selectedValue.IsNull())
                {
                    // The clause ends with a trailing space; the Trim on the next split removes
                    // it, so repeated calls do not pile up spaces.
                    clause = $"{filteredProperty} IN (" + selectedValue.ToStringClause() + ") ";
                }

                var clauses = new List<string>();
                if (!string.IsNullOrWhiteSpace(shippingProjectTable.Filter))
                {
                    // Only the exact, case-sensitive " AND " with surrounding spaces counts as a
                    // separator. An empty or whitespace filter leaves clauses empty.
                    var clauseItems = shippingProjectTable.Filter.Split(new[] { " AND " }, StringSplitOptions.RemoveEmptyEntries);
                    clauses = clauseItems.Select(item => item.Trim()).ToList();
                }

                // Contains is a substring test and FindIndex returns the first hit, so only the
                // first clause that mentions COM_STATUT is removed, whatever its form.
                var index = clauses.FindIndex(f => f.Contains(filteredProperty));
                if (index >= 0)
                {
                    clauses.RemoveAt(index);
                }

                if (!string.IsNullOrWhiteSpace(clause))
                {
                    clauses.Add(clause);
                }
                else
                {
                    // With no state clause, the table is told that no property is filtered, so
                    // SetFilteredPropertyList receives null.
                    filteredProperty = null;
                }

                // The project grid and the explorer receive only the state clause, not the
                // combined filter kept in shippingProjectTable.
                form.dgvProjectFilter.SetAdditionalFilter(clause);

                form.shipExplorer.Filter = clause;

                // An empty list joins to an empty string, which clears the table filter.
                shippingProjectTable.Filter = string.Join(" AND ", clauses);
                shippingProjectTable.SetFilteredPropertyList(filteredProperty);

            }
            catch (Exception ex)
            {
                // On any failure the whole filter on shippingProjectTable is dropped, not just the state part, so
                // the view falls back to unfiltered rather than half-applied.
                shippingProjectTable.RemoveFilter();
                shippingProjectTable.SetFilteredPropertyList(null);
                ElnoRa.MessageBox.Show(ex);
            }
            finally
            {
                Form.projectMgrStateFilterSelector.Enabled = true;
                // BgwStateString_work runs after every attempt, whether the filter was applied or
                // dropped in the catch block.
                BgwStateString_work();
            }


            // Gathers the projects the grid shows after filtering; rows whose bound item is not a
            // Project_Row are skipped. This runs after the finally block, so it also runs when
            // filtering failed.
            var prj = new List<Project_Row>();
            foreach (var row in this.form.dgvProjectFilter.Rows)
            {
                if (row is DataGridViewRow gridRow && gridRow.DataBoundItem  is Project_Row project_Row)
                {
                    prj.Add(project_Row);
                }
            }

            // The progress monitor is updated only when at least one project is visible; an empty
            // grid leaves its previous set in place.
            if (progressMonitorManager != null && prj.Count > 0)
            {
                progressMonitorManager.SetProgress(prj);
            }

            if (lateLoadingManager != null)
            {
                // Loading starts only when shippingProjectTable holds at least one item.
                if (shippingProjectTable != null && shippingProjectTable.Count > 0)
                {
                    // The whole filtered table is handed to the late-loading manager, not the list
                    // gathered from the grid.
                    lateLoadingManager.StartLoading(shippingProjectTable);
                }
            }
        }
        #endregion

    }
}
