/*
 * Sets up and holds the shared state of a generic manager for nesting forms. The parameterless
 * constructor creates binding sources, grids and import/export buttons, reads the export link
 * parameter, and decides the PLM stock mode; every other constructor chains to it and then stores
 * a nesting id, a key-field setup and an optional incoming Nestdet table. Load runs later: it
 * calls the base Load and then shows or hides toolbar buttons from parameters and from the flags
 * the constructor computed. Several properties build their value on the first read and cache it,
 * so later reads share one instance.
 */
using System.Collections.Generic;
using ElnoRa.Graphics.Preview;
using Jalvavel.Forms.Data;
using ValvoNia.UI;
using System.Windows.Input;
using Ionic.Zip;
using System.Windows.Forms.DataVisualization.Charting;
using Jalvavel.Processes.Base;
using Jalvavel.Edition;
using ValvoNia.UI.Cad;
using ValvoNia.Services.Cad;
using Jalvavel.Forms.Plm.Plan;
using NormeLin.Base.EnumTable;
using Jalvavel.Hmi;
using static NormeLin.Plm.LinearNesting.GestionT;
using NormeLin.Plm.Nesting;
using Jalvavel.Processes.Plm.Nesting;
using System.Runtime.CompilerServices;
using DevComponents.DotNetBar.SuperGrid;
using ValvoNia.Cn;
using System.Reflection;
using NormeLin.Base.Material;
using DevComponents.DotNetBar;
using ValvoNia.Base.Extensions;
using ElnoRa;
using ElnoRa.Data;
using NormeLin.Plm.Production;
using NormeLin.Base.Project;
using NormeLin.Plm.Nestdet;
using System;
using NormeLin.Plm.Part;
using NormeLin.Base.Material_Cod;
using NormeLin.Base.Equivalence;
using NormeLin.Base.Profile;
using NormeLin.Base.Location;
using NormeLin.Base.Painting;
using NormeLin.Base.Country;
using NormeLin.Base.Pallet;
using NormeLin.Plm.Ws;
using NormeLin.Base.Treatment;
using NormeLin.Base.ProfileEquality;
using NormeLin.Base.MaterialEquality;
using NormeLin.Base.Company;
using NormeLin.Base.Param;
using NormeLin.Base;
using ValvoNia.Base;
using Jalvavel.Processes.Base.BackendApi;
using ValvoNia.Base.Module;
using System.Windows.Forms;
using NormeLin;
using NormeLin.Base.Storage;
using NormeLin.Base.PlateBizLen;
using NormeLin.Base.Unit;
using NormeLin.Base.Nestbar_Type;
using NormeLin.Base.Tooling;
using Tooling_Row = NormeLin.Base.Tooling.Tooling_Row;
using NormeLin.Base.Pallet_Nesting;
using Pallet_Nesting_Row = NormeLin.Base.Pallet_Nesting.Pallet_Nesting_Row;
using NormeLin.Plm.Nestdet_Ws_Tool;
using System.Data;
using NormeLin.Base;
using NormeLin.Plm.Bundle;
using NormeLin.Base.Pallet_PartsStack;
using NormeLin.Plm.StockView;
using NormeLin.Plm.OptimizeCuttingView;
using Jalvavel.Fnc;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.Fabjob;
using NormeLin.Base.ProfileBizLength;
using NormeLin.Base.Lock;
using ValvoNia.Single;
using NormeLin.Base.Link;

