// FormGestionAffaireManager: the fields and routines its pieces use and no piece declares (the main piece's field list
// has no slot of that type at their place), written from their callers.
using System;
using System.Collections.Generic;
using NormeLin.Base.Lock;
using NormeLin.Plm.Enums;
using ValvoNia.Base;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormGestionAffaireManager
    {
        // Set by the drawing-rights check (a drawing without a name) and handed to the drawing and assembly copy dialogs.
        private bool drawingWithoutName;

        // The selected product's element (its name and part id), set when a product row becomes current.
        private Element currentProductElement;

        // The guids of the current assembly and part, compared before their elements are set again.
        private ProjectGuid currentAssemblyGuid;
        private ProjectGuid currentPartGuid;

        // The current part's PRS piece and planning id, compared with the ones of a newly selected part.
        private PartsOfPRS currentPartType;
        private int currentPlanningId;

        // The element of the form opened from a grid (its key goes to the managed form); Element.Null when none is open.
        private Element openedFormElement;

        // The index of the current row of the grid being saved, to select it again after the reload.
        private int savedRowIndex;

        // The ids of the locks taken while rows were edited.
        private List<int> editLockIds = new List<int>();

        // The grid code and title of the selection dialog opened from the phase tab.
        private string selectionGridCode;
        private string selectionGridTitle;

        // The rights of the dimensioning, drafter, phase composer, project composer and send-to-production screens.
        private Function dimensioningFunction;
        private Function drafterFunction;
        private Function phaseComposerFunction;
        private Function projectComposerFunction;
        private Function sendToProductionFunction;

        // Cleared while the screen is first shown or a selection is restored and set afterwards; the level reload and the
        // phase preselection wait for them.
        private bool csk;
        private bool csl;

        // One-shot request flags of the selection panel and of the first tooling load.
        private bool selectionPanelOpenedByDrag;
        private bool toolingsLoaded;

        // Whether the company holds standard, treatment and painting toolings, and its assembly tooling id.
        private bool hasStandardToolings;
        private bool hasTreatmentToolings;
        private bool hasPaintingToolings;
        private int laserCuttingToolingId;

        // Locks taken by actions (jobStatusLock on "SJS" rows, productionPlanLock on the production plan's drawings), released when they end.
        private LockRequete jobStatusLock;
        private LockRequete productionPlanLock;
        private LockRequete ctz;

        // The project-status filter of the project grid (an SQL condition built from the chosen statuses).
        private string projectStatusFilter;

        // The types of three state fields the main piece declares (previewState, representationState, refreshState); no
        // piece reads or sets those fields, so the types hold nothing.
        private sealed class PreviewState { }
        private sealed class RepresentationState { }
        private sealed class RefreshState { }

        // The rights of the standard and national project functions that the action checker reads; no piece sets them.
        private Function standardFunction;
        private Function nationalFunction;

        // The action checker's test of a national project: no piece shows it.
        private bool IsNational()
        {
            throw new NotImplementedException("the national-project test of another version: no piece shows it");
        }
    

        // The background workers and grid invokers of .OnFilterPartsClick's grid filters, .OnCheckPart's component deletions and .Bouton's part
        // runs (another version's readable pieces): each run creates, starts and disposes them.
        private Jalvavel.Forms.BackGroundWorkerForm m_worker;
        private Jalvavel.Forms.BackGroundWorkerForm TabPrtSynchroWs;
        private Jalvavel.Forms.BackGroundWorkerForm TabAssemblySynchroWs;
        private ValvoNia.UI.MultiThreading m_CtlMultiThreading;
        private ValvoNia.UI.MultiThreading mt;

        // The fore colours of the compare states (added, deleted, changed, quantity conflict) and of the drawings'
        // priority status (almost done, on time, late); no piece sets them.
        private System.Drawing.Color compareDeleteColor, compareEditColor, compareAddColor, compareQtyConflictColor;
        private System.Drawing.Color _AlmostDoneColor, _OkColor, _NokColor;

        // The preview refresh that the selection changes invoke on the preview controls, and the two setters the preview
        // loads hand their geometry to (SetPreviewGraphics, SetCadPreviewDataSource).
        private delegate void cs();
        private cs prViewSelectionHandler;
        private delegate void ct(Jalvavel.Graphics.GraphicsObject a);
        private ct setPreviewGraphicsHandler;
        private delegate void cu(ValvoNia.Cad.Graphics.GraphicsData a);
        private cu setCadPreviewDataSourceHandler;

        // The analysis buttons' handler (wired in .HandleEvents, unwired in .UnhandleEvents): no piece shows it.
        private void btnAnalysis_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("the analysis buttons' handler: no piece shows it");
        }

        // The handlers .HandleEvents wires to these buttons (Click; CheckedChanged for the three toggles btnShowSelection_CheckedChanged..btnArcdProjects_CheckedChanged) and .UnhandleEvents unwires:
        // no piece shows their work, so each throws.
        private void btnPartDefaultExportCam3D_Click(object sender, EventArgs e) => throw new NotImplementedException("btnPartDefaultExportCam3D's handler: no piece shows it");
        private void btnPartCncExportCam3D_Click(object sender, EventArgs e) => throw new NotImplementedException("btnPartCncExportCam3D's handler: no piece shows it");
        private void btnDeleteSubAssemblyComponents_Click(object sender, EventArgs e) => throw new NotImplementedException("btnDeleteSubAssemblyComponents's handler: no piece shows it");
        private void btnFlatStdConvert_Click(object sender, EventArgs e) => throw new NotImplementedException("btnFlatStdConvert's handler: no piece shows it");
        private void btnPlateConvert_Click(object sender, EventArgs e) => throw new NotImplementedException("btnPlateConvert's handler: no piece shows it");
        private void btnFixPart_Click(object sender, EventArgs e) => throw new NotImplementedException("btnFixPart's handler: no piece shows it");
        private void btnCheckPart_Click(object sender, EventArgs e) => throw new NotImplementedException("btnCheckPart's handler: no piece shows it");
        private void btnValidateAssembly_Click(object sender, EventArgs e) => throw new NotImplementedException("btnValidateAssembly's handler: no piece shows it");
        private void btnValidatePart_Click(object sender, EventArgs e) => throw new NotImplementedException("btnValidatePart's handler: no piece shows it");
        private void btnProjectProduction_Click(object sender, EventArgs e) => throw new NotImplementedException("btnProjectProduction's handler: no piece shows it");
        private void btnProjectShipping_Click(object sender, EventArgs e) => throw new NotImplementedException("btnProjectShipping's handler: no piece shows it");
        private void btnPartCreatePRS_Click(object sender, EventArgs e) => throw new NotImplementedException("btnPartCreatePRS's handler: no piece shows it");
        private void btnPartEditPRS_Click(object sender, EventArgs e) => throw new NotImplementedException("btnPartEditPRS's handler: no piece shows it");
        private void btnDrawingProduction_Click(object sender, EventArgs e) => throw new NotImplementedException("btnDrawingProduction's handler: no piece shows it");
        private void btnAssemblyProduction_Click(object sender, EventArgs e) => throw new NotImplementedException("btnAssemblyProduction's handler: no piece shows it");
        private void btnPartProduction_Click(object sender, EventArgs e) => throw new NotImplementedException("btnPartProduction's handler: no piece shows it");
        private void btnProductionPartDetails_Click(object sender, EventArgs e) => throw new NotImplementedException("btnProductionPartDetails's handler: no piece shows it");
        private void btnAssemblyWelding_Click(object sender, EventArgs e) => throw new NotImplementedException("btnAssemblyWelding's handler: no piece shows it");
        private void btnPartProductionTooling_Click(object sender, EventArgs e) => throw new NotImplementedException("btnPartProductionTooling's handler: no piece shows it");
        private void btnPartStartSimulation_Click(object sender, EventArgs e) => throw new NotImplementedException("btnPartStartSimulation's handler: no piece shows it");
        private void btnShowSelection_CheckedChanged(object sender, EventArgs e) => throw new NotImplementedException("btnShowSelection's handler: no piece shows it");
        private void btnNestingQuantity_CheckedChanged(object sender, EventArgs e) => throw new NotImplementedException("btnNestingQuantity's handler: no piece shows it");
        private void btnArcdProjects_CheckedChanged(object sender, EventArgs e) => throw new NotImplementedException("btnArcdProjects's handler: no piece shows it");

        // The sub-tables the late loader registers its views under (by name, e.Data.Add(SubTables.x.ToString(), view)).
        private enum SubTables { part_documents, part_defects, additionalsinformations_products }

        // The late loader's registrations of the details, additional-information and scheduling-period views: no piece
        // shows which columns (property names) each registers, so each throws.
        private void AddDetails(ElnoRa.Data.Alridex.LateLoadingDataRequiredEventArgs e, System.Data.DataView view)
        {
            throw new NotImplementedException("AddDetails: no piece shows the detail columns it registers");
        }

        private void AddAdditionalsInformations(ElnoRa.Data.Alridex.LateLoadingDataRequiredEventArgs e, System.Data.DataView view)
        {
            throw new NotImplementedException("AddAdditionalsInformations: no piece shows the columns it registers");
        }

        private void AddSchedulingPeriods(ElnoRa.Data.Alridex.LateLoadingDataRequiredEventArgs e, System.Data.DataView view)
        {
            throw new NotImplementedException("AddSchedulingPeriods: no piece shows the columns it registers");
        }

        // Whether the user is an external one (Item1): the late loader asks it before loading scheduling periods; no
        // piece shows the test.
        private Tuple<bool> IsExternalUser()
        {
            throw new NotImplementedException("IsExternalUser: no piece shows the test");
        }

        // The Tekla tree's node element the Tekla filters of .OnFilterPartsClick run on (ID -1: none); no piece sets it.
        private Element m_htk_node;

        // The hidden-string lookup .OnFilterPartsClick titles its Tekla filter workers through (SP.Tls.acag(id)): it hands the id on to
        // the linked ResourceStrings and decodes nothing.
        private static class SP
        {
            internal static class Tls
            {
                internal static string acag(int id) => ResourceStrings.Get(id);
            }
        }

        // The completion handler of .ControleBtnDeleteClick's production quantity feedback loads (ProductionQtyFeedbackDataLoader): no piece
        // shows what it does with the result, so it throws.
        private void QtyFeedbackDataLoader_Completed(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            throw new NotImplementedException("the quantity feedback load's completion: no piece shows it");
        }

        // The hidden-text decoder .btnTransmittalBuilder_Click titles its duplicate worker through (Cbm.Escape of an encoded string): its decoder is
        // in no part, so it decodes nothing and throws.
        private static class Cbm
        {
            internal static string Escape(string text) => throw new NotSupportedException("hidden text: its decoder is in no part");
        }

        // The refresh that runs after a load or a level reset (.AfterSave, .OnDisposing, .dgvPart_ProcessEnded, .ReloadCurrentLevel), the project and drawing checks BeforeSave
        // runs before saving (.BeforeSave: false cancels the save), and the preview show/hide of the preview button (.ValidateAssembliesWorker_DoWork): no piece
        // shows their work, so each throws.
        private void drw() => throw new NotImplementedException("drw: the screen refresh after a load; no piece shows it");
        private bool dsr() => throw new NotImplementedException("dsr: the project check before a save; no piece shows it");
        private bool dss() => throw new NotImplementedException("dss: the drawing check before a save; no piece shows it");
        private void dew(bool show) => throw new NotImplementedException("dew: the preview show/hide; no piece shows it");

        // Routines of another version's readable pieces (.btnSupprimer_Click, .Button_Auto_Mark_Click, .OnConvertToScribingClick, .ControleBtnDeleteClick, .btnAddWeldingSymbols_Click, .OnFilterPartsClick, .BtnShowPhasesClick, .bar2ItemResourcesStart, .CreateSelectionTree, FormGestionAffaire.Actions) that
        // no piece declares; their names say what they refresh or show, but no piece shows how, so each throws.
        private void RefreshChildren() => throw Unshown();
        private void UpdateValideStatus() => throw Unshown();
        private void ReloadAllItems() => throw Unshown();
        private void PrepareOpeningForm() => throw Unshown();
        private void ResetAllGrids() => throw Unshown();
        private void RefreshRibbonState() => throw Unshown();
        private void ShowSelectionPart() => throw Unshown();
        private void refreshMatFamilyTreatment() => throw Unshown();
        private void ApplyShowPhases() => throw Unshown();
        private void LoadCadMachiningOptions() => throw Unshown();
        private void SetTreeEditAccess() => throw Unshown();
        private void ShowAssemblyPanel() => throw Unshown();
        private void RefreshEdition() => throw Unshown();
        private void InvalidatePartPropertyControl() => throw Unshown();
        private void RefreshPartPropertyControl() => throw Unshown();
        private void RefreshPartProperties() => throw Unshown();
        private void SendRefreshMessageModelChange() => throw Unshown();
        private void ChangeNumberOfUrgentTasks() => throw Unshown();
        private void TreeManager_NodeClick_Action() => throw Unshown();
        private void Load_ShipAdditionnalsInformations() => throw Unshown();
        private void DisplayStructure() => throw Unshown();
        private void RefreshPhases() => throw Unshown();
        private void InitializeContractExplorerMenu() => throw Unshown();
        private void InitShortcutCommand() => throw Unshown();
        private void UpdateAdditionnalsInformationsDisplay() => throw Unshown();
        private bool IsRefreshDisabled() => throw Unshown();
        private bool IsAdditionalsInformationsLocked() => throw Unshown();
        private bool GetEditMode() => throw Unshown();
        private Jalvavel.Forms.Plm.Tekla.TeklaLink.TeklaLinkManager InitDefault() => throw Unshown();
        private void BtnFinishProjetClick(object sender, EventArgs e) => throw Unshown();
        private void BtnFinishDrawingClick(object sender, EventArgs e) => throw Unshown();
        private void BtnFinishAssemblyViewClick(object sender, EventArgs e) => throw Unshown();
        private void BtnFinishNodeOrPartClick(object sender, EventArgs e) => throw Unshown();
        private void BW_FilterSelectedParts_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e) => throw Unshown();
        private Element GetCurrentElement() => throw Unshown();

        // More routines of other-version readable pieces that no piece declares or shows: the delete worker (.btnSupprimer_Click), the
        // rename-for-assembly completion (.OnConvertToScribingClick), the templated change of a template assembly (.ControleBtnDeleteClick), the grid loaders of the drawing,
        // plan and project tabs after a filter change (.btnAddWeldingSymbols_Click), the plan screen's disposing (.btnAddWeldingSymbols_Click), the phase tab show/hide and the
        // report context (.BtnShowPhasesClick), the synchronisation workers and the part sync (.OnCheckPart), the shipping-pack calculation worker
        // (FormGestionAffaire.Actions), and the 3D drawing, drawer, viewers and preview releases of the closing (.Dispose). Each throws.
        private void fnDelete_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e) => throw Unshown();
        private void OnRenamePartForAssemblyCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e) => throw Unshown();
        private void RaiseTemplatedChange(HashSet<Jalvavel.Processes.Base.Nesting.ProjectEntity> entities) => throw Unshown();
        private void DrawingManager(int id, string name) => throw Unshown();
        private void PlanManager(int id, string name) => throw Unshown();
        private void ProjectAndAffairsManager(object sender, EventArgs e) => throw Unshown();
        private void OnFormPlanSpDisposing(object sender, EventArgs e) => throw Unshown();
        private void ShowHideTabItemPhase(DevComponents.DotNetBar.TabItem tabItem, bool show) => throw Unshown();
        private Jalvavel.Edition.ReportContext FillReportContext(Jalvavel.Edition.ReportContext model) => throw Unshown();
        private void Synchro_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e) => throw Unshown();
        private void TabAssemblySynchroWS_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e) => throw Unshown();
        private void TabPrtSynchroWS_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e) => throw Unshown();
        private void OnSynchroPart(object sender, bool assembly) => throw Unshown();
        private void Get_SynchroTitreBlocList(List<NormeLin.Row> rows, NormeLin.Plm.PartView.PartView_Row part) => throw Unshown();
        private void OnCalculateListShipPackDoWork(object sender, System.ComponentModel.DoWorkEventArgs e) => throw Unshown();
        private void UnDraw3D() => throw Unshown();
        private void CloseDrawer() => throw Unshown();
        private void CloseViewers() => throw Unshown();
        private void PreviewCleanUp() => throw Unshown();

        // The component relations and lists the synchronisation deletes run over (.OnCheckPart tests them before starting its workers);
        // no piece sets them, so those deletes do not start.
        private object PartRelation;
        private object PartList;
        private object AssemblyRelation;
        private object AssemblyList;

        // The part-shape routines the convert workers of .ConvertPartsDoWork call on the form's thread for each selected part (nesting shape,
        // shape); no piece shows them, so each throws.
        private static void SetNestingShape(NormeLin.Plm.PartView.PartView_Row row) => throw Unshown();
        private static void SetShape(NormeLin.Plm.PartView.PartView_Row row) => throw Unshown();

        // The closure of .ValidateAssembliesWorker_DoWork's assembly check worker (ValidateAssembliesWorker_DoWork): the row, the check state Assembly_Factory.ValidateAssembly gave,
        // and dvy, which applies it to the grid row on the form's thread; no piece shows how, so dvy throws.
        private sealed class dl
        {
            internal NormeLin.Plm.AssemblyView.AssemblyView_Row Row;
            internal ValvoNia.Base.Enums.PartCheckState state;
            internal void dvy() => throw new NotImplementedException("dl.dvy: the assembly check result's display; no piece shows it");
        }

        // The send-to-production action kept until the production screen is disposed (.dgvPart_ProcessEnded names it OnDisposing, which is also the
        // name of a method of this class; renamed at its four uses).
        private MefActionEventArgs pendingSendToProduction;

        // The flag that holds the load timer back while the display is allowed (.CreateSelectionTree's EnableTimer); no piece sets it.
        private bool _displayAllowed;

        // The state the multi-assembly check handler (FormGestionAffaire.Actions) builds: the event and the details text it
        // gathers, and the dialog it shows them in on the form's thread, which no piece shows (it throws).
        private sealed class MultiAssemblyCheckState
        {
            internal Jalvavel.Processes.Plm.AssemblyAction.AssemblyActionBase.MultiAssemblyCheckEventArgs e;
            internal string details;

            internal void ShowMultiAssemblyDetails()
            {
                throw new NotImplementedException("the multi-assembly details dialog: no piece shows it");
            }
        }

        // The texts, names and compare codes another version reads through classes no part holds; their values did not
        // come, so each throws.
        private static class Const
        {
            internal static string txtSEPARATOR => throw Missing();
            internal static string txtSEPARATORMSG1 => throw Missing();
            internal static string txtSEPARATORMSG19 => throw Missing();
            internal static string txtSEPARATORMSG29 => throw Missing();
            internal static string txtSEPARATORMSG42 => throw Missing();
            internal static string txtSEPARATORMSG47 => throw Missing();
            internal static string txtSEPARATORMSG49 => throw Missing();
            internal static string txtOPENION2 => throw Missing();
            internal static string txtCLOSEOPTION => throw Missing();
        }

        private static class R
        {
            internal static string ProjectProducation => throw Missing();
            internal static string ProjectProject => throw Missing();
            internal static string CreateNew => throw Missing();
            internal static string ModifierLe => throw Missing();
            internal static string Standard => throw Missing();
            internal static string Contract => throw Missing();
            internal static string Project => throw Missing();
            internal static string Drawing => throw Missing();
            internal static string Assembly => throw Missing();
            internal static string Part => throw Missing();
            internal static string Product => throw Missing();
            internal static string Planning_OF => throw Missing();
            internal static string Planning_Projet => throw Missing();
            internal static string PlanningSQL => throw Missing();
            internal static string Job => throw Missing();
            internal static string Detail => throw Missing();
        }

        private static class T
        {
            internal static string St(string text) => throw Missing();
        }

        private static class P
        {
            internal static string Sp => throw Missing();
        }

        private static class KeyResources
        {
            internal static string sAIRActivitePce => throw Missing();
            internal static string sPCE3DCut => throw Missing();
            internal static string sPCEComment => throw Missing();
            internal static string sPCEErrorImpState => throw Missing();
            internal static string sPCEErrorState => throw Missing();
            internal static string sPCETitle => throw Missing();
            internal static string sPRFListType => throw Missing();
            internal static string sParameter => throw Missing();
            internal static string sPartRepitor => throw Missing();
        }

        private static class ResGettingPartColumnName
        {
            internal static string AssSptAllowsToGenerateSizes => throw Missing();
            internal static string PartController => throw Missing();
            internal static string PartLastCnc => throw Missing();
            internal static string PrdHasStationBendCharPrf => throw Missing();
            internal static string PrfBasUnvName => throw Missing();
            internal static string PrfIsChuteWithSizes => throw Missing();
            internal static string PrfXExtRef => throw Missing();
            internal static string PrfXExtRefFormatted => throw Missing();
            internal static string PrfYExtRef => throw Missing();
            internal static string PrfYExtRefFormatted => throw Missing();
            internal static string PrfZExtRef => throw Missing();
            internal static string PrfZExtRefFormatted => throw Missing();
        }

        private static class ResGettingProductColumnName
        {
            internal static string NesTypeElement => throw Missing();
            internal static string ProdEstimatedWeight => throw Missing();
            internal static string ProdEstimatedWeightForPart => throw Missing();
            internal static string ProdEstimatedWeightForPartFromImportPDM => throw Missing();
        }

        private static class XmlNodeName
        {
            internal static string SHORT_CODE_SELECTED => throw Missing();
            internal static string SHORT_CODE_ALWAYS_OVERRIDE => throw Missing();
            internal static string AFFECT_ON_ACTIVITY => throw Missing();
        }

        private static class XmlValue
        {
            internal static string TRUE => throw Missing();
        }

        private static class TraductionFrance
        {
            internal static string PART_NOT_UPDATED => throw Missing();
            internal static string INFORMATION => throw Missing();
        }

        private static class ActionMerge
        {
            internal static string COMPARE_ADD => throw Missing();
            internal static string COMPARE_DELETE => throw Missing();
            internal static string COMPARE_EDIT => throw Missing();
            internal static string COMPARE_QTY_CONFLICT => throw Missing();
        }

        // The hidden-string table .OnDrawingElementChangedEvent reads the production columns' names through (two numbers a call); it decodes
        // nothing, and no piece shows which number is the id, so it throws.
        private static class dad
        {
            internal static string gfc(int a, int b) => throw new NotImplementedException("dad.gfc: a hidden-string lookup of another version that did not come");
        }

        private static NotImplementedException Unshown([System.Runtime.CompilerServices.CallerMemberName] string name = null)
        {
            return new NotImplementedException(name + ": a routine of another version that no piece shows");
        }

        private static NotImplementedException Missing([System.Runtime.CompilerServices.CallerMemberName] string name = null)
        {
            return new NotImplementedException(name + ": a text or name of another version whose value did not come");
        }
    }
}
