/*
 * Part of the shipping manager: it rolls detail-line weights up to the current shipment and
 * carriage, and it wires the shipping form's events to the manager's handlers.
 * UpdateShipmentWeights reads the shared fields currentShipment, currentCarriage, shipmentTable
 * and shipmentDetTable. It writes totals first to the shipment and then to the carriage, and only
 * then calls Action_Save. HandleEvents runs the base wiring and then subscribes handlers to the
 * form's binding sources, grids, buttons, background workers and ship explorer, and also to
 * SpDatabase and two loading managers. Many of those handlers are shared by several controls, so
 * each shared handler receives events from more than one source.
 */
using Ionic.Zip;
using Newtonsoft.Json;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex;
using ElnoRa.Data.Alridex.Ship;
using ElnoRa.Graphics;
using ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using NormeLin;
using NormeLin.Base;
using NormeLin.Plm;
using NormeLin.Plm.Import;
using NormeLin.Plm.Ship;
using NormeLin.Plm.Ship.Carriage;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.ShipmentDet;
using Jalvavel.Forms.Data;
using ZalneBex;
using ZalneBex.Enums;
using Jalvavel.Pni;
using Jalvavel.Processes.Plm;

using System;
using System.Linq;
using System.ComponentModel;

using System.Windows.Forms;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

using DevComponents.Schedule.Model;
using Jalvavel.Forms.Plm.WorkloadScheduling;


using static Jalvavel.Forms.Plm.Ship.FormMainShipping;

