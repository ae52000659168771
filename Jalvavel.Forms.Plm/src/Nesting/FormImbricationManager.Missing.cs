// acp: the delegate type of the bar nesting manager's preview field helper (FormImbricationManager.cs declares it; .13
// hands it with a nesting detail's graphics to the preview's Invoke, on the preview's thread). In no part; written from
// its callers: a routine taking the graphics. No piece assigns helper, so that Invoke stops at run.
namespace Jalvavel.Forms.Plm.Nesting
{
    internal delegate void acp(Jalvavel.Graphics.GraphicsObject graphics);

    // The handlers the bar nesting manager's HandleEvents attaches (and .dgvProfileFilter_BeginLoadData's UnhandleEvents detaches) that have
    // no body in any piece: each throws, as no piece shows its work.
    public sealed partial class FormImbricationManager
    {
        private void tvImbrication_EntityChanged(object sender, EntityChangedEventArgs e) { throw new System.NotImplementedException("FormImbricationManager.tvImbrication_EntityChanged: its body is in no piece"); }
        private void tvImbrication_UpdatePreviewPanel(object sender, System.EventArgs e) { throw new System.NotImplementedException("FormImbricationManager.tvImbrication_UpdatePreviewPanel: its body is in no piece"); }
        private void tvImbrication_NestingDoubleClick(object sender, System.EventArgs e) { throw new System.NotImplementedException("FormImbricationManager.tvImbrication_NestingDoubleClick: its body is in no piece"); }
        private void tvImbrication_BeginLoading(object sender, System.EventArgs e) { throw new System.NotImplementedException("FormImbricationManager.tvImbrication_BeginLoading: its body is in no piece"); }
        private void tvImbrication_EndLoading(object sender, System.EventArgs e) { throw new System.NotImplementedException("FormImbricationManager.tvImbrication_EndLoading: its body is in no piece"); }
        private void TvImbrication_SelectedIndexChanged(object sender, System.EventArgs e) { throw new System.NotImplementedException("FormImbricationManager.TvImbrication_SelectedIndexChanged: its body is in no piece"); }
        private void TvImbrication_UnselectEntities(object sender, System.EventArgs e) { throw new System.NotImplementedException("FormImbricationManager.TvImbrication_UnselectEntities: its body is in no piece"); }
        private void tsBtnSave_EnabledChanged(object sender, System.EventArgs e) { throw new System.NotImplementedException("FormImbricationManager.tsBtnSave_EnabledChanged: its body is in no piece"); }
        private void SpTabStrip1_SelectedTabChanged(object sender, ElnoRa.Data.SelectedTabChangedEventArgs e) { throw new System.NotImplementedException("FormImbricationManager.SpTabStrip1_SelectedTabChanged: its body is in no piece"); }
        private void BtnLevelFilter_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { throw new System.NotImplementedException("FormImbricationManager.BtnLevelFilter_MouseDown: its body is in no piece"); }
        private void BtnLevelMef_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { throw new System.NotImplementedException("FormImbricationManager.BtnLevelMef_MouseDown: its body is in no piece"); }
        private void BtnLevelComposition_Click(object sender, System.EventArgs e) { throw new System.NotImplementedException("FormImbricationManager.BtnLevelComposition_Click: its body is in no piece"); }
        private void btnAction_Click(object sender, System.EventArgs e) { throw new System.NotImplementedException("FormImbricationManager.btnAction_Click: its body is in no piece"); }
        private void BtnControl_Click(object sender, System.EventArgs e) { throw new System.NotImplementedException("FormImbricationManager.BtnControl_Click: its body is in no piece"); }
        private void btnControlMef_Click(object sender, System.EventArgs e) { throw new System.NotImplementedException("FormImbricationManager.btnControlMef_Click: its body is in no piece"); }
        private void BtnDeletePart_Click(object sender, System.EventArgs e) { throw new System.NotImplementedException("FormImbricationManager.BtnDeletePart_Click: its body is in no piece"); }
        private void BtndeletePartNotNested_Click(object sender, System.EventArgs e) { throw new System.NotImplementedException("FormImbricationManager.BtndeletePartNotNested_Click: its body is in no piece"); }
        private void BtnRecomputeFabjobProgress_Click(object sender, System.EventArgs e) { throw new System.NotImplementedException("FormImbricationManager.BtnRecomputeFabjobProgress_Click: its body is in no piece"); }
        private void btnExport_Click(object sender, System.EventArgs e) { throw new System.NotImplementedException("FormImbricationManager.btnExport_Click: its body is in no piece"); }
        private void btnExportRub_Click(object sender, System.EventArgs e) { throw new System.NotImplementedException("FormImbricationManager.btnExportRub_Click: its body is in no piece"); }
        private void btnAdditionalsInformations_CheckedChanged(object sender, System.EventArgs e) { throw new System.NotImplementedException("FormImbricationManager.btnAdditionalsInformations_CheckedChanged: its body is in no piece"); }
        private void BtnRefreshStock_Click(object sender, System.EventArgs e) { throw new System.NotImplementedException("FormImbricationManager.BtnRefreshStock_Click: its body is in no piece"); }
        private void BtnStockControl_Click(object sender, System.EventArgs e) { throw new System.NotImplementedException("FormImbricationManager.BtnStockControl_Click: its body is in no piece"); }
        private void btnMefBuiler_Click(object sender, System.EventArgs e) { throw new System.NotImplementedException("FormImbricationManager.btnMefBuiler_Click: its body is in no piece"); }
        private void CmMef_PopupClose(object sender, System.EventArgs e) { throw new System.NotImplementedException("FormImbricationManager.CmMef_PopupClose: its body is in no piece"); }
        private void BtnControlInfo_Click(object sender, System.EventArgs e) { throw new System.NotImplementedException("FormImbricationManager.BtnControlInfo_Click: its body is in no piece"); }
        private void BtnAcceptStockTypeChange_Click(object sender, System.EventArgs e) { throw new System.NotImplementedException("FormImbricationManager.BtnAcceptStockTypeChange_Click: its body is in no piece"); }
        private void Db_OnSaveOK(object sender, System.EventArgs e) { throw new System.NotImplementedException("FormImbricationManager.Db_OnSaveOK: its body is in no piece"); }
        private void LateLoadingManager_DataRequired(object sender, ElnoRa.Data.Alridex.LateLoadingDataRequiredEventArgs e) { throw new System.NotImplementedException("FormImbricationManager.LateLoadingManager_DataRequired: its body is in no piece"); }
        private void LateLoadingManager_EndLoad(object sender, ElnoRa.Data.Alridex.LateLoadingDataRequiredEventArgs e) { throw new System.NotImplementedException("FormImbricationManager.LateLoadingManager_EndLoad: its body is in no piece"); }
        private void BtnShipping_Click(object sender, System.EventArgs e) { throw new System.NotImplementedException("FormImbricationManager.BtnShipping_Click: its body is in no piece"); }
        private void dgvComposition_ClickBtnNew(object sender, System.EventArgs e) { throw new System.NotImplementedException("FormImbricationManager.dgvComposition_ClickBtnNew: its body is in no piece"); }
        private void dgvComposition_DataGridViewKeyPressEnter(object sender, System.EventArgs e) { throw new System.NotImplementedException("FormImbricationManager.dgvComposition_DataGridViewKeyPressEnter: its body is in no piece"); }
        private void dgvMef_DataGridViewKeyPressEnter(object sender, System.EventArgs e) { throw new System.NotImplementedException("FormImbricationManager.dgvMef_DataGridViewKeyPressEnter: its body is in no piece"); }
        private void dgvCustomerFilter_BeginLoadDataAuto(object sender, ElnoRa.BeginLoadDataAutoEventArgs e) { throw new System.NotImplementedException("FormImbricationManager.dgvCustomerFilter_BeginLoadDataAuto: its body is in no piece"); }
        private void BtnApplyFilter_PopupClose(object sender, System.EventArgs e) { throw new System.NotImplementedException("FormImbricationManager.BtnApplyFilter_PopupClose: its body is in no piece"); }
        private void BtnApplyFilter_CheckedChanged(object sender, System.EventArgs e) { throw new System.NotImplementedException("FormImbricationManager.BtnApplyFilter_CheckedChanged: its body is in no piece"); }
        private void dgvMef_ProcessEnded(object sender, System.EventArgs e) { throw new System.NotImplementedException("FormImbricationManager.dgvMef_ProcessEnded: its body is in no piece"); }
        private void Form_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e) { throw new System.NotImplementedException("FormImbricationManager.Form_RunWorkerCompleted: its body is in no piece"); }

