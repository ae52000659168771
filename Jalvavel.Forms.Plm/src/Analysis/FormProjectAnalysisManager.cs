/*
 * Drives a project analysis form that shows workstation load, feedback Gantt charts and part
 * filters for a chosen analysis level. Each constructor funnels its ids and optional level into
 * the main constructor. That constructor sets up the form's controls and decides from
 * part-checking data whether the form runs in update mode. It then restores the user's last
 * selector choices, caps the level the selector may show and loads the filters. Open takes the key
 * and loads the form data; AfterOpenAndNew fills the Gantt resources for that id. BeforeSave asks
 * for confirmation when a stock link is configured, and BeforeClose stores the selector choices
 * and stops pending work.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using Microsoft.Web.WebView2.Core;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex;
using ElnoRa.Data.Alridex.Analysis;
using ElnoRa.Data.Alridex.Plan;
using ElnoRa.Data.Alridex.Production;
using ElnoRa.Data.Alridex.ProjectManager;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.Base.Tools;
using NormeLin.Base;
using NormeLin.Base.Operation;
using NormeLin.Plm.Analysis;
using NormeLin.Plm.Analysis.ContractFilter;
using NormeLin.Plm.Analysis.Casting;
using NormeLin.Plm.Analysis.ProjectBarAnalysis;
using NormeLin.Plm.Analysis.ProjectFilter;
using NormeLin.Plm.Analysis.ProjectPartAnalysis;
using NormeLin.Plm.Enums;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.Feedback_Type;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Plan;
using NormeLin.Plm.Production;
using NormeLin.Plm.Ws;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Nesting;
using Jalvavel.Forms.Plm.Plan;
using VelviLor;
using ZalneBex.Enums;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm.Analysis;
using TeldaRia;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.ServiceModel;

namespace Jalvavel.Forms.Plm.Analysis
{
    public sealed partial class FormProjectAnalysisManager : FormStandardManager<FormProjectAnalysis>
    {
        private Tuple<DateTime, TimeSpan> dateTimeLast;
        private NormeLin.Plm.Ws.Ws_Table WorkstationTable;
        private NormeLin.Plm.Analysis.AnalysisFilterObject _analysisFilterObj;
        private List<string> tasksName;
        /// <summary>
        /// Starts at -1 and is replaced by the key parsed in Open; AfterOpenAndNew later passes it
        /// as the id for the workstation query.
        /// </summary>
        private int _pceId = -1;
        private bool _showAllParts = true;
        /// <summary>
        /// Set only in the constructor, when part checking is on and an explicit level came with a
        /// list of ids; it chooses between additional and standard filter sets.
        /// </summary>
        private bool ModeUpdate;
        private UnitConverter UnitConverter;
        private NormeLin.Plm.Analysis.ProjectFilter.ProjectFilter_Table ProjectFilterTable;
        private NormeLin.Plm.Analysis.ContractFilter.ContractFilter_Table ContractFilterTable;
        private NormeLin.Plm.Analysis.ProjectBarAnalysis.ProjectBarAnalysis_Table ProjectBarTable;
        private FeedbackFbkCsl_Table FeedbackTable;
        private FeedbackFbkCsl_Table FeedbackTableAll;
        /// <summary>
        /// Resolved once per manager instance from this class's type, through the current user.
        /// </summary>
        private Function function = CurrentUser.GetFunctionByType(typeof(FormProjectAnalysisManager));
        private DataTable DataTableFilter;
        private NormeLin.Plm.Analysis.ProjectBarAnalysis.ProjectBarAnalysis_Row _projBarRow;
        private NormeLin.Plm.Analysis.Casting.Casting_Row _castingRow;
        private NormeLin.Plm.Analysis.ProjectPartAnalysis.ProjectPartAnalysis_Row _projPartRow;
        private NormeLin.Plm.Feedback.Feedback_Type.Feedback_Type_Table _feedbackTable;
        private Color? colorWhenNotFound = null;
        private List<DataGridViewColumn> _dataGridCustomColumns;
        private DrawingStatusCollection drawingStatusCollection;
        private BackGroundWorkerForm _backgroundWorkerForm;
        private BackgroundWorker _backgroundworker;
        private double? qty = null;
        private NormeLin.Plm.Analysis.Casting.Casting_Row _rProject;
        private ElnoRa.Data.Alridex.ProgressMonitorManager ProgressMonitorManager;
        private Operation_Table _operationTable;
        private ProjectAnalysisFilter? _projectAnalysisFilter = null;
        private WorkstationNode _workstationSelected;
        private ProcessProductionManager ProcessProductionManager;
        private Nestdet_Table Nestdet_Table;
        private Nesting_Table NestingTable;
        private NestBar_Table NestBar_Table;
        private PartToolingProdLoader _partToolingLoader;
        private bool IsStockManagementLink;
        private CancellationTokenSource cancellationTokenSource;
        private ManualResetEvent manualResetEvent;
        /// <summary>
        /// Reads and writes the form's analysis filter selector directly, so the value lives in the
        /// control rather than in a field.
        /// </summary>
        private ProjectAnalysisFilter SelectedProjectAnalysisFilter
        {
            get => Form.projectAnalysisFilterSelector.Value;
            set
            {
                // An equal value is not written back, so the selector is only touched on a real
                // change.
                if (Form.projectAnalysisFilterSelector.Value != value)
                {
                    Form.projectAnalysisFilterSelector.Value = value;
                }
            }
        }

        /// <summary>
        /// Passes -1 for every id and no level, so the level falls back to the user's saved choice
        /// in the main constructor.
        /// </summary>
        public FormProjectAnalysisManager() 
            : this(-1, -1, -1, -1, -1, -1, null)
        {
        }

        /// <summary>
        /// Packs the separate ids into a filter object so every path ends in the same constructor.
        /// </summary>
        public FormProjectAnalysisManager(int cntId, int comId, int dwgId, int assId, int pceId, int mefId, ProjectAnalysisFilter? projectAnalysisFilter)
            : this(new NormeLin.Plm.Analysis.AnalysisFilterObject() { CntId = cntId, ComId = comId, DwgId = dwgId, AssId = assId, PceId = pceId, MefId = mefId }, projectAnalysisFilter)
        {

        }

        /// <summary>
        /// Uses the level carried by the filter object itself as the initial analysis level.
        /// </summary>
        public FormProjectAnalysisManager(NormeLin.Plm.Analysis.AnalysisFilterObject analysisFilterObj) : this(analysisFilterObj, analysisFilterObj.Level)
        {            
        }

        public FormProjectAnalysisManager(NormeLin.Plm.Analysis.AnalysisFilterObject analysisFilterObj, ProjectAnalysisFilter? projectAnalysisFilter = null)
        {
            _analysisFilterObj = analysisFilterObj;
            _projectAnalysisFilter = projectAnalysisFilter;
            threadLoadingEnabled = true;
            Form.tsFilter.Visible = false;
            DisableBtnDelete = true;
            Form.stiBundles.Visible = false;
            Form.stiParts.Visible = true;
            Form.btnRemainWsLoad.Enabled = false;
            Form.btnUnsentWsLoad.Enabled = false;
            Form.btnRemainWsLoad.Checked = true;
            Form.btnUnsentWsLoad.Checked = false;
            Form.pnlPartFilter.Visible = false;
            Form.projectWsAnalysisControl1.SpWorkstationLoad.ShowUnsentValue = Form.btnUnsentWsLoad.Checked;
            Form.stcInfos.SelectedTab = Form.stiBilan;
            Form.tvPartToolingMonitor.Nodes.Clear();
            Form.projectWsAnalysisControl1.ProcessProductionTreeView.SetCalledBySupervisor();
            Form.projectWsAnalysisControl1.ProcessProductionTreeView.ShowProdOut = false;
            UnitConverter = new UnitConverter();
            UnitConverter.SP_Unite = ValvoNia.Base.Param.Unite;
            UnitConverter.SP_Nb_Decimale = 2;
            UnitConverter.SP_Type = MeasurementType.MachinePart;
            Form.pnlMain.Dock = DockStyle.Fill;
            // True only when the supplies module is present, the company manages stock and no
            // stock link id is set; BeforeSave tests the opposite case, StockLinkId > 0.
            IsStockManagementLink = ModuleManager.Manager.HaveModule(Features.SuppliesManagement) && CurrentCompany.StockManagement && Param.StockLinkId <= 0;
            if (Param.PartChecking && projectAnalysisFilter.HasValue)
            {
                // For the Fabjob level with ids, update mode is chosen by looking at the fabjobs
                // behind those ids.
                if (_analysisFilterObj.MultipleIds != null && _analysisFilterObj.MultipleIds.Length > 0 && projectAnalysisFilter.Value == ProjectAnalysisFilter.Fabjob)
                {
                    var r = NormeLin.Plm.Fabjob.Fabjob_Factory.GetByMefIds(_analysisFilterObj.MultipleIds);
                    // au moins une composante en attente de chantier PV
                    if (r.Any(fabjob => fabjob.MEF_CHK_PROD.ToInt32(0) > 0))
                    {
                        ModeUpdate = true;
                    }
                }
                else
                {
                    // Any other level reaches this branch. Only the enum's zero value with a
                    // non-empty id list turns on update mode; a Fabjob level without ids also ends
                    // here and stays off.
                    if (_analysisFilterObj.MultipleIds != null && _analysisFilterObj.MultipleIds.Length > 0)
                    {
                        if (projectAnalysisFilter.GetValueOrDefault() == 0)
                        {
                            ModeUpdate = true;
                        }
                    }
                }
            }

            //Generate fomula
            GenerateCustomColumnFormula();

            //Create FilterSelector
            if (IsModeUpdate())
            {
                Form.projectAnalysisFilterSelector.CreateAdditionalFilters();
            }
            else
            {
                Form.projectAnalysisFilterSelector.CreateStandardFilters();
            }
            // The key is the form name plus a suffix. BeforeClose saves under the same key, so the
            // two strings must stay identical.
            var SelectedItemTagValue = Form.projectMgrStateFilterSelector.GetLastSelectionUser(this.Form.Name + Decode64("X1R5cGU="));

            // With drawing status enabled, the status list is loaded and translated before the
            // selector is shown and given the saved selection.
            if (Param.DrawingStatus)
            {
                drawingStatusCollection = NormeLin.Base.Param.Param_Factory.GetDrawingStatusCollection();
                SP_Traduction.TradProjectStatusTypeCollection(drawingStatusCollection);
                Form.projectMgrStateFilterSelector.Mode = ProjectManagerStateFilterSelectorMode.ProjectAnalysis;
                Form.projectMgrStateFilterSelector.Visible = true;
                Form.projectMgrStateFilterSelector.SetSelectedValues(SelectedItemTagValue);
            }
            else
            {
                Form.projectMgrStateFilterSelector.Visible = false;
                // The hidden selector gets -1 cast to the status enum rather than a real status.
                Form.projectMgrStateFilterSelector.Value = (DrawingStatus)(-1);
            }

            // A level passed by the caller takes priority; the saved choice is used only when none
            // was given.
            if (!projectAnalysisFilter.HasValue)
            {
                projectAnalysisFilter = Form.projectAnalysisFilterSelector.GetLastSelectionUser(this.Form.Name + Decode64("X0F1dEZpbA=="));
            }

            // A missing level, or one ranked above the cap while only standard filters are shown,
            // is reset to the cap. For example, with Contract off, a saved level above Contract
            // becomes Contract. This relies on the enum's member order, and after it the level is
            // known to have a value, so the .Value calls below cannot fail.
            if (Param.Contract)
            {
                if (!projectAnalysisFilter.HasValue || (Form.projectAnalysisFilterSelector.AdditionalFiltersShown == false  && projectAnalysisFilter.Value > ProjectAnalysisFilter.Project))
                {
                    projectAnalysisFilter = ProjectAnalysisFilter.Project;
                }
            }
            else
            {
                if (!projectAnalysisFilter.HasValue || (Form.projectAnalysisFilterSelector.AdditionalFiltersShown == false && projectAnalysisFilter.Value > ProjectAnalysisFilter.Contract))
                {
                    projectAnalysisFilter = ProjectAnalysisFilter.Contract;
                }
            }

            SelectedProjectAnalysisFilter = projectAnalysisFilter.Value;

            // Filters are loaded for the same level just written to the selector.
            LoadFilters(projectAnalysisFilter.Value);

            Form.spTabStrip1.SelectedTab = Form.btnLevelFilter;
            Form.tsFilter.SelectedTab = Form.tiFilter;

            // Created last and disposed in BeforeClose.
            ProgressMonitorManager = new ProgressMonitorManager(Form);
        }

        protected override void Open(string key)
        {
            // Convert.ToInt32 throws FormatException on a non-numeric key and returns 0 for a null
            // one.
            _pceId = System.Convert.ToInt32(key);

            LoadFormData();
        }

        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();

            // Eleven workstation types are queried; a workstation of any other type is left out of
            // the Gantt resources.
            var array = new ValvoNia.Base.WorkstationType.WsType[]
           {
                ValvoNia.Base.WorkstationType.WsType.Shearing,
                ValvoNia.Base.WorkstationType.WsType.Cad,
                ValvoNia.Base.WorkstationType.WsType.Building,
                ValvoNia.Base.WorkstationType.WsType.Tools,
                ValvoNia.Base.WorkstationType.WsType.Cutting,
                ValvoNia.Base.WorkstationType.WsType.Machining,
                ValvoNia.Base.WorkstationType.WsType.Welding,
                ValvoNia.Base.WorkstationType.WsType.PaintBooth,
                ValvoNia.Base.WorkstationType.WsType.Bending,
                ValvoNia.Base.WorkstationType.WsType.Finish,
                ValvoNia.Base.WorkstationType.WsType.Msn
           };

            WorkstationTable = NormeLin.Plm.Ws.Ws_Factory.GetByCpyIdAndType(_pceId, array);
            var loader = new WorkstationProjectResourcesData();
            loader.Load(WorkstationTable);
            // Loading is suspended on each Gantt before its resources are assigned.
            Form.formFeebbackProdGantt.SuspendLoading = true;
            Form.formFeebbackProdGantt.ResourcesData = loader;
            // The second Gantt is only fed when the TTS simulation feature is authorised;
            // otherwise its resources are left untouched.
            if (VelviLor.Manager.HaveAutorisation(Features.TTSSimulationInterface))
            {
                var loader2 = new WorkstationFabjobEntityResourcesData();
                loader2.Load(WorkstationTable);
                Form.formFeebbackProdGanttTts.SuspendLoading = true;
                Form.formFeebbackProdGanttTts.ResourcesData = loader2;
            }
            // The -1 is passed as the progress value together with a status message.
            ReportLoadingProgress(-1, "Chargement de la liste des ressources");
        }

        protected override void BeforeSave(System.ComponentModel.CancelEventArgs e)
        {
            base.BeforeSave(e);

            // Only a configured stock link triggers the warning that modified parts will be
            // updated in the base bill of materials.
            if (Param.StockLinkId > 0)
            {
                if (ElnoRa.MessageBox.Show(
                        Traduction.TradWord("Attention,") + System.Environment.NewLine + System.Environment.NewLine +
                            Traduction.TradWord("les pièces modifiées seront mise à jour dans la nomenclature de base") + System.Environment.NewLine,
                        Traduction.TradWord("Message"), ValvoNia.Base.Enums.SP_Message_Image.Warning,
                        MessageBoxButtons.OKCancel) != DialogResult.OK)
                {
                    // Any answer other than OK, including closing the dialog, cancels the save.
                    e.Cancel = true;
                }
            }
        }

        protected override void BeforeClose()
        {
            // Any exception in this block is swallowed, so base.BeforeClose still runs.
            try
            {
                if (ProgressMonitorManager != null)
                {
                    ProgressMonitorManager.Dispose();
                }
                // Selections are not saved in update mode, so a session opened on specific ids
                // does not overwrite the user's stored choices; the keys match those read in the
                // constructor.
                if (!IsModeUpdate())
                {
                    Form.projectMgrStateFilterSelector.SaveLastSelectionUser(this.Form.Name + Decode64("X1R5cGU="));
                    Form.projectAnalysisFilterSelector.SaveLastSelectionUser(this.Form.Name + Decode64("X0F1dEZpbA=="));
                }
                // A bilan load still in progress is cancelled before the form closes.
                if (Form.bilanAnalysisControl1.IsBusy)
                {
                    Form.bilanAnalysisControl1.CancelLoading();
                }
            }
            catch { }
            base.BeforeClose();
        }
    }
}
