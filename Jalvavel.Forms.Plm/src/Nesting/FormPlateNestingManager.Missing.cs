// FormPlateNestingManager: members of the plate nesting manager that its pieces use and no piece declares. Written
// from their callers (the pieces' other-version names that match no declared member), with the types their uses show.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Jalvavel.Solrozo.Base.Model;
using ElnoRa;
using NormeLin.Plm.NestBar;
using System.ComponentModel;
using Jalvavel.Forms;
using Jalvavel.Solrozo.Base.Interfaces;
using System.Windows.Forms;
using NormeLin.Plm.WsPlateGap;

namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class FormPlateNestingManager
    {
        // Fields that pieces of another version set and read and no piece declares; their types are those of their uses.
        // The optimisation's result messages (.RunAutoPlateNesting, .WaitForNestingAndAutoFlagAlertEnd add to it; shown then cleared).
        private string optimisationMessages = string.Empty;
        // The offcuts of the automatic nesting (.RunAutoPlateNesting takes the nester's SolrozoOffcutList; .WaitForNestingAndAutoFlagAlertEnd adds to it).
        private List<string> autoNestingOffcuts;
        // Set while the nester runs (.RunAutoPlateNesting) and read by .PrepareMetAgi.
        private bool nesterRunning;
        // Set while an AGI transfer runs (.AGIProcess, .UpdateMaterialDataIndexes).
        private bool agiTransferRunning;
        // The material equivalence table of the export link, loaded once (.WaitForNestingAndAutoFlagAlertEnd's GetMaterialEquivTable).
        private System.Data.DataTable materialEquivTable;
        // The production-item tree and its dock panel (.OnNestdetAdded/.CreateDockControls create and dock it).
        private SpTreeView treeViewProductionItem;
        private DockPanel treeViewProductionItemDockPanel;
        // The nester's dock panel with its configuration key and title key (.OnNestdetAdded creates it and sizes it by the title);
        // the keys are their own names (chosen).
        private DockPanel pDpNester;
        private readonly string pDpNester_Id = "pDpNester_Id";
        private readonly string pDpNester_Title = "pDpNester_Title";
        // The part tools tree (.LoadPartTools fills it).
        private DevComponents.AdvTree.AdvTree tvTools;
        // The AGI file manager of the nesting shown (.OnFormPlateLeftoverSpaceDisposing keeps one per nesting and disposes it when it changes).
        private AgiFileManager pAgiFileManager;
        // The messages of a failed run and of a plate's AGI file, shown then cleared.
        private string errorInProcessing = string.Empty;
        private string plateErrorMessage = string.Empty;
        // Set when the nesting workflow ends; the running steps test it.
        private bool workflowEnded;
        // The draw-part tasks that a continuation waits on (.ApplyNestings).
        private List<Task> listTask;
        // Set while AGI files move; whether the AGI file is checked (Param.MetAutoCheckAgiFile); whether a MET run waits.
        private bool isAgiMoving;
        private bool checkAgiFileAvailability;
        private bool isMetProcessingInQueue;
        // The configuration key .CreateDockControls reads and writes the preview panel's dock layout under: the base manager's key for the same
        // layout (FormNestingManager.ThreadSetNesdetPreviewGraphics's "KeyPreviewPanel"; chosen).
        private readonly string _configStringPreviewPanelDockAttribute = "KeyPreviewPanel";
        // The material of the selected part, that a run takes.
        private MaterialData SelectedMatPart;

        // The material of a nest bar among the nester's materials (GetMaterialData): the one whose bar prefix begins the bar's
        // GUID, as .RunAutoPlateNesting picks a material's bars; null when none does (the callers test it).
        private MaterialData GetMaterialDataByMaterialNesting(NestBar_Row nestBar)
        {
            string guid = nestBar.BAR_GUID?.ToString() ?? string.Empty;
            return GetMaterialData().FirstOrDefault(md => md != null && guid.StartsWith(md.GetBarPrefix()));
        }

        // The AGI file manager's Error handler that .UpdateWsAgi attaches around ChangeWsAgi: the plate errors are collected into
        // plateErrorMessage, one a line, and shown once at the end.
        private void OnPlateError(string errorMessage)
        {
            plateErrorMessage += (plateErrorMessage.Length > 0 ? System.Environment.NewLine : string.Empty) + errorMessage;
        }

        // The plate scope that .IsSamePlateAtIndex's SamePlateAfterIndexScope filters against: it holds the plate nesting.
        private sealed class afw
        {
            public PlateNesting plateNesting;
        }

        // .IsSamePlateAtIndex's same-plate-at-index predicate reads the plate scope and the index it compares with.
        private sealed partial class afx
        {
            public afw abyh;
            public int idx;
        }

        // FormPlateNestingManager: members of the plate nesting manager that its pieces .ApplyNestings to .ImbricationAuto call and no piece declares.
        // Written from their callers, with the types their uses show.
        // The viewer run of OpenDocViewerForPlateMachiningAndWaitClosing (.TimeEmulation): the work .IsSamePlateAtIndex's DocViewerScope.RunDocViewer does
        // with the same three values (progress -1, the viewer run with the quoted arguments, progress 100).
        private void OpenAndWaitCloseDocViewer(BackGroundWorkerForm bgwProcess, DocViewerApplicationProxy docViewer, string args)
        {
            new DocViewerScope { bgwProcess = bgwProcess, docViewer = docViewer, args = args }.RunDocViewer(null, null);
        }

        // The CNC player time of the nest bars, recomputed after the viewer's time emulation (.TimeEmulation); the second argument's
        // type no use shows (object, chosen). Its work is in no piece.
        private void UpdateCncPlayerTime(bool interactive, object materials, NormeLin.Plm.NestBar.NestBar_Table nestBars) => throw new System.NotImplementedException("the plate nesting manager's UpdateCncPlayerTime: its work is in no piece");

        // FormPlateNestingManager: members that the pieces .ApplyNestingResults to .LoadPartTools, .PlateNestingRun, .Tools and FormPlateNesting.Others use
        // and no piece declares. Written from their callers, with the types their uses need (chosen where no use shows more); routines
        // whose work no piece shows throw NotImplementedException.
        private const string NoPiece = "the plate nesting manager's routine of another version: its work is in no piece";

        // Cleared by .DoFinalTasksAfterSave before CleanupResources and by .Cancel before the workstation optimisation is updated; nothing reads them
        // (object: no use shows more, chosen).
        private object abkh;
        private object abkw;

        // The data manager .Others hands to the recalculation (RecalcPlateNestingRunArgs.PlateNestingDataManager); no piece
        // creates one, so it stays null and 082's AgiFileCreator makes its own, as it does for a null manager.
        private NormeLin.Plm.PlateNesting.PlateNestingDataManager dataManager;

        // The current workstation's plate gaps per material code, the choices .CreateDockControls lists in the bar material combo (the base
        // reads the combo's item back as a WsPlateGap_Row, FormNestingManager.OnCmbSelectBarWorkstationSelectedIndexChanged). No piece fills it: the combo stays empty.
        private List<WsPlateGap_Row> currentWorkstationMaterialGap;

        // The properties panel .AfterOpenAndNew refreshes after the drafter run; no piece creates it.
        private FormPlateNestingProperties formPlateNestingProperties => throw new System.NotImplementedException("the plate nesting properties panel of another version: it is in no piece");

        private sealed class FormPlateNestingProperties
        {
            public void RefreshNesting() => throw new System.NotImplementedException("the plate nesting properties panel of another version: it is in no piece");
        }

        // The GUID of the part whose tools .Tools' LoadTvTools lists; no piece shows its source.
        private string Id => throw new System.NotImplementedException("the part whose tools are listed: its source is in no piece");

        // Workstation and material changes (.Cancel, .UpdateWsAgi, .OnNestdetAdded); the null arguments' types are in no use (object, chosen).
        private void UpdateWsOptimization(int[] nedIds, int wsId, object value) => throw new System.NotImplementedException(NoPiece);
        private void ChangeBarWorkstation(int oldWsId, string oldWsName, int newWsId, string newWsName, Dictionary<string, string> guidWithNames, bool value, object value2, int newMatCodId) => throw new System.NotImplementedException(NoPiece);
        private void MoveAgiMaterial(int barId, object value, int wsId) => throw new System.NotImplementedException(NoPiece);
        private void ApplyPlateNestingWorkstationEdition(int[] nedIds, int wsId, object value) => throw new System.NotImplementedException(NoPiece);
        private void LoadMatCadValues(int[] nedIds, object value, int matId) => throw new System.NotImplementedException(NoPiece);

        // The material conversion steps of the plate nesting run (.PlateNestingRun).
        private DialogResult PartsConversionPossbilityCheckInMetCaseWithoutIcamRicam(MaterialData materialData, bool nestingPartsCalculatedQuantity, out bool onlyParts, bool value) => throw new System.NotImplementedException(NoPiece);
        private void ProcessPartsConversionInIcamCase(List<MaterialData> materials, List<int> equivMatIds, bool convertParts) => throw new System.NotImplementedException(NoPiece);
    }

    // Routines and handlers of other versions that the pieces call or attach and no piece declares: their work
    // is in no piece, so each is declared with the form its callers show and throws.
    public partial class FormPlateNestingManager
    {
        // The part binding's position, saved before its binding is suspended (FormPlateNesting.Others' bsPart_CurrentItemChanged).
        private int currentBsPartPosition;
        // Whether a stock row already has a nest (the explode button's state, .RotateStockEvent's NestStockEvent): which rows count is in no piece.
        private bool NestExists(int nstId) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        // .OnBeforeDeleteOptimizeCutting's stock refresh calls it on each material before reading its stock status: what it checks is in no piece.
        private void ValidRefreshStockMaterialQty(MaterialData md) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        // .OnNestdetAdded's part-popup button states read it (the drafter buttons are off when it is set); where it comes from is in no piece.
        private bool IsPlateNesting => throw new System.NotImplementedException("the plate nesting manager's member of another version: its source is in no piece");
        // .PlateNestingRun's run parses the MNM results when it is set; which setting it reads is in no piece.
        private bool isMnmParsingEnabled => throw new System.NotImplementedException("the plate nesting manager's member of another version: its source is in no piece");
        private void Action_Refresh() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void CheckPlateMet() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void CleanupResources() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void ClearPreviewPicture() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void CloseFileResources() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void ComputedPartSize() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void CreateMarkingPart() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void EnterViewState() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void GestionQuantitiesChanged() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void InitCboWorkstationList() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void InitializeSizeGridsPlate() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void LoadNestingDisplay() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void LoadPartToolsTree() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void MergeOutputFiles() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void OpenFileResources() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void OptimizeCuttingViewFirstMap() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void PrepareDrawPartTasks() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void RefreshAfterSave() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void RefreshFileResources() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void RefreshListOptimizedPart() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void RefreshNestingDisplay() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void RefreshPlateOffcutBinding() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void RefreshSave() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void ReloadAfterSave() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void ResetProgression() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void ResetbarActionButtonBar() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void RollBackTransfert() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void ScheduleFinalTasks() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void SetGraphicsEnableFalse() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void StartBackgroundTask() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void UpdatePalletFiles() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void UpdatePartFiles() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void WaitGifStart() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void WaitGifStop() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void CallAutomaticNesting() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void BeginStockEdit() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void EndStockEdit() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void ListView_InViewSelectionChanged2() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void UpdateSelectedNestingPreviewPanel() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void ApplyFilter() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void aboe() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void abpi() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void abpz() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void abqb() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        // The handlers attached to the buttons' Click (.ApplyNestingResults: palletization, nesting drafter, report update, path finder, document
        // viewer, print all, standard gaps), to the nester buttons (.OnBeforeDeleteOptimizeCutting, .Others), to the offcut screen's SpDisposing and to the
        // production-item tree's VisibleChanged (.CreateDockControls).
        private void btnPalletization_Click(object sender, System.EventArgs e) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void btnNestingDrafter_Click(object sender, System.EventArgs e) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void btnUpdateReport_Click(object sender, System.EventArgs e) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void btnPathFinder_Click(object sender, System.EventArgs e) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void btnDocViewer_Click(object sender, System.EventArgs e) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void btnDocViewerPrintAll_Click(object sender, System.EventArgs e) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void btnStandardGaps_Click(object sender, System.EventArgs e) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void Bi_Click(object sender, System.EventArgs e) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void bti_Click(object sender, System.EventArgs e) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void FPlateOffcutsManager_SpDisposing(object sender, System.EventArgs e) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void _formVisiblePlateNestingPreview(object sender, System.EventArgs e) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void FormQuoteOnRunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void OnImportCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void _Drafter_Started(object sender, Jalvavel.Processes.StartedEventArgs e) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void _Drafter_ProgressChanged(object sender, Jalvavel.Processes.ProgressChangedEventArgs e) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void DrafterPartCreatorCompleted(object sender, Jalvavel.Processes.CompletedEventArgs e) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        // The continuations that run when the ordered tasks (.Nesting_InteropForms_Service_OnBarSyncEvent) or the draw-part tasks (.AfterOpenAndNew) end.
        private void Between_Task_Failed2(Task[] tasks) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void DrawPartTasksCompleted(Task[] tasks) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private bool StillProcessing() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private bool isGeneratingCount() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private bool AllowUserToDeleteRows() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private bool ValidateWorkStationPrinting() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private bool ValidatePathContainsSpace(bool showMessage) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private List<PlateNesting> DoImbrication() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void AddDrillDef(int wsId, PlateNesting plateNesting, string barLocation, NormeLin.Plm.Neststk.Neststk_Row neststkRow, NormeLin.Plm.WsHoleParamset.WsHoleParamset_Table wsHoleParamsetTable) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void AddMaterialOffcutUsedInNesting(int barId, PlateNesting plateNesting, int wsId) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void AddNewPlate(MaterialData materialData) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void AddOrEditPlate(MaterialData materialData, List<NestBar_Row> nestBars) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void AddPartToOptimizeCutting(NormeLin.Plm.OptimizeCuttingView.OptimizeCutting optimizeCutting, PlateNesting plateNesting, bool isShotBlastingBefore) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void UpdateMaterialNesting(MaterialData materialData, List<NestBar_Row> nestBars) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void UpdateMaterialNestingAfterOptimizeCutting(MaterialData materialData, bool value) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private Dictionary<int, string> BuildBradavanCauses(List<NestBar_Row> nestBars) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void ApplyNestdetMaterial(NormeLin.Plm.Nestdet.Nestdet_Row nestdetRow) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void DeleteBarNestFromNesting(int nesBonId) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void EnableNestingControls(bool enabled) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void ExecuteNestdetMatOperation(NormeLin.Plm.Nestdet.Nestdet_Row nestdetRow) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void LoadNesterMaterials(List<MaterialData> materials) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void LoadNestingEditor(bool updatePlateNesting) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void LoadNestingWithActcut(MaterialData material) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void UpdateAgiFile(bool value, List<string> offcuts, NestBar_Table nestBarTable, bool applyDenesting, string rootName) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void RemoveNestingSelectedList(List<NestBar_Row> nestBars, bool value) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void RefreshOptimizedParts(bool value) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void RefreshPlateNestingMaterial(bool value) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void MergeNestBarMaterial(List<NestBar_Row> nestBars, bool value) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void UpdateStockPlateQty(NormeLin.Plm.Neststk.Neststk_Row neststkRow, int usedQuantity) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void ChangeStockQuantity(NormeLin.Plm.Neststk.Neststk_Row neststkRow, int usedQuantity) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private bool DeleteOrArchivePlateOffcut(NormeLin.Plm.Plate_Offcut.PlateOffcut_Row plateOffcut, int value) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private bool IsPlateOffcutRemovable(NormeLin.Plm.Plate_Offcut.PlateOffcut_Row plateOffcut, int value) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private bool ValidateSelectedOffcutForDeletion(NormeLin.Plm.Plate_Offcut.PlateOffcut_Row plateOffcut, int value) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private bool DeleteItem(NormeLin.Plm.Plate_Offcut.PlateOffcut_Row plateOffcut) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private bool MatchingPlateOffCut(PlateNesting plateNesting, NormeLin.Plm.OptimizeCuttingView.OptimizeCutting optimizeCutting) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private bool IsCuttingMatchingNesting(PlateNesting plateNesting, NormeLin.Plm.OptimizeCuttingView.OptimizeCutting optimizeCutting) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void abqa(object barGuidsRemoved) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");

        // .ApplyNestingResults's file-date filter over the nestings of a material (its closure): a nesting whose stored file date differs from the
        // AGI file's date is updated, and the update sets the stored date to it (as .ApplyNestingResults's comments say; PlateNestingHelper's
        // UpdateAgiFileDateUTC then writes the dates into the rows).
        internal sealed class aho
        {
            public System.DateTime agiDateModif;
            internal bool acas(PlateNesting plateNesting) => plateNesting.FileDateUTC != agiDateModif;
            internal void acat(PlateNesting plateNesting) => plateNesting.FileDateUTC = agiDateModif;
        }

        // .ApplyNestingResults's name selector (its static closure): a plate nesting's name, the GUID of its bar (as .ApplyNestings matches BAR_GUID to the
        // name), which PlateNestingCleaner takes as its bar GUIDs.
        private sealed class afv
        {
            public static readonly afv abqv = new afv();
            internal string abxk(PlateNesting plateNesting) => plateNesting.Name;
        }
        private List<MaterialData> GetMaterials() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private List<MaterialData> GetAllMaterialData() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private List<MaterialData> GetAffectedMaterialData() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private bool IsSelectedOptimizeCuttingMaterial(MaterialData materialData) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private List<MaterialData> GetMaterialDataFromNestingFilterPossibleMaterial() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private string GetNestingFilePath(MaterialData materialData) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private DevComponents.DotNetBar.BaseItem GetNesterButton(MaterialData materialData) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private List<MaterialData> GetNestBarMessageBoxItems() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void DrafterPart(string[] nestdetUids, FileCreationMode mode) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void SolvePathFinder(List<MaterialData> materials, bool doPathFinder, bool value) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void ShowHideInformationComponent(bool show, string text) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private NormeLin.Plm.Neststk.Neststk_Row NewNeststkRow(StockPlate stockPlate) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void GetAllPlateOffcutsThickness(int nesId, int nesBon, NormeLin.Plm.Plate_Offcut.PlateOffcut_Table plateOffcutTable) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private List<MaterialData> GetAgiMaterials() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void MoveIndex(List<MaterialData> materials, int sourceIndex, int destinationIndex) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void GenerateAgi(bool regenerate) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private int CheckBarVersions(MaterialData materialData, List<NestBar_Row> nestBars) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void AddColumnStatus(List<MaterialData> materials) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private bool PrintPlateNesting(System.Data.DataRow[] rows, Dictionary<string, string> nestLayoutsPlan) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private List<MaterialData> ParseDefects() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void PrepareNestBars(MaterialData materialData, List<NestBar_Row> nestBars) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void UpdateNestingsFromAgi(MaterialData materialData, bool savedAgiIsNewer) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private Dictionary<string, string> GetExistingOffcuts(List<NormeLin.Plm.OptimizeCuttingView.OptimizeCutting> optimizeCuttings, MaterialData materialData) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private bool IsPlcParameterFilesWriteAccessible(List<string> jobList, out string message) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void LaunchPartListGenerated(Dictionary<string, string> partList) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void ShowClampReport(Dictionary<string, string> partList) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void DrafterPartCreatorExceptionManager(List<System.Exception> exceptions) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void drafterPartCreator_RunException(List<System.Exception> exceptions) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void CreatePlateOffcut(int nesId, int nesBon, NormeLin.Plm.Plate_Offcut.PlateOffcut_Table plateOffcutTable) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private int NestingAndPartsRun(MaterialData materialData, List<NestBar_Row> nestBars) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private bool NfpFilesWriting(MaterialData materialData, bool writePartsOnly) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void RecordMessageInJsonFile(MaterialData materialData, List<NestBar_Row> nestBars) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void MnmPnmParsing(MaterialData materialData, List<NestBar_Row> nestBars, bool hasAlreadyConvertedPlates, List<int> barIds) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void InitialOptimizedPart(MaterialData materialData, int mefId) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void ProcessOffcutRela(int nesId, int nesBon, NormeLin.Plm.Plate_Offcut.PlateOffcut_Table plateOffcutTable) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void PrepareFilesCutting(string[] nestdetGuids, FileCreationMode mode, bool value, bool value2, bool value3) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void ExecutePlateNestingRows(string[] nestdetGuids, FileCreationMode mode, bool value, bool value2, bool value3) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private NormeLin.Plm.PlateOffcutDir.PlateOffcut_Table GetPlateOffcutDirTable(int nesBon) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private NormeLin.Plm.PlateOffcutDir.PlateOffcut_Table GetPlateOffcutDirTableActcut(int nesBon, string profileTypeId, List<string> visible) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private Jalvavel.Processes.Plm.Met.DrafterPartCreator GetNestingPartCreatorProcess(bool isFromPni) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void RefreshOptimizeCuttingDataRanges() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void ProcessNestingOrPartParseAnyError(string errorMessage) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void TreeViewStockControl_DrafterButtonClick(object sender, System.EventArgs e) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void tableAdapter_OptimizeCuttingNestDorrevikRowChanged(object sender, NormeLin.Plm.OptimizeCuttingView.OptimizeCuttingNestDorrevikRowChangedEventArgs e) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void AddFileResources(Dictionary<string, string> partConversionErrors) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void tsaRetardDeBand(Task task) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void abom(List<System.Exception> exceptions) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private bool ablz(MaterialData materialData, List<NestBar_Row> nestBars) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private void UpdateMaterialCodeToNestDetBar(NormeLin.Plm.Nestdet.Nestdet_Row nestDetRow, int plateNestingWsId) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        private System.Data.DataTable GetDtGestStockValues() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");

        // Members of other versions that .2-.UpdateMaterialDataIndexes use and no piece declares.
        // The cutting rows whose layout documents the print gathers (.GetToolPath reads Length, enumerates and casts each to
        // OptimizeCutting: an array of them; chosen); no piece fills it, so the print gathers none.
        private NormeLin.Plm.OptimizeCuttingView.OptimizeCutting[] nestLayoutsDocs;
        // The materials of the AGI's plate nestings, among which .RotateStockEvent's stock explosion finds each cutting's material.
        private List<MaterialData> GetAgiPlateNestings() => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        // The distinct-material and nuance equivalence dialog of a MET material (.PrepareMetAgi, .tsBtnNewMaterialEdit_Click: Cancel stops the run; the out flag is
        // whether the POL is ordered); the dialog is in no part.
        private System.Windows.Forms.DialogResult NuanceEquivalenceManagement(MaterialData md, bool value, out bool impPOLOrdonate, bool value2) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its dialog is in no part");
        // Queues a task (.OnBeforeDeleteOptimizeCutting after a stock quantity change); which of the manager's queues it uses is in no piece.
        private void TaskManager(Task task) => throw new System.NotImplementedException("the plate nesting manager's routine of another version: its work is in no piece");
        // The column names of another version's cutting view that the print filters by (.GetToolPath: OptimizeCuttingView.COLUMNS.STA_ID
        // + " = 1"): the status column's own name, as this tree's stock rows name it (STA_ID; chosen). Nested in the manager so
        // that it does not hide the OptimizeCuttingView namespace alias of the folder's other files.
        private static class OptimizeCuttingView
        {
            internal static class COLUMNS
            {
                internal const string STA_ID = "STA_ID";
            }
        }
    }
}