        // Before each filter list loads (.dgvProfileFilter_BeginLoadData/.cmbFabjobsGrid_LoadingData): the stock control state the lists are read under; no piece shows it.
        private void UpdateNestingStockControlStatus() { throw new System.NotImplementedException("FormImbricationManager.UpdateNestingStockControlStatus: its body is in no piece"); }

        // The job views' routines the pieces call with no body in any piece (.btnEdition_Click/.OnDoubleClickTvSelectedMef name the same steps RowPositionFab/LoadMefFilter,
        // AutoSelectCurrentEntity/CheckMefIdLoaded, RefreshTvImbrication/backgroundWeirdBusinessRules: joined to one name each):
        // each throws, as no piece shows its work.
        private void RowPositionFab(NormeLin.Plm.Fabjob.Fabjob_Row fabjob) { throw new System.NotImplementedException("FormImbricationManager.RowPositionFab: its body is in no piece"); }
        private bool AutoSelectCurrentEntity(int mefId) { throw new System.NotImplementedException("FormImbricationManager.AutoSelectCurrentEntity: its body is in no piece"); }
        private void RefreshTvImbrication(int filterId) { throw new System.NotImplementedException("FormImbricationManager.RefreshTvImbrication(int): its body is in no piece"); }
        private void aadh(System.Collections.Generic.List<NormeLin.Plm.Fabjob.Fabjob_Row> fabjobs, bool disableTables) { throw new System.NotImplementedException("FormImbricationManager.aadh: its body is in no piece"); }