namespace Jalvavel.Forms.Plm.Ship
{
    public partial class FormMainShippingManager : FormStandardManager<FormMainShipping>
    {
        /// <summary>
        /// Recomputes the current shipment's net and gross weight from its detail lines, rolls the
        /// shipment weights up to the current carriage, then saves. Does nothing unless the
        /// shipment (currentShipment) and the shipment list (shipmentTable) are both set.
        /// </summary>
        void UpdateShipmentWeights()
        {
            // The guards are nested, so failing any one of them skips both the recalculation and
            // Action_Save. Nothing is reported to the caller, because the method returns void.
            if (currentShipment != null)
            {
                if (shipmentTable != null)
                {
                    // Weights are recalculated only while tsBtnSave is disabled. When it is
                    // enabled, the method returns without changing any weight or saving.
                    // HandleEvents also wires this button's EnabledChanged event to
                    // Selection_Changed.
                    if (Form.tsBtnSave.Enabled == false)
                    {
                        // A non-empty detail list is summed. An empty one gets explicit zeros, so
                        // totals left from an earlier set of lines cannot remain on the shipment.
                        if (shipmentDetTable.Count > 0)
                        {
                            // Each line adds its PDS_NET value times its quantity, and the
                            // quantity is converted to an integer before the multiplication.
                            // Example: lines with PDS_NET 2.5 × quantity 4 and PDS_NET 1.5 ×
                            // quantity 2 give 10 + 3 = 13.
                            currentShipment.SHP_NET_WGT = shipmentDetTable.Sum((NormeLin.Plm.Ship.ShipmentDet.ShipmentDet_Row d) => { return d.PDS_NET.ToDouble() * d.SHP_DET_QTY.ToInt32(); });
                            // Gross weight follows the same rule but uses the PDS column instead
                            // of PDS_NET. Both sums must run over the same shipmentDetTable list, or net and
                            // gross describe different sets of lines.
                            currentShipment.SHP_GRS_WGT = shipmentDetTable.Sum((NormeLin.Plm.Ship.ShipmentDet.ShipmentDet_Row d) => { return d.PDS.ToDouble() * d.SHP_DET_QTY.ToInt32(); });
                        }
                        else
                        {
                            // Net and gross are zeroed together, so a shipment with no detail
                            // lines never shows one total without the other.
                            currentShipment.SHP_NET_WGT = 0;
                            currentShipment.SHP_GRS_WGT = 0;
                        }

                        // The carriage roll-up needs a current carriage (currentCarriage). Without one, only
                        // the shipment weights are updated before saving.
                        if (currentCarriage != null)
                        {
                            // When shipmentTable is empty the carriage weights are left as they were, not
                            // reset to zero. This differs from the shipment branch above, which
                            // does zero its weights.
                            if (shipmentTable.Count > 0)
                            {
                                // Carriage weights are the sum of the weights already stored on
                                // each shipment row in shipmentTable. The shipment totals above must be
                                // written first so the current shipment's new value is included.
                                // Example: shipments of 22 and 30 give a carriage net weight of
                                // 52.
                                currentCarriage.CAR_NET_WGT = shipmentTable.Sum((NormeLin.Plm.Ship.Shipment.Shipment_Row d) => { return d.SHP_NET_WGT.ToDouble(); });
                                // Gross is summed over the same rows from SHP_GRS_WGT. Example:
                                // shipments with gross weights 25 and 33 give a carriage gross
                                // weight of 58.
                                currentCarriage.CAR_GRS_WGT = shipmentTable.Sum((NormeLin.Plm.Ship.Shipment.Shipment_Row d) => { return d.SHP_GRS_WGT.ToDouble(); });
                                // Check is reached only when the roll-up ran, and only after both
                                // carriage weights have been assigned. An empty shipmentTable
                                // skips Check along with the sums.
                                currentCarriage.Check();
                            }
                        }

                        // The save is requested whenever the three outer guards pass, whether or
                        // not a carriage was updated. Shipment weights are therefore saved even
                        // when there is no current carriage.
                        Action_Save();
                    }
                }
            }
        }
        /// <summary>
        /// Every += adds a further subscription, so each call to this method would make every
        /// handler run one more time per event. Running it once per manager keeps each handler
        /// firing once.
        /// </summary>
        protected override void HandleEvents()
        {
            // The base wiring comes first so its subscriptions are in place before the
            // shipping-specific ones. For ordinary events, handlers on the same event run in the
            // order they were subscribed.
            base.HandleEvents();

            // Each binding source's current-item change goes to its own handler. bsProject is
            // wired separately at the end of the method.
            Form.bsShipmentTable.CurrentItemChanged += new EventHandler(OnShipmentChanged);
            Form.bsCarriageTable.CurrentItemChanged += new EventHandler(OnCarriageChanged);
            Form.bsShipmentDetTable.CurrentItemChanged += new EventHandler(OnShipmentDetChanged);
            Form.bsCustomer.CurrentItemChanged += new EventHandler(OnCustomerChanged);
            Form.bsFabJobTable.CurrentItemChanged += new EventHandler(OnFabJobChanged);
            Form.bsSubcontractorTable.CurrentItemChanged += new EventHandler(OnSubcontractorChanged);

            // DgvPackageCompositionDataGridViewCellFormatting is shared by six grids: shipments,
            // parts, composition, assemblies, available shipments and packages. Any per-grid
            // formatting has to be worked out from the sender or the event arguments.
            Form.dgvShipments.CellFormatting += new NormeLinGridViewCellFormattingEventHandler(DgvPackageCompositionDataGridViewCellFormatting);
            Form.dgvShipments.ClickBtnNew += new BtnNewClickEventHandler(dgvShipments_ClickBtnNew);
            // Loading of the shipments grid is split over three events, each with its own handler.
            // Parts, carriages, assemblies, composition, available shipments, packages, bars and
            // the four filter grids get the same begin, loading and completed set, though the bars
            // handlers are wired in separate places.
            Form.dgvShipments.BeginLoadDataAuto += new BeginLoadDataAutoEventHandler(BeginLoadingShipmentData);
            Form.dgvShipments.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(FormMainShippingManager_OnLoadDataAutoCompleted);
            Form.dgvShipments.LoadingDataAuto += new LoadingDataAutoEventHandler(LoadingShipmentData);
            // DragOver goes to DgvShipmentDragEnter. Under WinForms drag-and-drop rules,
            // DgvShipmentDragDrop only receives a drop if a DragEnter or DragOver handler has
            // allowed an effect.
            Form.dgvShipments.DragDrop += new DragEventHandler(DgvShipmentDragDrop);
            Form.dgvShipments.DragOver += new DragEventHandler(DgvShipmentDragEnter);
            // Cell double-clicks on the parts, composition, assemblies and packages grids all go
            // to OnGridCellEventSuspended. Content clicks on the parts, bars and assemblies grids
            // go to OnGridCellClick.
            Form.dgvParts.CellDoubleClick += new DataGridViewCellEventHandler(OnGridCellEventSuspended);
            Form.dgvParts.CellContentClick += new DataGridViewCellEventHandler(OnGridCellClick);
            Form.dgvParts.CellFormatting += new NormeLinGridViewCellFormattingEventHandler(DgvPackageCompositionDataGridViewCellFormatting);
            Form.dgvParts.BeginLoadDataAuto += new BeginLoadDataAutoEventHandler(OnBeginLoadData);
            Form.dgvParts.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(OnLoadDataCompleted);
            Form.dgvParts.LoadingDataAuto += new LoadingDataAutoEventHandler(OnLoadingData);
            // Parts, assemblies, bars and packages share StartDragSelectedRows as drag start and
            // OnGridDragOver for DragOver. This method gives none of those four grids a DragDrop
            // handler, so here they act only as drag sources.
            Form.dgvParts.DataGridViewDragStart += new DataGridViewDragStartEventHandler(StartDragSelectedRows);

            // UserDeletingRow passes cancel arguments, so DgvShipmentUserDeletingRow can stop a
            // deletion the user starts. Row removal on this grid also raises EndRowsRemoved, which
            // goes to DgvShipmentEndedAdded.
            Form.dgvShipments.EndRowsRemoved += new NormeLinGridViewEndRemovedEventHandler(DgvShipmentEndedAdded);
            Form.dgvShipments.UserDeletingRow += new DataGridViewRowCancelEventHandler(DgvShipmentUserDeletingRow);
            Form.dgvShipments.SelectionChanged += new DataGridViewSelectionChangedEventHandler(DgvShipmentSelectionChanged);
            // OnGridEvent handles the Enter key for the composition, parts, assemblies and
            // packages grids. The shipments and carriages grids send Enter to their own handlers
            // instead.
            Form.dgvComposition.DataGridViewKeyPressEnter += new DataGridViewKeyPressEnterEventHandler(OnGridEvent);
            Form.dgvComposition.CellDoubleClick += new DataGridViewCellEventHandler(OnGridCellEventSuspended);
            Form.dgvComposition.CellFormatting += new NormeLinGridViewCellFormattingEventHandler(DgvPackageCompositionDataGridViewCellFormatting);
            // CellBeginEdit passes cancel arguments, so DgvComposition_CellBeginEdit can block an
            // edit. The matching CellEndEdit handler is wired further down.
            Form.dgvComposition.CellBeginEdit += new DataGridViewCellCancelEventHandler(DgvComposition_CellBeginEdit);

            Form.dgvParts.DragOver += new DragEventHandler(OnGridDragOver);
            Form.dgvParts.Load += new EventHandler(OnProductionToggledParts);
            Form.dgvParts.CurrentRowChanged += new EventHandler(tabItemParts_Click);
            // Clicking the parts filter button and closing its popup both call OnReload, so either
            // action reloads. The assemblies and packages filter buttons follow the same pattern
            // with their own handlers.
            Form.dgvParts.btnApplyFilter.Click += new EventHandler(OnReload);
            Form.dgvParts.btnApplyFilter.PopupClose += new EventHandler(OnReload);
            Form.dgvBars.CellContentClick += new DataGridViewCellEventHandler(OnGridCellClick);
            // The bars grid gets only its begin handler here; its loading and completed handlers
            // are wired further down.
            Form.dgvBars.BeginLoadDataAuto += new BeginLoadDataAutoEventHandler(OnBeginLoadingDataMonitor);
            // A carriage cell edit starts in OnCellBeginEdit_dgvCarriages, which is wired further
            // down, and ends in OnCellValueChanged_dgvCarriages, which is attached to CellEndEdit.
            Form.dgvCarriages.CellEndEdit += new DataGridViewCellEventHandler(OnCellValueChanged_dgvCarriages);
            Form.dgvCarriages.CellDoubleClick += new DataGridViewCellEventHandler(dgvCarriages_CellDoubleClick);
            Form.dgvCarriages.ClickBtnNew += new BtnNewClickEventHandler(dgvCarriages_ClickBtnNew);
            Form.dgvCarriages.BeginLoadDataAuto += new BeginLoadDataAutoEventHandler(BeginLoadingCarriagesData);
            Form.dgvCarriages.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(LoadCarriagesData);
            Form.dgvCarriages.LoadingDataAuto += new LoadingDataAutoEventHandler(LoadingCarriagesData);
            Form.dgvCarriages.EndRowsRemoved += new NormeLinGridViewEndRemovedEventHandler(OnRowsRemoved);
            Form.dgvAssemblies.DataGridViewDragStart += new DataGridViewDragStartEventHandler(StartDragSelectedRows);
            Form.dgvAssemblies.DragOver += new DragEventHandler(OnGridDragOver);
            Form.dgvAssemblies.Load += new EventHandler(OnProductionToggledAssemblies);
            Form.dgvAssemblies.CurrentRowChanged += new EventHandler(tabItemDetail_Click);
            Form.dgvAssemblies.btnApplyFilter.Click += new EventHandler(OnAssembliesFilterApplied);
            Form.dgvAssemblies.btnApplyFilter.PopupClose += new EventHandler(OnAssembliesFilterApplied);
            Form.dgvParts.DataGridViewKeyPressEnter += new DataGridViewKeyPressEnterEventHandler(OnGridEvent);
            Form.dgvAssemblies.DataGridViewKeyPressEnter += new DataGridViewKeyPressEnterEventHandler(OnGridEvent);
            Form.dgvAssemblies.CellDoubleClick += new DataGridViewCellEventHandler(OnGridCellEventSuspended);
            Form.dgvAssemblies.CellContentClick += new DataGridViewCellEventHandler(OnGridCellClick);
            Form.dgvAssemblies.CellFormatting += new NormeLinGridViewCellFormattingEventHandler(DgvPackageCompositionDataGridViewCellFormatting);
            Form.dgvAssemblies.BeginLoadDataAuto += new BeginLoadDataAutoEventHandler(OnBeginLoadingDataSCV);
            Form.dgvAssemblies.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(OnLoadDataSCVCompleted);
            Form.dgvAssemblies.LoadingDataAuto += new LoadingDataAutoEventHandler(OnLoadingDataSCV);
            Form.dgvBars.LoadingDataAuto += new LoadingDataAutoEventHandler(OnLoadingDataGenProd);
            Form.dgvBars.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(OnLoadDataGenProdCompleted);
            Form.dgvBars.DataGridViewDragStart += new DataGridViewDragStartEventHandler(StartDragSelectedRows);
            Form.dgvBars.DragOver += new DragEventHandler(OnGridDragOver);
            // btnMefFilter, btnSubcontractorFilter, btnAnyFilter, btnProjectFilter and
            // btnCustomerFilter all share OnFilterButton_Click. Which filter to act on can only
            // come from the sender.
            Form.btnMefFilter.Click += new EventHandler(OnFilterButton_Click);
            Form.btnSubcontractorFilter.Click += new EventHandler(OnFilterButton_Click);
            Form.btnPackages.Click += new EventHandler(OnPackages_Click);
            Form.btnRefresh.Click += new EventHandler(dgvFilter_btnRefresh_Clicked);
            Form.btnEdition.Click += new EventHandler(OnEdition_Click);     
            Form.btnFind.Click += new EventHandler(OnFind_Click);
            Form.btnSetQty.Click += new EventHandler(dgvFilter_btnSetQty_Clicked);
            Form.btnAnyFilter.Click += new EventHandler(OnFilterButton_Click);
            Form.btnProjectFilter.Click += new EventHandler(OnFilterButton_Click);
            Form.btnCustomerFilter.Click += new EventHandler(OnFilterButton_Click);

            // BeforeDelete uses a CancelEventHandler, so
            // DgvPackageCompositionCancelUserDeletingRow can set Cancel and stop the removal of
            // composition rows.
            Form.dgvComposition.BeforeDelete += new System.ComponentModel.CancelEventHandler(DgvPackageCompositionCancelUserDeletingRow);
            Form.dgvComposition.Load += new EventHandler(OnProductionToggledComposition);
            Form.dgvComposition.CurrentRowChanged += new EventHandler(tabItemAssembly_Click);
            Form.dgvComposition.ClickBtnNew += new BtnNewClickEventHandler(dgvComposition_ClickBtnNew);
            Form.dgvAvailableShipments.CellFormatting += new NormeLinGridViewCellFormattingEventHandler(DgvPackageCompositionDataGridViewCellFormatting);
            Form.dgvAvailableShipments.BeginLoadDataAuto += new BeginLoadDataAutoEventHandler(OnBeginLoadingDataShipment);
            Form.dgvAvailableShipments.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(OnLoadDataShipmentCompleted);
            Form.dgvAvailableShipments.LoadingDataAuto += new LoadingDataAutoEventHandler(OnLoadingDataShipment);
            // The available-shipments grid uses its own drag handlers, DgvParts_Event and
            // DgvParts_Event_QueryContinueDrag, rather than the StartDragSelectedRows and
            // OnGridDragOver pair used by the production grids.
            Form.dgvAvailableShipments.DataGridViewDragStart += new DataGridViewDragStartEventHandler(DgvParts_Event);
            Form.dgvAvailableShipments.DragOver += new DragEventHandler(DgvParts_Event_QueryContinueDrag);
            Form.dgvAvailableShipments.CurrentRowChanged += new EventHandler(OnExceptSelectionChanged);
            Form.dgvComposition.CellEndEdit += new DataGridViewCellEventHandler(DgvComposition_CellEndEdit);
            Form.dgvComposition.BeginLoadDataAuto += new BeginLoadDataAutoEventHandler(FormMainShippingManager_BeginLoadDataAsync);
            Form.dgvComposition.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(FormMainShippingManager_OnLoadDataAutoCompletedShipmentDet);
            Form.dgvComposition.LoadingDataAuto += new LoadingDataAutoEventHandler(FormMainShippingManager_OnLoadingDataAuto);
            // The composition grid is the second drop target: DetRows_DragOver decides whether a
            // drop is accepted, and DetRows_DragDrop receives it.
            Form.dgvComposition.DragDrop += new DragEventHandler(DetRows_DragDrop);
            Form.dgvComposition.DragOver += new DragEventHandler(DetRows_DragOver);
            Form.dgvComposition.EndRowsRemoved += new NormeLinGridViewEndRemovedEventHandler(DgvPackageEndedRemoved);

            // Each of the four filter grids (project, customer, Mef and subcontractor) gets its
            // own set of begin, loading and completed handlers.
            Form.dgvProjectFilter.LoadingDataAuto += new LoadingDataAutoEventHandler(Manager_LoadingProjects);
            Form.dgvProjectFilter.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(ModelTray_ProjectsLoadingAutoCompleted);
            Form.dgvProjectFilter.BeginLoadDataAuto += new BeginLoadDataAutoEventHandler(Manager_BeginLoadingProjects);
            Form.dgvCustomerFilter.LoadingDataAuto += new LoadingDataAutoEventHandler(Manager_LoadingCustomersFilter);
            Form.dgvCustomerFilter.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(LoadCustomerData);
            Form.dgvCustomerFilter.BeginLoadDataAuto += new BeginLoadDataAutoEventHandler(Manager_BeginLoadingCustomersFilter);
            Form.dgvMefFilter.BeginLoadDataAuto += new BeginLoadDataAutoEventHandler(BeginLoadingFabjobData);
            Form.dgvMefFilter.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(LoadFabjobData);
            Form.dgvMefFilter.LoadingDataAuto += new LoadingDataAutoEventHandler(LoadingFabjobData);
            Form.dgvSubcontractorFilter.BeginLoadDataAuto += new BeginLoadDataAutoEventHandler(BeginLoadingSubcontractor);
            Form.dgvSubcontractorFilter.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(LoadSubcontractorData);
            Form.dgvSubcontractorFilter.LoadingDataAuto += new LoadingDataAutoEventHandler(LoadingSubcontractorData);
            Form.dgvCarriages.DataGridViewKeyPressEnter += new DataGridViewKeyPressEnterEventHandler(dgvCarriages_DataGridViewKeyPressEnter);
            Form.dgvCarriages.CellBeginEdit += new DataGridViewCellCancelEventHandler(OnCellBeginEdit_dgvCarriages);
            // The carriages grid has two veto points before a delete, UserDeletingRow and
            // BeforeDelete, and both pass cancel arguments.
            Form.dgvCarriages.UserDeletingRow += new DataGridViewRowCancelEventHandler(DgvCarriages_UserDeletingRows);
            Form.dgvCarriages.BeforeDelete += new System.ComponentModel.CancelEventHandler(dgvCarriages_BeforeDelete);
            Form.dgvCarriages.SelectionChanged += new DataGridViewSelectionChangedEventHandler(DgvCarriages_SelectionChanged);
            // Pressing Enter in the shipments grid goes to ShipmentReloaded instead of the shared
            // OnGridEvent.
            Form.dgvShipments.DataGridViewKeyPressEnter += new DataGridViewKeyPressEnterEventHandler(ShipmentReloaded);
            Form.dgvShipments.CellBeginEdit += new DataGridViewCellCancelEventHandler(DgvShipments_CellBeginEdit);
            Form.dgvShipments.CellEndEdit += new DataGridViewCellEventHandler(DgvShipments_CellEndEdit);
            Form.dgvShipments.CellDoubleClick += new DataGridViewCellEventHandler(DgvShipmentCellClick);
           


            // Each carriage and shipment status button has its own click handler.
            // btnCmCarStatusSent is wired to btnCmCarStatusSended_Click.
            Form.btnCmCarCreateMef.Click += new EventHandler(btnCmCarCreateMef_Click);
            Form.btnCmCarStatusPending.Click += new EventHandler(btnCmCarStatusPending_Click);
            Form.btnCmCarStatusChecked.Click += new EventHandler(btnCmCarStatusChecked_Click);
            Form.btnCmCarStatusSent.Click += new EventHandler(btnCmCarStatusSended_Click);
            Form.btnCmCarStatusDelivered.Click += new EventHandler(btnCmCarStatusDelivered_Click);
            Form.btnCmShpStatusPending.Click += new EventHandler(btnCmShpStatusPending_Click);
            Form.btnCmShpStatusPrepared.Click += new EventHandler(btnCmShpStatusPrepared_Click);
            Form.btnCmShpStatusChecked.Click += new EventHandler(btnCmShpStatusChecked_Click);
            // Changes to the carriage-state and project-state selectors go to separate handlers.
            Form.carriageStateFilterSelector.ValueChanged += new EventHandler(ChangeOrReportCarriage);
            Form.btnShipmentCopyToOtherShipment.Click += new EventHandler(OnCopySubcontractorShipmentToShipment);
            Form.btnShipmentCopyToOtherSubcontractor.Click += new EventHandler(OnCopySubcontractorShipmentToSubcontractor);
            Form.projectMgrStateFilterSelector.ValueChanged += new EventHandler(OnProjectStateFilter_Changed);
            // The cmbCarriages and cmbShipments menus run a handler whenever their popups open.
            Form.cmbCarriages.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(menuItemSend_PopupOpen);
            Form.cmbShipments.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(btnCmShpStatus_PopupOpen);
            Form.btnPlan.Click += new EventHandler(OnPlan_Click);
            // DoWork on a BackgroundWorker runs on a thread-pool thread, so OnTreeSelectionDoWork
            // must not touch controls. RunWorkerCompleted is raised on the thread that started the
            // worker when that thread has a synchronization context.
            Form.bgwTreeSelection.DoWork += new System.ComponentModel.DoWorkEventHandler(OnTreeSelectionDoWork);
            Form.bgwTreeSelection.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(OnTreeSelectionCompleted);
            // The same thread rules apply here: bgwUpdateShip_DoWork runs off the UI thread, and
            // bgwUpdateShip_RunWorkerCompleted runs on the starting context.
            Form.bgwStateString.DoWork += new System.ComponentModel.DoWorkEventHandler(bgwUpdateShip_DoWork);
            Form.bgwStateString.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bgwUpdateShip_RunWorkerCompleted);
            Form.btnBarCodeInput.Click += new EventHandler(OnBarcodeInput_Click);
            // The Enabled state of the save button is the same gate that UpdateShipmentWeights
            // checks before it recalculates.
            Form.tsBtnSave.EnabledChanged += new EventHandler(Selection_Changed);
            Form.btnLevelFilter.MouseDown += new MouseEventHandler(FilterGrid_MouseDown);
            Form.btnLevelCarriage.MouseDown += new MouseEventHandler(CarriageGrid_MouseDown);
            Form.btnLevelShipment.MouseDown += new MouseEventHandler(ShipmentGrid_MouseDown);
            // btnCmControl and btnControl share btnControl_Click, so both controls trigger the
            // same action.
            Form.btnCmControl.Click += new EventHandler(btnControl_Click);
            Form.btnControl.Click += new EventHandler(btnControl_Click);
            Form.btnCmCarAssociateMef.Click += new EventHandler(btnCmCarAssociateMef_Click);

