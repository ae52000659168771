/*
 * Subscribes the manager's handlers to the events of its nesting form: the imbrication tree, the
 * binding sources, the ribbon buttons, the composition, filter and nesting grids, the database
 * save notification and the late-loading manager. The base class wires its own events first.
 * Several subscriptions are conditional on Param.DrawingStatus, CanCommandEditFabjobType,
 * stockLinkCount or isDirty, and each condition is read once, at the moment HandleEvents runs.
 * Nothing here detaches a handler, so a second call to HandleEvents would attach each handler
 * again and every event would then run it twice.
 */
using DevComponents.DotNetBar.Schedule;
using ElnoRa.Data.Alridex;
using ValvoNia.Base;
using ValvoNia.Cad;
using ValvoNia.Services;
using NormeLin.Base;
using NormeLin.Plm;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Documentation;
using Jalvavel.Forms.Plm.Plan;
using Jalvavel.Forms.Plm.Production;
using Jalvavel.Processes.Plm;
using TeldaRia;
using System;
using System.Runtime.Serialization.Json;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;

using ValvoNia.Base.Enums;
using ValvoNia.Services;
using ValvoNia.UI;
using ValvoNia.UI.Cad;
using NormeLin;
using NormeLin.Base;
using NormeLin.Plm;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Documentation;
using Jalvavel.Forms.Plm.Feedback;
using Jalvavel.Forms.Plm.Production;
using Jalvavel.Processes;
using Jalvavel.Processes.Plm;
using TeldaRia;