namespace Jalvavel.Forms.Plm.Nesting {
public abstract partial class FormNestingManager<T> : FormStandardManager<T> where T : FormNesting {

/// <summary>
/// Every other constructor chains here through this(), so this setup always runs before their own
/// assignments.
/// </summary>
public FormNestingManager()
{
threadLoadingEnabled = true;
optimizeCuttingManager = new OptimizeCuttingManager();
bsPart = new BindingSource();
bsStock = new BindingSource();
bsOptimizeCutting = new BindingSource();
dockingMode = DockMode.Internal;
isLoading = false;
selectedNesdetRow = null;
selectedNeststkRow = null;
// Wraps SetPreviewGraphics in a delegate kept in a field, so it can be passed or invoked later.
graphicsSetter = new SetPreviewGraphicsHandler(SetPreviewGraphics);
// The nestbar types for the current company are loaded once per manager instance.
nestbarTypeTable = Nestbar_Type_Factory.GetByCpyId(ValvoNia.Base.CurrentCompany.ID);
BuildDgvPart();
BuildDgvOptimizeCutting();
// Both buttons are bound to the form's controls and to the current company id before the form is
// shown.
buttonImport = new ButtonImport();
buttonImport.BtnImport = base.Form.btnImport;
buttonImport.CompanyId = ValvoNia.Base.CurrentCompany.ID;
buttonExport = new ButtonExport();
buttonExport.BtnExport = base.Form.btnExportDorrevik;
buttonExport.CompanyId = ValvoNia.Base.CurrentCompany.ID;
SpDatabase.DataSetMode = true;
// The lock is keyed on this form's name plus a fixed string, so managers of the same form share
// one lock name.
LockStandard = new NormeLin.Base.Lock.LockStandard(this.form.Name, global::aps.aicm(443103));
// Only the first row of the parameter table is read. When the table is empty, lnkIdExport and
// bddInfoExport keep their default 0.
Param_Table paramTable = Param_Factory.GetParam(ValvoNia.Base.CurrentCompany.ID, global::aps.aicm(442662));
if (paramTable.Count > 0) {
Param_Row paramRow = paramTable[0];
// PRM_N gives the export link id and PRM_C the export info value; 0 is passed to ToInt32 as the
// default.
lnkIdExport = ObjectExtensions.ToInt32(paramRow.PRM_N, 0);
bddInfoExport = ObjectExtensions.ToInt32(paramRow.PRM_C, 0);
// The test is >= 0, so an id of 0 still triggers a link lookup. Example: 5 looks up link 5 and
// later blocks PLM stock; 0 looks up the link and still allows PLM stock; -1 skips the lookup and
// allows PLM stock.
if (lnkIdExport >= 0) {
Link_Table linkTable = Link_Factory.GetById(lnkIdExport, null);
linkExportRow = linkTable.GetFirst();
// The && short-circuits, so LNK_DLL is read only when a link row was found; the button shows only
// when the trimmed value matches the fixed string.
this.form.btnCorrespoStock.Visible = linkExportRow != null && linkExportRow.LNK_DLL.ToString().Trim() == global::aps.aicm(446209);
}
}
// toolingTable stays null unless DisplayToolingCod is set, so code that reads it must allow for
// null.
if (ValvoNia.Base.Param.DisplayToolingCod) {
toolingTable = Tooling_Factory.GetToolingWithCodOrderByTolCor();
}
base.Form.btnVentilationPart.VentilationButtonType = ElnoRa.Data.Alridex.VentilationType.NestingVentilation;
// The unit button shows only when UniteDefaut is false.
base.Form.btnSetUnit.Visible = !ValvoNia.Base.Param.UniteDefaut;
// PLM stock mode needs all three: the supplies-management module, stock management on the current
// company, and an export link id of 0 or below.
isPlmStock = ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.SuppliesManagement)
&& ValvoNia.Base.CurrentCompany.StockManagement
&& lnkIdExport <= 0;
// Keyboard state is read once, during construction. With a debugger attached and both left Ctrl
// and left Shift held, PLM stock mode is forced off.
if (System.Diagnostics.Debugger.IsAttached
&& System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftCtrl)
&& System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftShift)) {
isPlmStock = false;
}
// This must stay after the debugger override, so the transaction-scope setting follows the final
// value of isPlmStock.
SpDatabase.SaveInTransactionScope = isPlmStock;
}

/// <summary>
/// Without this constructor, nesBon keeps its field default of -1.
/// </summary>
public FormNestingManager(int nesBon) : this()
{
this.nesBon = nesBon;
}

/// <summary>
/// Sets the form's key label and the field, display field and table of the first key control from
/// fixed strings, then stores iMef and mefName.
/// </summary>
public FormNestingManager(int iMef, string mefName) : this()
{
this.form.LabelKey1 = global::aps.aicm(446366);
this.form.ecCle0.ChampCle = global::aps.aicm(446009);
this.form.ecCle0.Champ = global::aps.aicm(445952);
this.form.ecCle0.Table = global::aps.aicm(445960);
this.iMef = iMef;
this.mefName = mefName;
}

