// FormSendToProductionManager.Missing.cs: written from its callers (no piece declares it).
// aaa is the delegate held in displayGraphicsHandler, through which the preview's Invoke hands the built
// GraphicsObject to DisplayGraphics on the UI thread (the same signature as DisplayGraphics).
// The fields below are the plain state flags and list of other builds' pieces, each set and read there.
// The routines below are called by the pieces but their work is in no piece: each is declared with the
// signature its callers give and throws, except IsFormDesigning (the tree's design-time test) and the
// parameterless constructor, set up as the supervisor screen's.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Jalvavel.Graphics;
using NormeLin.Plm.Production;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Nestdet;

namespace Jalvavel.Forms.Plm.Production
{
    public sealed partial class FormSendToProductionManager
    {
        private delegate void aaa(GraphicsObject graphics);

        /// <summary>Set when the loaded processings carry a time (PCS_TIM total above 0): the temporary calculation then starts on load.</summary>
        private bool m_HasTime;

        /// <summary>Set while InitializeData fills the screen.</summary>
        private bool isFormLoading;

        /// <summary>Set when the 2D export starts; cleared when its result reports a failed export state.</summary>
        private bool _exported;

        /// <summary>Set before the transfer on the send button; the window closes only if the transfer leaves it set.</summary>
        private bool ClickedBySaveWindow;

        /// <summary>Set when the nestings changed; Cancel and AfterSave clear it, BeforeSave reads it.</summary>
        private bool _nestingModified;

        /// <summary>Set when a moved entity was added as a new piece on the destination workstation.</summary>
        private bool isChangeEntity;

        /// <summary>The production entities selected through the production tree (the list an entity change hands over replaces it).</summary>
        private readonly List<ProductionEntity> bradavanProductionEntityOk = new List<ProductionEntity>();

        // The flags below are read by the pieces but set by none: declared as throwing reads until the piece that sets them is found.
        private bool isStockManagement => throw new NotImplementedException("isStockManagement: no piece sets it");
        private bool isRunning => throw new NotImplementedException("isRunning: no piece sets it");
        private bool isChangeMode => throw new NotImplementedException("isChangeMode: no piece sets it");
        private bool _syncBarSelection => throw new NotImplementedException("_syncBarSelection: no piece sets it");
        private bool _haveActivateProcessing => throw new NotImplementedException("_haveActivateProcessing: no piece sets it");
        private bool _haveDeactivateProcessing => throw new NotImplementedException("_haveDeactivateProcessing: no piece sets it");
        private bool _haveSelectDeactivateProcessing => throw new NotImplementedException("_haveSelectDeactivateProcessing: no piece sets it");
        // The DAF workshop list .Ventilation_RowClic counts before its assembly warning; no piece fills it (its element type is shown nowhere).
        private System.Collections.ICollection _wsDaf => throw new NotImplementedException("_wsDaf: no piece fills the DAF workshop list");
        // Another build's workstations of the Actcut way .ActCutEntityChanged checks a moved part's destination against (their WS_ID and
        // WS_LF); no piece fills it.
        private IEnumerable<(int WS_ID, int WS_LF)> bradavanActCutWay => throw new NotImplementedException("bradavanActCutWay: no piece fills the Actcut way's workstations");