namespace Jalvavel.Forms.Plm.Nesting
{
    public sealed partial class FormImbricationManager : FormStandardManager<FormImbrication>
    {
        protected override void HandleEvents()
        {
            // Called first so that, on any event both levels subscribe to, the base handler sits
            // earlier in the delegate list and runs before the handlers added below.
            base.HandleEvents();

            #region Treeview imbrication
            base.Form.tvImbrication.EntityChanged +=tvImbrication_EntityChanged;
            base.Form.tvImbrication.UpdatePreviewPanel += tvImbrication_UpdatePreviewPanel;
            base.Form.tvImbrication.NestingDoubleClick += tvImbrication_NestingDoubleClick;
            base.Form.tvImbrication.BeginLoading += tvImbrication_BeginLoading;
            base.Form.tvImbrication.EndLoading += tvImbrication_EndLoading;
            #endregion

            #region Binding sources
            // This is the only binding source wired through CurrentChanged, which fires when the
            // current position changes. The sources below use CurrentItemChanged, which also fires
            // when a property of the current item changes.
            base.Form.bsFabDetTable.CurrentChanged += Dgvin_CurrentRowChanged;
            base.Form.bsProfile.CurrentItemChanged += Bsp_CurrentItemChanged1;
            base.Form.bsProjects.CurrentItemChanged += Bsp_CurrentItemChanged;
            base.Form.bsCustomer.CurrentItemChanged += Bscu_CurrentItemChanged;
            base.Form.bsStatut.CurrentItemChanged += Statut_CurrentItemChanged;

            // Despite the handler's name, CurrentItemChanged also raises it when a value of the
            // current fab job row is edited, not only when the row position moves.
            base.Form.bsFabJobTable.CurrentItemChanged += Dg_RowPositionChanged;

            #endregion

            #region Ribbon bar events
            base.Form.tsBtnSave.EnabledChanged += tsBtnSave_EnabledChanged;

            base.Form.spTabStrip1.SelectedTabChanged += SpTabStrip1_SelectedTabChanged;
            // SelectedTabChanging is raised before the new tab is selected and SelectedTabChanged
            // after it, so the two handlers see the tab strip before and after the switch.
            base.Form.spTabStrip1.SelectedTabChanging += Frm_TabsStrip1_BeforeTabSelect;
            base.Form.btnNesting.LoadData += BtnReloadNestingVentilation_Click;
            base.Form.btnNesting.VentilationRowClic += dgvLevelMef_VentilationRowClic;
            base.Form.btnRefresh.Click += OnRefreshClick;
			
            // These five filter buttons share one handler, so it runs for every filter click and
            // can tell the buttons apart only through its sender argument.
            base.Form.btnAnyFilter.Click += FilterButton_Click;
            base.Form.btnProfileFilter.Click += FilterButton_Click;
            base.Form.btnProjectFilter.Click += FilterButton_Click;
            base.Form.btnCustomerFilter.Click += FilterButton_Click;
            base.Form.btnStatusFilter.Click += FilterButton_Click;

			// These two buttons react on MouseDown, which is raised when the mouse button is
			// pressed, before any Click.
			base.Form.btnLevelFilter.MouseDown += BtnLevelFilter_MouseDown;
            base.Form.btnLevelMef.MouseDown += BtnLevelMef_MouseDown;
            base.Form.btnLevelComposition.Click += BtnLevelComposition_Click;
            base.Form.btnShowTree.Click += ShowTree_Click;
			
            base.Form.btnPartSynch.Click += btnPartSynch_Click;
            base.Form.btnShowPreview.Click += ShowPreview_Click;
            base.Form.btnAction.Click += btnAction_Click;
            // btnActionRub reuses the btnAction handler, so both buttons run the same code.
            base.Form.btnActionRub.Click += btnAction_Click;
            base.Form.btnCheckPart.Click += OnCheckPartsClick;
            base.Form.btnControl.Click += BtnControl_Click;
            base.Form.btnControlMef.Click += btnControlMef_Click;
            base.Form.btnSubcontracting.Click += btnSubcontracting_Click;
            base.Form.btnDeletePart.Click += BtnDeletePart_Click;
            // These three buttons share one handler, which must use sender to know whether to
            // delete, add to a new mef or add to an existing mef.
            base.Form.btnDeletePartNotNestedDelete.Click += BtndeletePartNotNested_Click;
            base.Form.btnDeletePartNotNestedAddToNewMef.Click += BtndeletePartNotNested_Click;
            base.Form.btnDeletePartNotNestedAddToExistingMef.Click += BtndeletePartNotNested_Click;
            base.Form.btnRecomputeFabjobProgress.Click += BtnRecomputeFabjobProgress_Click;
            base.Form.btnMergeMef.Click += OnMergeMefClick;
            base.Form.btnMiseBarre.Click += CreateBookNesting;
            base.Form.btnMiseTole.Click += CreateLaserNesting;
            base.Form.btnExport.Click += btnExport_Click;
            base.Form.btnExportRub.Click += btnExportRub_Click;
            base.Form.btnStock.Click += btnStock_Click;
            base.Form.btnAdditionalsInformations.CheckedChanged += btnAdditionalsInformations_CheckedChanged;
            // Wrapping the method in new EventHandler is equivalent to the method-group form used
            // elsewhere. This button is also wired to CheckedChanged just above, so one click can
            // raise both handlers.
            base.Form.btnAdditionalsInformations.Click += new EventHandler(this.BtnAdditionalsInformation_Click);
            // These two tree events are wired in the ribbon region, apart from the other tree
            // events at the top.
            base.Form.tvImbrication.SelectedIndexChanged += TvImbrication_SelectedIndexChanged;
            base.Form.tvImbrication.UnselectEntities += TvImbrication_UnselectEntities;
            base.Form.btnRefreshStock.Click += BtnRefreshStock_Click;
            base.Form.btnStockControl.Click += BtnStockControl_Click;
            base.Form.btnStartManFeedback.Click += btnFeedbackManual_Click;
            base.Form.btnSaveMef.Click += btnSaveMef_Click;
            base.Form.btnMEFBuilder.Click += btnMefBuiler_Click;
            base.Form.btnFindComponent.Click += ComponentSearchTool_Click;

            base.Form.cmMef.PopupOpen += cmMef_PopupOpen;
            base.Form.cmMef.PopupClose += CmMef_PopupClose;
            base.Form.btncmbComposition.PopupOpen += VisibilityManagePopupOpen;

			// Only one of the two state filter selectors is ever wired. When DrawingStatus is
			// true, the mef state selector and the two declare buttons get no handler, so using
			// them does nothing. When it is false, the fabjob state selector is the one left
			// inert.
			if (Param.DrawingStatus)
			{
				base.Form.fabjobStateFilterSelector.ValueChanged += OnFabjobStateFilterChanged;
			}
			else
			{
				base.Form.mefStateFilterSelector.ValueChanged += OnMefStateFilterChanged;
				base.Form.btnDeclareTerminated.Click += OnDeclareTerminatedClick;
				base.Form.btnDeclareArchived.Click += OnDeclareArchivedClick;
			}

			base.Form.btnUnlock.Click += btnUnlock_Click;
			base.Form.btnSendToProduction.Click += OnLaunchProductionClick;
			base.Form.btnSendToProductionRub.Click += ButtonItemSendToProd_Click;
			base.Form.btnRestoreMef.Click += btnRestoreMef_Click;
			base.Form.btnFabjobAnalysis.Click += btnFabjobAnalysis_Click;

			base.Form.btnControlInfo.Click += BtnControlInfo_Click;
			base.Form.btnRecalcTimes.Click += RecalculateItem;
			// The permission is checked only here. If it is false, the accept button stays unwired
			// for the life of the manager even if the permission later becomes true.
			if (CanCommandEditFabjobType)
				base.Form.btnAcceptStockTypeChange.Click += BtnAcceptStockTypeChange_Click;
            #endregion

            #region Composition datagridview
            // The composition grid takes one handler for each of its automatic loading events:
            // begin, data request and completion.
            base.Form.dgvComposition.BeginLoadDataAuto += this.SdtFabJobDetTable_BeginLoading;
            base.Form.dgvComposition.LoadingDataAuto += this.SdtFabJobDetTable_DataRequired;
            base.Form.dgvComposition.LoadDataAutoCompleted += this.SdtFabJobDetTable_DataCompleted;
            base.Form.dgvComposition.CellDoubleClick += this.DgvComposition_CellDoubleClick;
            base.Form.dgvComposition.RowsRemoved += this.DgvComposition_RowsRemoved;
            base.Form.dgvComposition.ClickBtnNew += this.dgvComposition_ClickBtnNew;
            base.Form.dgvComposition.DataGridViewKeyPressEnter += this.dgvComposition_DataGridViewKeyPressEnter;
            // Built with an explicit delegate, which behaves the same as the method-group form.
            base.Form.dgvComposition.RowsAdded += new DataGridViewRowsAddedEventHandler(this.DgvComposition_RowsAdded);
            #endregion

            #region Filter datagridview

            // The customer filter's LoadingDataAuto handler is attached further down. Each event
            // keeps its own delegate list, so the split does not change behaviour.
            base.Form.dgvCustomerFilter.LoadDataAutoCompleted += this.cmbCustomersGrid_LoadDataCompleted;
            base.Form.dgvCustomerFilter.BeginLoadDataAuto += this.dgvCustomerFilter_BeginLoadDataAuto;

            base.Form.dgvProjectFilter.LoadingDataAuto += this.cmbFabjobsGrid_LoadingData;
            base.Form.dgvProjectFilter.LoadDataAutoCompleted += this.cmbFabjobsGrid_LoadDataCompleted;
            base.Form.dgvProjectFilter.BeginLoadDataAuto += this.dgvProjectFilter_BeginLoadDataAuto;

            base.Form.dgvProfileFilter.LoadDataAutoCompleted += this.dgvProfileFilter_LoadDataAutoCompleted;
            base.Form.dgvProfileFilter.BeginLoadDataAuto += this.dgvProfileFilter_BeginLoadData;

            base.Form.dgvCustomerFilter.LoadingDataAuto += this.cmbCustomersGrid_LoadingData;

            base.Form.dgvStatusFilter.LoadingDataAuto += this.AccrodionLeftList_LoadingData;
            base.Form.dgvStatusFilter.LoadDataAutoCompleted += this.AccrodionLeftList_CompletedLoadingData;
            base.Form.dgvStatusFilter.BeginLoadDataAuto += this.AccrodionLeftList_BeforeLoadingData;

            // dgvMef gets both EndRowsRemoved and the standard RowsRemoved event, so a removal can
            // reach two handlers.
            base.Form.dgvMef.EndRowsRemoved += this.grdNesting_CompletedRowUserDeleting;
            // This completes the profile filter's loading trio, which is wired out of order across
            // this region.
            base.Form.dgvProfileFilter.LoadingDataAuto += this.dgvProfileFilter_LoadingData;

            base.Form.dgvMef.RowsRemoved += this.DgvMef_RowsRemoved;            
            // These handlers listen to the apply-filter button embedded in dgvMef, not to the grid
            // itself.
            base.Form.dgvMef.btnApplyFilter.PopupClose += this.BtnApplyFilter_PopupClose;
            base.Form.dgvMef.RowsAdded += this.DgvMef_RowsAdded;
            base.Form.dgvMef.btnApplyFilter.CheckedChanged += this.BtnApplyFilter_CheckedChanged;
            base.Form.dgvMef.ProcessEnded += this.dgvMef_ProcessEnded;

            base.Form.dgvMef.LoadingDataAuto += this.cmbNestingsGrid_LoadingData;
            base.Form.dgvMef.LoadDataAutoCompleted += this.SdtFabjobTable_DataCompleted;
            base.Form.dgvMef.DataGridViewKeyPressEnter += this.dgvMef_DataGridViewKeyPressEnter;
            // UserDeletingRow is the standard DataGridView event raised before a user deletes a
            // row. Its arguments can cancel that deletion.
            base.Form.dgvMef.UserDeletingRow += this.grdNesting_RowUserDeletingCancel;
            base.Form.dgvMef.BeginLoadDataAuto += this.cmbNestingsGrid_BeforeLoadingData;
            base.Form.dgvMef.CellDoubleClick += this.DgvMef_CellDoubleClick;
            // CancelThreadLoading is handled separately from the other loading events of the
            // nesting grid.
            base.Form.dgvMef.CancelThreadLoading += this.cmbNestingsGrid_CancelThreadLoading;
            // RunLink on buttonImport is wired here together with the grid events.
            buttonImport.RunLink += OnLinkClickedMef;
            #endregion
          
            // The save notification is subscribed only when stockLinkCount is zero or above. A negative stockLinkCount
            // leaves Db_OnSaveOK unattached, so saves made through SpDatabase do not reach this
            // manager.
            if (stockLinkCount >= 0)
            {
                // The handler is added with +=, so each run of HandleEvents that meets the
                // condition adds one more subscription.
                SpDatabase.OnSaveOK += Db_OnSaveOK;
            }
            base.Form.btnMefProdPriorities.Click += OnMefPrioritiesClick;
            // Two ventilation-error buttons each load data through their own handler, one for the
            // fab job and one for the composition.
            base.Form.btnFabJobVentilationError.LoadData += OnLoadPartErrorFabJob;
            base.Form.btnCompositionVentilationError.LoadData += OnLoadPartErrorComposition;
            base.Form.btnEdition.Click += btnEdition_Click;
            // lateLoadingManager supplies data on demand while its loading is deferred. DataRequired asks for a
            // batch and EndLoad signals that loading is over.
            lateLoadingManager.DataRequired += LateLoadingManager_DataRequired;
            // Wired with the other non-form sources before the final conditional shipping
            // subscription.
            lateLoadingManager.EndLoad += LateLoadingManager_EndLoad;

            // The shipping button is wired only when isDirty is true. Otherwise a click does nothing.
            if (isDirty)
			{
                base.Form.btnShipping.Click += BtnShipping_Click;
            }
        }
    }
}
