using Ionic.Zip;
using Newtonsoft.Json;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex;
using ElnoRa.Data.Alridex.Ship;
using ElnoRa.Graphics;
using ElnoRa.Graphics.Model;
using ElnoRa.Graphics.Model.Events;
using ElnoRa.Plugin;
using ElnoRa.Plugin.Events;
using ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Messager;
using ValvoNia.Base.PrjString;
using ValvoNia.Cad;
using ValvoNia.Enums;
using ValvoNia.UI.Cad.FileTassList;
using ValvoNia.UI.Reader;
using NormeLin;
using NormeLin.SolrozoSet;
using NormeLin.AssistantChange.PrToFab;
using NormeLin.Base;
using NormeLin.Extensions;
using NormeLin.Plm;
using NormeLin.Plm.Import;
using NormeLin.Plm.Ng.Entities;
using NormeLin.Plm.Ship;
using NormeLin.Plm.Ship.Carriage;
using NormeLin.Plm.Ship.ExecEnv;
using NormeLin.Plm.Ship.Project;
using NormeLin.Plm.Ship.ProjectInfo;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.ShipmentDet;
using Jalvavel.Encrypt;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Ship.AnalysisOfMefTracking;
using Jalvavel.Forms.Plm.Ship.BIC.Subcontractor.Item;
using Jalvavel.Forms.Plm.Ship.Subcontractor.Detail;
using Jalvavel.Hmi.EditForm;
using Jalvavel.Logic.Plm.Ship;
using Jalvavel.Logic.Plm.Ship.CarriageComponent;
using Jalvavel.Logic.Plm.Ship.MainForm.ShippingPlugin;
using Jalvavel.Logic.Plm.Ship.MainForm.ShippingPlugin.ContextData;
using Jalvavel.Logic.Plm.Ship.Shipment;
using ZalneBex;
using ZalneBex.Solrozo;
using ZalneBex.Enums;
using ZalneBex.Plm.Interface;
using ZalneBex.Plm.Ship.Enums;
using ZalneBex.Plm.Ship.ProjectInfo;
using ZalneBex.Plm.SpObjectType;
using Jalvavel.Pni;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.ProcessListPopup;
using Jalvavel.Processes.Plm.SendingManager;
using Jalvavel.Processes.Plm.UI.SendNested;
using Jalvavel.Tcp;

using System;
using System.Linq;
using System.ComponentModel;

using System.Windows.Forms;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ElnoRa.Graphics.ProjectRessourceAllocationEditor.View;
using ElnoRa.Graphics.ProjectRessourceAllocationEditor.ViewModel;

using DevComponents.Schedule.Model;
using Jalvavel.Forms.Plm.WorkloadScheduling;
using NormeLin.Plm.Ng.Source.ControlCodes;
using Jalvavel.Hmi.NetCoreCtrls.Control.Linq.ControlCode;
using Jalvavel.Hmi.ModelHelpers.ControlCodes;
using Jalvavel.Hmi.NetCoreCtrls.Event.Linq.ControlCode;


using static Jalvavel.Forms.Plm.Ship.FormMainShipping;
using ContractChangedEventArgs = Jalvavel.Forms.Plm.Ship.FormMainShipping.ContractChangedEventArgs;
using PackageChangedEventArgs = Jalvavel.Forms.Plm.Ship.FormMainShipping.PackageChangedEventArgs;
using Jalvavel.Forms.Plm.Ship.ViewModel.FilterCellCurrentChangedResult;
using ValvoNia.UI.Extensions;
using DataGridViewNameExtension = Jalvavel.Forms.Plm.Ship.Data.DataGridViewNameExtension;
using Jalvavel.Logic.Plm.Ship.CarriageComponent.ShippingPlugin.HMI.FormMainShippping;
using Jalvavel.Logic.Plm.Ship.CarriageComponent.ShippingPlugin.HMI;
using NormeLin.Plm.Ship.Shipment.ViewModel;
using NormeLin.Plm.Ship.Carriage.ViewModel;

