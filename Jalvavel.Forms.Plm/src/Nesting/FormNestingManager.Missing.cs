// FormNestingManager: fields, handlers and routines that the manager's pieces (some of another version) use but that no piece
// declares; written from those pieces. Fields are holders; a routine whose work no piece shows throws NotImplementedException.
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace Jalvavel.Forms.Plm.Nesting
{
    public abstract partial class FormNestingManager<T>
    {
        // _Abstract_1: the "not totally nested" clause added to and taken back from the part table's filter.
        private string notTotallyNestedFilter;
        // _Abstract_1: the ids of the laser workstations, read once.
        private List<int> bradavanLaserWsId;
        // .ExecNesting: the workstation log's errors, collected on the worker and shown on the UI thread.
        private List<Exception> exLis;
        // .Open: the ids the provisional part copy fills (Nestdet_Factory.GetByNestDestProvisoire).
        private Dictionary<Guid, int> matIdDic;
        // .Open: the lock taken on the copied parts.
        private NormeLin.Base.Lock.LockRequete lockPceIdCopie;
        // .Open: the id of the nesting the provisional parts came from.
        private int iBeginningNestID;
        // .Open: the rights kept while the screen is set read-only by the nesting's status.
        private ValvoNia.Base.Function lFunctionSave;
        // .BeforeSave: one slot per stock line deleted in the save (two ids and the stock type; null for a virtual or untyped line).
        private Tuple<int, ValvoNia.Base.Enums.StockType, int>[] deletedStocks;
        // .BeforeSave: the re-entry guard of the save's delete prompt when no part line is left.
        private bool empytNestDet;
        // .BeforeSave: the order-acceptance commands queued after the last table of a save.
        private DbCommand cmdForAcceptOrderModification;
        private DbCommand cmdForAcceptOrderModificationForNesting;
        // .BeforeClose: set when the screen closes.
        private bool isClosing;
        // .ExecNesting: set before the cutting view is rebuilt after an export, so the rebuild also reapplies the colours.
        private bool updateAfterColorChange;
        // .BeforeSave: whether the save changed the stock (read right after it is set).
        private bool stockChanged;
        // .UpdatePartMasterOrFinished: the change marks of the cutting and stock views, cleared when the views are rebuilt.
        private bool optimizeCuttingModified;
        private bool stockModified;
        // .UpdatePartMasterOrFinished/.OnLoaded: the user's rights on the workstation screen and on the export screen.
        private ValvoNia.Base.Function workstationFunction;
        private ValvoNia.Base.Function exportParameters;
        // .UpdatePartMasterOrFinished/.BeforeClose: flags that only are read (nothing in the pieces sets them, so they stay false).
        private bool isCam3DFullUpdate;
        private bool skipStockCleanup;
        private bool mustnotyfiWebview;
        private bool stockImportDone;
            // .HandleEvents: handlers HandleEvents attaches and UnhandleEvents detaches; no piece holds their bodies.
        private void BtnAddOtherQuantityClick(object sender, EventArgs e) { throw new NotImplementedException("the other-quantity button's work is in no piece"); }
        private void BtnExportDDXClick(object sender, EventArgs e) { throw new NotImplementedException("the DDX stock export is in no piece"); }
        private void BtnImportDDXClick(object sender, EventArgs e) { throw new NotImplementedException("the DDX stock import is in no piece"); }
        private void BtnStockClick(object sender, EventArgs e) { throw new NotImplementedException("the stock button's work is in no piece"); }
        private void BtnConfigureFilterClick(object sender, EventArgs e) { throw new NotImplementedException("the filter button's work is in no piece"); }
        private void BtnExportClick(object sender, EventArgs e) { throw new NotImplementedException("the export button's work is in no piece"); }
        private void BtnUpdateRiblonMaxClick(object sender, EventArgs e) { throw new NotImplementedException("the ribbon max update is in no piece"); }
        private void BsPartCurrentChanged(object sender, EventArgs e) { throw new NotImplementedException("the part selection's follow-up is in no piece"); }
        private void BtnOptimizeClick(object sender, EventArgs e) { throw new NotImplementedException("the optimize button's work is in no piece"); }
        private void BtnFeedbackMonitorNestingItemClick(object sender, EventArgs e) { throw new NotImplementedException("the feedback monitor item's work is in no piece"); }
        private void BtnDeleteCutToLengthClick(object sender, EventArgs e) { throw new NotImplementedException("the cut-to-length delete is in no piece"); }
        private void ExecuteBarInTwoClick(object sender, EventArgs e) { throw new NotImplementedException("the bar-in-two cut is in no piece"); }
        private void BtnCutClick(object sender, EventArgs e) { throw new NotImplementedException("the cut button's work is in no piece"); }
        private void BsOptimizeCuttingCurrentChanged(object sender, EventArgs e) { throw new NotImplementedException("the cutting selection's follow-up is in no piece"); }
        private void BtnFeedbackMonitorNestingClick(object sender, EventArgs e) { throw new NotImplementedException("the feedback monitor's work is in no piece"); }
        private void BtnAutoClick(object sender, EventArgs e) { throw new NotImplementedException("the auto button's work is in no piece"); }

        // .HandleEvents/.ExecNesting/.OnbtnApplyFilterChanged/.Initialize2: view refreshes and the current nesting's reset that the pieces call; no piece shows their work.
        protected virtual void ResetCurrentNesting() { throw new NotImplementedException("the current nesting's reset is in no piece"); }
        protected virtual void RefreshCurrentNesting() { throw new NotImplementedException("the current nesting's refresh is in no piece"); }
        protected virtual void RefreshStockView() { throw new NotImplementedException("the stock view's refresh is in no piece"); }
        protected virtual void RefreshOptimizeCuttingView() { throw new NotImplementedException("the cutting view's refresh is in no piece"); }
        protected virtual void RefreshBarsView() { throw new NotImplementedException("the bars view's refresh is in no piece"); }
        protected virtual void RefreshPrimaryView() { throw new NotImplementedException("the primary view's refresh is in no piece"); }
        protected virtual void RefreshNestingTreeviewStock() { throw new NotImplementedException("the stock progress tree's refresh is in no piece"); }
        protected virtual void RefreshNestingView() { throw new NotImplementedException("the nesting view's refresh is in no piece"); }
        // .FormVisible: the part/phase grouping combos' change; .Open: the operation quantities after production; .BeforeClose: the web view's notice.
        private void ChangeRegroup(bool isPart, int index) { throw new NotImplementedException("the grouping change is in no piece"); }
        private void AjustOperationQty(NormeLin.Plm.Nestdet.Nestdet_Table table, NormeLin.Plm.Production.Production_Entity_Table productionEntities) { throw new NotImplementedException("the operation quantity adjustment is in no piece"); }
        private void NotifyChangedDataInBrowser() { throw new NotImplementedException("the browser notice is in no piece"); }

        // .FormVisible: a number written into a DataTable.Select filter.
        private static string SQLNumber(int value) { return value.ToString(System.Globalization.CultureInfo.InvariantCulture); }

        // .PartDataGridView_EditingControlShowingValidateWsId (CommonPPI): a part/workstation setting from the row's value, the dialog's TriState value (1 checked, 0 unchecked,
        // 2 the parts differ: left as they are, FormPropPartImbManager) and the part's automatic allowance (a new row's value).
        private static object GetNestingSettingsParameter(object current, int dialogValue, bool autoValue)
        {
            if (dialogValue != 2)
                return dialogValue;
            if (current == null || current == DBNull.Value)
                return autoValue ? 1 : 0;
            return current;
        }
            // Routines the pieces call that no piece holds; their work is shown nowhere, so each throws.
        // .FormVisible: the unloaded stock's release.
        protected virtual void FreeUnloadStock(Jalvavel.Processes.Plm.Stock.StockImportRunArgs args) { throw new NotImplementedException("the unloaded stock's release is in no piece"); }
        // .FormVisible: the part selection command's row update.
        private void UpdateSelectedNestdetRow(NormeLin.Plm.Nestdet.Nestdet_Row row) { throw new NotImplementedException("the part selection command's row update is in no piece"); }
        // .FormVisible: the work after the form shows.
        protected virtual void FormVisibleCompleted() { throw new NotImplementedException("the work after the form shows is in no piece"); }
        // .FormVisible: the bundle table's load.
        protected virtual void LoadBundleTable() { throw new NotImplementedException("the bundle table's load is in no piece"); }
        // .PartDataGridView_EditingControlShowingValidateWsId: the saved part row's reload.
        private void UpdateNestdetRow(NormeLin.Plm.Nestdet.Nestdet_Row row) { throw new NotImplementedException("the saved part row's reload is in no piece"); }
        // .ExecNesting: the primary view's colours.
        protected virtual void ApplyForColorPrimary() { throw new NotImplementedException("the primary view's colours is in no piece"); }
        // .ExecNesting: the bars view's colours.
        protected virtual void ApplyForColorBars() { throw new NotImplementedException("the bars view's colours is in no piece"); }
        // .OnbtnApplyFilterChanged: the technical row's selection.
        protected virtual void SelectTechnicalRow() { throw new NotImplementedException("the technical row's selection is in no piece"); }
        // .ValidatePackageQty_DoWork: one row's package quantity check.
        private void ValidatePackageQtyForRow(NormeLin.Plm.Nestdet.Nestdet_Row row) { throw new NotImplementedException("one row's package quantity check is in no piece"); }
        // .ValidatePackageQty_DoWork: the history's fill.
        protected virtual void FillHistoric() { throw new NotImplementedException("the history's fill is in no piece"); }
        // .ValidatePackageQty_DoWork: the stock history's fill.
        protected virtual void FillHistoricInStock() { throw new NotImplementedException("the stock history's fill is in no piece"); }
        // .BeforeSave: the stock change test.
        protected virtual bool IsStockModified() { throw new NotImplementedException("the stock change test is in no piece"); }
        // .BeforeSave: the stock load test.
        protected virtual bool IsStockLoaded() { throw new NotImplementedException("the stock load test is in no piece"); }
        // .BeforeSave: the stock view change test.
        protected virtual bool IsStockViewModified() { throw new NotImplementedException("the stock view change test is in no piece"); }
        // .BeforeSave: the stock view rebuild test.
        protected virtual bool CanRebuildStockView() { throw new NotImplementedException("the stock view rebuild test is in no piece"); }
        // .BeforeSave: the stock's load.
        protected virtual void LoadStock(bool reload) { throw new NotImplementedException("the stock's load is in no piece"); }
        // .Initialize2: the stock table's fill.
        protected virtual void FillStockTable(bool reload) { throw new NotImplementedException("the stock table's fill is in no piece"); }
        // .BeforeClose: the other part table's load.
        private void EnsureNestdetTableOtherLoaded() { throw new NotImplementedException("the other part table's load is in no piece"); }
        // .BeforeClose: the designer tracking's release.
        private void UntrackAllControlDesigner() { throw new NotImplementedException("the designer tracking's release is in no piece"); }
        // .Docks: the progress panel's visibility follow-up.
        private void VisibilityChanged(object sender, EventArgs e) { throw new NotImplementedException("the progress panel's visibility follow-up is in no piece"); }
        // .cs: the bundle data's load.
        protected virtual void LoadBundleData() { throw new NotImplementedException("the bundle data's load is in no piece"); }
            // .UpdatePartMasterOrFinished reads these once on open (AfterOpenAndNew) and hands them to InitializeNestingOptions on the UI thread; .OnLoaded
        // reads them to show the DDX and tube buttons and to fill the part/phase grouping combos.
        private bool isDDXEnabled;
        private bool isTubeCuttingEnabled;
        private NormeLin.ParamEnum paramEnumRegroupPart;
        private NormeLin.ParamEnum paramEnumRegroupPhase;
        private void InitializeNestingOptions(bool isDDXEnabled, bool isTubeCuttingEnabled, NormeLin.ParamEnum paramEnumRegroupPart, NormeLin.ParamEnum paramEnumRegroupPhase)
        {
            this.isDDXEnabled = isDDXEnabled;
            this.isTubeCuttingEnabled = isTubeCuttingEnabled;
            this.paramEnumRegroupPart = paramEnumRegroupPart;
            this.paramEnumRegroupPhase = paramEnumRegroupPhase;
        }
        // .BuildPreviewControl/.BuildColumnsDgvPart: the part grid filter's follow-up.
        private void DgvPart_FilterChanged(object sender, EventArgs e) { throw new NotImplementedException("the part grid filter's follow-up is in no piece"); }
        // .BuildColumnsDgvPart/.BuildColumndgvOptimizeCutting: the cutting grid's Enter key.
        private void DgvOptimizeCuttingKeyPressEnter(object sender, EventArgs e) { throw new NotImplementedException("the cutting grid's Enter key is in no piece"); }
        // .UpdatePartMasterOrFinished: the display unit's application.
        private void ApplyDisplayUnit(ValvoNia.Base.Enums.Unite displayUnit) { throw new NotImplementedException("the display unit's application is in no piece"); }
        // .UpdatePartMasterOrFinished: the bar table and nesting view filter.
        private void FilterNestBarTableAndNestingView() { throw new NotImplementedException("the bar table and nesting view filter is in no piece"); }
        // .FormVisible: the stock import's end.
        private void FinaliseStockImport() { throw new NotImplementedException("the stock import's end is in no piece"); }
        // .BuildColumnsDgvPart: the part grid's end-of-process handling.
        protected virtual void HandleDgvPartProcessEnded(object sender, EventArgs e) { throw new NotImplementedException("the part grid's end-of-process handling is in no piece"); }
        // .BuildColumnsDgvPart: the cutting grid's end-of-process handling.
        protected virtual void HandleDgvOptimizeCuttingProcessEnded(object sender, EventArgs e) { throw new NotImplementedException("the cutting grid's end-of-process handling is in no piece"); }
        // .BuildColumnsDgvPart: the shared update after a grid process.
        protected virtual void UpdateAfterProcessEnded() { throw new NotImplementedException("the shared update after a grid process is in no piece"); }
        // .UpdatePartMasterOrFinished: the tube cutting test.
        protected virtual bool IsTubeCuttingEnabled() { throw new NotImplementedException("the tube cutting test is in no piece"); }
        // .NestdetTable_DeleteRow: the stock refresh that the stock list's and the refresh events' handlers run (obfuscated name of another build; its
        // worker's end is StockRefreshWorker_RunWorkerCompleted (_1)); no piece holds its body.
        private void RefreshStock() { throw new NotImplementedException("the stock refresh is in no piece"); }
        // .RunStockImport: the test, after a reload with the PLM stock, that lets the stock tables be re-read when flag13 is set (obfuscated
        // name of another build); no piece holds its body.
        private bool IsStockReloadNeeded() { throw new NotImplementedException("the stock reload test is in no piece"); }
        // .OnCmbSelectBarWorkstationSelectedIndexChanged: the group value's follow-up.
        private void OnCmbPartValueChanged(object sender, EventArgs e) { throw new NotImplementedException("the group value's follow-up is in no piece"); }
        // .OnbtnApplyFilterChanged: the cut-to-length worker.
        private void OnCutsizeWorking(object sender, System.ComponentModel.DoWorkEventArgs e) { throw new NotImplementedException("the cut-to-length worker is in no piece"); }
        // .OnbtnApplyFilterChanged: the cut-to-length worker's end.
        private void OnCutsizeCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e) { throw new NotImplementedException("the cut-to-length worker's end is in no piece"); }
        // .UpdatePartMasterOrFinished: the cutting and stock views' change follow-up.
        private void OnOptimizeViewListChanged(object sender, System.ComponentModel.ListChangedEventArgs e) { throw new NotImplementedException("the cutting and stock views' change follow-up is in no piece"); }
        // .BuildColumnsDgvPart: the workstation column's enter.
        private void dgvPartWsIdColumn_Enter(object sender, EventArgs e) { throw new NotImplementedException("the workstation column's enter is in no piece"); }
            // .cs (BradavanPaintingLotUnit, read once and cached; .BeforeSave hands it to the BundleCreator): the painting lot units' read.
        private List<int> GetPaintingLotUnits() { throw new NotImplementedException("the painting lot units' read is in no piece"); }
        // .BeforeSave: the bundle generation run on the background form's worker, its progress handed on to that form.
        private void RunBundleCreator(NormeLin.Plm.LinearNesting.BundleCreator bundleCreator, System.ComponentModel.DoWorkEventArgs e) { bundleCreator.Generate(); }
        private void ReportBundleProgress(Jalvavel.Forms.BackGroundWorkerForm backGroundWorkerForm, Jalvavel.Processes.ProgressChangedEventArgs e) { backGroundWorkerForm.ReportProgress(e.Percent, e.StatusText); }
            // .Open: the provisional parts' tool type synchronisation.
        private void SynchronizeToolType() { throw new NotImplementedException("the provisional parts' tool type synchronisation is in no piece"); }
        // .ValidatePackageQty_DoWork: the storage location's light.
        private void LightEmplacement(int location) { throw new NotImplementedException("the storage location's light is in no piece"); }
        // .ExecNesting: the work run on the UI thread after the PNI layout.
        private void MKBradavan() { throw new NotImplementedException("the work run on the UI thread after the PNI layout is in no piece"); }
        // .OnLoaded: the nesting type's setup.
        protected virtual void typeNestingChanged() { throw new NotImplementedException("the nesting type's setup is in no piece"); }
        // .Initialize2: the cost display unit's switch.
        private void SwitchUnitDisplayCost(ValvoNia.Base.Enums.Unite unit) { throw new NotImplementedException("the cost display unit's switch is in no piece"); }
        // PniImport: the PNI production nesting integration worker.
        private void PniProductionNestingIntegration(object sender, System.ComponentModel.DoWorkEventArgs e) { throw new NotImplementedException("the PNI production nesting integration worker is in no piece"); }
            // .PartDataGridView_EditingControlShowingValidateWsId: the setup-workstation list handed to the part settings dialog.
        private NormeLin.Base.EnumTable.Enum_Table GetEnumSetupWorkstation() { throw new NotImplementedException("the setup-workstation list is in no piece"); }
            // .ExecNesting: the PNI export's project and material read.
        private List<Jalvavel.Processes.Base.Nesting.ProjectEntity> LoadMaterialProperties(Jalvavel.Pni.ProductionNestingIntegration pni) { throw new NotImplementedException("the PNI export's project and material read is in no piece"); }
        // .ExecNesting: the PNI export's temporary layout.
        private bool CreateLayoutTmp(Jalvavel.Pni.ProductionNestingIntegration pni, List<Jalvavel.Processes.Base.Nesting.ProjectEntity> project) { throw new NotImplementedException("the PNI export's temporary layout is in no piece"); }
        // .OnbtnApplyFilterChanged: the authorized workstations' query.
        private void InitAuthorizedWsQuery(NormeLin.Plm.Ws.Ws_Table authorizableMachines, int selectedWsId) { throw new NotImplementedException("the authorized workstations' query is in no piece"); }
        // .ValidatePackageQty_DoWork: the ventilation button's popup element (its PopupLoading handler hands it on); no piece shows which element.
        private ValvoNia.Base.ContractElementDef GetNestingVentilation() { throw new NotImplementedException("the nesting's ventilation element is in no piece"); }
        // .BuildColumndgvOptimizeCutting: the general preview's revision request and status change (no piece shows their work).
        private void GeneralNestingPreviewPanel_CreateRevision(object sender, EventArgs e) { throw new NotImplementedException("the general preview's revision request is in no piece"); }
        private void NestingStatusChangedButtons(object sender, EventArgs e) { throw new NotImplementedException("the buttons' update on a nesting status change is in no piece"); }

        // PniImport: before the imported job is saved, its metadata is rebuilt from the imported parts with their starting
        // points and written to the first job row's MEF_XID; as 082's PniJobImporter does on the same event.
        private void OnFabjobCreatorBeforeSave(object obj, EventArgs args, List<Jalvavel.Processes.Base.Nesting.ProjectEntity> bradavanParts)
        {
            Jalvavel.Processes.Plm.Nesting.FabjobCreator fabjobCreator = (Jalvavel.Processes.Plm.Nesting.FabjobCreator)obj;
            NormeLin.Plm.Fabjob.FabjobMetaData mdfabjob = new NormeLin.Plm.Fabjob.FabjobMetaData("METADATA");
            NormeLin.Plm.Fabjob.Fabjob_Row fabjobRow = System.Linq.Enumerable.FirstOrDefault(fabjobCreator.FabjobTable);
            NormeLin.Plm.Fabjob.FabjobMetaDataInfo fabjobInfo = System.Linq.Enumerable.FirstOrDefault(mdfabjob);

            if (fabjobRow != null && mdfabjob != null)
            {
                fabjobInfo.Content = new List<ValvoNia.Base.Data.MetaDataItem>();
                foreach (Jalvavel.Processes.Base.Nesting.ProjectEntity projectEntity in bradavanParts)
                {
                    fabjobInfo.Content.Add(new ValvoNia.Base.Data.PartEntityBase(projectEntity.PartId, projectEntity.StartingPoints));
                }
                fabjobRow.MEF_XID = NormeLin.Plm.Fabjob.FabjobMetaData.Serialize(mdfabjob);
            }
        }
        // Fields of other versions that pieces only clear or test against null; no piece shows their type (object, chosen).
        // .Open: the tool-type cache cleared on reload; .Initialize2: the part and stock selections cleared on load; _Abstract_1: the
        // nesting statistic the export button waits for; .OnLoaded: the default nesting workstation the workstation button waits for.
        private object toolTypeCache;
        private object partSelection;
        private object stockSelection;
        private object statistic;
        private object defaultNestWorkstation;
        // .BeforeClose: the nesting validation window, closed when the screen closes.
        private System.Windows.Forms.Form formValidnest;
        // _Abstract_1: the message the tube creator's failure is logged with; no piece sets it (a holder, chosen string).
        private string MDesc;
        // .Initialize2 (which nothing calls): another version's link panels of the job and of the nesting, refreshed
        // with their link kinds; ElnoRa.Data's ButtonExport has all the members they are asked for (chosen). No piece makes them.
        private ElnoRa.Data.ButtonExport fabjobLinkPanel;
        private ElnoRa.Data.ButtonExport nestingLinkPanel;

        // .BeforeClose: the part a part guid names (its first type is read); a part row (chosen). No piece shows the lookup.
        private NormeLin.Plm.Part.Part_Row getPart(object partGuid) { throw new NotImplementedException("getPart: no piece shows how a part is found by its guid"); }

        // The stock-state dock's visibility handler in the event form the linear nesting screen hooks (FormLinearNestingManager
        // LoadDockPanels); hands on to .HaveUpdated's.
        protected void NestingProgressStockStateDockPanel_VisibleChanged(object sender, EventArgs e)
        {
            NestingProgressStockStateDockPanel_VisibleChanged();
        }
    }
}
