/*
 * Manages a week-based project scheduling screen that pairs a planning grid with a timeline
 * toolbar. The constructor sets the toolbar to week view and creates two late-loading managers and
 * a progress monitor. HandleEvents and UnhandleEvents attach and detach the same handlers on the
 * toolbar, buttons, grid and managers. When the form becomes visible, the company's feedback types
 * are read and LoadData rebuilds SpDatabase: it gathers project ids from a filtered query, loads
 * the tables for those projects and links each one to the schedule entity table. BeforeClose
 * disposes the managers and saves the subcontracting toggle.
 */
using ElnoRa.Data.Alridex;
using ElnoRa.Data.Alridex.Plan;
using ElnoRa.Graphics;
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using static ValvoNia.UI.Variables;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Project;
using NormeLin.Base.Project_Fbk_Typ;
using NormeLin.Plm;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.Feedback_Type;
using NormeLin.Plm.Feedback.FbkTypCapacity;
using NormeLin.Plm.Feedback.FbkTypDefaultCapacity;
using NormeLin.Plm.Feedback.FbkTypPrdScd;
using NormeLin.Plm.WorkResource.ScheduleEntity;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Plan;
using Jalvavel.Forms.Plm.ProductionCapacity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.ProjectScheduling
{
    public partial class FormProjectSchedulingManager : FormStandardManager<FormProjectScheduling>
    {
        private SchedulingView _dataGridViewContext;
        /// <summary>
        /// Starts at the day the manager is created; it is separate from _lastPlanDate, which
        /// FormVisible sets.
        /// </summary>
        private DateTime _selectedDate = DateTime.Today;
        private Feedback_Type_Table _feedbackTypeTable;
        private FbkTypCapacity_Table _fbkTypCapacityTable;
        private FbkTypDefaultCapacity_Table _fbkTypDefaultCapacityTable;
        private Project_Fbk_Typ_Table _projectFbkTypTable;
        private FbkTypPrdScd_Table _fbkTypPrdScdTable;
        private FbkTypPrdScd_Table _dalFbkTypPrdScdTable;
        private ScheduleEntity_Table _scheduleEntityTable;
        private Project_Table _dalProjectTable;
        private ProgressMonitorManager _progressMonitorManager;
        private ValvoNia.Base.Function _productionCapacityFunction;
        private LateLoadingManager _dayLateLoadingManager;
        private LateLoadingManager _rowLateLoadingManager;
        private NormeLin.Plm.Drawing_Fbk_Typ.Drawing_Fbk_Typ_Table _drawingFbkTypTable;
        private NormeLin.Plm.Phase_Fbk_Typ.Phase_Fbk_Typ_Table _phaseFbkTypTable;
        private NormeLin.Plm.Job_Fbk_Typ.Job_Fbk_Typ_Table _jobFbkTypTable;
        private NormeLin.Plm.Drawing.Drawing_Table _drawingTable;
        private NormeLin.Plm.Phase.Phase_Table _phaseTable;
        private NormeLin.Plm.Job.Job_Table _jobTable;
        private SP_DataTable _dtLoad;
        private SP_DataTable _dtWeekDates;
        /// <summary>
        /// Holds DateTime.MinValue until FormVisible sets it to today together with the toolbar's
        /// selected date.
        /// </summary>
        private DateTime _lastPlanDate = DateTime.MinValue;
        /// <summary>
        /// Holds DateTime.MinValue until set; Cancel puts it back to DateTime.MinValue before
        /// redisplaying.
        /// </summary>
        private DateTime __dtPeriodEnd = DateTime.MinValue;
        private SortedDictionary<WeekNumber, string> _weekOfMonth = new SortedDictionary<WeekNumber, string>();
        /// <summary>
        /// Read once when the manager is built, so every factory call in LoadData uses the company
        /// that was current then, even if the current company changes later.
        /// </summary>
        private int _cpyId = CurrentCompany.ID;
        /// <summary>
        /// Starts empty and is replaced in LoadData only when the filtered project query returns a
        /// table; otherwise the earlier set stays in use.
        /// </summary>
        private HashSet<int> _hssetProjIds = new HashSet<int>();
        /// <summary>
        /// (-1, -1) lies outside any valid grid column or row index.
        /// </summary>
        private (int column, int row) _selectedIndex = (-1, -1);
        private List<SchedulingProjectRow> _dgvCommonPlanningContext = new List<SchedulingProjectRow>();
        private bool _bIsCurrentCellChanging;
        private int _nMinRowIndex = -1;
        private string _highlightColumnName = "";
        /// <summary>
        /// Computed once at construction from today's date and not refreshed afterwards.
        /// </summary>
        private int _currentWeekNumber = WeekNumber.GetWeekNumber(DateTime.Today).Number;
        private Color _currentCellColor = ColorTable.DataGridView.ColumnHeaderNormalBackground.Start;
        private bool _modifiedProjectSchedulingPlan;
        private int _largeChange = 5;
        private bool boolSetProjectSchedulingPlanOn;
        /// <summary>
        /// Prefix for configuration keys, formed as the form name plus an underscore; being
        /// readonly, it is assigned only in the constructor.
        /// </summary>
        private readonly string lkFormName;
        private ProjectSchedulingFilter _projectSchedulingFilter = new ProjectSchedulingFilter();
        private FormProjectSchedulingManager.SchedulingState _schedulingState;
        private PlanProjectType _planProjectType;

        #region Constructors

        /// <summary>
        /// Sets up the toolbar and helper managers; the event handlers are attached separately in
        /// HandleEvents, which subscribes to both late-loading managers, so the managers must
        /// already exist when it runs.
        /// </summary>
        public FormProjectSchedulingManager() : base()
        {
            // Two of the toolbar items are hidden so they cannot be used on this screen.
            Form.timeLineViewToolBar.Items[1].Visible = false;
            Form.timeLineViewToolBar.Items[2].Visible = false;
            Form.timeLineViewToolBar.View = ElnoRa.Data.Alridex.Plan.CalendarView.Week;
            // Runs while the late-loading and progress managers are still null, because they are
            // created only on the following lines.
            FillWeekDateInView();
            // Looks up the current user's function for the production capacity form and keeps it
            // in _productionCapacityFunction.
            _productionCapacityFunction = CurrentUser.GetFunctionByType(typeof(FormProductionCapacityManager));
            _dayLateLoadingManager = new LateLoadingManager(Form, true);
            _rowLateLoadingManager = new LateLoadingManager(Form, true);
            _progressMonitorManager = new ProgressMonitorManager(Form);
            // The progress monitor's handlers are attached here rather than in HandleEvents, and
            // BeforeClose detaches them just before disposing the monitor.
            _progressMonitorManager.DataReqired += new DataReqiredEventHandler(OnProgressDataRequired);
            _progressMonitorManager.ProgressCompleted += new ProgressCompleted(OnProgressMonitorCompleted);

            Form.cmbContextMenuBar.SetContextMenuEx(Form.dgvPlanning, Form.biContextMenu);

            // For example, a form named "FormX" gives the key "FormX_btnSubContracting" for the
            // subcontracting button.
            lkFormName = Form.Name + "_";
        }

        #endregion

        #region Events

        #region SpMainForm
        /// <summary>
        /// Restores the saved subcontracting toggle after the base open or new logic has run.
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();
            var configurationValue = SpConfiguration.GetAttribute((lkFormName + Form.btnSubContracting.Name), true);
            // An empty saved value, or PlanSubcontractorTimeInput being off, leaves the button in
            // its initial checked state.
            if (!string.IsNullOrEmpty(configurationValue) && Param.PlanSubcontractorTimeInput)
            {
                Form.btnSubContracting.Checked = configurationValue.ToBoolean();
            }
        }

        /// <summary>
        /// Each subscription here has a matching removal in UnhandleEvents; keep the two lists the
        /// same so that a repeated attach does not make a handler run twice.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            #region Events

            Form.btnDetail.Click += btnLinhaBaixo_Click;
            Form.btnSynthesis.Click += OnSynthesisChanged;
            Form.btnRefresh.Click += btnRefresh_Click;
            Form.btnFilter.Click += BtnLinhaCima_Click;
            Form.btnConfigureFilter.Click += BtnFilter_Click;
            Form.btnApplyFilter.Click += CarregaProjetosNaGrelha;
            Form.btnFilterAlarm.Click += OnFilterAlarmChanged;
            Form.btnBackToDefault.Click += ResetSelectedDuration;
            Form.btnDefaultValue.Click += onShowSummaryCostForMonth;
            Form.biContextMenu.PopupOpen += cmGrid_PopupOpen;
            Form.btnGoToFirstWeek.Click += GoToFirstScheduledWeek;
            Form.btnPeriodStart.Click += OnTimelineViewFirstDate;
            Form.btnPeriodEnd.Click += OnTimelineViewLastDate;
            Form.btnPostponeScheduling.Click += PostponeScheduling;
            Form.btnDeleteProjectFbkPrd.Click += ClearProjectScheduling;
            Form.btnScheduling.CheckedChanged += OnSchedulingChanged;
            // Changing the toolbar's date is handled by the same method name used for the planning
            // period.
            Form.timeLineViewToolBar.SelectedDateChanged += OnPeriodRemPlanning_Click;
            Form.dgvPlanning.CellFormatting += dgvPlanning_CellFormatting;
            Form.dgvPlanning.CellDoubleClick += dgv_CellDoubleClick;
            Form.dgvPlanning.CurrentCellChanged += _refreshGanttChart;
            Form.dgvPlanning.CellPainting += DGV_F_OnCellPainting;
            Form.dgvPlanning.CellEndEdit += _cellStateChanged;
            Form.dgvPlanning.MouseDown += dgvPlanning_MouseDown;
            _rowLateLoadingManager.EndLoad += OnLateLoadingFinished;
            Form.btnSubContracting.CheckedChanged += btnSubContracting_CheckedChanged;
            _rowLateLoadingManager.DataRequired += OnLateLoadingDataRequired;
            _dayLateLoadingManager.EndLoad += PlanningLateLoadingDataRequired;
            _dayLateLoadingManager.DataRequired += OnLateLoadingDetailsRequired;
            #endregion
        }
        /// <summary>
        /// Removes exactly the handlers that HandleEvents added, in the same order.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            #region Events

            Form.btnDetail.Click -= btnLinhaBaixo_Click;
            Form.btnSynthesis.Click -= OnSynthesisChanged;
            Form.btnRefresh.Click -= btnRefresh_Click;
            Form.btnFilter.Click -= BtnLinhaCima_Click;
            Form.btnConfigureFilter.Click -= BtnFilter_Click;
            Form.btnApplyFilter.Click -= CarregaProjetosNaGrelha;
            Form.btnFilterAlarm.Click -= OnFilterAlarmChanged;
            Form.btnBackToDefault.Click -= ResetSelectedDuration;
            Form.btnDefaultValue.Click -= onShowSummaryCostForMonth;
            Form.biContextMenu.PopupOpen -= cmGrid_PopupOpen;
            Form.btnGoToFirstWeek.Click -= GoToFirstScheduledWeek;
            Form.btnPeriodStart.Click -= OnTimelineViewFirstDate;
            Form.btnPeriodEnd.Click -= OnTimelineViewLastDate;
            Form.btnPostponeScheduling.Click -= PostponeScheduling;
            Form.btnDeleteProjectFbkPrd.Click -= ClearProjectScheduling;
            Form.btnScheduling.CheckedChanged -= OnSchedulingChanged;
            Form.timeLineViewToolBar.SelectedDateChanged -= OnPeriodRemPlanning_Click;
            Form.dgvPlanning.CellFormatting -= dgvPlanning_CellFormatting;
            Form.dgvPlanning.CellDoubleClick -= dgv_CellDoubleClick;
            Form.dgvPlanning.CurrentCellChanged -= _refreshGanttChart;
            Form.dgvPlanning.CellPainting -= DGV_F_OnCellPainting;
            Form.dgvPlanning.CellEndEdit -= _cellStateChanged;
            Form.dgvPlanning.MouseDown -= dgvPlanning_MouseDown;
            _rowLateLoadingManager.EndLoad -= OnLateLoadingFinished;
            Form.btnSubContracting.CheckedChanged -= btnSubContracting_CheckedChanged;
            _rowLateLoadingManager.DataRequired -= OnLateLoadingDataRequired;
            _dayLateLoadingManager.EndLoad -= PlanningLateLoadingDataRequired;
            _dayLateLoadingManager.DataRequired -= OnLateLoadingDetailsRequired;
            #endregion
        }
        public override void Load()
        {
            base.Load();

        }

        /// <summary>
        /// Loads data only when the form is shown; the constructor does not load it.
        /// </summary>
        protected override void FormVisible()
        {
            base.FormVisible();
            Form.dgvPlanning.btnApplySort.Enabled = false;
            // Read before LoadData, and not added to SpDatabase, so LoadData's Clear does not
            // remove it.
            _feedbackTypeTable = Feedback_Type_Factory.GetByCpyId(_cpyId);
            // The subcontracting button appears only when PlanSubcontractorTimeInput is on, which
            // is the same condition AfterOpenAndNew requires before restoring it.
            Form.btnSubContracting.Visible = Param.PlanSubcontractorTimeInput;
            LoadData();
            // Set after LoadData so the toolbar and _lastPlanDate both point at today once the
            // tables are in place.
            Form.timeLineViewToolBar.SelectedDate = _lastPlanDate = DateTime.Today;
        }

        /// <summary>
        /// Drops the stored period end and redisplays what is already loaded, without calling
        /// LoadData again.
        /// </summary>
        protected override void Cancel()
        {
            __dtPeriodEnd = DateTime.MinValue;
            DisplayAll();
        }

        /// <summary>
        /// Disposes each manager only if it was created, then runs the base close logic, and
        /// finally saves the toggle state.
        /// </summary>
        protected override void BeforeClose()
        {
            if (_dayLateLoadingManager != null)
            {
                _dayLateLoadingManager.Dispose();
            }
            if (_rowLateLoadingManager != null)
            {
                _rowLateLoadingManager.Dispose();
            }
            if (_progressMonitorManager != null)
            {
                // Handlers are detached before Dispose, so nothing calls back into this manager
                // during or after disposal.
                _progressMonitorManager.DataReqired -= new DataReqiredEventHandler(OnProgressDataRequired);
                _progressMonitorManager.ProgressCompleted -= new ProgressCompleted(OnProgressMonitorCompleted);
                _progressMonitorManager.Dispose();
            }
            base.BeforeClose();
            // Saves one of two configuration values chosen by the button's checked state, under
            // the same key that AfterOpenAndNew reads.
            SpConfiguration.SetAttribute(lkFormName + Form.btnSubContracting.Name, Form.btnSubContracting.Checked ? global::aps.aicm(289282) : global::aps.aicm(289320), true);
        }
        #endregion SpMainForm

        #endregion

        /// <summary>
        /// Shows or hides only the grid columns whose DataPropertyName ends with a fixed suffix,
        /// following the scheduling button's checked state; all other columns keep their
        /// visibility.
        /// </summary>
        private void DisplayVisibleColumnsForScheduling()
        {
            for (int iColumIndex = 0; iColumIndex < Form.dgvPlanning.Columns.Count; iColumIndex++)
            {
                string wStrPlanningColumName = Form.dgvPlanning.Columns[iColumIndex].DataPropertyName;
                if (wStrPlanningColumName.EndsWith(global::aps.aicm(289351)))
                {
                    Form.dgvPlanning.Columns[iColumIndex].Visible = Form.btnScheduling.Checked;
                }
            }
        }

        /// <summary>
        /// Rebuilds the in-memory data set from scratch for the current company.
        /// </summary>
        private void LoadData()
        {
            // Clearing first means that a repeated call does not keep tables or dependencies left
            // from the previous load.
            SpDatabase.Clear();
            // The default capacity table is kept only in its field and, unlike the capacity table,
            // is never added to SpDatabase.
            _fbkTypDefaultCapacityTable = FbkTypDefaultCapacity_Factory.GetByCpyId(_cpyId);
            _fbkTypCapacityTable = FbkTypCapacity_Factory.GetByCpyId(_cpyId);
            if (_fbkTypCapacityTable != null) SpDatabase.Add(_fbkTypCapacityTable);

            _scheduleEntityTable = ScheduleEntity_Factory.GetByScheduling();
            if (_scheduleEntityTable != null) SpDatabase.Add(_scheduleEntityTable);
            _dtLoad = Project_Factory.GetFilteredProjectsWithProductionSchedulingLevel(_cpyId);
            // Collects each distinct project id from the filtered rows; this set drives the
            // project, drawing, phase and job queries below.
            if (_dtLoad != null)
                _hssetProjIds = new HashSet<int>(_dtLoad.AsEnumerable().Select(r => r.Field<int>(global::aps.aicm(318518))).Distinct());

            // Company-wide with statistics; not filtered by _hssetProjIds and not added to
            // SpDatabase.
            _projectFbkTypTable = NormeLin.Base.Project_Fbk_Typ.Project_Fbk_Typ_Factory.GetByCpyIdWithStat(_cpyId);
            _dalProjectTable = NormeLin.Base.Project.Project_Factory.GetByIds(_hssetProjIds);
            if (_dalProjectTable != null)
            {
                SpDatabase.Add(_dalProjectTable);
                // Links the project table to the schedule entity table through a column with the
                // same name on both sides, so the two are related inside SpDatabase.
                SpDatabase.AddDependency(_dalProjectTable, new[] { global::aps.aicm(289573) }, _scheduleEntityTable, new[] { global::aps.aicm(289573) }, "");
            }

            _drawingFbkTypTable = NormeLin.Plm.Drawing_Fbk_Typ.Drawing_Fbk_Typ_Factory.GetByCpyIdWithStat(_cpyId);
            // Drawings are restricted to the same project ids, and then linked to the schedule
            // entity table in the same way as projects.
            _drawingTable = NormeLin.Plm.Drawing.Drawing_Factory.GetByProjectIds(_hssetProjIds);
            if (_drawingTable != null)
            {
                SpDatabase.Add(_drawingTable);
                SpDatabase.AddDependency(_drawingTable, new[] { global::aps.aicm(289573) }, _scheduleEntityTable, new[] { global::aps.aicm(289573) }, "");
            }

            // Phase and job data are loaded only when Param.bPhase is set; otherwise these fields
            // keep whatever they held before, which is null on the first load.
            if (Param.bPhase)
            {
                _phaseFbkTypTable = NormeLin.Plm.Phase_Fbk_Typ.Phase_Fbk_Typ_Factory.GetByCpyIdWithStat(_cpyId);
                _phaseTable = NormeLin.Plm.Phase.Phase_Factory.GetByProjectIds(_hssetProjIds);
                if (_phaseTable != null)
                {
                    SpDatabase.Add(_phaseTable);
                    SpDatabase.AddDependency(_phaseTable, new[] { global::aps.aicm(289573) }, _scheduleEntityTable, new[] { global::aps.aicm(289573) }, "");
                }

                _jobFbkTypTable = NormeLin.Plm.Job_Fbk_Typ.Job_Fbk_Typ_Factory.GetByCpyIdWithStat(_cpyId);
                // Jobs follow the same pattern as phases: company-wide feedback types, then jobs
                // for the collected project ids, added to SpDatabase and linked to the schedule
                // entity table.
                _jobTable = NormeLin.Plm.Job.Job_Factory.GetByProjectIds(_hssetProjIds);
                if (_jobTable != null)
                {
                    SpDatabase.Add(_jobTable);
                    SpDatabase.AddDependency(_jobTable, new[] { global::aps.aicm(289573) }, _scheduleEntityTable, new[] { global::aps.aicm(289573) }, "");
                }
            }
        }
    }
}
