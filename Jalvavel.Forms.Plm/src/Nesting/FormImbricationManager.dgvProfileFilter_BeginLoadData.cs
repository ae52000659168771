/*
 * Part of the nesting manager form controller that handles the profile filter grid's automatic
 * load and tears the form down. The begin handlers of the profile and project filter grids update
 * the stock control status, raise the isDeveloppeur flag and refresh control enablement. The
 * loading handler queries profiles for the current company using the state filters and the stock
 * flag. The completion handler keeps the result, clears the flag and passes it to the progress
 * monitor. AfterOpenAndNew loads storages and locations after the base setup, UnhandleEvents
 * detaches the handlers from the form's controls, and OnDisposing and Dispose release the late
 * loading manager, preview panel and explorer tree.
 */
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin;
using NormeLin.Base.Enums;
using NormeLin.Base.Location;
using NormeLin.Base.Profile;
using NormeLin.Base.Storage;
using NormeLin.Plm.Fabjob;
using Jalvavel.Edition;
using Jalvavel.Forms.Data;
using TeldaRia;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex;
using ElnoRa.Graphics.Preview;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Plm;
using Jalvavel.Hmi;
using Jalvavel.Logic;
using ZalneBex;
using ZalneBex.Enums;
using System.Linq;
using Jalvavel.Forms.Plm.Nesting;
using ValvoNia.UI;

namespace Jalvavel.Forms.Plm.Nesting
{
    public sealed partial class FormImbricationManager : FormStandardManager<FormImbrication>
    {
        #region Fields

        /// <summary>
        /// Set to true when a profile or project filter load begins and back to false when the
        /// profile load completes; RefreshControlsEnabled is called after each change so control
        /// enablement follows the flag.
        /// </summary>
        private bool isDeveloppeur = false;
        /// <summary>
        /// Last table delivered to the profile filter grid; null until the first load completes, or
        /// when the completed data source is not a Profile_Table.
        /// </summary>
        private Profile_Table profileTable = null;
        private ButtonImport buttonImport;
        private PreviewControl previewControl;
        private DbTvMefExplorer dbTvMefExplorer;
        private DockPanel PreviewPanel;
        private ProgressMonitorManager progressMonitorManager;

        /// <summary>
        /// UnhandleEvents detaches from SpDatabase.OnSaveOK only when this value is zero or
        /// greater.
        /// </summary>
        private int sessionId;

        /// <summary>
        /// Read for the current company in AfterOpenAndNew each time the form is opened or a new
        /// entry is created.
        /// </summary>
        private Storage_Table storages;
        /// <summary>
        /// Loaded only when storages has at least one entry; otherwise it keeps its previous value,
        /// which is null on the first open.
        /// </summary>
        private Location_Table locations;
        private ElnoRa.Data.Alridex.LateLoadingManager lateLoading;
        /// <summary>
        /// When true, UnhandleEvents also detaches the shipping button handler.
        /// </summary>
        private bool isDeveloppeur2;
        /// <summary>
        /// When set, focus returns to this control after the profile grid finishes loading instead
        /// of staying on the grid.
        /// </summary>
        private Control focusedControl;
        #endregion

        #region Private func

        /// <summary>
        /// The stock control status is updated before the loading flag is raised, and the flag is
        /// raised before RefreshControlsEnabled so the refresh sees a load in progress.
        /// </summary>
        private void dgvProfileFilter_BeginLoadData(object sender, BeginLoadDataAutoEventArgs e)
        {
            UpdateNestingStockControlStatus();
            isDeveloppeur = true;
            RefreshControlsEnabled();
        }

        private void dgvProfileFilter_LoadingData(object sender, LoadingDataAutoEventArgs e)
        {
            // The query takes the current company, the single MEF state value, every selected
            // fabjob state materialised as a list, and the stock control flag.
            Profile_Table profiles = Profile_Factory.GetMefProfile(CurrentCompany.ID, this.Form.mefStateFilterSelector.Value, this.Form.fabjobStateFilterSelector.GetSelectedValues().ToList(), IsStockControlChecked);
            // The grid's current filter value is copied onto the table before the table is handed
            // back through e.DataSource.
            profiles.Filter = e.Filter.Value;
            e.DataSource = profiles;
        }

        private void dgvProfileFilter_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            // The as cast yields null for any other data source type, and that null is what then
            // reaches SetProgress.
            profileTable = e.DataSource as Profile_Table;
            isDeveloppeur = false;
            RefreshControlsEnabled();

            // The progress monitor is optional; when it exists it receives the new table with
            // false as its second argument.
            if (progressMonitorManager != null) progressMonitorManager.SetProgress(profileTable, false);