        // After a CAM run and an export (.ExportToProduction): the tabs refreshed for the exported jobs, their rows read again and the job grid reloaded; no
        // piece shows these steps: each throws.
        private void FillTabsAfterCamRun(System.Collections.Generic.HashSet<int> mefIds) { throw new System.NotImplementedException("FormImbricationManager.FillTabsAfterCamRun: its body is in no piece"); }
        private System.Collections.Generic.List<NormeLin.Plm.Fabjob.Fabjob_Row> GetFabJobRow(int[] mefIds) { throw new System.NotImplementedException("FormImbricationManager.GetFabJobRow: its body is in no piece"); }
        private void ReloadDgvMef(bool withRefresh) { throw new System.NotImplementedException("FormImbricationManager.ReloadDgvMef: its body is in no piece"); }

        // Routines the pieces call (some under obfuscated names) with no body in any piece and no unattached routine of the same
        // signature and use to join to: each throws, as no piece shows its work.
        private void aaah() { throw new System.NotImplementedException("FormImbricationManager.aaah: its body is in no piece"); }
        private void aacd() { throw new System.NotImplementedException("FormImbricationManager.aacd: its body is in no piece"); }
        private void zzd(bool withRefresh) { throw new System.NotImplementedException("FormImbricationManager.zzd: its body is in no piece"); }
        private void aabk() { throw new System.NotImplementedException("FormImbricationManager.aabk: its body is in no piece"); }
        private void aadm() { throw new System.NotImplementedException("FormImbricationManager.aadm: its body is in no piece"); }
        private void aadl(System.Threading.Tasks.Task task) { throw new System.NotImplementedException("FormImbricationManager.aadl: its body is in no piece"); }
        private NormeLin.Plm.Fabjob.Fabjob_Row[] aadf(System.Collections.Generic.HashSet<int> mefIds, bool reload) { throw new System.NotImplementedException("FormImbricationManager.aadf: its body is in no piece"); }
        private bool aacz() { throw new System.NotImplementedException("FormImbricationManager.aacz: its body is in no piece"); }
        private void aacf() { throw new System.NotImplementedException("FormImbricationManager.aacf: its body is in no piece"); }
        private void aaay() { throw new System.NotImplementedException("FormImbricationManager.aaay: its body is in no piece"); }
        private void aaax() { throw new System.NotImplementedException("FormImbricationManager.aaax: its body is in no piece"); }
        private void zyr() { throw new System.NotImplementedException("FormImbricationManager.zyr: its body is in no piece"); }
        private void zyq() { throw new System.NotImplementedException("FormImbricationManager.zyq: its body is in no piece"); }
        private void zwx() { throw new System.NotImplementedException("FormImbricationManager.zwx: its body is in no piece"); }
        private System.Collections.Generic.List<NormeLin.Plm.Fabjob.Fabjob_Row> zxr(System.Collections.Generic.List<int> mefIds) { throw new System.NotImplementedException("FormImbricationManager.zxr: its body is in no piece"); }
        private void aabt(object sender, System.EventArgs e) { throw new System.NotImplementedException("FormImbricationManager.aabt: its body is in no piece"); }
        private void fabjob_OpenClickSplitKeep(NormeLin.Plm.Fabjob.Fabjob_Row fabjob, bool refresh) { throw new System.NotImplementedException("FormImbricationManager.fabjob_OpenClickSplitKeep: its body is in no piece"); }
        private void fabjob_OpenClickSplitRed(object sender, System.EventArgs e) { throw new System.NotImplementedException("FormImbricationManager.fabjob_OpenClickSplitRed: its body is in no piece"); }
        private void fabjob_RemoveDimensionControlClick(object sender, System.EventArgs e) { throw new System.NotImplementedException("FormImbricationManager.fabjob_RemoveDimensionControlClick: its body is in no piece"); }
        private void UpdateNestdetData() { throw new System.NotImplementedException("FormImbricationManager.UpdateNestdetData: its body is in no piece"); }
        private void RefreshWorkflowRoute() { throw new System.NotImplementedException("FormImbricationManager.RefreshWorkflowRoute: its body is in no piece"); }
        private void CreateOrModifyQuickFabrication() { throw new System.NotImplementedException("FormImbricationManager.CreateOrModifyQuickFabrication: its body is in no piece"); }
        private void CloseRightMenu() { throw new System.NotImplementedException("FormImbricationManager.CloseRightMenu: its body is in no piece"); }
        private void SaveDgvMefLayout() { throw new System.NotImplementedException("FormImbricationManager.SaveDgvMefLayout: its body is in no piece"); }
        private void MetaVisionControl_Dispose() { throw new System.NotImplementedException("FormImbricationManager.MetaVisionControl_Dispose: its body is in no piece"); }
        private void MEF_CHECKTest(FormImbrication form, NormeLin.Plm.Fabjob.Fabjob_Row fabjob, bool showMessage, bool silent) { throw new System.NotImplementedException("FormImbricationManager.MEF_CHECKTest: its body is in no piece"); }
        private void ExportPdfSkYOne(System.Collections.Generic.List<NormeLin.Plm.Fabjob.Fabjob_Row> fabjobs, bool open) { throw new System.NotImplementedException("FormImbricationManager.ExportPdfSkYOne: its body is in no piece"); }
        private bool CheckDgvMefFocus() { throw new System.NotImplementedException("FormImbricationManager.CheckDgvMefFocus: its body is in no piece"); }
        private bool aiiu => throw new System.NotImplementedException("FormImbricationManager.aiiu: no piece sets it");
        private bool ReturnIsStockMef => throw new System.NotImplementedException("FormImbricationManager.ReturnIsStockMef: no piece sets it");
        private bool m_MefInfosLoaded => throw new System.NotImplementedException("FormImbricationManager.m_MefInfosLoaded: no piece sets it");

