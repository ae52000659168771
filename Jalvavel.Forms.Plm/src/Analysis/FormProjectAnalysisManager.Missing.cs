// FormProjectAnalysisManager: the fields, routines and handlers its pieces (of several versions) use and no piece declares,
// written from those callers. Where a piece shows the work, the member does it with the pieces' own routines; where no
// piece shows it, the member throws.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using ValvoNia.Base;
using NormeLin.Plm.Analysis.Casting;
using NormeLin.Plm.Analysis.ProjectBarAnalysis;
using NormeLin.Plm.Analysis.ProjectPartAnalysis;
using NormeLin.Plm.Enums;

namespace Jalvavel.Forms.Plm.Analysis
{
    public sealed partial class FormProjectAnalysisManager
    {
        /// <summary>The company whose filters, castings, feedback types and nestings the screen loads (the cpyId its
        /// factories take): the current company, as the sibling analysis screens read it (FormWsOeeManager).</summary>
        private int _prjId => CurrentCompany.ID;

        /// <summary>The update mode the constructor decides from the ids it is opened on (ModeUpdate).</summary>
        private bool IsModeUpdate() => ModeUpdate;

        /// <summary>The saved-selection keys are hidden strings (base64 literals); their decoder is in no part.</summary>
        private static string Decode64(string value) => throw new NotSupportedException("hidden text: its decoder is in no part");

        /// <summary>Set when the review tab must load again (a refresh); LoadAnalysisBilanAsync clears it.</summary>
        private bool reviewReloadNeeded;

        /// <summary>Whether the part rows show their check box (the builders' showPartCheck); no piece sets it.</summary>
        private bool showPartCheck;

        /// <summary>Cleared before the filter grid reloads; no piece reads them.</summary>
        private object afuz, afuy;

        /// <summary>Set once the filter list has loaded (filterLoaded).</summary>
        private bool IsWhatYouSelectLoaded;

        /// <summary>The part analysis table the parts grid was last loaded with.</summary>
        private DataTable dataTableProjectPartAnalysis;

        /// <summary>The contracts and the bars' steel tonnage the status line shows; no piece fills them.</summary>
        private List<int> _FiltersContract;
        private double? _BarSteelTonnage;

        /// <summary>Column names of another version the nesting details are indexed by; no table of this version shows them.</summary>
        private static class R
        {
            public static string WsNomenRef => throw new NotImplementedException("WsNomenRef: no nesting detail table of this version gives that column");
            public static string MefOrgId => throw new NotImplementedException("MefOrgId: no nesting detail table of this version gives that column");
        }

        /// <summary>The table keys the progress monitor files its views under (their names).</summary>
        private enum SourceType { Project, Assembly }

        private void bs_CurrentItemChanged(object sender, EventArgs e)
        {
            if (sender == Form.projectBarAnalysisControl1.BsBars)
                OnBarRow_Changed(Form.projectBarAnalysisControl1.BsBars.Current as ProjectBarAnalysis_Row);
            else
                OnPartRow_Changed(Form.bsParts.Current as ProjectPartAnalysis_Row);
        }

        private void bsCasting_CurrentItemChanged(object sender, EventArgs e)
            => OnCastingRow_Changed(Form.projectStockTrackingControl1.BsCasting.Current as Casting_Row);

        private void Control_PropertyChanged(object sender, EventArgs e) => ApplyPartFilter();

        private void BtnClearPartFilter_Click(object sender, EventArgs e) => ClearPartFilter();

        private void FilterSelector_ValueChanged(object sender, EventArgs e) => OnProjectFilterItemClick(SelectedProjectAnalysisFilter);

        private void StateFilterSelector_ValueChanged(object sender, EventArgs e) => LoadDatableCsl();

        private void BtnGenerateTracabilityFolder_Click(object sender, EventArgs e)
        {
            var worker = new BackgroundWorker();
            worker.DoWork += bgwGenerateTracabilityFolder_DoWork;
            worker.RunWorkerAsync();
        }

        // The routines and handlers below: no piece shows their work.
        private static Exception NoPiece(string name) => new NotImplementedException(name + ": no piece of the project analysis screen shows its work");