/// <summary>
/// tableEnter holds the Nestdet table handed in; the other constructors leave it null.
/// </summary>
public FormNestingManager(int iMef, string mefName, Nestdet_Table table) : this(iMef, mefName)
{
tableEnter = table;
}

/// <summary>
/// base.Load runs first, then the buttons are shown or hidden from parameters and from isPlmStock,
/// which the constructor has already computed.
/// </summary>
public override void Load()
{
base.Load();
base.Form.btnCut.Visible = ValvoNia.Base.Param.bPreAssemblage;
// The button shows when MefQtyAddPostFix is not blank after trimming.
base.Form.btnAddOtherQuantity.Visible = ValvoNia.Base.Param.MefQtyAddPostFix.Trim().Length > 0;
base.Form.btnStock.Visible = isPlmStock;
if (isPlmStock) {
// When StockImportNoAvailable is false, the stock button loses all its sub-items. Otherwise the
// sub-items for other projects of the contract and for other companies are shown or hidden, and
// the other-projects text is translated for project-level stock.
if (!ValvoNia.Base.Param.StockImportNoAvailable) {
base.Form.btnStock.SubItems.Clear();
} else {
// Shown only with contract-level stock management and the Contract parameter both set.
base.Form.btnStockOtherProjectsOfContract.Visible = ValvoNia.Base.Param.StockLevel == ValvoNia.Base.Enums.StockLevelManagement.Contract && ValvoNia.Base.Param.Contract;
if (ValvoNia.Base.Param.StockLevel == ValvoNia.Base.Enums.StockLevelManagement.Project) {
base.Form.btnStockOtherProjects.Text = ValvoNia.Base.Traduction.TradWord(global::aps.aicm(445967));
}
// Shown only when the company count returned exceeds one.
base.Form.btnStockOtherCompanies.Visible = Company_Factory.NbEnregistrement(null) > 1;
}
}
// && binds tighter than ||, so tube nesting is on when ComplexPartManagement is set, or when the
// detected version equals 1000 and ExportSolrozoNestingButtonEnabled(false) returns true. Because
// || short-circuits, the export check is not called when ComplexPartManagement is true.
tubeNestingEnabled = ValvoNia.Base.Param.ComplexPartManagement || (int)Jalvavel.Solrozo.Base.Helpers.ActcutManager.DetectedVersion == 1000 && ExportSolrozoNestingButtonEnabled(false);
// Import is hidden in PLM stock mode, the reverse of the stock button shown above.
base.Form.btnImport.Visible = !isPlmStock;
base.Form.btnNestingTube.Visible = tubeNestingEnabled;
base.Form.btnPathFinderTube.Visible = tubeNestingEnabled;
base.Form.btnDocViewerTube.Visible = tubeNestingEnabled;
}

/// <summary>
/// The manager's own deletedData takes precedence; the base result is used only while that field is
/// null.
/// </summary>
protected override DeletedData GetDeletedData()
{
if (deletedData != null) {
return deletedData;
}
return base.GetDeletedData();
}

/// <summary>
/// Computed by GetPaintingLotUnits on the first read and cached in bradavanPaintingLotUnit for
/// later reads.
/// </summary>
internal List<int> BradavanPaintingLotUnit {
get {
if (bradavanPaintingLotUnit == null) {
bradavanPaintingLotUnit = GetPaintingLotUnits();
}
return bradavanPaintingLotUnit;
}
}

/// <summary>
/// The first read loads the workstations with shot blasting before cutting and sets gestBundle to
/// whether any exist. If some do and no bundle table is loaded yet, it loads the bundles of the
/// current nesting and runs LoadBundleData. nestingRow must already be set by then, because its
/// NES_ID is read. Later reads return the cached table without setting gestBundle again.
/// </summary>
internal DataTable DtWSShotBlastingBefore {
get {
if (dtWsShotBlastingBefore == null) {
dtWsShotBlastingBefore = Ws_Factory.GetShotBlastingBeforeCutting(null);
gestBundle = dtWsShotBlastingBefore.Rows.Count > 0;
if (gestBundle) {
// An already loaded bundle table is kept, and LoadBundleData is not run again.
if (bundleTable == null) {
bundleTable = Bundle_Factory.GetByNesId(ObjectExtensions.ToInt32(this.nestingRow.NES_ID, 0));
LoadBundleData();
}
}
}
return dtWsShotBlastingBefore;
}
}