namespace Jalvavel.Forms.Plm.Ship
{
    public partial class FormMainShippingManager : FormStandardManager<FormMainShipping>
    {
        /// <summary>
        /// Recomputes the current shipment's net and gross weight from its detail lines, rolls the
        /// shipment weights up to the current carriage, then saves. Does nothing unless the
        /// shipment (snf) and the shipment list (smq) are both set.
        /// </summary>
        void UpdateShipmentWeights()
        {
            if (snf != null)
            {
                if (smq != null)
                {
                    // Runs only while the save button is disabled. When it is enabled there are
                    // pending edits, and calling Action_Save here would commit them as a side
                    // effect of a weight refresh, so the recalculation waits until the form is in
                    // a saved state.
                    if (Form.tsBtnSave.Enabled == false)
                    {
                        // With no detail lines, Sum would already give 0. The explicit branch
                        // makes the zeroing visible and means a shipment emptied of its lines
                        // never keeps stale weights.
                        if (smr.Count > 0)
                        {
                            // Net weight is the sum of unit net weight times quantity over all
                            // lines. Example: lines of 2.5 × 4 and 1.2 × 10 give 10 + 12 = 22. The
                            // quantity goes through ToInt32, so a fractional quantity is not kept
                            // as a fraction in the product.
                            snf.SHP_NET_WGT = smr.Sum((ShipmentDet.ShipmentDet_Row d) => { return d.PDS_NET.ToDouble() * d.SHP_DET_QTY.ToInt32(); });
                            // Gross weight follows the same rule but uses the PDS column instead
                            // of PDS_NET. Both sums must run over the same smr list, or net and
                            // gross describe different sets of lines.
                            snf.SHP_GRS_WGT = smr.Sum((ShipmentDet.ShipmentDet_Row d) => { return d.PDS.ToDouble() * d.SHP_DET_QTY.ToInt32(); });
                        }
                        else
                        {
                            snf.SHP_NET_WGT = 0;
                            snf.SHP_GRS_WGT = 0;
                        }

                        // The carriage roll-up needs a current carriage (sne). Without one, only
                        // the shipment weights are updated before saving.
                        if (sne != null)
                        {
                            // When smq is empty the carriage weights are left as they were, not
                            // reset to zero. This differs from the shipment branch above, which
                            // does zero its weights.
                            if (smq.Count > 0)
                            {
                                // Carriage weights are the sum of the weights already stored on
                                // each shipment row in smq. The shipment totals above must be
                                // written first so the current shipment's new value is included.
                                // Example: shipments of 22 and 30 give a carriage net weight of
                                // 52.
                                sne.CAR_NET_WGT = smq.Sum((Shipment.Shipment_Row d) => { return d.SHP_NET_WGT.ToDouble(); });
                                sne.CAR_GRS_WGT = smq.Sum((Shipment.Shipment_Row d) => { return d.SHP_GRS_WGT.ToDouble(); });
                                // Check runs after both carriage weights are assigned, so it sees
                                // a consistent net/gross pair.
                                sne.Check();
                            }
                        }

                        // Saves whatever was changed above. This also covers the case where only
                        // the shipment weights changed because no carriage was current.
                        Action_Save();
                    }
                }
            }
        }
        /// <summary>
        /// Wires every grid, binding source, button, tree and background worker on the form to its
        /// handler. Each += adds another subscription, so running this more than once would fire
        /// every handler repeatedly.
        /// </summary>
        protected override void HandleEvents()
        {
            // The base wiring goes first so that handlers registered there run before the ones
            // added below for the same events.
            base.HandleEvents();

            // Current-item changes on the binding sources drive the master/detail chain from
            // customer, project and carriage down to shipment and detail lines.
            Form.bsShipmentTable.CurrentItemChanged += new EventHandler(Evt_ShipmentChanged);
            Form.bsCarriageTable.CurrentItemChanged += new EventHandler(Evt_CarriageChanged);
            Form.bsShipmentDetTable.CurrentItemChanged += new EventHandler(Evt_ShipmentDetailChanged);
            Form.bsCustomer.CurrentItemChanged += new EventHandler(Evt_CustomerChanged);
            Form.bsFabJobTable.CurrentItemChanged += new EventHandler(Evt_FabJobChanged);
            Form.bsSubcontractorTable.CurrentItemChanged += new EventHandler(Evt_SubcontractorChanged);

            // dgvALL_CellFormatting is shared by every grid that needs it, so a change to it
            // affects the shipments, parts, composition, assemblies, available-shipments and
            // packages grids alike.
            Form.dgvShipments.CellFormatting += new NormeLinGridViewCellFormattingEventHandler(dgvALL_CellFormatting);
            Form.dgvShipments.ClickBtnNew += new BtnNewClickEventHandler(dgvShipments_ClickBtnNew);
            // Every auto-loading grid gets the same trio of Begin, Loading and Completed handlers.
            // The begin and completed handlers bracket the loading step.
            Form.dgvShipments.BeginLoadDataAuto += new BeginLoadDataAutoEventHandler(dgvShipments_BeginLoadDataAuto);
            Form.dgvShipments.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(dgvShipments_LoadDataAutoCompleted);
            Form.dgvShipments.LoadingDataAuto += new LoadingDataAutoEventHandler(dgvShipments_LoadingDataAuto);
            Form.dgvShipments.DragDrop += new DragEventHandler(dgvShipments_DragDrop);
            Form.dgvShipments.DragOver += new DragEventHandler(dgvShipments_DragOver);
            // The parts, composition, assemblies and packages grids all share
            // dgvParts_CellDoubleClick, so that handler has to cope with rows from any of these
            // grids.
            Form.dgvParts.CellDoubleClick += new DataGridViewCellEventHandler(dgvParts_CellDoubleClick);
            Form.dgvParts.CellContentClick += new DataGridViewCellEventHandler(dgvParts_CellContentClick);
            Form.dgvParts.CellFormatting += new NormeLinGridViewCellFormattingEventHandler(dgvALL_CellFormatting);
            Form.dgvParts.BeginLoadDataAuto += new BeginLoadDataAutoEventHandler(dgvParts_BeginLoadDataAuto);
            Form.dgvParts.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(dgvParts_LoadDataAutoCompleted);
            Form.dgvParts.LoadingDataAuto += new LoadingDataAutoEventHandler(dgvParts_LoadingDataAuto);
            // Parts, assemblies, bars and packages share DataGridViewDragStart as drag sources,
            // and dgvALL_DragOver handles their drag-over. The drop targets are dgvShipments and
            // dgvComposition.
            Form.dgvParts.DataGridViewDragStart += new DataGridViewDragStartEventHandler(DataGridViewDragStart);

            Form.dgvShipments.EndRowsRemoved += new NormeLinGridViewEndRemovedEventHandler(dgvShipments_EndRowsRemoved);
            Form.dgvShipments.UserDeletingRow += new DataGridViewRowCancelEventHandler(dgvShipments_UserDeletingRow);
            Form.dgvShipments.SelectionChanged += new DataGridViewSelectionChangedEventHandler(dgvShipments_SelectionChanged);
            Form.dgvComposition.DataGridViewKeyPressEnter += new DataGridViewKeyPressEnterEventHandler(dgvComposition_DataGridViewKeyPressEnter);
            Form.dgvComposition.CellDoubleClick += new DataGridViewCellEventHandler(dgvParts_CellDoubleClick);
            Form.dgvComposition.CellFormatting += new NormeLinGridViewCellFormattingEventHandler(dgvALL_CellFormatting);
            Form.dgvComposition.CellBeginEdit += new DataGridViewCellCancelEventHandler(dgvComposition_CellBeginEdit);

            Form.dgvParts.DragOver += new DragEventHandler(dgvALL_DragOver);
            Form.dgvParts.Load += new EventHandler(dgvParts_Load);
            Form.dgvParts.CurrentRowChanged += new EventHandler(dgvParts_CurrentRowChanged);
            // The filter is applied both when the button is clicked and when its popup closes, so
            // closing the popup without clicking still applies the filter.
            Form.dgvParts.BtnApplyFilter.Click += new EventHandler(dgvParts_btnApplyFilter_Clicked);
            // Because of this, one user action can run dgvParts_btnApplyFilter_Clicked twice. The
            // handler should tolerate being called again.
            Form.dgvParts.BtnApplyFilter.PopupClose += new EventHandler(dgvParts_btnApplyFilter_Clicked);
            // Bars reuse the parts content-click handler.
            Form.dgvBars.CellContentClick += new DataGridViewCellEventHandler(dgvParts_CellContentClick);
            Form.dgvBars.BeginLoadDataAuto += new BeginLoadDataAutoEventHandler(dgvBars_BeginLoadDataAuto);
            Form.dgvCarriages.CellEndEdit += new DataGridViewCellEventHandler(dgvCarriages_CellEndEdit);
            Form.dgvCarriages.CellDoubleClick += new DataGridViewCellEventHandler(dgvCarriages_CellDoubleClick);
            Form.dgvCarriages.ClickBtnNew += new BtnNewClickEventHandler(dgvCarriages_ClickBtnNew);
            Form.dgvCarriages.BeginLoadDataAuto += new BeginLoadDataAutoEventHandler(dgvCarriages_BeginLoadDataAuto);
            Form.dgvCarriages.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(dgvCarriages_LoadDataAutoCompleted);
            Form.dgvCarriages.LoadingDataAuto += new LoadingDataAutoEventHandler(dgvCarriages_LoadingDataAuto);
            Form.dgvCarriages.EndRowsRemoved += new NormeLinGridViewEndRemovedEventHandler(dgvCarriages_EndRowsRemoved);
            Form.dgvAssemblies.DataGridViewDragStart += new DataGridViewDragStartEventHandler(DataGridViewDragStart);
            Form.dgvAssemblies.DragOver += new DragEventHandler(dgvALL_DragOver);
            Form.dgvAssemblies.Load += new EventHandler(dgvAssemblies_Load);
            Form.dgvAssemblies.CurrentRowChanged += new EventHandler(dgvAssemblies_CurrentRowChanged);
            Form.dgvAssemblies.BtnApplyFilter.Click += new EventHandler(dgvAssemblies_btnApplyFilter_Clicked);
            Form.dgvAssemblies.BtnApplyFilter.PopupClose += new EventHandler(dgvAssemblies_btnApplyFilter_Clicked);
            // Pressing Enter in the parts, assemblies and packages grids is routed to the
            // composition grid's handler.
            Form.dgvParts.DataGridViewKeyPressEnter += new DataGridViewKeyPressEnterEventHandler(dgvComposition_DataGridViewKeyPressEnter);
            Form.dgvAssemblies.DataGridViewKeyPressEnter += new DataGridViewKeyPressEnterEventHandler(dgvComposition_DataGridViewKeyPressEnter);
            Form.dgvAssemblies.CellDoubleClick += new DataGridViewCellEventHandler(dgvParts_CellDoubleClick);
            Form.dgvAssemblies.CellContentClick += new DataGridViewCellEventHandler(dgvParts_CellContentClick);
            Form.dgvAssemblies.CellFormatting += new NormeLinGridViewCellFormattingEventHandler(dgvALL_CellFormatting);
            Form.dgvAssemblies.BeginLoadDataAuto += new BeginLoadDataAutoEventHandler(dgvAssemblies_BeginLoadDataAuto);
            Form.dgvAssemblies.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(dgvAssemblie_LoadDataAutoCompleted);
            Form.dgvAssemblies.LoadingDataAuto += new LoadingDataAutoEventHandler(dgvAssemblies_LoadingDataAuto);
            Form.dgvBars.LoadingDataAuto += new LoadingDataAutoEventHandler(dgvBars_LoadingDataAuto);
            Form.dgvBars.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(dgvBars_LoadDataAutoCompleted);
            Form.dgvBars.DataGridViewDragStart += new DataGridViewDragStartEventHandler(DataGridViewDragStart);
            Form.dgvBars.DragOver += new DragEventHandler(dgvALL_DragOver);
            // Each of these filter buttons shares one handler, which must tell them apart by
            // sender.
            Form.btnMefFilter.Click += new EventHandler(dgvFilter_btnAnyFilter_Clicked);
            Form.btnSubcontractorFilter.Click += new EventHandler(dgvFilter_btnAnyFilter_Clicked);
            Form.btnPackages.Click += new EventHandler(dgvFilter_btnPackages_Clicked);
            Form.btnRefresh.Click += new EventHandler(dgvFilter_btnRefresh_Clicked);
            Form.btnEdition.Click += new EventHandler(dgvFilter_btnEdition_Clicked);     
            Form.btnFind.Click += new EventHandler(dgvFilter_btnFind_Clicked);
            Form.btnSetQty.Click += new EventHandler(dgvFilter_btnSetQty_Clicked);
            Form.btnAnyFilter.Click += new EventHandler(dgvFilter_btnAnyFilter_Clicked);
            Form.btnProjectFilter.Click += new EventHandler(dgvFilter_btnAnyFilter_Clicked);
            Form.btnCustomerFilter.Click += new EventHandler(dgvFilter_btnAnyFilter_Clicked);

            // BeforeDelete can cancel a deletion from the composition grid before it happens.
            Form.dgvComposition.BeforeDelete += new System.ComponentModel.CancelEventHandler(dgvComposition_BeforeDelete);
            Form.dgvComposition.Load += new EventHandler(dgvComposition_Load);
            Form.dgvComposition.CurrentRowChanged += new EventHandler(dgvComposition_CurrentRowChanged);
            Form.dgvComposition.ClickBtnNew += new BtnNewClickEventHandler(dgvComposition_ClickBtnNew);
            Form.dgvAvailableShipments.CellFormatting += new NormeLinGridViewCellFormattingEventHandler(dgvALL_CellFormatting);
            Form.dgvAvailableShipments.BeginLoadDataAuto += new BeginLoadDataAutoEventHandler(dgvAvailableShipments_BeginLoadDataAuto);
            Form.dgvAvailableShipments.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(dgvAvailableShipments_LoadDataAutoCompleted);
            Form.dgvAvailableShipments.LoadingDataAuto += new LoadingDataAutoEventHandler(dgvAvailableShipments_LoadingDataAuto);
            // Available shipments have their own drag-start and drag-over handlers, separate from
            // the shared ones used by the part-like grids.
            Form.dgvAvailableShipments.DataGridViewDragStart += new DataGridViewDragStartEventHandler(dgvAvailableShipments_DataGridViewDragStart);
            Form.dgvAvailableShipments.DragOver += new DragEventHandler(dgvAvailableShipments_DragOver);
            Form.dgvAvailableShipments.CurrentRowChanged += new EventHandler(dgvAvailableShipments_CurrentRowChanged);
            Form.dgvComposition.CellEndEdit += new DataGridViewCellEventHandler(dgvComposition_CellEndEdit);
            Form.dgvComposition.BeginLoadDataAuto += new BeginLoadDataAutoEventHandler(dgvComposition_BeginLoadDataAuto);
            Form.dgvComposition.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(dgvComposition_LoadDataAutoCompleted);
            Form.dgvComposition.LoadingDataAuto += new LoadingDataAutoEventHandler(dgvComposition_LoadingDataAuto);
            Form.dgvComposition.DragDrop += new DragEventHandler(dgvComposition_DragDrop);
            Form.dgvComposition.DragOver += new DragEventHandler(dgvComposition_DragOver);
            Form.dgvComposition.EndRowsRemoved += new NormeLinGridViewEndRemovedEventHandler(dgvComposition_EndRowsRemoved);

            Form.dgvProjectFilter.LoadingDataAuto += new LoadingDataAutoEventHandler(dgvProjectFilter_LoadingDataAuto);
            Form.dgvProjectFilter.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(dgvProjectFilter_LoadDataAutoCompleted);
            Form.dgvProjectFilter.BeginLoadDataAuto += new BeginLoadDataAutoEventHandler(dgvProjectFilter_BeginLoadDataAuto);
            Form.dgvCustomerFilter.LoadingDataAuto += new LoadingDataAutoEventHandler(dgvCustomerFilter_LoadingDataAuto);
            Form.dgvCustomerFilter.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(dgvCustomerFilter_LoadDataAutoCompleted);
            Form.dgvCustomerFilter.BeginLoadDataAuto += new BeginLoadDataAutoEventHandler(dgvCustomerFilter_BeginLoadDataAuto);
            Form.dgvMefFilter.BeginLoadDataAuto += new BeginLoadDataAutoEventHandler(dgvMefFilter_BeginLoadDataAuto);
            Form.dgvMefFilter.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(dgvMefFilter_LoadDataAutoCompleted);
            Form.dgvMefFilter.LoadingDataAuto += new LoadingDataAutoEventHandler(dgvMefFilter_LoadingDataAuto);
            Form.dgvSubcontractorFilter.BeginLoadDataAuto += new BeginLoadDataAutoEventHandler(dgvSubcontractorFilter_BeginLoadDataAuto);
            Form.dgvSubcontractorFilter.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(dgvSubcontractorFilter_LoadDataAutoCompleted);
            Form.dgvSubcontractorFilter.LoadingDataAuto += new LoadingDataAutoEventHandler(dgvSubcontractorFilter_LoadingDataAuto);
            Form.dgvCarriages.DataGridViewKeyPressEnter += new DataGridViewKeyPressEnterEventHandler(dgvCarriages_DataGridViewKeyPressEnter);
            Form.dgvCarriages.CellBeginEdit += new DataGridViewCellCancelEventHandler(dgvCarriages_CellBeginEdit);
            Form.dgvCarriages.UserDeletingRow += new DataGridViewRowCancelEventHandler(dgvCarriages_UserDeletingRow);
            // Carriage deletion can be cancelled at two points: UserDeletingRow and BeforeDelete.
            Form.dgvCarriages.BeforeDelete += new System.ComponentModel.CancelEventHandler(dgvCarriages_BeforeDelete);
            Form.dgvCarriages.SelectionChanged += new DataGridViewSelectionChangedEventHandler(dgvCarriages_SelectionChanged);
            Form.dgvShipments.DataGridViewKeyPressEnter += new DataGridViewKeyPressEnterEventHandler(dgvShipments_DataGridViewKeyPressEnter);
            Form.dgvShipments.CellBeginEdit += new DataGridViewCellCancelEventHandler(dgvShipments_CellBeginEdit);
            Form.dgvShipments.CellEndEdit += new DataGridViewCellEventHandler(dgvShipments_CellEndEdit);
            Form.dgvShipments.CellDoubleClick += new DataGridViewCellEventHandler(dgvShipments_CellDoubleClick);
           


            Form.btnCmCarCreateMef.Click += new EventHandler(btnCmCarCreateMef_Click);
            Form.btnCmCarStatusPending.Click += new EventHandler(btnCmCarStatusPending_Click);
            Form.btnCmCarStatusChecked.Click += new EventHandler(btnCmCarStatusChecked_Click);
            // The Sent menu button is wired to the handler named btnCmCarStatusSended_Click.
            Form.btnCmCarStatusSent.Click += new EventHandler(btnCmCarStatusSended_Click);
            Form.btnCmCarStatusDelivered.Click += new EventHandler(btnCmCarStatusDelivered_Click);
            Form.btnCmShpStatusPending.Click += new EventHandler(btnCmShpStatusPending_Click);
            Form.btnCmShpStatusPrepared.Click += new EventHandler(btnCmShpStatusPrepared_Click);
            Form.btnCmShpStatusChecked.Click += new EventHandler(btnCmShpStatusChecked_Click);
            Form.carriageStateFilterSelector.ValueChanged += new EventHandler(CarriageStateFilterSelector_ValueChanged);
            // btnShipmentCopyToOtherShipment is wired to the handler named
            // btnShipmentCopyToOtherCarriage_Click.
            Form.btnShipmentCopyToOtherShipment.Click += new EventHandler(btnShipmentCopyToOtherCarriage_Click);
            Form.btnShipmentCopyToOtherSubcontractor.Click += new EventHandler(btnShipmentCopyToOtherSubcontractor_Click);
            Form.projectMgrStateFilterSelector.ValueChanged += new EventHandler(projectMgrStateFilterSelector_ValueChanged);
            Form.cmbCarriages.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(cmbCarriages_PopupOpen);
            Form.cmbShipments.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(cmbShipments_PopupOpen);
            Form.btnPlan.Click += new EventHandler(btnPlan_Click);
            // DoWork runs on a worker thread, so it must not touch the form controls. UI updates
            // belong in RunWorkerCompleted, which the BackgroundWorker raises on the thread that
            // started it.
            Form.bgwTreeSelection.DoWork += new System.ComponentModel.DoWorkEventHandler(bgwTreeSelection_DoWork);
            Form.bgwTreeSelection.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bgwTreeSelection_RunWorkerCompleted);
            Form.bgwStateString.DoWork += new System.ComponentModel.DoWorkEventHandler(bgwStateString_DoWork);
            Form.bgwStateString.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bgwStateString_RunWorkerCompleted);
            Form.btnBarCodeInput.Click += new EventHandler(btnBarCodeInput_Click);
            // Changes to the save button's enabled state are observed here. UpdateShipmentWeights
            // depends on that same state to decide whether to run.
            Form.tsBtnSave.EnabledChanged += new EventHandler(tsBtnSave_EnabledChanged);
            Form.btnLevelFilter.MouseDown += new MouseEventHandler(btnLevelFilter_MouseDown);
            Form.btnLevelCarriage.MouseDown += new MouseEventHandler(btnLevelCarriage_MouseDown);
            Form.btnLevelShipment.MouseDown += new MouseEventHandler(btnLevelShipment_MouseDown);
            // The context-menu Control button and the toolbar Control button share one handler.
            Form.btnCmControl.Click += new EventHandler(btnControl_Click);
            Form.btnControl.Click += new EventHandler(btnControl_Click);
            Form.btnCmCarAssociateMef.Click += new EventHandler(btnCmCarAssociateMef_Click);