            Form.btnCmCarShowPath.Click += new EventHandler(btnCmCarShowPath_Click);
            Form.btnProduction.Click += new EventHandler(btnProduction_Click);
            // This subscription is on SpDatabase rather than on a form control, so
            // SpDatabase_BeforeSave runs on that object's save path.
            SpDatabase.BeforeSave += new NormeLin.SP_Database.BeforeSaveEventHandler(SpDatabase_BeforeSave);
            Form.shipExplorer.BeginLoad += new EventHandler(shipExplorer_BeginLoad);
            // Selecting an explorer node and double-clicking a node both go to
            // OnShipExplorerNodeSelected.
            Form.shipExplorer.SelectionChanged += new NodeShipExplorerEventHandler(OnShipExplorerNodeSelected);
            Form.shipExplorer.NodeDoubleClick += new NodeShipExplorerEventHandler(OnShipExplorerNodeSelected);
            // progressMonitorManager and lateLoadingManager are fields whose loaders request data through these events.
            progressMonitorManager.DataReqired += new ElnoRa.Data.Alridex.DataReqiredEventHandler(DataReqiredEventsHandler);
            // ProgressCompleted from progressMonitorManager is handled by
            // progMonManager_MonitorRefreshStarted.
            progressMonitorManager.ProgressCompleted += new ProgressCompleted(progMonManager_MonitorRefreshStarted);
            // EndLoad on the ship explorer goes to OnOptionUnchecked, which is paired with
            // shipExplorer_BeginLoad for BeginLoad.
            Form.shipExplorer.EndLoad += new EventHandler(OnOptionUnchecked);
            lateLoadingManager.DataRequired += new ElnoRa.Data.Alridex.LateLoadingDataRequiredEventHandler(DataLoadingEventsHandler);
            // EndLoad uses the same delegate type as DataRequired, so DataLoadedEvents has the
            // same signature as DataLoadingEventsHandler.
            lateLoadingManager.EndLoad += new ElnoRa.Data.Alridex.LateLoadingDataRequiredEventHandler(DataLoadedEvents);
            Form.btnShowIncomingCarriage.CheckedChanged += new EventHandler(btnShowIncomingCarriage_CheckedChanged);
            // This subscription uses a method group without new. It attaches the handler exactly
            // as the explicit delegate form used elsewhere in this method does.
            Form.barManager.ActiveDockContainerChanged += spTabStrip1_ActiveDockContainerChanged;
            Form.spTabStrip1.SelectedTabChanged += new ElnoRa.Data.SelectedTabChangedEventHandler(spTabStrip1_SelectedTabChanged);
            // The tab strip reports both the change in progress and the completed change, each to
            // its own handler.
            Form.spTabStrip1.SelectedTabChanging += new ElnoRa.Data.SelectedTabChangingEventHandler(spTabStrip1_SelectedTabChanging);
            Form.dgvPackages.BeginLoadDataAuto += new BeginLoadDataAutoEventHandler(OnBeginLoadingDataPackage);
            Form.dgvPackages.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(OnLoadDataPackageCompleted);
            Form.dgvPackages.LoadingDataAuto += new LoadingDataAutoEventHandler(OnLoadingDataPackage);
            Form.dgvPackages.DragOver += new DragEventHandler(OnGridDragOver);
            Form.dgvPackages.DataGridViewDragStart += new DataGridViewDragStartEventHandler(StartDragSelectedRows);
            Form.dgvPackages.DataGridViewKeyPressEnter += new DataGridViewKeyPressEnterEventHandler(OnGridEvent);
            Form.dgvPackages.CellDoubleClick += new DataGridViewCellEventHandler(OnGridCellEventSuspended);
            Form.dgvPackages.CellFormatting += new NormeLinGridViewCellFormattingEventHandler(DgvPackageCompositionDataGridViewCellFormatting);
            Form.dgvPackages.btnApplyFilter.Click += new EventHandler(dgvPackages_btnApplyFilter_Clicked);
            Form.dgvPackages.btnApplyFilter.PopupClose += new EventHandler(dgvPackages_btnApplyFilter_Clicked);

            // Project changes are wired last, after every grid, button and manager subscription
            // above.
            Form.bsProject.CurrentItemChanged += new EventHandler(OnProjectChanged);
        }
    }
}