/// <summary>
/// Created once, on the first read, from the PLM context with the builder-for-nesting role.
/// </summary>
private BackendApiCallerNesting NestingApiCaller
{
get
{
if (backendApiCallerNesting == null) {
backendApiCallerNesting = new BackendApiCallerNesting(base.PlmContext, ContributorRole.BuilderForNesting);
}
return backendApiCallerNesting;
}
}

/// <summary>
/// The first read builds the context from the base info caller, NestingApiCaller (which creates the
/// nesting caller if needed) and the company id of the PLM context. Later reads return the same
/// instance.
/// </summary>
protected NestingContext NestingContext
{
get
{
if (nestingContext == null) {
nestingContext = new NestingContext(base.BaseInfoApiCaller, NestingApiCaller, base.PlmContext.CpyId);
}
return nestingContext;
}
}

/// <summary>
/// Each config_ string is set per instance from aps.aicm with its own numeric argument. The fields
/// are protected and not readonly, so derived managers can replace them.
/// </summary>
protected string config_DockString = global::aps.aicm(443783);

protected string config_DockStringLayout = global::aps.aicm(443418);

protected string config_GraphicControlDockItem = global::aps.aicm(443507);

protected string config_TreeViewStockControlDockPanel = global::aps.aicm(443474);

protected string config_TreeViewImbricationControlDockPanel = global::aps.aicm(443576);

protected string config_PartControlDockPanel = global::aps.aicm(443620);

protected string config_GeneralNestingInfoDockPanel = global::aps.aicm(443585);

protected string config_CurrentNestingInfoDockPanel = global::aps.aicm(443176);

protected string config_ApercuPanelSize = global::aps.aicm(443240);

protected string config_TreeViewStockPanelSize = global::aps.aicm(443200);

protected string config_TreeViewImbricationPanelSize = global::aps.aicm(443223);

protected string config_partPanelSize = global::aps.aicm(443324);

protected string config_GeneralNestingInfoPanelSize = global::aps.aicm(443282);

protected string config_CurrentNestingInfoPanelSize = global::aps.aicm(443378);

protected string config_NotTotallyNestedFilter = global::aps.aicm(443359);

protected string config_BundleControlDockPanel = global::aps.aicm(442942);

protected string config_BundlePanelSize = global::aps.aicm(442908);

protected string config_NestingProgressStateDockPanel = global::aps.aicm(442988);

protected string config_NestingProgressStockStateDockPanel = global::aps.aicm(442962);

protected string config_NestingProgressStateDockPanelSize = global::aps.aicm(443014);

protected string config_NestingProgressStockStateDockPanelSize = global::aps.aicm(443120);

/// <summary>
/// A new filter is created for each manager instance.
/// </summary>
protected NestingFilter nestingFilter = new NestingFilter();

protected Profile_Table profileTable;

protected Material_Table materialTable;

protected Treatment_Table treatmentTable;

protected Painting_Table paintingTable;

protected Material_Cod_Table materialCodTable;

protected NormeLin.Plm.Plate_Offcut.PlateOffcut_Table plateOffcutTable;

protected Ws_Table workStationTable;

protected NormeLin.Plm.WsCutParamset.WsCutParamset_Table wsCutParamsetTable;

protected NormeLin.Plm.WsHoleParamset.WsHoleParamset_Table wsHoleParamsetTable;

protected NormeLin.Plm.WSPARAM.WSPARAM_Table wsParamTable;

protected NormeLin.Plm.WsParam_Profile.WsParam_Profile_Table wsParamProfileTable;

protected Nestdet_Table nestdetTableProvisoire;

protected Nestdet_Table nestdetTableOther;

protected Nesting_Table nestingTable;

protected Nestdet_Table nestdetTable;

protected NormeLin.Plm.NestdetFile.NestdetFile_Table nestdetProvisoireFileTable;