        private void aaae() { throw new System.NotImplementedException("FormImbricationManager.aaae: its body is in no piece"); }
        private NormeLin.Base.ProfileBizLength.ProfileBizLength_Table aaaj() { throw new System.NotImplementedException("FormImbricationManager.aaaj: its body is in no piece"); }
        private NormeLin.Base.PlateBizLen.PlateBizLen_Table aaak() { throw new System.NotImplementedException("FormImbricationManager.aaak: its body is in no piece"); }
        private void aabr() { throw new System.NotImplementedException("FormImbricationManager.aabr: its body is in no piece"); }
        private void aabs() { throw new System.NotImplementedException("FormImbricationManager.aabs: its body is in no piece"); }
        private string aabu(string value) { throw new System.NotImplementedException("FormImbricationManager.aabu: its body is in no piece"); }
        private void aaca() { throw new System.NotImplementedException("FormImbricationManager.aaca: its body is in no piece"); }
        private void aaci() { throw new System.NotImplementedException("FormImbricationManager.aaci: its body is in no piece"); }
        private void aacn() { throw new System.NotImplementedException("FormImbricationManager.aacn: its body is in no piece"); }
        private void aaco() { throw new System.NotImplementedException("FormImbricationManager.aaco: its body is in no piece"); }
        private void aacr() { throw new System.NotImplementedException("FormImbricationManager.aacr: its body is in no piece"); }
        private ValvoNia.Base.Collections.FilterStringList aada() { throw new System.NotImplementedException("FormImbricationManager.aada: its body is in no piece"); }
        private void aadb(bool allowSaving) { throw new System.NotImplementedException("FormImbricationManager.aadb: its body is in no piece"); }
        private System.Collections.Generic.List<NormeLin.Plm.Fabjob.Fabjob_Row> aadk(System.Collections.Generic.List<NormeLin.Plm.Fabjob.Fabjob_Row> fabjobs) { throw new System.NotImplementedException("FormImbricationManager.aadk: its body is in no piece"); }
        private void ResetTreeViewFilter() { throw new System.NotImplementedException("FormImbricationManager.ResetTreeViewFilter: its body is in no piece"); }
        private void SelectFirstNode(int mefId) { throw new System.NotImplementedException("FormImbricationManager.SelectFirstNode: its body is in no piece"); }
        private System.Collections.Generic.List<NormeLin.Plm.Fabjob.Fabjob_Row> CheckForQtyArchive(System.Collections.Generic.List<NormeLin.Plm.Fabjob.Fabjob_Row> fabjobs) { throw new System.NotImplementedException("FormImbricationManager.CheckForQtyArchive: its body is in no piece"); }
        private void CheckNestingOperation(System.Collections.Generic.List<NormeLin.Plm.Fabjob.Fabjob_Row> fabjobs, bool showMessage) { throw new System.NotImplementedException("FormImbricationManager.CheckNestingOperation: its body is in no piece"); }
        private void CurrentEditNpsRow() { throw new System.NotImplementedException("FormImbricationManager.CurrentEditNpsRow: its body is in no piece"); }
        private void DisplayMef() { throw new System.NotImplementedException("FormImbricationManager.DisplayMef: its body is in no piece"); }
        private void DisplayMefExplorer(bool visible) { throw new System.NotImplementedException("FormImbricationManager.DisplayMefExplorer: its body is in no piece"); }
        private void EnableNavigation(bool enabled) { throw new System.NotImplementedException("FormImbricationManager.EnableNavigation: its body is in no piece"); }
        private void ExportExcelAuto() { throw new System.NotImplementedException("FormImbricationManager.ExportExcelAuto: its body is in no piece"); }
        private void FusibleDorrevik(System.Collections.Generic.List<NormeLin.Plm.Fabjob.Fabjob_Row> fabjobs, bool refresh) { throw new System.NotImplementedException("FormImbricationManager.FusibleDorrevik: its body is in no piece"); }
        private bool IsActionRubBlocked() { throw new System.NotImplementedException("FormImbricationManager.IsActionRubBlocked: its body is in no piece"); }
        private void LaunchActionRub() { throw new System.NotImplementedException("FormImbricationManager.LaunchActionRub: its body is in no piece"); }
        private void LoadFabjobRoute(NormeLin.Plm.Fabjob.Fabjob_Row fabjob, bool refresh) { throw new System.NotImplementedException("FormImbricationManager.LoadFabjobRoute: its body is in no piece"); }
        private void MarkFusibleAsDorrevik(System.Collections.Generic.HashSet<int> mefIds) { throw new System.NotImplementedException("FormImbricationManager.MarkFusibleAsDorrevik: its body is in no piece"); }
        private void PrepareEdition() { throw new System.NotImplementedException("FormImbricationManager.PrepareEdition: its body is in no piece"); }
        private void SaveSizeRegulationw() { throw new System.NotImplementedException("FormImbricationManager.SaveSizeRegulationw: its body is in no piece"); }
        private void SendToInProduction() { throw new System.NotImplementedException("FormImbricationManager.SendToInProduction: its body is in no piece"); }
        private void SetValueForRibbonDroit() { throw new System.NotImplementedException("FormImbricationManager.SetValueForRibbonDroit: its body is in no piece"); }
        private void SuspendUi(bool suspend) { throw new System.NotImplementedException("FormImbricationManager.SuspendUi: its body is in no piece"); }
        private void Dgvcu_LateLoadingFinished() { throw new System.NotImplementedException("FormImbricationManager.Dgvcu_LateLoadingFinished: its body is in no piece"); }
        private bool autoLoading => throw new System.NotImplementedException("FormImbricationManager.autoLoading: no piece sets it");
        private bool CanCommandEditFabjobType => throw new System.NotImplementedException("FormImbricationManager.CanCommandEditFabjobType: no piece shows the right it reads");