            Form.btnCmCarShowPath.Click += new EventHandler(btnCmCarShowPath_Click);
            Form.btnProduction.Click += new EventHandler(btnProduction_Click);
            // This is a subscription on the database object, not on the form, so it is not
            // released when the form controls are.
            SpDatabase.BeforeSave += new NormeLin.SP_Database.BeforeSaveEventHandler(DatabaseSp_BeforeSave);
            Form.shipExplorer.BeginLoad += new EventHandler(shipExplorer_BeginLoad);
            Form.shipExplorer.SelectionChanged += new NodeShipExplorerEventHandler(shipExplorer_SelectionChanged);
            // Double-clicking a node in the ship explorer does the same thing as selecting it.
            Form.shipExplorer.NodeDoubleClick += new NodeShipExplorerEventHandler(shipExplorer_SelectionChanged);
            // snz and soa are fields whose loaders request data through these events.
            snz.DataReqired += new ElnoRa.Data.Alridex.DataReqiredEventHandler(spieManager_DataReqired);
            snz.ProgressCompleted += new ProgressCompleted(spiManager_ProgressCompleted);
            Form.shipExplorer.EndLoad += new EventHandler(shipExplorer_EndLoad);
            soa.DataRequired += new ElnoRa.Data.Alridex.LateLoadingDataRequiredEventHandler(dataLoader_DataRequired);
            soa.EndLoad += new ElnoRa.Data.Alridex.LateLoadingDataRequiredEventHandler(dataLoader_EndLoad);
            Form.btnShowIncomingCarriage.CheckedChanged += new EventHandler(btnShowIncomingCarriage_CheckedChanged);
            Form.barManager.ActiveDockContainerChanged += new DevComponents.DotNetBar.ActiveDockContainerChangedEventHandler(barManager_ActiveDockContainerChanged);
            Form.spTabStrip1.SelectedTabChanged += new ElnoRa.Data.SelectedTabChangedEventHandler(spTabStrip1_SelectedTabChanged);
            // SelectedTabChanging is raised before SelectedTabChanged and can be used to stop a
            // tab switch.
            Form.spTabStrip1.SelectedTabChanging += new ElnoRa.Data.SelectedTabChangingEventHandler(spTabStrip1_SelectedTabChanging);
            Form.dgvPackages.BeginLoadDataAuto += new BeginLoadDataAutoEventHandler(dgvPackages_BeginLoadDataAuto);
            Form.dgvPackages.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(dgvPackages_LoadDataAutoCompleted);
            Form.dgvPackages.LoadingDataAuto += new LoadingDataAutoEventHandler(dgvPackages_LoadingDataAuto);
            Form.dgvPackages.DragOver += new DragEventHandler(dgvALL_DragOver);
            Form.dgvPackages.DataGridViewDragStart += new DataGridViewDragStartEventHandler(DataGridViewDragStart);
            Form.dgvPackages.DataGridViewKeyPressEnter += new DataGridViewKeyPressEnterEventHandler(dgvComposition_DataGridViewKeyPressEnter);
            Form.dgvPackages.CellDoubleClick += new DataGridViewCellEventHandler(dgvParts_CellDoubleClick);
            Form.dgvPackages.CellFormatting += new NormeLinGridViewCellFormattingEventHandler(dgvALL_CellFormatting);
            Form.dgvPackages.BtnApplyFilter.Click += new EventHandler(dgvPackages_btnApplyFilter_Clicked);
            // Packages follow the same rule as parts and assemblies: the filter is applied on
            // button click and again when the popup closes.
            Form.dgvPackages.BtnApplyFilter.PopupClose += new EventHandler(dgvPackages_btnApplyFilter_Clicked);

            // The project binding source is subscribed last, after all the grids it feeds have
            // their handlers in place.
            Form.bsProject.CurrentItemChanged += new EventHandler(Evt_ProjectChanged);
        }
    }
}