protected NormeLin.Plm.NestdetFile.NestdetFile_Table nestdetFileTable;

protected NormeLin.Plm.Nestwspart.Nestwspart_Table nestwspartTable;

protected NormeLin.Plm.Neststk.Neststk_Table nestDorrevikTable;

private Tuple<int,ValvoNia.Base.Enums.StockType,int>[] stockTuples;

protected NormeLin.Plm.NestDorrevikRab.NestDorrevikRab_Table nestDorrevikRabTable;

protected NormeLin.Plm.NestBar.NestBar_Table nestBarTable;

protected NormeLin.Plm.NestItem.NestItem_Table nestItemTable;

protected NormeLin.Plm.Feedback.Processing_Monitor.Processing_Monitor_Table nestBarMonitorTable;

protected Processing_Table processingTable;

protected Production_Entity_Table productionEntityTable;

protected Fabdet_Table fabdetTable;

protected Fabjob_Table fabjobTable;

protected NormeLin.Plm.NestItem.NestItem_Table nestItemTableVide;

protected Nesting_Table nestingTableProvisoire;

protected ProfileBizLength_Table profileBizLengthTable;

protected PlateBizLen_Table plateBizLengthTable;

private NormeLin.Base.Equivalence.Equivalence_Table equivMaterialTable;

private NormeLin.Base.Equivalence.Equivalence_Table equivSparsesTable;

private NormeLin.Base.Equivalence.Equivalence_Table equivProfileTable;

protected List<int> bradavanComIdEquivPartial;

protected Storage_Table storageTable;

protected Location_Table locationTable;

private Project_Table projectTable;

private NormeLin.Plm.Drawing.Drawing_Table drawingTable;

private Country_Table countryTable;

protected Bundle_Table bundleTable;

protected List<Nestdet_Row> bradavanNewMatId;

protected NormeLin.Plm.Part.Part_Table nestpartTable;

private ValvoNia.Base.Function nestingFunction;

private DataTable dtCache;

protected ProfileEquality_Table profileEqualityTable;

protected MaterialEquality_Table materialEqualityTable;

protected MaterialEqualityList bradavanMaterialEquality;

private Enum_Table enumTable;

protected NormeLin.Plm.NestBar_Pb_Suivi.NestBar_Pb_Suivi_Table nestBarPbSuiviTable;

protected NormeLin.Plm.NestBar_Pb_Grugeage.NestBar_Pb_Grugeage_Table nestBarPbGrugeageTable;

protected NormeLin.Plm.Cam3D.Cam3DNestdetTableManager cam3DNestdetmanager;

private Nestbar_Type_Table nestbarTypeTable;

private Tooling_Table toolingTable;

protected Nestdet_Ws_Tool_Table nwtTable;

protected NormeLin.Plm.NestBar_Tool.NestBar_Tool_Table nestbarToolTable;

protected Pallet_Nesting_Table palletNestingTable;

protected Pallet_PartsStack_Table palletPartsStackTable;

private Dictionary<Guid,int> guidIndex;

protected StockViewTable stockViewTable;

protected OptimizeCuttingViewTable optimizeCuttingViewTable;

/// <summary>
/// The three binding sources are created in the constructor, before the grids are built.
/// </summary>
protected BindingSource bsPart;

protected BindingSource bsStock;

protected BindingSource bsOptimizeCutting;

/// <summary>
/// Holds the delegate the constructor builds around SetPreviewGraphics.
/// </summary>
protected SetPreviewGraphicsHandler graphicsSetter;

protected PreviewControl preview;

protected DorrevikExplorer treeViewStock;

protected TvBundleStock tvBundleStock;

protected TvNestingProgress tvNestingProgress;

protected TvNestingProgressStock tvNestingProgressStock;

protected SP_DataGridView dgvPart;

protected SP_DataGridView dgvOptimizeCutting;

protected Jalvavel.Forms.Plm.Nesting.CurrentNestingPreview currentNestingPreviewPanel;

protected Jalvavel.Forms.Plm.Nesting.GeneralNestingPreview generalNestingPreviewPanel;

protected ElnoRa.DockPanel previewControlDockPanel;