        // The parameterless constructor the program opens the screen with (its Function names the type; FormImbricationManager(int)
        // chains to it), written from what the pieces read and no piece sets: no job is pending (mefId -1, which the job grid's
        // load consumes); the preview's worker threads hand their graphics to SetPreviewGraphics (helper); the rights of the
        // screens it opens (the bar and plate nesting screens that OpenNestingCreation and the nesting grid open, and the
        // send-to-production screen CreateOrModifyMef opens with the job's id); the import button (HandleEvents runs its links,
        // AfterOpenAndNew fills it), as the nesting screens build theirs; the late loading of the grids (HandleEvents hooks its
        // DataRequired and EndLoad, so EndLoad is raised), the progress monitor (BeforeClose unhooks its DataReqired from
        // SdtFabjobTable_DataRequired), the screen's own thread invoker (.RunMefUpdate) and the job locks the job grid takes before a
        // delete (its table named after that grid, as the shipping screen names its carriage locks); save errors are shown
        // (SpDatabase_SaveError). Not shown by any piece, so left unset: nestingFunction (export and action stay disabled), the
        // four stock columns FormVisible shows (so the screen's display stops there) and the stock control flag.
        public FormImbricationManager()
        {
            mefId = -1;
            helper = new acp(SetPreviewGraphics);
            barFunction = ValvoNia.Base.CurrentUser.GetFunctionByType(typeof(FormLinearNestingManager));
            plateFunction = ValvoNia.Base.CurrentUser.GetFunctionByType(typeof(FormPlateNestingManager));
            fabjobFunction = ValvoNia.Base.CurrentUser.GetFunctionByType(typeof(Jalvavel.Forms.Plm.Production.FormSendToProductionManager));
            buttonImport = new ElnoRa.Data.ButtonImport();
            buttonImport.BtnImport = Form.btnImport;
            buttonImport.CompanyId = ValvoNia.Base.CurrentCompany.ID;
            lateLoadingManager = new ElnoRa.Data.Alridex.LateLoadingManager(Form, true);
            progressMonitorManager = new ElnoRa.Data.Alridex.ProgressMonitorManager(Form);
            progressMonitorManager.DataReqired += new ElnoRa.Data.Alridex.DataReqiredEventHandler(SdtFabjobTable_DataRequired);
            multiThreading = new global::ValvoNia.UI.MultiThreading(Form);
            lockManager = new global::NormeLin.Base.Lock.LockManager(Name, nameof(FormImbrication.dgvMef));
            SpDatabase.OnSaveError += new global::NormeLin.SP_Database.SaveError(SpDatabase_SaveError);
        }