        /// <summary>
        /// The constructor the (int mefId) one chains to, set up as the other workflow screen's (FormSupervisorManager): the
        /// preview is left out of the translation, gets the delegate its worker threads hand their graphics through (DisplayGraphics) and
        /// is built (InitPreview); the routing groups (whose filter row .IsSendForcedByParameters reads) are loaded for the company; the rights of the screens
        /// the buttons open are read once (SetEnabledItems shows and enables the buttons by them: linear and plate nesting,
        /// which ExecuteLinearNesting opens with the job's id, name and nesting details; the job, packaging and production
        /// plan screens, opened with the job's id; the 3D cutting screen, which ExecuteFabricFunction opens with it); the
        /// simulation button is the export button (as the nesting screen's), whose link run HandleEvents hands to OnExportLinkRun.
        /// </summary>
        public FormSendToProductionManager()
        {
            SetTradControlRecursifException(Form.previewControl);
            displayGraphicsHandler = new aaa(DisplayGraphics);
            InitPreview();
            selectedProductionEntities = new List<ProductionEntity>();
            grpWsWayTable = NormeLin.Plm.Grp_Ws_Way.Grp_Ws_Way_Factory.GetByCpyId(ValvoNia.Base.CurrentCompany.ID);
            linearNestingFunction = ValvoNia.Base.CurrentUser.GetFunctionByType(typeof(Jalvavel.Forms.Plm.Nesting.FormLinearNestingManager));
            plateNestingFunction = ValvoNia.Base.CurrentUser.GetFunctionByType(typeof(Jalvavel.Forms.Plm.Nesting.FormPlateNestingManager));
            fabJobFunction = ValvoNia.Base.CurrentUser.GetFunctionByType(typeof(Jalvavel.Forms.Plm.Nesting.FormFabJobManager));
            packageFunction = ValvoNia.Base.CurrentUser.GetFunctionByType(typeof(Jalvavel.Forms.Plm.Ship.FormPackageManager));
            productionPlanFunction = ValvoNia.Base.CurrentUser.GetFunctionByType(typeof(Jalvavel.Forms.Plm.Plan.FormProductionPlanManager));
            cutting3DFunction = ValvoNia.Base.CurrentUser.GetFunctionByType(typeof(Jalvavel.Forms.Plm._3DCutting.Form3DCuttingManager));
            exportButton = new ElnoRa.Data.ButtonExport();
            exportButton.BtnExport = Form.btnSimulation;
            exportButton.CompanyId = ValvoNia.Base.CurrentCompany.ID;
        }

        /// <summary>True at design time (the tree's LicenseManager test, as FormStandard's).</summary>
        private bool IsFormDesigning()
        {
            return LicenseManager.UsageMode == LicenseUsageMode.Designtime;
        }

        private void Update(HashSet<int> mefIds)
        {
            throw new NotImplementedException("Update: its work is in no piece");
        }

        private void wup()
        {
            throw new NotImplementedException("wup: its work is in no piece");
        }

        private void wwb()
        {
            throw new NotImplementedException("wwb: its work is in no piece");
        }

        private void wwq()
        {
            throw new NotImplementedException("wwq: its work is in no piece");
        }

        private void wvg()
        {
            throw new NotImplementedException("wvg: its work is in no piece");
        }

        private void wve()
        {
            throw new NotImplementedException("wve: its work is in no piece");
        }

        private void loadTables()
        {
            throw new NotImplementedException("loadTables: its work is in no piece");
        }

        private void setVisibilityTvBundle()
        {
            throw new NotImplementedException("setVisibilityTvBundle: its work is in no piece");
        }

        private void enableDisplayToolButton()
        {
            throw new NotImplementedException("enableDisplayToolButton: its work is in no piece");
        }

        private void ShowLoadingMessage()
        {
            throw new NotImplementedException("ShowLoadingMessage: its work is in no piece");
        }

        private void PrepareFormDisplay()
        {
            throw new NotImplementedException("PrepareFormDisplay: its work is in no piece");
        }

        private void InitFabSettingBeforeDisplay()
        {
            throw new NotImplementedException("InitFabSettingBeforeDisplay: its work is in no piece");
        }

        private void AfterFormLoaded()
        {
            throw new NotImplementedException("AfterFormLoaded: its work is in no piece");
        }

        private void HideTabWorkplaces()
        {
            throw new NotImplementedException("HideTabWorkplaces: its work is in no piece");
        }

        private void DisplayLoadedData()
        {
            throw new NotImplementedException("DisplayLoadedData: its work is in no piece");
        }

        private void ResetWorkstationInfo()
        {
            throw new NotImplementedException("ResetWorkstationInfo: its work is in no piece");
        }