protected ElnoRa.DockPanel treeViewStockControlDockPanel;

protected ElnoRa.DockPanel treeViewImbricationControlDockPanel;

protected ElnoRa.DockPanel partControlDockPanel;

protected ElnoRa.DockPanel GeneralNestingInfoDockPanel;

protected ElnoRa.DockPanel CurrentNestingInfoDockPanel;

protected ElnoRa.DockPanel bundleControlDockPanel;

protected ElnoRa.DockPanel nestingProgressStateDockPanel;

protected ElnoRa.DockPanel nestingProgressStockStateDockPanel;

private System.Timers.Timer timer;

private NestingHelper nestingHelper;

protected string activeDock = string.Empty;

protected DbSearchTextBoxColumn dgvPartPrfIdColumn;

protected DbSearchTextBoxColumn dgvPartWsIdColumn;

protected DataGridViewColumn dgvPartNedLockColumn;

protected DataGridViewColumn dgvPartStdProjectColumn;

protected DataGridViewColumn dgvPartComNamColumn;

protected DataGridViewColumn dgvPartCliNamColumn;

protected SPTextBoxMesureColumn dgvPartPceLenColumn;

protected SPTextBoxMesureColumn dgvPartPcePdsColumn;

protected DataGridViewColumn dgvPartDwgNamColumn;

protected DataGridViewColumn dgvPartAssNamColumn;

protected DataGridViewColumn dgvPartFasNamColumn;

protected DataGridViewColumn dgvPartJobNamColumn;

protected DbSearchTextBoxColumn dgvPartMatIdColumn;

protected DbSearchTextBoxColumn dgvPartTrtIdColumn;

protected DbSearchTextBoxColumn dgvPartPntIdColumn;

protected DataGridViewColumn dgvPartPceNamColumn;

protected DataGridViewColumn dgvPartPceWdtColumn;

protected DataGridViewColumn dgvPartNedQtyColumn;

protected DataGridViewColumn dgvPartQtyUseColumn;

protected DataGridViewColumn dgvPartGrpNamColumn;

protected DbSearchTextBoxColumn dgvPartMatCodColumn;

protected SPTextBoxMesureColumn dgvPartThicknessColumn;

protected SP_ImageColumn dgvPartR90Column;

protected DataGridViewColumn dgv3DCuttingColumn;

protected DataGridViewColumn status3DCutting;

private SP_ImageColumn imageColumn1;

protected SP_ImageColumn dgvOptimizeCuttingNstLckColumn;

protected SP_ImageColumn dgvOptimizeCuttingNstTypColumn;

private SP_ImageColumn imageColumn2;

private SP_ImageColumn imageColumn3;

private SP_ImageColumn imageColumn4;

private ElnoRa.NodeColumn nodeColumn;

private DataGridViewColumn gridColumn1;

private DataGridViewColumn gridColumn2;

private DbSearchTextBoxColumn searchColumn1;

private DbSearchTextBoxColumn searchColumn2;

private DbSearchTextBoxColumn searchColumn3;

private DbSearchTextBoxColumn searchColumn4;

private ElnoRa.IntegerInputColumn integerColumn;

private SPTextBoxMesureColumn measureColumn1;

private SPTextBoxMesureColumn measureColumn2;

protected SPTextBoxMesureColumn dgvOptimizeCuttingBarChuColumn;

protected SPTextBoxMesureColumn dgvOptimizeCuttingRiblonColumn;

protected SPTextBoxMesureColumn dgvOptimizeCuttingBarChuPercentageColumn;

protected SPTextBoxMesureColumn dgvOptimizeCuttingBarRibPercentageColumn;

private DataGridViewTextBoxColumn textColumn;

private DbSearchTextBoxColumn searchColumn5;

private OptimizeCuttingManager optimizeCuttingManager;

/// <summary>
/// Both selected rows are set to null in the constructor, so nothing starts out selected.
/// </summary>
protected Nestdet_Row selectedNesdetRow;

protected NormeLin.Plm.Neststk.Neststk_Row selectedNeststkRow;

protected OptimizeCutting selectedOptimizeCutting;

protected OptimizeCuttingItem selectedOptimizeCuttingItem;