        // The profile quantities of the given jobs' nestings brought up to date (.GraphicsObjectHandler's UpdateImbricationProfilesQty() hands it the ids); no piece shows it.
        private void UpdateImbricationProfilesQty(System.Collections.Generic.List<int> mefIds) { throw new System.NotImplementedException("FormImbricationManager.UpdateImbricationProfilesQty: its body is in no piece"); }

        // The progress monitor's data getters (141's LoadView) .Events hands its job and stock tables by project,
        // customer and profile, and the section nestings' table: no piece shows their queries.
        private System.Data.DataView GetFablobDataForProject_Plm(System.Collections.IList sourceList, System.Collections.Generic.List<global::NormeLin.SOLVEVAN_ProgressMonitorRow> rows, bool partialLoad) { throw new System.NotImplementedException("FormImbricationManager.GetFablobDataForProject_Plm: its body is in no piece"); }
        private System.Data.DataView GetFablobDataForProject_Stock(System.Collections.IList sourceList, System.Collections.Generic.List<global::NormeLin.SOLVEVAN_ProgressMonitorRow> rows, bool partialLoad) { throw new System.NotImplementedException("FormImbricationManager.GetFablobDataForProject_Stock: its body is in no piece"); }
        private System.Data.DataView GetFablobDataForCustomer_Plm(System.Collections.IList sourceList, System.Collections.Generic.List<global::NormeLin.SOLVEVAN_ProgressMonitorRow> rows, bool partialLoad) { throw new System.NotImplementedException("FormImbricationManager.GetFablobDataForCustomer_Plm: its body is in no piece"); }
        private System.Data.DataView GetFablobDataForProfiles_Plm(System.Collections.IList sourceList, System.Collections.Generic.List<global::NormeLin.SOLVEVAN_ProgressMonitorRow> rows, bool partialLoad) { throw new System.NotImplementedException("FormImbricationManager.GetFablobDataForProfiles_Plm: its body is in no piece"); }
        private System.Data.DataView GetFablobDataForProfiles_Stock(System.Collections.IList sourceList, System.Collections.Generic.List<global::NormeLin.SOLVEVAN_ProgressMonitorRow> rows, bool partialLoad) { throw new System.NotImplementedException("FormImbricationManager.GetFablobDataForProfiles_Stock: its body is in no piece"); }
        private System.Data.DataView GetImbricationDataForSection(System.Collections.IList sourceList, System.Collections.Generic.List<global::NormeLin.SOLVEVAN_ProgressMonitorRow> rows, bool partialLoad) { throw new System.NotImplementedException("FormImbricationManager.GetImbricationDataForSection: its body is in no piece"); }

        // Column: the key column names .Manager.3's filter lists are searched by (in no part): each is the column's own name,
        // as 030's job and project tables name it (chosen).
        private static class Column
        {
            public const string MEF_ID = "MEF_ID";
            public const string COM_ID = "COM_ID";
        }

        // The routines .RunMefUpdate's group-check handler (OnUpdateVerifGrp) shows another version's check results with: the grouping
        // text (TradGrp, read through the screen's MultiThreading), the groupable value it is read from (aapd) and the routine that
        // shows the job, fabrication, variant, error text and F1 with it (aaph). In no piece; the argument types are chosen (object:
        // the event args' members they take are of another version, see 082's UpdateMefVerifGrpEventArgs.Missing.cs).
        private string TradGrp(global::ValvoNia.UI.MultiThreading threading, object groupable) { throw new System.NotImplementedException("FormImbricationManager.TradGrp: its body is in no piece"); }
        private object aapd(object groupable) { throw new System.NotImplementedException("FormImbricationManager.aapd: its body is in no piece"); }
        private void aaph(object mef, object fab, object variante, string erreur, object f1, string grp) { throw new System.NotImplementedException("FormImbricationManager.aaph: its body is in no piece"); }
    }
}