        private void CalculateLayoutSize()
        {
            throw new NotImplementedException("CalculateLayoutSize: its work is in no piece");
        }

        private void PrepareFunctionForm()
        {
            throw new NotImplementedException("PrepareFunctionForm: its work is in no piece");
        }

        private void ApplyFunctionSecurity()
        {
            throw new NotImplementedException("ApplyFunctionSecurity: its work is in no piece");
        }

        private void FillWorkstationEntity()
        {
            throw new NotImplementedException("FillWorkstationEntity: its work is in no piece");
        }

        private void OnEntityRadioChanged()
        {
            throw new NotImplementedException("OnEntityRadioChanged: its work is in no piece");
        }

        private void LoadBundle()
        {
            throw new NotImplementedException("LoadBundle: its work is in no piece");
        }

        private void LoadFabdetHoles()
        {
            throw new NotImplementedException("LoadFabdetHoles: its work is in no piece");
        }

        private void SetFabdetFilter()
        {
            throw new NotImplementedException("SetFabdetFilter: its work is in no piece");
        }

        private void LoadWorkstationView()
        {
            throw new NotImplementedException("LoadWorkstationView: its work is in no piece");
        }

        private void RetrieveData()
        {
            throw new NotImplementedException("RetrieveData: its work is in no piece");
        }

        private void TransferToProduction()
        {
            throw new NotImplementedException("TransferToProduction: its work is in no piece");
        }

        private void RefreshBinding()
        {
            throw new NotImplementedException("RefreshBinding: its work is in no piece");
        }

        private void dgvPart_ProcessEnded(object sender, EventArgs e)
        {
            throw new NotImplementedException("dgvPart_ProcessEnded: its work is in no piece");
        }

        private void OptimizeCutting_UnselectEntities(object sender, EventArgs e)
        {
            throw new NotImplementedException("OptimizeCutting_UnselectEntities: its work is in no piece");
        }

        private void tvOptimizeCutting_NestingDoubleClick(object sender, EventArgs e)
        {
            throw new NotImplementedException("tvOptimizeCutting_NestingDoubleClick: its work is in no piece");
        }

        private void OptimizeCutting_UpdatePreviewPanel(object sender, EventArgs e)
        {
            throw new NotImplementedException("OptimizeCutting_UpdatePreviewPanel: its work is in no piece");
        }

        private void tvOptimizeCutting_BeginLoading(object sender, EventArgs e)
        {
            throw new NotImplementedException("tvOptimizeCutting_BeginLoading: its work is in no piece");
        }

        private void tvOptimizeCutting_EndLoading(object sender, EventArgs e)
        {
            throw new NotImplementedException("tvOptimizeCutting_EndLoading: its work is in no piece");
        }

        private void tvBundle_BeginLoading(object sender, EventArgs e)
        {
            throw new NotImplementedException("tvBundle_BeginLoading: its work is in no piece");
        }

        private void tvBundle_EndLoading(object sender, EventArgs e)
        {
            throw new NotImplementedException("tvBundle_EndLoading: its work is in no piece");
        }

        private void btnTempCalc_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("btnTempCalc_Click: its work is in no piece");
        }

        private void formSubContraManager_SpDisposing(object sender, EventArgs e)
        {
            throw new NotImplementedException("formSubContraManager_SpDisposing: its work is in no piece");
        }

