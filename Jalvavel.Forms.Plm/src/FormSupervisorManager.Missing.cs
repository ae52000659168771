// Members of the supervisor's manager (FormSupervisorManager) that its pieces call and no piece holds, written from their
// callers: the bookmark grid's lock row (the row whose cells carry a lock file path; a right-click elsewhere offers no
// unlock menu) and the workstation refresh, which the bookmark timer and the opening start: the refresh button is
// disabled while it runs (StartRefresh) and OnRefreshCompleted, its continuation, enables it again. Also the site
// bookmark dictionary the constructor makes, the workstation-id filter of the unlock request (bk, a compiler closure of
// another build), the workstation's benches (WsBench_Factory.GetByWsId), and the routines and handlers no piece holds
// and whose work no piece shows: they throw.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ElnoRa.Data.Alridex.LayoutGamme;
using ElnoRa.Data.Alridex.LayoutGamme.ItemList;
using Jalvavel.Logic.Services.Melbevan;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.WorkstationView;
using NormeLin.Plm.WsBench;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormSupervisorManager
    {
        /// <summary>The index of the bookmark grid's row whose cells hold the lock file paths (set when the rows are built).</summary>
        private int lockFileRowIndex = -1;

        /// <summary>The refresh pass stops between workstations once cancelled; nothing in the pieces cancels it.</summary>
        private CancellationToken refreshCancellationToken;

        /// <summary>Reads the workstations' supervisor data in the background, the refresh button disabled until it ends.</summary>
        private void StartBackgroundRefresh()
        {
            StartRefresh();
            Task.Run(new System.Action(RefreshMonitorWorksataion), refreshCancellationToken).ContinueWith(OnRefreshCompleted);
        }

        /// <summary>The sites' bookmarks, made empty by the constructor (no piece fills or reads it).</summary>
        private Dictionary<string, string> dctSiteBookmark;

        /// <summary>The benches of one workstation (the bench reading's table, ManageMessages).</summary>
        private WsBench_Table GetTBWorkstationWsBench(int workstationId)
        {
            return WsBench_Factory.GetByWsId(workstationId);
        }

        /// <summary>The unlock request's filter: the workstation item whose id is the requested one.</summary>
        private sealed class bk
        {
            public string wsId;

            public bool bkt(WorkstationItem item)
            {
                return item.WsId.ToString() == wsId;
            }
        }

        // Routines and handlers the pieces call that no piece holds and whose work no piece shows.
        private void RefreshCurrentTab() => throw new NotImplementedException("FormSupervisorManager.RefreshCurrentTab: no piece shows its work");
        private void PrintManagementPlm_Update() => throw new NotImplementedException("FormSupervisorManager.PrintManagementPlm_Update: no piece shows its work");
        private void ReloadData() => throw new NotImplementedException("FormSupervisorManager.ReloadData: no piece shows its work");
        private void bgf() => throw new NotImplementedException("FormSupervisorManager.bgf: no piece shows its work");
        private void bdw() => throw new NotImplementedException("FormSupervisorManager.bdw: no piece shows its work");
        private void bfk() => throw new NotImplementedException("FormSupervisorManager.bfk: no piece shows its work");
        private void RefreshLayoutSelection() => throw new NotImplementedException("FormSupervisorManager.RefreshLayoutSelection: no piece shows its work");
        private void UpdateDisplayWorkstationResourceLoad() => throw new NotImplementedException("FormSupervisorManager.UpdateDisplayWorkstationResourceLoad: no piece shows its work");
        private void OnVerticalResize() => throw new NotImplementedException("FormSupervisorManager.OnVerticalResize: no piece shows its work");
        private void nestbundle_loaded_Layout() => throw new NotImplementedException("FormSupervisorManager.nestbundle_loaded_Layout: no piece shows its work");
        private void nestbundle_loaded_Plan() => throw new NotImplementedException("FormSupervisorManager.nestbundle_loaded_Plan: no piece shows its work");
        private void bgl() => throw new NotImplementedException("FormSupervisorManager.bgl: no piece shows its work");
        private void bgk() => throw new NotImplementedException("FormSupervisorManager.bgk: no piece shows its work");
        private void bgi() => throw new NotImplementedException("FormSupervisorManager.bgi: no piece shows its work");
        private void ReorgAfterLoad() => throw new NotImplementedException("FormSupervisorManager.ReorgAfterLoad: no piece shows its work");
        private void RefreshWorkstationView() => throw new NotImplementedException("FormSupervisorManager.RefreshWorkstationView: no piece shows its work");
        private void UpdateProcessData() => throw new NotImplementedException("FormSupervisorManager.UpdateProcessData: no piece shows its work");
        private void AddChildrenNodeBookMark() => throw new NotImplementedException("FormSupervisorManager.AddChildrenNodeBookMark: no piece shows its work");
        private void Init_graphic_module() => throw new NotImplementedException("FormSupervisorManager.Init_graphic_module: no piece shows its work");
        private void Init_Sanding() => throw new NotImplementedException("FormSupervisorManager.Init_Sanding: no piece shows its work");
        private void ReloadControl() => throw new NotImplementedException("FormSupervisorManager.ReloadControl: no piece shows its work");
        private void AfterLoadData() => throw new NotImplementedException("FormSupervisorManager.AfterLoadData: no piece shows its work");
        private void ReadTxtFile() => throw new NotImplementedException("FormSupervisorManager.ReadTxtFile: no piece shows its work");
        private void ReadFileTaskStarted() => throw new NotImplementedException("FormSupervisorManager.ReadFileTaskStarted: no piece shows its work");
        private void InitializeDGV() => throw new NotImplementedException("FormSupervisorManager.InitializeDGV: no piece shows its work");
        private void InitializeDisplay() => throw new NotImplementedException("FormSupervisorManager.InitializeDisplay: no piece shows its work");
        private void PrepareClose() => throw new NotImplementedException("FormSupervisorManager.PrepareClose: no piece shows its work");
        private void ClearAfterClose() => throw new NotImplementedException("FormSupervisorManager.ClearAfterClose: no piece shows its work");
        private void ResetHoveredRow() => throw new NotImplementedException("FormSupervisorManager.ResetHoveredRow: no piece shows its work");
        private void ReleaseData() => throw new NotImplementedException("FormSupervisorManager.ReleaseData: no piece shows its work");
        private void bfw(object sender) => throw new NotImplementedException("FormSupervisorManager.bfw: no piece shows its work");
        private void SetReloadData(bool reload) => throw new NotImplementedException("FormSupervisorManager.SetReloadData: no piece shows its work");
        private bool LayoutTabIsSelected() => throw new NotImplementedException("FormSupervisorManager.LayoutTabIsSelected: no piece shows its work");
        private bool checkCacheWorkstation() => throw new NotImplementedException("FormSupervisorManager.checkCacheWorkstation: no piece shows its work");
        private void ShowNestDetRow(NestDetViewRow row) => throw new NotImplementedException("FormSupervisorManager.ShowNestDetRow: no piece shows its work");
        private void RefreshLayout(Layout layout) => throw new NotImplementedException("FormSupervisorManager.RefreshLayout: no piece shows its work");
        private void ReadFileTaskCompleted(Task task) => throw new NotImplementedException("FormSupervisorManager.ReadFileTaskCompleted: no piece shows its work");
        private void PopulateTabBench(string benchLabel) => throw new NotImplementedException("FormSupervisorManager.PopulateTabBench: no piece shows its work");
        private void WriteImageWws(WorkstationViewRow workstationViewRow, MelbevanApi melbevanApi) => throw new NotImplementedException("FormSupervisorManager.WriteImageWws: no piece shows its work");
        private void bundle_node_selected(object sender, EventArgs e) => throw new NotImplementedException("FormSupervisorManager.bundle_node_selected: no piece shows its work");
        private void bar_node_selected(object sender, EventArgs e) => throw new NotImplementedException("FormSupervisorManager.bar_node_selected: no piece shows its work");
        private void part_node_selected(object sender, EventArgs e) => throw new NotImplementedException("FormSupervisorManager.part_node_selected: no piece shows its work");
        private void RefreshWorkstationInfo(object sender, System.Timers.ElapsedEventArgs e) => throw new NotImplementedException("FormSupervisorManager.RefreshWorkstationInfo: no piece shows its work");
        private void DgvPart_ProcessEnded(object sender, EventArgs e) => throw new NotImplementedException("FormSupervisorManager.DgvPart_ProcessEnded: no piece shows its work");
        private void TvOptimizeCutting_BeforeNodeDragStart(object sender, AdvTreeNodeCancelEventArgs e) => throw new NotImplementedException("FormSupervisorManager.TvOptimizeCutting_BeforeNodeDragStart: no piece shows its work");
        private void TvOptimizeCutting_UpdatePreviewPanel(object sender, EventArgs e) => throw new NotImplementedException("FormSupervisorManager.TvOptimizeCutting_UpdatePreviewPanel: no piece shows its work");
        private void TvOptimizeCutting_UnselectEntities(object sender, EventArgs e) => throw new NotImplementedException("FormSupervisorManager.TvOptimizeCutting_UnselectEntities: no piece shows its work");
        private void TvBundle_BeforeNodeDragStart(object sender, AdvTreeNodeCancelEventArgs e) => throw new NotImplementedException("FormSupervisorManager.TvBundle_BeforeNodeDragStart: no piece shows its work");
        private void TsGeneral_SelectedTabChanged(object sender, TabStripTabChangedEventArgs e) => throw new NotImplementedException("FormSupervisorManager.TsGeneral_SelectedTabChanged: no piece shows its work");
        private void btnSupervisorWeb_Click(object sender, EventArgs e) => throw new NotImplementedException("FormSupervisorManager.btnSupervisorWeb_Click: no piece shows its work");
        private void layoutManager_CurrentWorkstationChanged(object sender, EventArgs e) => throw new NotImplementedException("FormSupervisorManager.layoutManager_CurrentWorkstationChanged: no piece shows its work");
    }
}