        private void BsFilter_CurrentItemChanged(object sender, EventArgs e) => throw NoPiece(nameof(BsFilter_CurrentItemChanged));
        private void FormProjectAnalysisManager_MouseDown(object sender, EventArgs e) => throw NoPiece(nameof(FormProjectAnalysisManager_MouseDown));
        private void OnTrackingIdPropertyChanged(object sender, PropertyChangedEventArgs e) => throw NoPiece(nameof(OnTrackingIdPropertyChanged));
        private void FilterSelectionChanged() => throw NoPiece(nameof(FilterSelectionChanged));
        private void ResetFilterData() => throw NoPiece(nameof(ResetFilterData));
        private void LoadRemnantMoreInfosUi() => throw NoPiece(nameof(LoadRemnantMoreInfosUi));
        private void StopPartToolingProdLoaderMessage() => throw NoPiece(nameof(StopPartToolingProdLoaderMessage));
        private void UpdatePartToolingMonitorInfos() => throw NoPiece(nameof(UpdatePartToolingMonitorInfos));
        private void UpdateGanttChartOfSelectedBar() => throw NoPiece(nameof(UpdateGanttChartOfSelectedBar));
        private void UpdateLotsGanttChartOfSelectedCasting() => throw NoPiece(nameof(UpdateLotsGanttChartOfSelectedCasting));
        private void Request_RefreshInfoPanel(bool force) => throw NoPiece(nameof(Request_RefreshInfoPanel));
        private int PartKind => throw NoPiece(nameof(PartKind));
        private void ApplyPartKindFilter(int partKind) => throw NoPiece(nameof(ApplyPartKindFilter));
        private void ShrinkInfosAndShowForm() => throw NoPiece(nameof(ShrinkInfosAndShowForm));
        private void ApplyCommandsState(bool enabled) => throw NoPiece(nameof(ApplyCommandsState));
        private void GenerateCustomColumnFormula() => throw NoPiece(nameof(GenerateCustomColumnFormula));
        private void LoadFilters(ProjectAnalysisFilter filter) => throw NoPiece(nameof(LoadFilters));
        private void LoadFormData() => throw NoPiece(nameof(LoadFormData));
        private void SetDefaultCaptions() => throw NoPiece(nameof(SetDefaultCaptions));
        private void SetFormTitle() => throw NoPiece(nameof(SetFormTitle));
        private void SetStateParts() => throw NoPiece(nameof(SetStateParts));
        private void SetCurrentBar() => throw NoPiece(nameof(SetCurrentBar));
        private void SetCurrentManBar() => throw NoPiece(nameof(SetCurrentManBar));
        private void ClearLookupForAnalysis() => throw NoPiece(nameof(ClearLookupForAnalysis));
        private void ClearLookupForPart() => throw NoPiece(nameof(ClearLookupForPart));
        private void SetLookupForPart() => throw NoPiece(nameof(SetLookupForPart));
        private void AdjustPartColumns() => throw NoPiece(nameof(AdjustPartColumns));
        private bool CanRestoreFilterSelection() => throw NoPiece(nameof(CanRestoreFilterSelection));
        private void OperationUpdate() => throw NoPiece(nameof(OperationUpdate));
        private void OperationEnd() => throw NoPiece(nameof(OperationEnd));
        private void OperationCancel() => throw NoPiece(nameof(OperationCancel));
        private void ClassOperationsFeedback_Changed() => throw NoPiece(nameof(ClassOperationsFeedback_Changed));
        private void ClassOperationsFeedback_Refresh() => throw NoPiece(nameof(ClassOperationsFeedback_Refresh));
        private void ClassAssemblies_Changed() => throw NoPiece(nameof(ClassAssemblies_Changed));
        private void ShowDetails() => throw NoPiece(nameof(ShowDetails));
        private void ClassAssemblies_ShowInformations() => throw NoPiece(nameof(ClassAssemblies_ShowInformations));
        private void ClassBars_ShowInformations(ProjectBarAnalysis_Row row) => throw NoPiece(nameof(ClassBars_ShowInformations));
        private void ClassParts_ShowInformations(ProjectPartAnalysis_Row row) => throw NoPiece(nameof(ClassParts_ShowInformations));
        private void ClassStockTracking_ShowInformations(Casting_Row row) => throw NoPiece(nameof(ClassStockTracking_ShowInformations));
        private void ClassStcInfos_Refresh() => throw NoPiece(nameof(ClassStcInfos_Refresh));
        private void LoadDateSelector() => throw NoPiece(nameof(LoadDateSelector));
        private void ReloadWorkstations() => throw NoPiece(nameof(ReloadWorkstations));
        private bool IsLoading() => throw NoPiece(nameof(IsLoading));
        private void RefreshFilterView() => throw NoPiece(nameof(RefreshFilterView));
        private void ReloadInfoTab() => throw NoPiece(nameof(ReloadInfoTab));
        private void RefreshInfoButtons() => throw NoPiece(nameof(RefreshInfoButtons));
        private void DoCreateOrRecalculateTTSData(int cpyId, int mefId) => throw NoPiece(nameof(DoCreateOrRecalculateTTSData));
        private void SetInputsPermission() => throw NoPiece(nameof(SetInputsPermission));
        private void LoadTable() => throw NoPiece(nameof(LoadTable));
        private bool IsContractSearchByIds() => throw NoPiece(nameof(IsContractSearchByIds));
        private bool IsProjectSearchByIds() => throw NoPiece(nameof(IsProjectSearchByIds));
        private bool IsDrawingSearchByIds() => throw NoPiece(nameof(IsDrawingSearchByIds));
        private bool IsAssemblySearchByIds() => throw NoPiece(nameof(IsAssemblySearchByIds));
        private bool IsPartSearchByIds() => throw NoPiece(nameof(IsPartSearchByIds));
        private bool IsPhaseSearchByIds() => throw NoPiece(nameof(IsPhaseSearchByIds));
        private bool IsJobSearchByIds() => throw NoPiece(nameof(IsJobSearchByIds));
        private bool IsFabjobSearchByIds() => throw NoPiece(nameof(IsFabjobSearchByIds));

        /// <summary>The bars' production view the progress monitor loads; no piece shows its query.</summary>
        private sealed class ProjectProdView
        {
            private readonly ProjectBarAnalysis_Table table;
            public ProjectProdView(ProjectBarAnalysis_Table table) { this.table = table; }
            public DataView FetchData(System.Collections.IList sourceList, List<NormeLin.SOLVEVAN_ProgressMonitorRow> rows, bool partialLoad)
                => throw NoPiece(nameof(ProjectProdView));
        }
    }
}