protected Nesting_Row nestingRow;

protected ValvoNia.Base.Enums.NestingType nestingType;

/// <summary>
/// Set only by the constructor that takes a Nestdet_Table; null otherwise.
/// </summary>
protected Nestdet_Table tableEnter;

protected SP_DataTable dataDDX;

private System.Data.Common.DbCommand command1;

private System.Data.Common.DbCommand command2;

private ValvoNia.Base.Function mefFunction;

private string mefName;

/// <summary>
/// Set to false in the constructor.
/// </summary>
protected bool isLoading;

private bool flag1;

private bool flag2;

private bool flag3;

private bool flag4;

private ButtonImport buttonImport;

private ButtonExport buttonExport;

private LockRequete lockRequete;

private MultiThreading multiThreading;

private BackGroundWorkerForm backgroundWorkerForm;

protected bool nestingAfterProduction;

/// <summary>
/// Read from PRM_N in the constructor; it stays 0 when the parameter table is empty, and values of
/// 1 or more turn off PLM stock mode.
/// </summary>
protected int lnkIdExport;

/// <summary>
/// Null when lnkIdExport is negative or when no link matched it.
/// </summary>
private Link_Row linkExportRow;

/// <summary>
/// Read from PRM_C in the constructor; it stays 0 when the parameter table is empty.
/// </summary>
protected int bddInfoExport;

private bool flag5;

private System.Nullable<NormeLin.Plm.LinearNesting.PartBarState> partBarState;

protected DataTable dtStockageWsCut;

protected DataTable dtGrpWsWayCut;

/// <summary>
/// Stays false until DtWSShotBlastingBefore is first read, which sets it from whether any such
/// workstation exists.
/// </summary>
protected bool gestBundle;

private BackGroundWorkerForm backgroundWorkerForm2;

private string stateText;

protected NormeLin.Plm.LinearNesting.GestionT gestionTObject;

private ValvoNia.Base.Function linearFunction;

private bool flag6;

private bool flag7;

private List<int> idList;

private List<string> stringList;

protected bool changingNestdetWorkstation;

private bool flag8;

private FormFullScreenManager fullScreenManager;

private bool flag9;

private bool flag10;

private DeletedData deletedData;

protected bool propPartMgrMatIdSelected;

private NormeLin.Plm.Part.Part_Table partTable;

internal bool filterApplied;

private List<int> idList2;

private bool flag11;

/// <summary>
/// Computed in Load, so it is false until Load has run.
/// </summary>
private bool tubeNestingEnabled;

private bool flag12;

/// <summary>
/// Backing field for DtWSShotBlastingBefore; null until the first read.
/// </summary>
private DataTable dtWsShotBlastingBefore;

/// <summary>
/// Backing field for BradavanPaintingLotUnit; null until the first read.
/// </summary>
private List<int> bradavanPaintingLotUnit;

protected ValvoNia.Cad.Graphics.Options.Representation2DOptions representation2dOptions;

/// <summary>
/// Computed in the constructor and read by Load and by the transaction-scope setting.
/// </summary>
protected bool isPlmStock;

private bool flag13;

/// <summary>
/// Backing field for NestingApiCaller; null until the first read.
/// </summary>
private Jalvavel.Processes.Base.BackendApi.BackendApiCallerNesting backendApiCallerNesting;

/// <summary>
/// Backing field for NestingContext; null until the first read.
/// </summary>
private NestingContext nestingContext;

/// <summary>
/// Unlike the other config_ strings, it has no initializer and stays null until assigned.
/// </summary>
protected string config_NestingProportionFilter;

#region Fields

/// <summary>
/// -1 is the value when the manager is built without an iMef argument.
/// </summary>
protected int iMef = -1;

private int storedId = -1;

/// <summary>
/// -1 is the value when the manager is built without a nesBon argument.
/// </summary>
private int nesBon = -1;

/// <summary>
/// The lists below start empty rather than null, so callers can add to them without checking first.
/// </summary>
private List<Lock> locks = new List<Lock>();

private List<OptimizeCutting> optimizeCuttings = new List<OptimizeCutting>();

protected List<string> bradavanBarGuidsRemoved = new List<string>();
#endregion
}
}