            if (focusedControl != null)
            {
                // ForceGridFocus is turned off so the grid does not take focus, and the saved
                // control gets it back on the next line.
                e.ForceGridFocus = false;
                focusedControl.Focus();
            }
        }

        /// <summary>
        /// The project filter grid starts its load with the same three steps as the profile grid;
        /// its loading and completion stages are handled by cmbFabjobsGrid_LoadingData and
        /// cmbFabjobsGrid_LoadDataCompleted.
        /// </summary>
        private void dgvProjectFilter_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
            UpdateNestingStockControlStatus();
            isDeveloppeur = true;
            RefreshControlsEnabled();
        }

        #endregion

        #region Private func

        /// <summary>
        /// Base setup runs first; then import is enabled unless the form is read only, the import
        /// button is refreshed for nesting links, and storages are read.
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();

            this.Form.btnImport.Enabled = !isReadOnly;
            this.buttonImport.Refresh(LinkType.Nesting);

            // Locations are fetched only when the company has at least one storage, because they
            // are loaded together with their storage.
            this.storages = Storage_Factory.GetForCompany(CurrentCompany.ID);
            if (this.storages.Count > 0)
                this.locations = Location_Factory.GetLocationWithStorage(CurrentCompany.ID);
        }

        /// <summary>
        /// Detaches the form's handlers after the base detachment; removing a delegate that was
        /// never added has no effect, so the guarded blocks below only decide which detachments
        /// run.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            this.Form.tvImbrication.EntityChanged -=this.tvImbrication_EntityChanged;
            this.Form.tvImbrication.UpdatePreviewPanel -= this.tvImbrication_UpdatePreviewPanel;
            this.Form.btnFabJobVentilationError.LoadData -= this.OnLoadPartErrorFabJob;
            this.Form.btnCompositionVentilationError.LoadData -= OnLoadPartErrorComposition;

            this.Form.dgvMef.EndRowsRemoved -= grdNesting_CompletedRowUserDeleting;
            this.Form.dgvMef.RowsAdded -= DgvMef_RowsAdded;

            this.buttonImport.RunLink -= OnLinkClickedMef;


            this.Form.dgvComposition.RowsRemoved -= this.DgvComposition_RowsRemoved;


            // FilterButton_Click is shared by the customer, status, any, profile and project
            // filter buttons, and each button is detached separately.
            this.Form.btnCustomerFilter.Click -= FilterButton_Click;
            this.Form.btnStock.Click -= btnStock_Click;                                                                                 
            this.Form.btnStatusFilter.Click -= FilterButton_Click;

            this.Form.btnAction.Click -= btnAction_Click;

            this.Form.btnSubcontracting.Click -= btnSubcontracting_Click;

            this.Form.btnMefProdPriorities.Click -= OnMefPrioritiesClick;
            this.Form.btnDeletePart.Click -= BtnDeletePart_Click;
            this.Form.btnRecomputeFabjobProgress.Click -= BtnRecomputeFabjobProgress_Click;
            this.Form.btnControlInfo.Click -= BtnControlInfo_Click;
            this.Form.btnFindComponent.Click -= ComponentSearchTool_Click;
            // The three not-nested part options (delete, add to new MEF, add to existing MEF)
            // share one handler.
            this.Form.btnDeletePartNotNestedDelete.Click -= BtndeletePartNotNested_Click;
            this.Form.btnDeletePartNotNestedAddToNewMef.Click -= BtndeletePartNotNested_Click;
            this.Form.btnDeletePartNotNestedAddToExistingMef.Click -= BtndeletePartNotNested_Click;
            this.Form.btnShowPreview.Click -= ShowPreview_Click;
            this.Form.btnShowTree.Click -= ShowTree_Click;
            this.Form.btnEdition.Click -= btnEdition_Click;
            this.Form.btnPartSynch.Click -= btnPartSynch_Click;

            this.Form.btnMiseBarre.Click -= CreateBookNesting;
            this.Form.btnMiseTole.Click -= CreateLaserNesting;
            this.Form.btnLevelFilter.MouseDown -= BtnLevelFilter_MouseDown;
            this.Form.btnLevelMef.MouseDown -= BtnLevelMef_MouseDown;
            this.Form.btnLevelComposition.Click -= BtnLevelComposition_Click;
            this.Form.btnRefresh.Click -= OnRefreshClick;
            this.Form.btnStartManFeedback.Click -= btnFeedbackManual_Click;
            this.Form.btnSendToProduction.Click -= OnLaunchProductionClick;
            this.Form.btnSendToProductionRub.Click -= ButtonItemSendToProd_Click;
            this.Form.cmMef.PopupOpen -= cmMef_PopupOpen;
            this.Form.cmMef.PopupClose -= CmMef_PopupClose;
            this.Form.btncmbComposition.PopupOpen -= VisibilityManagePopupOpen;
            this.Form.btnExport.Click -= btnExport_Click;
            this.Form.btnExportRub.Click -= btnExportRub_Click;
            // btnActionRub shares btnAction_Click with btnAction.
            this.Form.btnActionRub.Click -= btnAction_Click;

            // The three load stages of the profile grid handled in this file are detached
            // together, followed by the matching stages of the project and customer grids.
            this.Form.dgvProfileFilter.LoadDataAutoCompleted -= dgvProfileFilter_LoadDataAutoCompleted;
            this.Form.dgvProfileFilter.BeginLoadDataAuto -= dgvProfileFilter_BeginLoadData;
            this.Form.dgvProfileFilter.LoadingDataAuto -= dgvProfileFilter_LoadingData;
            this.Form.dgvProjectFilter.BeginLoadDataAuto -= dgvProjectFilter_BeginLoadDataAuto;
            this.Form.dgvProjectFilter.LoadingDataAuto -= cmbFabjobsGrid_LoadingData;
            this.Form.dgvProjectFilter.LoadDataAutoCompleted -= cmbFabjobsGrid_LoadDataCompleted;
            this.Form.dgvCustomerFilter.BeginLoadDataAuto -= dgvCustomerFilter_BeginLoadDataAuto;
            this.Form.dgvCustomerFilter.LoadingDataAuto -= cmbCustomersGrid_LoadingData;
            this.Form.dgvCustomerFilter.LoadDataAutoCompleted -= cmbCustomersGrid_LoadDataCompleted;
            this.Form.dgvMef.CellDoubleClick -= DgvMef_CellDoubleClick;
            this.Form.dgvMef.BeginLoadDataAuto -= cmbNestingsGrid_BeforeLoadingData;
            this.Form.dgvMef.LoadingDataAuto -= cmbNestingsGrid_LoadingData;
            this.Form.dgvMef.LoadDataAutoCompleted -= SdtFabjobTable_DataCompleted;
            this.Form.dgvMef.btnApplyFilter.CheckedChanged -= BtnApplyFilter_CheckedChanged;
            this.Form.dgvMef.ProcessEnded -= dgvMef_ProcessEnded;
            this.Form.dgvMef.RowsRemoved -= DgvMef_RowsRemoved;
            (this.Form.dgvMef.btnApplyFilter as DevComponents.DotNetBar.ButtonItem).PopupClose -= BtnApplyFilter_PopupClose;
            this.Form.dgvMef.DataGridViewKeyPressEnter -= dgvMef_DataGridViewKeyPressEnter;
            this.Form.dgvMef.UserDeletingRow -= grdNesting_RowUserDeletingCancel;
            

            this.Form.dgvComposition.BeginLoadDataAuto -= SdtFabJobDetTable_BeginLoading;
            this.Form.dgvComposition.LoadingDataAuto -= SdtFabJobDetTable_DataRequired;
            this.Form.dgvComposition.LoadDataAutoCompleted -= SdtFabJobDetTable_DataCompleted;
            this.Form.dgvComposition.DataGridViewKeyPressEnter -= dgvComposition_DataGridViewKeyPressEnter;
            this.Form.dgvComposition.RowsAdded -= this.DgvComposition_RowsAdded;
            this.Form.dgvComposition.ClickBtnNew -= dgvComposition_ClickBtnNew;
            this.Form.dgvComposition.CellDoubleClick -= DgvComposition_CellDoubleClick;

            this.Form.tsBtnSave.EnabledChanged -= tsBtnSave_EnabledChanged;
            this.Form.bsFabDetTable.CurrentChanged -= Dgvin_CurrentRowChanged;


            this.Form.tvImbrication.BeginLoading -= tvImbrication_BeginLoading;
            this.Form.tvImbrication.EndLoading -= tvImbrication_EndLoading;
            this.Form.tvImbrication.SelectedIndexChanged -= TvImbrication_SelectedIndexChanged;

            this.Form.tvImbrication.UnselectEntities -= TvImbrication_UnselectEntities;
            this.Form.tvImbrication.NestingDoubleClick -= tvImbrication_NestingDoubleClick;
            this.Form.btnUnlock.Click -= btnUnlock_Click;

            this.Form.bsCustomer.CurrentItemChanged -= Bscu_CurrentItemChanged;
            this.Form.bsStatut.CurrentItemChanged -= Statut_CurrentItemChanged;
            this.Form.bsFabJobTable.CurrentItemChanged -= Dg_RowPositionChanged;
            this.Form.bsProfile.CurrentItemChanged -= Bsp_CurrentItemChanged1;
            this.Form.bsProjects.CurrentItemChanged -= Bsp_CurrentItemChanged;

            this.Form.btnNesting.VentilationRowClic -= dgvLevelMef_VentilationRowClic;
            this.Form.btnNesting.LoadData -= BtnReloadNestingVentilation_Click;

            this.Form.btnControl.Click -= BtnControl_Click;
            this.Form.btnCheckPart.Click -= OnCheckPartsClick;
            this.Form.btnControlMef.Click -= btnControlMef_Click;
            // Param.DrawingStatus selects which state filter handler is detached; the declare
            // terminated and declare archived buttons are detached only in the MEF state case.
            if (Param.DrawingStatus)
            {
                this.Form.fabjobStateFilterSelector.ValueChanged -= OnFabjobStateFilterChanged;
            }
            else
            {
                this.Form.mefStateFilterSelector.ValueChanged -= OnMefStateFilterChanged;
                this.Form.btnDeclareTerminated.Click -= OnDeclareTerminatedClick;
                this.Form.btnDeclareArchived.Click -= OnDeclareArchivedClick;
            }
            

            this.Form.btnMergeMef.Click -= OnMergeMefClick;

            this.Form.btnSaveMef.Click -= btnSaveMef_Click;
            this.Form.btnRestoreMef.Click -= btnRestoreMef_Click;
            this.Form.btnFabjobAnalysis.Click -= btnFabjobAnalysis_Click;
            this.Form.btnRecalcTimes.Click -= RecalculateItem;
            // The stock type change handler is detached only when CanCommandEditFabjobType is true
            // at teardown.
            if (CanCommandEditFabjobType) this.Form.btnAcceptStockTypeChange.Click -= BtnAcceptStockTypeChange_Click;

            this.Form.btnAnyFilter.Click -= FilterButton_Click;
            this.Form.btnProfileFilter.Click -= FilterButton_Click;
            this.Form.btnProjectFilter.Click -= FilterButton_Click;

            this.Form.spTabStrip1.SelectedTabChanging -= Frm_TabsStrip1_BeforeTabSelect;
            this.Form.spTabStrip1.SelectedTabChanged -= SpTabStrip1_SelectedTabChanged;
            if (sessionId >= 0) SpDatabase.OnSaveOK -= Db_OnSaveOK;
            // The late loading manager's DataRequired and EndLoad handlers are detached here; the
            // manager itself is disposed later in OnDisposing.
            this.lateLoadingManager.DataRequired -= LateLoadingManager_DataRequired;
            this.lateLoadingManager.EndLoad -= LateLoadingManager_EndLoad;
            this.Form.btnMEFBuilder.Click -= btnMefBuiler_Click;

            this.Form.btnAdditionalsInformations.CheckedChanged -= btnAdditionalsInformations_CheckedChanged;
            this.Form.btnAdditionalsInformations.Click -= BtnAdditionalsInformation_Click;
            if (isDeveloppeur2) this.Form.btnShipping.Click -= BtnShipping_Click;
        }

        /// <summary>
        /// The late loading manager is disposed before the base disposal runs, and a null manager
        /// is skipped.
        /// </summary>
        protected override void OnDisposing()
        {
            if (lateLoadingManager != null) lateLoadingManager.Dispose();
            base.OnDisposing();
        }

        /// <summary>
        /// Local cleanup runs only when the base Dispose returns true, and that same result is
        /// returned, so false means nothing here was released.
        /// </summary>
        public override bool Dispose()
        {
            if (base.Dispose())
            {
                // The dock item's control is cleared before the panel reference is dropped, but
                // only when a preview control exists.
                if (this.previewControl != null) this.PreviewPanel.DockItem.Control = null;
                this.MetaVisionControl_Dispose();
                this.PreviewPanel = null;
                // Tree handlers are detached first so the explorer no longer calls back into this
                // manager, and the explorer is then disposed through IComponent, which calls its
                // IDisposable implementation.
                if (this.dbTvMefExplorer != null)
                {
                    this.dbTvMefExplorer.NodeDoubleClick -= OnDoubleClickTvSelectedMef;
                    this.dbTvMefExplorer.SelectionChanged -= MefExplorer_Click_TreeMef;

                    ((System.ComponentModel.IComponent)this.dbTvMefExplorer).Dispose();
                }

                return true;
            }

            return false;
        }
        #endregion
    }
}
