// FormGestionAffaireManager (second file): the fields, texts and routines that only the manager's pieces
// .PrViewSelection to .OpenDessin, .Bouton, .Event(s), _Actions, _UIStatus and Jalvavel.Forms.Alridex.cs use and that no piece declares,
// written from their callers. Fields that the pieces both set and read hold their value; those only read, and the
// routines whose work no piece shows, throw.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Jalvavel.Processes.Base.Nesting;
using Jalvavel.Processes.Plm.TemplatedEntities;
using NormeLin.Base.Lock;
using NormeLin.Plm.Enums;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormGestionAffaireManager
    {
        // The assembly grid's row lock (.dgvProject_RowEnter): whether the table is locked, the key of the last locked row and the ids
        // of the locks taken for the selected rows.
        private bool _AssemblyTableIsLocked;
        private string _PreviousAssemblyLockId = "";
        private List<int> _selectedAssemblyLockIndex = new List<int>();

        // Cleared when the assembly grid's edition mode changes (.dgvProject_RowEnter); nothing reads it.
        private bool _mustAskConfirmEditingChanged;

        // The index of the part row last selected (.Bouton).
        private int iDernierElementSelect;

        // The projects whose status the status menu changes (.dgvPhaseProjecvisibilitychanged) and the lock taken on them.
        private List<NormeLin.Base.Project.Project_Row> PhaseProjectRow;
        private LockRequete lockrequest;

        // The renamed drawings, assemblies and parts handed to the templated updates (.EditLevel), and the pending assembly
        // entities the assembly editor clears.
        private HashSet<ProjectEntity> renamedDrawings;
        private HashSet<ProjectEntity> renamedAssemblies;
        private HashSet<ProjectEntity> renamedParts;
        private HashSet<ProjectEntity> pendingAssemblyEntities;

        // Read by the pieces, set by none: their value did not come.
        private Level _editFormLevel => throw NotInPiece();
        private bool _AssemblyViewLoading => throw NotInPiece();
        private Element _CurrentPreparation => throw NotInPiece();
        private Element _CurrentRule => throw NotInPiece();
        private Level _ContractLevelState => throw NotInPiece();
        private Level _PhaseLevelState => throw NotInPiece();
        private Element _SelectedElement => throw NotInPiece();
        private bool _UserAdmin => throw NotInPiece();
        private Level eInvoke => throw NotInPiece();
        private bool canGoToContract => throw NotInPiece();
        private bool plateOffcutEnabled => throw NotInPiece();
        private bool productionMode => throw NotInPiece();
        private object assemblyContextRow => throw NotInPiece();
        private Function modelProjectFunction => throw NotInPiece();
        private HashSet<ProjectEntity> updatedTemplatedParts => throw NotInPiece();
        private NormeLin.Plm.PartView.PartView_Row clickedPartViewRow => throw NotInPiece();

        // The phase tab's selection dialogs (.OnSelectPhase): grid codes, titles, lock names, search columns and the filter joiner
        // of another version; their values did not come.
        private static string CST_GRD_CODE_PLM_SELECT_CONTRACT => throw NotInPiece();
        private static string CST_GRD_CODE_PLM_SELECT_CONTRACT_TITLE => throw NotInPiece();
        private static string CST_GRD_CODE_PLM_SELECT_PROJECT => throw NotInPiece();
        private static string CST_GRD_CODE_PLM_SELECT_PROJECT_TITLE => throw NotInPiece();
        private static string CST_GRD_CODE_PLM_SELECT_PHASE => throw NotInPiece();
        private static string CST_GRD_CODE_PLM_SELECT_PHASE_TITLE => throw NotInPiece();
        private static string CST_GRD_CODE_PLM_SELECT_JOB => throw NotInPiece();
        private static string CST_GRD_CODE_PLM_SELECT_JOB_TITLE => throw NotInPiece();
        private static string CST_GRD_CODE_PLM_SELECT_JOBDET => throw NotInPiece();
        private static string CST_GRD_CODE_PLM_SELECT_JOBDET_TITLE => throw NotInPiece();
        private static string CST_CODE_PLM_SELECT_CONTRACT_LOCK => throw NotInPiece();
        private static string CST_CODE_PLM_SELECT_PROJECT_LOCK => throw NotInPiece();
        private static string CST_CODE_PLM_SELECT_PHASE_LOCK => throw NotInPiece();
        private static string CST_CODE_PLM_SELECT_JOB_LOCK => throw NotInPiece();
        private static string CST_COL_SEARCH_CONTRACT => throw NotInPiece();
        private static string CST_COL_SEARCH_PROJECT => throw NotInPiece();
        private static string CST_COL_SEARCH_PHASE => throw NotInPiece();
        private static string CST_COL_SEARCH_JOB => throw NotInPiece();
        private static string CHR_AND => throw NotInPiece();
        private static DataGridViewColumn Field_Cell_Mrk => throw NotInPiece();

        /// <summary>
        /// The grid column names and SQL pieces the project, drawing and assembly grids' handlers (.dgvProject_RowEnter) read, of another
        /// version. PCE_MAX_LEN is the project table's own column (chosen); the others are in no table of this tree and
        /// their texts did not come, so they throw.
        /// </summary>
        private static class Res
        {
            internal static string Plm_name_Pro_PCE_MAX_LEN => "PCE_MAX_LEN";
            internal static string Plm_name_Pro_IsExecutionClassUsed => throw NotInPiece();
            internal static string Plm_name_Pro_IsPreparationAssigned => throw NotInPiece();
            internal static string Plm_name_Dwg_PHASE_NOM => throw NotInPiece();
            internal static string Plm_name_Dwg_PHASE_PriorityStatusCoefficient => throw NotInPiece();
            internal static string Plm_name_Dwg_IsExecutionClassUsed => throw NotInPiece();
            internal static string Plm_name_Dwg_IsPreparationAssigned => throw NotInPiece();
            internal static string Plm_name_AFV_AssemblyKey => throw NotInPiece();
            internal static string Plm_name_AFV_FUNCTION => throw NotInPiece();
            internal static string Plm_name_AFV_FRM_ASSEMBLY => throw NotInPiece();
            internal static string Plm_Val_AF => throw NotInPiece();
            internal static string Plm_sql_AssemblyFunction_1 => throw NotInPiece();
            internal static string Plm_sql_AssemblyFunction_2 => throw NotInPiece();
            internal static string Plm_sql_AssemblyFunction_3 => throw NotInPiece();
            internal static string Plm_sql_AssemblyFunction_4 => throw NotInPiece();
            internal static string Plm_sql_AssemblyFunction_5 => throw NotInPiece();
            internal static string Plm_sql_AssemblyFunction_6 => throw NotInPiece();
            internal static string Plm_sql_AssemblyFunction_7 => throw NotInPiece();
            internal static string Plm_sql_AssemblyFunction_DrawingFilter => throw NotInPiece();
            internal static string Plm_sql_AssemblyFunction_CategoryFilter => throw NotInPiece();
        }

        /// <summary>The production notice (AdvertPartProduction of another version) shown when a part in production changes (.bgwLoadPhaseJobDet_RunWorkerCompleted): in no part.</summary>
        private static class AdvertPartProduction
        {
            public static void ShowAdvertPartProduction(System.Data.IDataReader reader) => throw NotInPiece();
        }

        /// <summary>
        /// The closure of OnNeedUpdateSelection (.bgwLoadPhaseJobDet_RunWorkerCompleted): the manager and the selection-update arguments handed to the part selection on its
        /// own thread. No piece shows the update dwk makes, so it throws.
        /// </summary>
        private sealed class dq
        {
            public FormGestionAffaireManager dwj;
            public NormeLin.Base.EventClass.NeedSelectionUpdateEventArgs e;

            public void dwk() => throw NotInPiece();
        }

        /// <summary>
        /// The closure of OnProjectElementChangedEvent (.SelectProductById): the project id it selects, and dvz, the row test that finds that project in the
        /// loaded project table (its caller looks the row up by COM_ID).
        /// </summary>
        private sealed class dm
        {
            public int id;

            public bool dvz(NormeLin.Base.Project.Project_Row row) => ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row.COM_ID, 0) == id;
        }

        // The preview (.PrViewSelection, .UnloadPreview) and the late loaders' invokers (Jalvavel.Forms.Alridex.cs, .Event).
        private void DisplayAssembly_3DBrep(object state) => throw NotInPiece();
        private void dsz() => throw NotInPiece();
        private void dtd() => throw NotInPiece();
        private void dth() => throw NotInPiece();
        private void dtk() => throw NotInPiece();
        private void dtl() => throw NotInPiece();
        private void dtm() => throw NotInPiece();
        private void dso() => throw NotInPiece();
        private void SetPreview(object sender, System.Timers.ElapsedEventArgs e) => throw NotInPiece();
        private void DisplayPreviewDoubleClick3D(object sender, EventArgs e) => throw NotInPiece();
        private void SaveContractPreviewOptions(object sender, ValvoNia.UI.Cad.Events.ViewportEventArgs e) => throw NotInPiece();
        private Size GetSizeProperties() => throw NotInPiece();
        private Control CreateTreeView() => throw NotInPiece();
        private Control GetPropertiesControl() => throw NotInPiece();
        private Control GetSelectionControl() => throw NotInPiece();
        private Control GetPreviewControlBRep() => throw NotInPiece();
        private Control GetPreviewControl() => throw NotInPiece();

        // The grids' handlers and loaders (.btnPartPopup_BeforePopupOpen, .dgvProject_RowEnter, .AssemblyOnRowsUserAdded, .pmmContractGridProgress_RunWorkerCompleted, .OpenFormLoad).
        private int isCheckMaj(out object value) => throw NotInPiece();
        private void updateButtonJobStatus() => throw NotInPiece();
        private void ChangeCurrentProject(DataGridViewRow row) => throw NotInPiece();
        private void ChangeCurrentDrawing(DataGridViewRow row) => throw NotInPiece();
        private void ApplyProjectArchiveLock(bool locked) => throw NotInPiece();
        private void ToggleReadOnlyColumns(bool editGrid) => throw NotInPiece();
        private void ToggleAssemblyReadOnlyColumns(bool editGrid) => throw NotInPiece();
        private void AddAssemblyViewLock() => throw NotInPiece();
        private void UpdateAssemblyView() => throw NotInPiece();
        private void _currentAssemblyView_Row_AFV_MARK_PropertyChanged(object sender, PropertyChangedEventArgs e) => throw NotInPiece();
        private void CheckingDoubleNomen() => throw NotInPiece();
        private void RefreshAfterClick() => throw NotInPiece();
        private void RefreshButtons(object rowOrEditMode) => throw NotInPiece();
        private void PartOnPropertyChanged(object sender, PropertyChangedEventArgs e) => throw NotInPiece();
        private void ContractGridDataSourceChanged() => throw NotInPiece();
        private void ProjectGridDataSourceChanged() => throw NotInPiece();
        private void AssemblyGridDataSourceChanged() => throw NotInPiece();
        private void ProjectTableLoaded() => throw NotInPiece();
        private void SelectContractRow(int id) => throw NotInPiece();
        private void SelectProjectRow(int id) => throw NotInPiece();
        private void SelectDrawingRow(int id) => throw NotInPiece();
        private void SelectAssemblyRow(int id) => throw NotInPiece();
        private void ContractMonitoringInitialisation() => throw NotInPiece();
        private void ProjectMonitoringInitialisation() => throw NotInPiece();
        private void DrawingMonitoringInitialisation() => throw NotInPiece();
        private void AssemblyMonitoringInitialisation() => throw NotInPiece();
        private void DecreaseTaskEnCours() => throw NotInPiece();
        private void drwTable_ListChanged(object sender, ListChangedEventArgs e) => throw NotInPiece();
        private void asmTable_ListChanged(object sender, ListChangedEventArgs e) => throw NotInPiece();
        private void drwTable_OnBeforeDeleteRow(object sender, NormeLin.SPDeleteRowEventArgs e) => throw NotInPiece();
        private void kdwTable_OnBeforeDeleteRow(object sender, NormeLin.SPDeleteRowEventArgs e) => throw NotInPiece();
        private void ShowOption() => throw NotInPiece();
        private void InitializePhaseSummaryControl() => throw NotInPiece();

        // The editors opened from the screen (.OnOpenFormLoad, .EditLevel, .ValideFonction).
        private void EditerTaches(object part) => throw NotInPiece();
        private void SpFormGestionAffaire_SpDisposing(object sender, EventArgs e) => throw NotInPiece();
        private void OnContractRowPropertyChanged(object sender, PropertyChangedEventArgs e) => throw NotInPiece();
        private void OnProjectRowPropertyChanged(object sender, PropertyChangedEventArgs e) => throw NotInPiece();
        private void OnDrawingRowPropertyChanged(object sender, PropertyChangedEventArgs e) => throw NotInPiece();
        private void OnProjectContractChanged(object sender, ContractChangedEventArgs e) => throw NotInPiece();
        private void _formProjet_ContractChanged(object sender, ContractChangedEventArgs e) => throw NotInPiece();
        private void ChangeContract(object contract) => throw NotInPiece();
        private void ChangeProject(object project) => throw NotInPiece();
        private void ChangeDrawing(object drawing) => throw NotInPiece();
        private void ChangeAssembly(object assembly) => throw NotInPiece();
        private void ChangePart(object part) => throw NotInPiece();
        private void NextTabFromContract(object sender, EventArgs e) => throw NotInPiece();
        private void NextTabFromProject(object sender, EventArgs e) => throw NotInPiece();
        private void NextTabFromDrawing(object sender, EventArgs e) => throw NotInPiece();
        private void NextTabFromAssembly(object sender, EventArgs e) => throw NotInPiece();
        private void UpdateDrawingButtons() => throw NotInPiece();
        private void UpdateAssemblyButtons() => throw NotInPiece();
        private void UpdatePartButtons() => throw NotInPiece();
        private void UpdateTemplatedDrawings(HashSet<ProjectEntity> drawings, TemplatedUpdateMode mode) => throw NotInPiece();
        private void ClearLevel(Level level, object element) => throw NotInPiece();
        private void OpenProductPartEditor() => throw NotInPiece();
        private void OpenPartDrawing() => throw NotInPiece();
        private void SetSelectedPart(int id, ProjectGuid guid, string name, int quantity, PartsOfPRS prsPart) => throw NotInPiece();
        private void RefreshParts() => throw NotInPiece();
        private void RefreshToolbar() => throw NotInPiece();
        private void SetContract(object contract) => throw NotInPiece();
        private void SetProject(object project) => throw NotInPiece();
        private void SetPhase(object phase) => throw NotInPiece();
        private void SetJob(object job) => throw NotInPiece();
        private void SetLangChange(object lanId) => throw NotInPiece();
        private void tpgContractEvent(object sender, EventArgs e) => throw NotInPiece();
        private void tpgProjectEvent(object sender, EventArgs e) => throw NotInPiece();
        private void tpgPhaseEvent(object sender, EventArgs e) => throw NotInPiece();
        private void tpgJobEvent(object sender, EventArgs e) => throw NotInPiece();
        private void TpgJobDetDataGridRow_click(DataGridViewRow row) => throw NotInPiece();
        private void tpgSituation() => throw NotInPiece();

        // The additional information, the phase tab and the status menus (.GetSelectedIds, .JobDet_LocalOnNumItemChanged, .OnSelectPhase, .dgvPhaseProjecvisibilitychanged, .SetJobStatus, .HandleVentilationPartLevelTwoRowClicDgv).
        private void LoadRalColor() => throw NotInPiece();
        private void LoadAssemblyAdditionals() => throw NotInPiece();
        private void LoadDrawingAdditionals() => throw NotInPiece();
        private void LoadProjectAdditionals() => throw NotInPiece();
        private void LoadContractAdditionals() => throw NotInPiece();
        private void LoadPhaseAdditionals() => throw NotInPiece();
        private void LoadJobAdditionals() => throw NotInPiece();
        private void RefreshWeight() => throw NotInPiece();
        private void RefreshButtonStates() => throw NotInPiece();
        private void ClearHighlightedRows(ElnoRa.SP_DataGridView grid) => throw NotInPiece();
        private void UpdateCommands() => throw NotInPiece();
        private bool HasPendingSelection() => throw NotInPiece();
        private void RestorePendingSelection() => throw NotInPiece();
        private void PostloadingPage() => throw NotInPiece();
        private void ReselectContract(int id) => throw NotInPiece();
        private void ReselectProject(int id) => throw NotInPiece();
        private void ReselectPhase(int id) => throw NotInPiece();
        private void ReselectJob(int id) => throw NotInPiece();
        private void SelectPhaseRow() => throw NotInPiece();
        private void ModisPhaseFilterProject() => throw NotInPiece();
        private void LoadPhaseProjectData() => throw NotInPiece();
        private void btnDrawingStatusItem_Click(object sender, EventArgs e) => throw NotInPiece();
        private void ChangeStatusJob(List<NormeLin.Plm.Job.Job_Row> jobs, int newStatus) => throw NotInPiece();
        private void ChangeDrawingStatus(List<NormeLin.Plm.Drawing.Drawing_Row> drawings, string text, object newStatus) => throw NotInPiece();
        private void OncallBackClikchoiceButton(object sender, EventArgs e) => throw NotInPiece();
        private void FromDbDrawingState(ElnoRa.Data.Alridex.VentilationRowClicEventArgs e) => throw NotInPiece();
        private void UpdateActiveDgv() => throw NotInPiece();
        private void CorrectMissionCellSIZEzEROfdGV() => throw NotInPiece();
        private void SelectWithoutPhaseProject() => throw NotInPiece();
        private void RefreshWithoutLoadAssemblies() => throw NotInPiece();
        private void ShowFeedbackManResult(RunWorkerCompletedEventArgs e) => throw NotInPiece();
        private void EnabledContextualMenu() => throw NotInPiece();

        // The part actions and the contract loader (.Events).
        private SelectedElementLevel GetLevelCollection() => throw NotInPiece();
        private void RefreshPartFilter() => throw NotInPiece();
        private void ContractDataLoaded(object sender, RunWorkerCompletedEventArgs e) => throw NotInPiece();
        private void LoadSelectedTabInformation(DevComponents.DotNetBar.TabItem tab, Level level) => throw NotInPiece();
        private void SubContractingClosed(object sender, EventArgs e) => throw NotInPiece();

        // Other-version overloads the pieces call beside this version's (.OpenFormLoad's Initialize(level), .GetSelectedIds's SelectByName,
        // .OnSelectPhase's job-grid load); no piece shows their work.
        private void Initialize(Level level, Element element, bool flag) => throw NotInPiece();
        private void Select(Level level, string name, ProjectGuid guid) => throw NotInPiece();
        private void SelectJob() => throw NotInPiece();

        // .AssemblyOnRowsUserAdded's grid double-clicks open one element of a level (SelectElement), .BuildAnalysisFilter's project analysis reads the
        // selected ids of a level (drp(level).Item3; only Item3 is read, the first two items are of no known type);
        // no piece shows their work.
        private void SelectElement(Level level, Element element, bool forceUpdate) => throw NotInPiece();
        private ValueTuple<object, object, int[]> drp(Level level) => throw NotInPiece();

        // .dgvPhaseProjecvisibilitychanged's project status menu refreshes the view below the project once every row has its new status
        // (OnSurfaceChanged of another version, with the project button's element); no piece shows that refresh.
        private void OnSurfaceChanged(Level level, string element) => throw NotInPiece();

        /// <summary>
        /// The tooling priority that the tubes and angles checks (.Events) give a part from the rotation-priority
        /// dialog's settings, as the automatic processing does from the company's (082 AutoProcessingProcess, tubes and
        /// angles checks): a square tube takes SquareTube, another M profile Tube, an equal angle EqualAngle, another L
        /// profile Angle; no settings, or another profile, give none. Both callers pass the saw; no piece shows another
        /// process's priority, so any other throws.
        /// </summary>
        private Jalvavel.Processes.Plm.RotationAnalyse.ToolingPriority GetToolingPriorityForPart(Jalvavel.Forms.Plm.ProjectManager.RotationChecking.FormRotationPriorityManager settingsForm, ValvoNia.Base.WorkstationType.WsType process, ValvoNia.Cad.Cam3D.ProjectStructure.Part part)
        {
            if (process != ValvoNia.Base.WorkstationType.WsType.Saw)
                throw NotInPiece();
            var settings = settingsForm.Settings;
            if (settings == null)
                return null;
            Jalvavel.Processes.Plm.RotationAnalyse.Settings.RotationSettings rotation = null;
            var profile = part.GetProfile();
            if (profile is ValvoNia.Cad.Cam3D.BaseData.M_Profile tube)
                rotation = tube.IsSquareTube() ? settings.SquareTube : settings.Tube;
            else if (profile is ValvoNia.Cad.Cam3D.BaseData.L_Profile angle)
                rotation = angle.IsEqualAngle() ? settings.EqualAngle : settings.Angle;
            return rotation?.ToProcessSettings();
        }

        // .HandleVentilationPartLevelTwoRowClicDgv's column toggles name the project grid's old-projects column and the nesting quantity column by
        // nameof of another version's members; no table of this tree shows those columns (the grids name theirs by hidden
        // strings), so the toggles find none. Read only through nameof.
        private static class View_ProjectRow
        {
            internal static object NearUninitialized => throw NotInPiece();
        }

        private static class Table
        {
            internal static object QuantityNesting => throw NotInPiece();
        }

        private static NotImplementedException NotInPiece([System.Runtime.CompilerServices.CallerMemberName] string name = null)
        {
            return new NotImplementedException(name + ": a member of another version that no piece holds");
        }
    }
}
