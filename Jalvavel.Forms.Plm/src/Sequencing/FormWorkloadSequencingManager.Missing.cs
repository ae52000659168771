// The workload sequencing manager's fields and routines that its pieces use and no piece declares, written from their callers.
using System;
using System.Collections.Generic;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Schedule;
using NormeLin;
using NormeLin.Plm.Feedback.Processing_Monitor;
using NormeLin.Plm.Sequencing.Workload;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Sequencing
{
    public partial class FormWorkloadSequencingManager : FormStandardManager<FormWorkloadSequencing>
    {
        // The workstation id of the selected resource node (-1 or 0: none), that Filter narrows the lists to.
        private int selectedWsId;
        // The sequenceable bundle, bar and part processings that the three lists show.
        private SP_DataTable bundleProcessings;
        private SP_DataTable barProcessings;
        private SP_DataTable partProcessings;
        // The selection totals of the parts, bars and bundles grids.
        private GridSelectionDescription partSelection = new GridSelectionDescription();
        private GridSelectionDescription barSelection = new GridSelectionDescription();
        private GridSelectionDescription bundleSelection = new GridSelectionDescription();
        private bool hcv;
        private Dictionary<int, int> _processingMefChkProd;
        private bool hasUnsavedDatas;

        // The three grids (parts, bars, bundles), each built by its own piece.
        private void InitGrids()
        {
            this.InitializeGrids();
            this.InitGridBars();
            this.InitGridBundle();
        }

        private void btnClearWsFilter_Click(object sender, EventArgs e)
        {
            this.Ressource_ClearSelection();
        }

        private void Init() => throw new NotImplementedException("Init: no piece shows what the screen sets up first");
        private void InitFilters() => throw new NotImplementedException("InitFilters: no piece shows the filters it sets up");
        private void InitResourceTree() => throw new NotImplementedException("InitResourceTree: no piece shows how the resource tree is set up");
        private void FillInWorkload() => throw new NotImplementedException("FillInWorkload: no piece shows what it fills");
        private void biControl_Click(object sender, EventArgs e) => throw new NotImplementedException("biControl_Click: no piece shows what the control button does");
        private void biCtxWorkload_PopupOpen(object sender, PopupOpenEventArgs e) => throw new NotImplementedException("biCtxWorkload_PopupOpen: no piece shows the workload menu's items");
        private void WorkloadDelete() => throw new NotImplementedException("WorkloadDelete: no piece shows which workload it deletes");
        private void SaveChangeWorkload(bool reload) => throw new NotImplementedException("SaveChangeWorkload: no piece shows how the workload changes are saved");
        private bool HasPartProcessing(AppointmentView appointmentView) => throw new NotImplementedException("HasPartProcessing: no piece shows it");
        private bool IsWorkloadProcessingMonitorBarOrBundle(Processing_Monitor_Row monitor, int workloadId) => throw new NotImplementedException("IsWorkloadProcessingMonitorBarOrBundle: no piece shows it");
        private void WorkloadSequenceBundlePositioning(Workload_Row workload) => throw new NotImplementedException("WorkloadSequenceBundlePositioning: no piece shows it");
        private void BeforeReload() => throw new NotImplementedException("BeforeReload: no piece shows it");
        private void AfterReload() => throw new NotImplementedException("AfterReload: no piece shows it");
        private List<int> GetAvailableRscListForBarOperation(int barId) => throw new NotImplementedException("GetAvailableRscListForBarOperation: no piece shows how a bar's resources are found");
        private void RefreshScheduler(AppointmentView appointmentView) => throw new NotImplementedException("RefreshScheduler: no piece shows it");
        private void LoadDashboard(bool reload) => throw new NotImplementedException("LoadDashboard: no piece shows the dashboard");
        private Workload_Row BundleToWorkloadRow(int bundleId, DateTime start, Workload_Row previous) => throw new NotImplementedException("BundleToWorkloadRow: no piece shows it");
        private List<int> GetBundleIDs(int pcsId) => throw new NotImplementedException("GetBundleIDs: no piece shows where a processing's bundles are read");
        private void ApplyLaunchFollowTask(Workload_Row previous, ProcessingType processingType, int barId) => throw new NotImplementedException("ApplyLaunchFollowTask: no piece shows it");
        private void ApplyLaunchFollowTask(ProcessingType processingType, int barId, int bundleId, DateTime start) => throw new NotImplementedException("ApplyLaunchFollowTask: no piece shows it");
        private void SetWorkloadPlanned(Workload_Row workload, DateTime start) => throw new NotImplementedException("SetWorkloadPlanned: no piece shows it");

        // The column names of the selected rows' time, quantity and workstation: no query of the tree gives them.
        private static class FieldNames
        {
            public static string Time => throw new NotImplementedException("FieldNames.Time: no query gives this column");
            public static string HeQty => throw new NotImplementedException("FieldNames.HeQty: no query gives this column");
            public static string WsId => throw new NotImplementedException("FieldNames.WsId: no query gives this column");
        }

        // The processing and MEF id columns of the MEF-check query: 030's GetProcessingMefChkProd gives neither name.
        private static class Workload_BaseDesc
        {
            public static string ColPCS_ID => throw new NotImplementedException("Workload_BaseDesc.ColPCS_ID: no query gives this column");
            public static string ColMEF_ID => throw new NotImplementedException("Workload_BaseDesc.ColMEF_ID: no query gives this column");
        }
    }
}
