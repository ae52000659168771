/*
 * Drives the subcontracting manager screen once it becomes visible. On show it runs the base step,
 * selects the state filter, loads the grid data and, if threaded loading is on, reports 100%
 * progress. Open stores the key as a numeric id before the base open runs. HandleEvents attaches
 * the grid, tab strip, button, selector, database and late-loading handlers, and UnhandleEvents
 * detaches the same set under the same tests. Any value those tests read must therefore be
 * unchanged between the two calls. Two helpers switch the view, one to the fabjob filter and one
 * to the subcontracting-level tab.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data.Alridex.Subcontracting;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Enums;
using NormeLin.Plm.Subcontracting;
using Jalvavel.Forms.Data;


namespace Jalvavel.Forms.Plm.Subcontracting
{

    public partial class FormSubContractingManager : FormStandardManager<FormSubContracting>
    {

        protected override void FormVisible()
        {
            // The base step runs first, then the state filter is selected, so LoadGridData runs
            // only after the filter has its value.
            base.FormVisible();
            SelectMefStateFilter();
            LoadGridData();
            // Progress is reported only in threaded mode, with 100 as the value and null as the
            // second argument.
            if (threadLoadingEnabled) { 
                ReportLoadingProgress(100, null); 
            }
        }

        protected override void Open(string Key)
        {
            // The id is stored before base.Open runs, so any code reached from base.Open already
            // sees the new _cpyId.
            _cpyId = Key.ToInt32();
            base.Open(Key);
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            // Both grids get handlers for three stages of automatic loading: begin, loading and
            // completed. dgvSubcontracting also gets a cell-formatting handler.
            this.Form.dgvFilter.LoadingDataAuto += form_LoadingDataAuto;
            this.Form.dgvFilter.LoadDataAutoCompleted += form_LoadDataAutoCompleted;
            this.Form.dgvSubcontracting.LoadingDataAuto += LateLoadingManager_LoadingAuto;
            this.Form.dgvSubcontracting.LoadDataAutoCompleted += LateLoadingManager_LoadAutoCompleted;
            this.Form.dgvFilter.BeginLoadDataAuto += form_BeginLoadDataAuto;
            this.Form.dgvSubcontracting.BeginLoadDataAuto += LateLoadingManager_BeginLoadAuto;
            this.Form.dgvSubcontracting.CellFormatting += DgvSubcontractingOnCellFormatting;
            
            this.Form.spTabStrip1.SelectedTabChanging += OnSelectedTabChanging;
            this.Form.spTabStrip1.SelectedTabChanged += OnSelectedTabChanged;

            this.Form.bsFilter.CurrentItemChanged += form_CurrentFilterChanged;
            this.Form.btnRefresh.Click += btnRefresh_Click;
            this.Form.btnFind.Click += OnBtnFindClick;
            this.Form.dgvSubcontracting.SelectionChanged += OnSubcontractingsChanged;
            
            this.Form.btnExport.Click += LoadDialogExport;

            // UnhandleEvents must run before this manager is dropped. Otherwise this subscription
            // keeps the manager reachable from SpDatabase and This_SaveError keeps receiving save
            // errors.
            SpDatabase.OnSaveError += This_SaveError;

            ((EnumSelectorItem<SubcontractingGrouping>)Form.subcontractingGroupingSelector).ValueChanged += BuildColumns;
            ((EnumSelectorItem<SubcontractingFilter>)Form.subcontractingFilterSelector).ValueChanged += OnSubcontractingFilterChanged;
            // Only one state selector is wired, chosen by Param.DrawingStatus. UnhandleEvents
            // tests the flag again, so a change in between would leave one handler attached.
            if (Param.DrawingStatus)
            {
                ((EnumSelectorItem<MefStatusFilter>)Form.fabjobStateFilterSelector).ValueChanged += fabjobStateFilterSelector_ValueChanged;
            }else
            {
                ((EnumSelectorItem<MefArchiveStatusFilter>)Form.mefStateFilterSelector).ValueChanged += mefStateFilterSelector_ValueChanged;
            }

            this.Form.btnEdition.Click += LoadDialogReport;
            (this.Form.cmbSubContracting as Bar).PopupOpen += LoadContextMenuActions;
            // The supplier-name column may be null here. If it is created after this check, its
            // Enter handler is never attached.
            if (BuildSubcontractingColumns.dgcSubcontractingSupName != null)
            {
                BuildSubcontractingColumns.dgcSubcontractingSupName.Enter += form_EndEdit;
            }
            
            this.Form.btnAssignSubcontractor.Click += form_AttributionSupplier;

            // The shipping button is wired only when mHaveShippinAutorisation is set, and UnhandleEvents tests mHaveShippinAutorisation
            // again, so mHaveShippinAutorisation must hold the same value for the screen's whole lifetime.
            if (mHaveShippinAutorisation) {
                ((BaseItem)this.Form.btnShipping).Click += subcontractingFilterSelector_ValueChanged;
            }

            // Late loading is optional. When the manager is null, neither DataRequired nor EndLoad
            // is handled.
            if (mLateLoadingManager != null)
            {
                this.mLateLoadingManager.DataRequired += LateLoadingManager_LateLoadingDataRequright;
                this.mLateLoadingManager.EndLoad += LateLoadingManager_LateDataLoadRequright;
            }
        }

        protected override void UnhandleEvents()
        {
            // The detach list mirrors HandleEvents entry for entry. A handler added there without
            // a matching removal here stays attached after the screen is closed.
            base.UnhandleEvents();
            this.Form.dgvFilter.LoadingDataAuto -= form_LoadingDataAuto;
            this.Form.dgvFilter.LoadDataAutoCompleted -= form_LoadDataAutoCompleted;
            this.Form.dgvSubcontracting.LoadingDataAuto -= LateLoadingManager_LoadingAuto;
            this.Form.dgvSubcontracting.LoadDataAutoCompleted -= LateLoadingManager_LoadAutoCompleted;
            this.Form.dgvFilter.BeginLoadDataAuto -= form_BeginLoadDataAuto;
            this.Form.dgvSubcontracting.BeginLoadDataAuto -= LateLoadingManager_BeginLoadAuto;
            this.Form.dgvSubcontracting.CellFormatting -= DgvSubcontractingOnCellFormatting;
            
            this.Form.spTabStrip1.SelectedTabChanging -= OnSelectedTabChanging;
            this.Form.spTabStrip1.SelectedTabChanged -= OnSelectedTabChanged;

            this.Form.bsFilter.CurrentItemChanged -= form_CurrentFilterChanged;
            this.Form.btnRefresh.Click -= btnRefresh_Click;
            this.Form.btnFind.Click -= OnBtnFindClick;
            this.Form.dgvSubcontracting.SelectionChanged -= OnSubcontractingsChanged;
            
            this.Form.btnExport.Click -= LoadDialogExport;

            SpDatabase.OnSaveError -= This_SaveError;

            ((EnumSelectorItem<SubcontractingGrouping>)Form.subcontractingGroupingSelector).ValueChanged -= BuildColumns;
            ((EnumSelectorItem<SubcontractingFilter>)Form.subcontractingFilterSelector).ValueChanged -= OnSubcontractingFilterChanged;
            // This is the same Param.DrawingStatus test as in HandleEvents, so only the selector
            // handler that was attached is removed.
            if (Param.DrawingStatus)
            {
                ((EnumSelectorItem<MefStatusFilter>)Form.fabjobStateFilterSelector).ValueChanged -= fabjobStateFilterSelector_ValueChanged;
            }
            else
            {
                ((EnumSelectorItem<MefArchiveStatusFilter>)Form.mefStateFilterSelector).ValueChanged -= mefStateFilterSelector_ValueChanged;
            }
            this.Form.btnEdition.Click -= LoadDialogReport;
            (this.Form.cmbSubContracting as Bar).PopupOpen -= LoadContextMenuActions;
            // When the column was null at attach time and exists now, removing a handler that was
            // never added does nothing.
            if (BuildSubcontractingColumns.dgcSubcontractingSupName != null)
            {
                BuildSubcontractingColumns.dgcSubcontractingSupName.Enter -= form_EndEdit;
            }
            this.Form.btnAssignSubcontractor.Click -= form_AttributionSupplier;

            if (mHaveShippinAutorisation) {
                ((BaseItem)this.Form.btnShipping).Click -= subcontractingFilterSelector_ValueChanged;
            }

            if (mLateLoadingManager != null)
            {
                this.mLateLoadingManager.DataRequired -= LateLoadingManager_LateLoadingDataRequright;
                this.mLateLoadingManager.EndLoad -= LateLoadingManager_LateDataLoadRequright;
            }
        }

        public override bool Dispose()
        {
            // The late-loading manager is disposed only when base.Dispose reports success. On
            // failure false is returned and mLateLoadingManager stays alive.
            if (base.Dispose())
            {
                if (mLateLoadingManager != null)
                {
                    mLateLoadingManager.Dispose();
                }
                return true;
            }
            return false;
        }

        private void ShowFabjobFilter()
        {
            // The value is assigned only when it differs, so ValueChanged, and the reload it
            // drives through OnSubcontractingFilterChanged, is not raised for no change.
            if (((EnumSelectorItem<SubcontractingFilter>)Form.subcontractingFilterSelector).Value != SubcontractingFilter.Fabjob)
                ((EnumSelectorItem<SubcontractingFilter>)Form.subcontractingFilterSelector).Value = SubcontractingFilter.Fabjob;

            // The filter grid's selection is cleared even when the filter value did not change.
            Form.dgvFilter.ClearSelection();
        }

        private void ShowSubcontractingLevel()
        {
            // If the level tab is already selected, the grid is reloaded directly. Otherwise the
            // tab is only switched and no reload is made here.
            if (Form.spTabStrip1.SelectedTab == this.Form.btnLevelSubContracting)
                this.Form.dgvSubcontracting.LoadDataAuto();
            else
                Form.spTabStrip1.SelectedTab = this.Form.btnLevelSubContracting;
        }
    }
}
