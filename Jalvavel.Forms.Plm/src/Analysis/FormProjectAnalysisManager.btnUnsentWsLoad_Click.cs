/*
 * Event handlers and helpers of the project analysis manager form. They toggle the unsent
 * workstation-load view, reload views when a tab or panel changes, and generate a traceability
 * folder on a background worker. They also build the filter table for the selected analysis level,
 * feed production data into the workstation process tree, and refresh whichever tab is showing.
 * Most of them read the shared filter state in _analysisFilterObj (ComId, CntId, MultipleIds and
 * the other ids) together with _prjId. LoadWsAndTr caches the nesting-detail and nesting tables in
 * fields across calls, and RefreshMe clears dateTimeLast on every call before choosing a tab
 * branch.
 */
using ElnoRa;
using ElnoRa.Data.Alridex;
using ElnoRa.Data.Alridex.Plan;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Enums;
using NormeLin.Plm.Analysis;
using NormeLin.Plm.Analysis.AssemblyFilter;
using NormeLin.Plm.Analysis.ContractFilter;
using NormeLin.Plm.Analysis.DrawingFilter;
using NormeLin.Plm.Analysis.FabjobFilter;
using NormeLin.Plm.Analysis.JobFilter;
using NormeLin.Plm.Analysis.PartFilter;
using NormeLin.Plm.Analysis.PhaseFilter;
using NormeLin.Plm.Analysis.ProjectFilter;
using NormeLin.Plm.Enums;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.ProcessingTtsTime;
using NormeLin.Plm.Production;
using NormeLin.Plm.Ws;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Processes;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm;
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Analysis
{

    public sealed partial class FormProjectAnalysisManager : FormStandardManager<FormProjectAnalysis>
    {
        /// <summary>
        /// Toggles the unsent view only when one of the two load buttons is already checked. With
        /// unsent checked, a click unchecks it. With only remain checked, a click checks unsent.
        /// With neither checked, the click changes nothing.
        /// </summary>
        void btnUnsentWsLoad_Click(object a, EventArgs b)
        {

            if (Form.btnRemainWsLoad.Checked == true || Form.btnUnsentWsLoad.Checked == true)
            {
                // The new checked state is pushed to the tree and the tree is rebuilt, so the
                // displayed values follow the button right away.
                Form.btnUnsentWsLoad.Checked = !Form.btnUnsentWsLoad.Checked;
                Form.projectWsAnalysisControl1.SpWorkstationLoad.ShowUnsentValue = Form.btnUnsentWsLoad.Checked;
                ((SpWorkstationTree)Form.projectWsAnalysisControl1.SpWorkstationLoad).RebuildTree();
            }
        }

        /// <summary>
        /// Every tab change reloads the workstations and then the date selector.
        /// </summary>
        void spTabStrip1_SelectedTabChanged(object a, EventArgs b)
        {
            ReloadWorkstations();
            LoadDateSelector();
        }

        /// <summary>
        /// A right-click clears the simple ids and refreshes. It does nothing while a load is
        /// running or while the save button is enabled.
        /// </summary>
        void sspWsLoadResources_Click(object a, MouseEventArgs b)
        {
            if (IsLoading() == false && Form.tsBtnSave.Enabled == false)
            {
                if (b.Button == MouseButtons.Right)
                {
                    _analysisFilterObj.ResetSimpleIds();
                    RefreshMe();
                }
            }

        }

        /// <summary>
        /// Runs on the background worker thread. A ComId above zero takes precedence and generates
        /// for the project. Otherwise a CntId above zero generates for the contract, and with
        /// neither set nothing is generated. Only the project call passes the trailing false
        /// argument.
        /// </summary>
        void bgwGenerateTracabilityFolder_DoWork(object a, System.ComponentModel.DoWorkEventArgs b)
        {
            if (_analysisFilterObj.ComId > 0)
            {
                Jalvavel.Processes.Plm.Analysis.GenerateTracabilityFolder.GenerateForProject(
                    _prjId,
                    _analysisFilterObj.ComId,
                    Param.AnalysExporteFolderTraceability,
                    Param.AnalyseRptTraceabilityId,
                    Param.AnlNumPattern,
                    IsStockManagementLink,
                    false);
            }
            else if (_analysisFilterObj.CntId > 0)
            {
                Jalvavel.Processes.Plm.Analysis.GenerateTracabilityFolder.GenerateForContract(
                    _prjId,
                    _analysisFilterObj.CntId,
                    Param.AnalysExporteFolderTraceability,
                    Param.AnalyseRptTraceabilityId,
                    Param.AnlNumPattern,
                    IsStockManagementLink);
            }
        }

        /// <summary>
        /// Only expanding the panel, not collapsing it, loads the bar grid of the bar analysis
        /// control. The load is skipped while that grid reports it is busy, so repeated expansions
        /// do not start a second load.
        /// </summary>
        void projectWsAnalysisControl1_ExpandedChanged(object a, ExpandedChangeEventArgs b)
        {
            if (b.NewExpandedValue == true)
            {
                if (Form.projectBarAnalysisControl1.DgvManBars.IsBusy == false)
                {
                    Form.projectBarAnalysisControl1.DgvManBars.LoadDataAuto();

                }
            }
        }

        /// <summary>
        /// The casting grid is refreshed each time the stock tracking panel is expanded, never on
        /// collapse.
        /// </summary>
        void projectStockTrackingControl1_ExpandedChanged(object a, ExpandedChangeEventArgs b)
        {
            if (b.NewExpandedValue == true)
            {
                RefreshCastingGrid();

            }
        }

        /// <summary>
        /// Only changes to MultipleIds reload the date selector; all other property changes are
        /// ignored.
        /// </summary>
        void ProjectAnalysisFilterObject_PropertyChanged(object a, System.ComponentModel.PropertyChangedEventArgs b)
        {
            if (b.PropertyName == nameof(AnalysisFilterObject.MultipleIds))
            {
                LoadDateSelector();
            }
        }

        /// <summary>
        /// The button is enabled only when a ComId or CntId above zero is set, the traceability
        /// report id is above zero and the export folder path is non-empty. This matches the two
        /// branches of the DoWork handler. For example, ComId 0, CntId 5 and report id 3 with a
        /// folder path set gives enabled; ComId 0 and CntId 0 gives disabled whatever the
        /// parameters.
        /// </summary>
        void UpdateTracabilityBtnsEnabledState(bool enable = true)
        {
            Form.btnGenerateTracabilityFolder.Enabled = (((_analysisFilterObj.ComId > 0)
                || (_analysisFilterObj.CntId > 0))
                && (Param.AnalyseRptTraceabilityId > 0 && Param.AnalysExporteFolderTraceability.Length > 0));
        }

        /// <summary>
        /// Maps the selected analysis level to its filter table builder. A level not listed in the
        /// switch returns null. Each builder chooses between a query on the ids in MultipleIds and
        /// a query on the state values picked in the state selector.
        /// </summary>
        SOLVEVAN_Table GetFilterObjects()
        {

            SOLVEVAN_Table retVal = null;
            ProjectAnalysisFilter sel = SelectedProjectAnalysisFilter;
            switch (sel)
            {
                case ProjectAnalysisFilter.Project:
                    retVal = GetProjectFilter();
                    break;
                case ProjectAnalysisFilter.Contract:
                    retVal = GetContractFilter();
                    break;
                case ProjectAnalysisFilter.Drawing:
                    retVal = GetDrawingFilter();
                    break;
                case ProjectAnalysisFilter.Assembly:
                    retVal = GetAssemblyFilter();
                    break;
                case ProjectAnalysisFilter.Part:
                    retVal = GetPartFilter();

                    break;
                case ProjectAnalysisFilter.Phase:
                    retVal = GetPhaseFilter();
                    break;
                case ProjectAnalysisFilter.Job:
                    retVal = GetJobFilter();
                    break;
                case ProjectAnalysisFilter.Fabjob:
                    retVal = GetFabjobFilter();
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// The id-based variant uses the project and MultipleIds; otherwise contracts are selected
        /// by the chosen states.
        /// </summary>
        ContractFilter_Table GetContractFilter()
        {
            if (IsContractSearchByIds() == true) return NormeLin.Plm.Analysis.ContractFilter.ContractFilter_Factory.GetContractFilterTableByContractIds(_prjId, _analysisFilterObj.MultipleIds);
            else return NormeLin.Plm.Analysis.ContractFilter.ContractFilter_Factory.GetContractFilterTable(_prjId, Form.projectMgrStateFilterSelector.GetSelectedValues());
        }

        /// <summary>
        /// The status-based variant also passes CntId, all archive statuses, a null argument and
        /// false.
        /// </summary>
        ProjectFilter_Table GetProjectFilter()
        {
            if (IsProjectSearchByIds() == true) return NormeLin.Plm.Analysis.ProjectFilter.ProjectFilter_Factory.GetProjectFilterTableByProjectIds(_prjId, _analysisFilterObj.MultipleIds);
            else return NormeLin.Plm.Analysis.ProjectFilter.ProjectFilter_Factory.GetProjectFilterTableByProjectStatus(_prjId, _analysisFilterObj.CntId, Form.projectMgrStateFilterSelector.GetSelectedValues(), MefArchiveStatusFilter.All, null, false);
        }

        /// <summary>
        /// The id-based variant is keyed by ComId rather than _prjId. The state-based variant
        /// passes project, ComId and CntId.
        /// </summary>
        DrawingFilter_Table GetDrawingFilter()
        {
            if (IsDrawingSearchByIds() == true) return NormeLin.Plm.Analysis.DrawingFilter.DrawingFilter_Factory.GetDrawingFilterTable(_analysisFilterObj.ComId, _analysisFilterObj.MultipleIds);
            else return NormeLin.Plm.Analysis.DrawingFilter.DrawingFilter_Factory.GetDrawingFilterTable(_prjId, _analysisFilterObj.ComId, _analysisFilterObj.CntId, Form.projectMgrStateFilterSelector.GetSelectedValues());
        }

        /// <summary>
        /// Both variants pass DwgId and ComId, but in a different argument order. Only the
        /// state-based one adds the project and CntId.
        /// </summary>
        AssemblyFilter_Table GetAssemblyFilter()
        {
            if (IsAssemblySearchByIds() == true) return NormeLin.Plm.Analysis.AssemblyFilter.AssemblyFilter_Factory.GetAssemblyFilterTable(_analysisFilterObj.ComId, _analysisFilterObj.DwgId, _analysisFilterObj.MultipleIds);
            else return NormeLin.Plm.Analysis.AssemblyFilter.AssemblyFilter_Factory.GetAssemblyFilterTable(_prjId, _analysisFilterObj.DwgId, _analysisFilterObj.ComId, _analysisFilterObj.CntId, Form.projectMgrStateFilterSelector.GetSelectedValues());
        }

        /// <summary>
        /// The id-based variant narrows by ComId, DwgId and AssId. The state-based one uses only
        /// the project and the states.
        /// </summary>
        PartFilter_Table GetPartFilter()
        {
            if (IsPartSearchByIds() == true) return NormeLin.Plm.Analysis.PartFilter.PartFilter_Factory.GetPartFilterTable(_analysisFilterObj.ComId, _analysisFilterObj.DwgId, _analysisFilterObj.AssId, _analysisFilterObj.MultipleIds);
            else return NormeLin.Plm.Analysis.PartFilter.PartFilter_Factory.GetPartFilterTable(_prjId, Form.projectMgrStateFilterSelector.GetSelectedValues());
        }


        /// <summary>
        /// Neither variant reads the state selector. The non-id variant simply omits MultipleIds.
        /// </summary>
        PhaseFilter_Table GetPhaseFilter()
        {
            if (IsPhaseSearchByIds() == true) return NormeLin.Plm.Analysis.PhaseFilter.PhaseFilter_Factory.GetPhaseFilterTable(_prjId, _analysisFilterObj.ComId, _analysisFilterObj.CntId, _analysisFilterObj.MultipleIds);
            else return NormeLin.Plm.Analysis.PhaseFilter.PhaseFilter_Factory.GetPhaseFilterTable(_prjId, _analysisFilterObj.ComId, _analysisFilterObj.CntId);
        }

        /// <summary>
        /// As with phases, the state selector is not used. FasId is passed in both variants.
        /// </summary>
        JobFilter_Table GetJobFilter()
        {
            if (IsJobSearchByIds() == true) return NormeLin.Plm.Analysis.JobFilter.JobFilter_Factory.GetJobFilterTable(_prjId, _analysisFilterObj.FasId, _analysisFilterObj.ComId, _analysisFilterObj.CntId, _analysisFilterObj.MultipleIds);
            else return NormeLin.Plm.Analysis.JobFilter.JobFilter_Factory.GetJobFilterTable(_prjId, _analysisFilterObj.FasId, _analysisFilterObj.ComId, _analysisFilterObj.CntId);
        }

        /// <summary>
        /// The status-based variant passes all archive statuses, a null argument and false, like
        /// the project filter.
        /// </summary>
        FabjobFilter_Table GetFabjobFilter()
        {

            if (IsFabjobSearchByIds() == true) return NormeLin.Plm.Analysis.FabjobFilter.FabjobFilter_Factory.GetFabjobFilterTable(_prjId, _analysisFilterObj.MultipleIds);
            else return NormeLin.Plm.Analysis.FabjobFilter.FabjobFilter_Factory.GetFabjobFilterTable(_prjId, Form.projectMgrStateFilterSelector.GetSelectedValues(), MefArchiveStatusFilter.All, null, false);

        }

        /// <summary>
        /// Loads the process production tree only when the tree is visible, MultipleIds is
        /// non-empty, a workstation is selected and that workstation has more than one cell. In
        /// every other case the code after the visibility block clears the manager and sets WsId to
        /// 0.
        /// </summary>
        void LoadWsAndTr()
        {
            int[] sels = _analysisFilterObj.MultipleIds;
            int filter = (int)SelectedProjectAnalysisFilter;
            bool loadTracability = false;
            if (Form.projectWsAnalysisControl1.ProcessProductionTreeView.Visible == true)
            {
                if (sels != null && sels.Length > 0 && _workstationSelected != null)
                {
                    // The bar table is dropped as soon as a selection exists, even if the cell
                    // count check below fails.
                    NestBar_Table = null;

                    string title = null;
                    Ws_Row row = ((SpWorkstationTree)Form.projectWsAnalysisControl1.SpWorkstationLoad).WsTable.FindById(_workstationSelected.EntityId);
                    // When the workstation id is not found in the workstation table, the title is
                    // left null.
                    if (row != null) title = row.WS_NAM.ToString();
                    Form.projectWsAnalysisControl1.ProcessProductionTreeView.SetTitle(title);
                    if (_workstationSelected.Cells.Count > 1)
                    {
                        // The manager is created once and then cleared and reused on later calls.
                        if (ProcessProductionManager == null) ProcessProductionManager = new ProcessProductionManager(new Jalvavel.Processes.Plm.HanchAutoMarkManager());
                        else ProcessProductionManager.Clear();

                        // The nesting-detail and nesting tables are loaded only while
                        // Nestdet_Table is null and are reused after that. The bar table, in
                        // contrast, is reloaded on every call for the current ids and filter
                        // level.
                        if ((Nestdet_Table == null))
                        {
                            Nestdet_Table = NormeLin.Plm.Nestdet.Nestdet_Factory.GetByMefIdWithOtherFields(_prjId, -1, null);
                            // The index on these four columns is added once, right after the table
                            // is loaded, so it is not added again on reuse.
                            Nestdet_Table.AddIndex(nameof(NormeLin.Plm.Nestdet.Nestdet_Row.MEF_ID), nameof(NormeLin.Plm.Nestdet.Nestdet_Row.NOR_POS), R.WsNomenRef, R.MefOrgId);
                            NestingTable = NormeLin.Plm.Nesting.Nesting_Factory.GetByCpyIdSansProvisoire(_prjId);

                        }
                        NestBar_Table = NormeLin.Plm.NestBar.NestBar_Factory.GetByObjIds(sels, filter);
                        ProcessProductionManager.LoadByByObjIds(sels, filter);
                        // The cached tables and the tree's workstation table are attached to the
                        // manager's data before the data object is handed to the tree view.
                        ProcessProductionManager.ProcessProductionData.NestdetTable = Nestdet_Table;
                        ProcessProductionManager.ProcessProductionData.NestbarTable = NestBar_Table;
                        ProcessProductionManager.ProcessProductionData.NestingTable = NestingTable;
                        ProcessProductionManager.ProcessProductionData.WsTable = ((SpWorkstationTree)Form.projectWsAnalysisControl1.SpWorkstationLoad).WsTable;
                        Form.projectWsAnalysisControl1.ProcessProductionTreeView.ProcessProductionData = ProcessProductionManager.ProcessProductionData;
                        Form.projectWsAnalysisControl1.ProcessProductionTreeView.WsId = _workstationSelected.EntityId;

                        loadTracability = true;
                    }
                }

            }



            // Clears the tree whenever no production data was loaded on this call.
            if (loadTracability == false)
            {
                // Guards against the manager not having been created yet.
                if (ProcessProductionManager != null) ProcessProductionManager.Clear();
                Form.projectWsAnalysisControl1.ProcessProductionTreeView.WsId = 0;
            }
        }

        /// <summary>
        /// Resets the date and load buttons, then refreshes only the selected tab. The filter tab
        /// reloads its grid and returns early. The info tab re-initializes its three controls and
        /// reloads, then fills the selected Gantt view. Any other tab ends up with only the reset
        /// applied.
        /// </summary>
        void RefreshMe()
        {
            dateTimeLast = null;
            Form.btnRemainWsLoad.Enabled = false;
            Form.btnUnsentWsLoad.Enabled = false;
            Form.calendarViewSelector.Visible = false;

            if (Form.spTabStrip1.SelectedTab == Form.btnLevelFilter)
            {
                LoadDatableCsl();
                RefreshFilterView();
                return;
            }

            if (Form.spTabStrip1.SelectedTab == Form.btnLevelInfo)
            {
                // The TTS Gantt tab is shown only at the Fabjob level and only with the TTS
                // simulation authorization.
                Form.stiGanttTts.Visible = Form.projectAnalysisFilterSelector.Value == ProjectAnalysisFilter.Fabjob && VelviLor.Manager.HaveAutorisation(ValvoNia.Base.Features.TTSSimulationInterface);
                Form.projectBarAnalysisControl1.Initialize();
                Form.projectStockTrackingControl1.Initialize();
                Form.projectWsAnalysisControl1.Initialize();

                ReloadInfoTab();
                // SuspendLoading stays true while the parameter is assigned and the focus date is
                // set, and goes false only after both are done.
                if (Form.stcInfos.SelectedTab == Form.stiGantt)
                {
                    Form.calendarViewSelector.Visible = true;
                    Form.formFeebbackProdGantt.SuspendLoading = true;
                    var assIds = new List<int>();
                    // Gathers the ids of every row in WorkstationTable so the date range query
                    // covers all of them.
                    foreach (Ws_Row wsrow in WorkstationTable)
                    {
                        assIds.Add(wsrow.WS_ID.ToInt32(0));
                    }
                    // The min and max dates come back as a pair. When it is null, the Gantt keeps
                    // its current position.
                    dateTimeLast = FeedbackFbkCsl_Factory.GetMinMaxDateDebForPart(Form.projectAnalysisFilterSelector.Value, _analysisFilterObj.MultipleIds, assIds.ToArray());
                    // Operations are shown only at the Contract or Project level.
                    Form.formFeebbackProdGantt.ShowOperations = Form.projectAnalysisFilterSelector.Value == ProjectAnalysisFilter.Contract || Form.projectAnalysisFilterSelector.Value == ProjectAnalysisFilter.Project;

                    Form.formFeebbackProdGantt.Param = new WorkstationProjectResourcesDataParam(Form.projectAnalysisFilterSelector.Value, _analysisFilterObj.MultipleIds);
                    if (dateTimeLast != null) Form.formFeebbackProdGantt.FocusToDate(dateTimeLast.Item1, dateTimeLast.Item2);
                    Form.formFeebbackProdGantt.SuspendLoading = false;
                }

                else if (Form.stcInfos.SelectedTab == Form.stiGanttTts && Form.projectAnalysisFilterSelector.Value == ProjectAnalysisFilter.Fabjob)
                {
                    if (VelviLor.Manager.HaveAutorisation(ValvoNia.Base.Features.TTSSimulationInterface))
                    {
                        // The TTS view works on the single current id rather than on MultipleIds.
                        // Its TTS data is created first if none exists for that id.
                        int iId = _analysisFilterObj.CurrentId;
                        if (ProcessingTtsTime_Factory.HaveDataForMef(iId) == false)
                        {
                            DoCreateOrRecalculateTTSData(_prjId, iId);
                        }

                        Form.calendarViewSelector.Visible = true;
                        Form.formFeebbackProdGanttTts.SuspendLoading = true;
                        var assIds = new List<int>();
                        foreach (Ws_Row wsrow in WorkstationTable)
                        {
                            assIds.Add(wsrow.WS_ID.ToInt32(0));
                        }
                        dateTimeLast = FeedbackFbkCsl_Factory.GetMinMaxDateDebForPart(Form.projectAnalysisFilterSelector.Value, new int[] { iId }, assIds.ToArray());

                        Form.formFeebbackProdGanttTts.Param = new WorkstationFabjobEntityResourcesDataParam(iId);
                        if (dateTimeLast != null) Form.formFeebbackProdGanttTts.FocusToDate(dateTimeLast.Item1, dateTimeLast.Item2);
                        Form.formFeebbackProdGanttTts.SuspendLoading = false;
                    }
                }

                // Info buttons are refreshed for any info sub-tab, including when neither Gantt
                // branch ran.
                RefreshInfoButtons();
            }
        }

        /// <summary>
        /// Loading the filter grid is delegated to the grid's own auto-load.
        /// </summary>
        void LoadDatableCsl()
        {
            Form.dgvFilter.LoadDataAuto();

        }

    }


}