        private void tiBundle_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("tiBundle_Click: its work is in no piece");
        }

        private void tiBar_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("tiBar_Click: its work is in no piece");
        }

        private void tiBar_Refresh(object sender, EventArgs e)
        {
            throw new NotImplementedException("tiBar_Refresh: its work is in no piece");
        }

        private void tiPart_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("tiPart_Click: its work is in no piece");
        }

        private void wur(bool value)
        {
            throw new NotImplementedException("wur: its work is in no piece");
        }

        private void wux(object value)
        {
            throw new NotImplementedException("wux: its work is in no piece");
        }

        private void viewFilters(bool value)
        {
            throw new NotImplementedException("viewFilters: its work is in no piece");
        }

        private void btnDisplayWorkload(bool value)
        {
            throw new NotImplementedException("btnDisplayWorkload: its work is in no piece");
        }

        private void updateNestbar(List<NestBar_Row> bradavanNestBar)
        {
            throw new NotImplementedException("updateNestbar: its work is in no piece");
        }

        private void updateProtocolLinkPpsTime(HashSet<int> mefIds)
        {
            throw new NotImplementedException("updateProtocolLinkPpsTime: its work is in no piece");
        }

        private bool getBradavanNestDetails()
        {
            throw new NotImplementedException("getBradavanNestDetails: its work is in no piece");
        }

        private bool ContainForToolPlan()
        {
            throw new NotImplementedException("ContainForToolPlan: its work is in no piece");
        }

        private void GenerateToolPlan(object value, bool save)
        {
            throw new NotImplementedException("GenerateToolPlan: its work is in no piece");
        }

        private void UpdateSelectedTab(object sender)
        {
            throw new NotImplementedException("UpdateSelectedTab: its work is in no piece");
        }

        private void CloseEditableObject(bool value)
        {
            throw new NotImplementedException("CloseEditableObject: its work is in no piece");
        }

        private void OnButtonRevert(object sender, bool value)
        {
            throw new NotImplementedException("OnButtonRevert: its work is in no piece");
        }

        private void InitStartWorkstation(object workstation)
        {
            throw new NotImplementedException("InitStartWorkstation: its work is in no piece");
        }

        private void EntityViewEnableVisible(object entity, bool value)
        {
            throw new NotImplementedException("EntityViewEnableVisible: its work is in no piece");
        }

        private void OnError(Action doAfterError, Exception ex, bool value)
        {
            throw new NotImplementedException("OnError: its work is in no piece");
        }

        private void OptimizeCutting_UpdatePreview(object sender, Jalvavel.Forms.Plm.Nesting.EntityChangedEventArgs e)
        {
            throw new NotImplementedException("OptimizeCutting_UpdatePreview: its work is in no piece");
        }

        private void FabJobRow_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            throw new NotImplementedException("FabJobRow_PropertyChanged: its work is in no piece");
        }

        private void _expForm_DoWork(object sender, DoWorkEventArgs e)
        {
            throw new NotImplementedException("_expForm_DoWork: its work is in no piece");
        }

        private void _expForm_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            throw new NotImplementedException("_expForm_RunWorkerCompleted: its work is in no piece");
        }

        private void EnsureViewNestDetVisible(NestDetViewRow nestdetViewRow)
        {
            throw new NotImplementedException("EnsureViewNestDetVisible: its work is in no piece");
        }

        private void EnsureVisibleActcut(ProductionEntity pde)
        {
            throw new NotImplementedException("EnsureVisibleActcut: its work is in no piece");
        }

        private void CreateNewHistoryBundleRow(ProductionEntity_Bundle pde, int idWsSrc, int idWsDest)
        {
            throw new NotImplementedException("CreateNewHistoryBundleRow: its work is in no piece");
        }

        private void CreateHistoryProdRowWs(int idWsDest, ProductionEntity pde)
        {
            throw new NotImplementedException("CreateHistoryProdRowWs: its work is in no piece");
        }

        private bool RecalcNeedableQtyandBarNeeded(List<ProductionEntity> bradavanPde, int idWsSrc, int idWsDest)
        {
            throw new NotImplementedException("RecalcNeedableQtyandBarNeeded: its work is in no piece");
        }

        private int[] GetNestdetIds(NestBar_Row nestBarRow)
        {
            throw new NotImplementedException("GetNestdetIds: its work is in no piece");
        }

        private List<ProductionEntity> ChangeWayIntoNestDetDatarowWay(List<ProductionEntity> bradavanPde, int idWsDest, int idWsSrc, bool changeQty)
        {
            throw new NotImplementedException("ChangeWayIntoNestDetDatarowWay: its work is in no piece");
        }
    }
}
