/*
 * Drives a planning form with three working tabs (a project grid, a task editor, and a chart view
 * of tasks, load and resource schedule) and swaps the data behind them whenever the selected tab
 * changes. A tab change passes through tabStrip_SelectedTabChanging, which can refuse it, and then
 * OnLevelChanged, which releases the old view's tables and calls LoadView to fetch the new view's
 * data through the abstract table getters. Each load is wrapped in BeginLoadView and EndLoadView,
 * which clear SpDatabase and raise the loadingView flag that blocks tab switching until the load
 * ends. cpyId, set in Open, and the current row of bsPlanningProjectTable decide which data each
 * loader reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ElnoRa;
using NormeLin;
using ElnoRa.Data;
using System.ComponentModel;
using System.Threading.Tasks;
using NormeLin.Plm.Plan.PlanningProject;
using NormeLin.Plm.Plan.Task;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ElnoRa.Data.Alridex.Plan;
using ElnoRa.Data.Alridex.Plan.DataControl;
using NormeLin.Plm.Plan.TaskItem;
using ValvoNia;
using NormeLin.Plm.WorkResource.Resource;
using Jalvavel.Forms.Data;
using ValvoNia.UI;
using ElnoRa.Data.Alridex.Plan.TimeLineViewSync;
using ElnoRa.Data.Alridex.Plan.Load;
using ValvoNia.Base.Enums;
using SP_DataGridViewColumn = ElnoRa.SP_DataGridViewColumn;
using Traduction = ValvoNia.Base.Traduction;
using Jalvavel.Forms.Printing;
using Licensing = VelviLor;

namespace Jalvavel.Forms.Plm.Plan
{
    /// <summary>
    /// Base manager for planning forms. Subclasses supply the project, task and task item tables
    /// through the abstract getters, and the form that edits a single project through
    /// GetFormPlanningProjectManager.
    /// </summary>
    public abstract class FormPlanBaseManager<T> : FormStandardManager<T>
        where T : FormPlanBase
    {
        /// <summary>
        /// Dock panels are looked up in FormVisible. LoadLayoutView and the Workload and Planning
        /// toggles show or hide them, so they are null until the form is visible.
        /// </summary>
        private DockPanel dockPanelGeneral;
        private DockPanel dockPanelTaskEditor;
        private DockPanel dockPanelLoadDiagramView;
        private DockPanel dockPanelScheduleChartResourceListView;
        
        /// <summary>
        /// Table bound to the project grid. It is replaced on each grid load in
        /// dgv_SearchAutoCompleted, which also moves the AddingNew and delete handlers onto the new
        /// table.
        /// </summary>
        private PlanningProject_Table mPlanningProjectTable;
        /// <summary>
        /// The task, task item and resource tables are held only while the Task or chart view is
        /// active. They are registered in SpDatabase while loaded and set back to null by
        /// OnLevelChanged when that view is left.
        /// </summary>
        private Task_Table mTaskTable;
        private TaskItem_Table mTaskItemTable;
        private Resource_Table mResourceTable;

        /// <summary>
        /// Parsed from the Key passed to Open, then passed to every table getter and to the project
        /// form opened by OnOpenFormShown.
        /// </summary>
        protected Int32 cpyId;
        /// <summary>
        /// True between BeginLoadView and EndLoadView. While it is set, BeginLoadView throws and
        /// tabStrip_SelectedTabChanging cancels every tab change, so a second load cannot start
        /// over a running one.
        /// </summary>
        private Boolean loadingView = false;

        private DataGridViewColumn dataGridViewColumnIdPLP;
        private SP_TextBoxDataGridViewColumn npColumn;
        private SP_TextBoxDataGridViewColumn lbColumn;

        /// <summary>
        /// Set only while ShowEditScheduledTask has its dialog open.
        /// OnTaskItemBindingSourceAddingNew reads its TaskRow and throws when this is null.
        /// </summary>
        private FormEditScheduledTaskManager formEditScheduledTaskManager;

        protected DateTimeColumn creationDateColumn;
        protected DateTimeColumn modificationDateColumn;
        
        /// <summary>
        /// Created at the end of the chart view load and disposed when that view is left. The
        /// Workload and Planning toggles and the edit dialog read its TaskManager, so they rely on
        /// the chart view having finished loading.
        /// </summary>
        private GanttDataBinder ganttDataBinder;

        private ScheduleManager scheduleManager;

        /// <summary>
        /// Project row handed to the opened project form in OnOpenFormShown. It is null for a new
        /// project and is reset when that form closes.
        /// </summary>
        private PlanningProject_Row selectedPlpRow = null;

        private System.Windows.Controls.ContextMenu ganttChartContextMenu;
        private System.Windows.Controls.MenuItem itemGantChartContextMenuGotoTaskDaterange;
        protected System.Windows.Controls.ContextMenu ganttTaskListContextMenu;
        private System.Windows.Controls.MenuItem itemGantTaskListContextMenuGotoTaskDaterange;
        private System.Windows.Controls.MenuItem itemGantTaskListContextMenuEditTask;

        private System.Windows.Controls.ContextMenu scheduleViewContextMenu;
        private System.Windows.Controls.MenuItem itemScheduleViewContextMenuGotoAllocatedTask;

        private PlanningProjectMode projectMode;

        /// <summary>
        /// Keeps the timelines of the Gantt, load diagram and resource schedule views in step while
        /// Enabled, which follows the btnLinkTimeLineScroll button.
        /// </summary>
        private TimeLineViewSyncManager timeLineViewSycnManager;

        #region Constructors

        /// <summary>
        /// The license check runs before any form setup, so an unlicensed user gets
        /// ProtectException before a single control is touched. The chart views are then made
        /// read-only for durations, dependencies and assignments, so edits go through the edit
        /// dialog instead. The two context-menu hooks are virtual, but HandleEvents subscribes to
        /// the items they create, so an override must still assign
        /// itemGantChartContextMenuGotoTaskDaterange and
        /// itemScheduleViewContextMenuGotoAllocatedTask.
        /// </summary>
        public FormPlanBaseManager(PlanningProjectMode projectMode)
            : base()
        {
            this.projectMode = projectMode;
            
            //Protection de license 

            if (!Licensing.Manager.HaveAutorisation(ValvoNia.Base.Features.ProductionScheduling))
                throw new Licensing.ProtectException();
            //

            form.tabStrip.SelectedTab = form.btnTabProject;
            this.form.ganttChartTaskListView.DependencyContextMenu.Visibility = System.Windows.Visibility.Hidden;
            this.form.ganttChartTaskListView.AreTaskDependenciesReadOnly = true;
            this.form.ganttChartTaskListView.IsTaskCompletedDurationReadOnly = true;
            this.form.ganttChartTaskListView.IsTaskDurationReadOnly = true;

            this.form.scheduleChartResourceListView.IsTaskCompletedDurationReadOnly = true;
            this.form.scheduleChartResourceListView.IsTaskDurationReadOnly = true;
            this.form.scheduleChartResourceListView.AreResourceAssignmentsReadOnly = true;

            this.form.dgvProject.SP_ContextMenuBar = form.CmbPlP;
            this.form.dgvProject.SP_ContextMenuName = "cmbPlPConfig";

            // The calendar selector and the Planning and Workload toggles work only in the chart
            // view. OnLevelChanged enables them again when that view is entered.
            this.form.calendarViewSelector.Enabled = false;
            this.form.btnPlanning.Enabled = false;
            this.form.btnWorkload.Enabled = false;


            this.form.tsBtnCopy.Shortcuts.Clear();


            #region Diagramme de GANTT

            //---
            this.ganttTaskListContextMenu = new System.Windows.Controls.ContextMenu();

            this.itemGantTaskListContextMenuEditTask = new System.Windows.Controls.MenuItem();
            this.itemGantTaskListContextMenuEditTask.Header = ValvoNia.Base.Traduction.TradWord("Modifier la tache");
            this.ganttTaskListContextMenu.Items.Add(this.itemGantTaskListContextMenuEditTask);

            this.itemGantTaskListContextMenuGotoTaskDaterange = new System.Windows.Controls.MenuItem();
            this.itemGantTaskListContextMenuGotoTaskDaterange.Header = ValvoNia.Base.Traduction.TradWord("Aller a la date de debut de la tache");
            this.ganttTaskListContextMenu.Items.Add(this.itemGantTaskListContextMenuGotoTaskDaterange);


            this.form.ganttChartTaskListView.ContextMenuControl = this.ganttTaskListContextMenu;
            //---
            this.ganttChartContextMenu = new System.Windows.Controls.ContextMenu();
            this.OnAddingMenuItemGanttChartContextMenu(this.ganttChartContextMenu);
            this.form.ganttChartTaskListView.ItemContextMenu = this.ganttChartContextMenu;

            #endregion


            //---
            this.scheduleViewContextMenu = new System.Windows.Controls.ContextMenu();
            this.OnAddingMenuItemScheduleViewContextMenu(this.scheduleViewContextMenu);
            this.form.scheduleChartResourceListView.AssignmentContextMenu = this.scheduleViewContextMenu;

            //---
            this.timeLineViewSycnManager = new TimeLineViewSyncManager();
            this.timeLineViewSycnManager.Add(this.form.ganttChartTaskListView);
            this.timeLineViewSycnManager.Add(this.form.loadDiagramView);
            this.timeLineViewSycnManager.Add(this.form.scheduleChartResourceListView);
            // The initial sync state matches the button's checked state.
            // btnLinkTimeLineScroll_Click keeps the two in step afterwards.
            this.timeLineViewSycnManager.Enabled = this.form.btnLinkTimeLineScroll.Checked;
        }
        
        #endregion

        #region Events

        /// <summary>
        /// Grid load events come in a pair: BeginLoadDataAuto starts a load through BeginLoadView,
        /// and LoadDataAutoCompleted ends it through EndLoadView. Between them, LoadingDataAuto
        /// supplies the table.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            this.form.dgvProject.BeginLoadDataAuto += new BeginLoadDataAutoEventHandler(dgv_BeginSearchAuto);
            this.form.dgvProject.ClickBtnNew += new BtnNewClickEventHandler(updatepDgv_ClickBtnNew);

            this.form.dgvProject.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(dgvProject_CellDoubleClick);
            this.form.dgvProject.DataGridViewKeyPressEnter += new DataGridViewKeyPressEnterEventHandler(dgvProject_DataGridKeyPressEnter);

            this.form.bsPlanningProjectTable.ListChanged += new ListChangedEventHandler(plpBindingSource_ListChanged);

            // The handler is named for tasks but is attached to the project tab button. It reacts
            // to right clicks made while the chart view is shown.
            this.form.btnTabProject.MouseDown += new System.Windows.Forms.MouseEventHandler(tabTask_MouseDown);

            itemGantTaskListContextMenuGotoTaskDaterange.Click += new System.Windows.RoutedEventHandler(itemGantTaskListContextMenuGotoTaskDaterange_Click);

            scheduleViewContextMenu.DataContextChanged += new System.Windows.DependencyPropertyChangedEventHandler(ScheduleViewContextMenuDataContextChanged);

            this.form.dgvProject.LoadingDataAuto += new LoadingDataAutoEventHandler(DgvProjectLoadingDataAuto);
            this.form.dgvProject.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(dgv_SearchAutoCompleted);

            this.form.taskViewer.TaskDoubleClic += new NetworkDiagramItemEventHandler(diagram_TaskDoubleClic);
            this.form.btnEditPlP.Click += new EventHandler(editTaskBtn_Click);

            this.form.ganttChartTaskListView.ContextMenuOpening += new System.Windows.Controls.ContextMenuEventHandler(ganttChartTaskListView_ContextMenuOpening);
            this.form.ganttChartTaskListView.TaskDoubleClic += new TaskEventHandler(ganttChartTaskListView_TaskDoubleClic);

            this.itemGantChartContextMenuGotoTaskDaterange.Click += new System.Windows.RoutedEventHandler(itemGantChartContextMenuGotoTaskDaterange_Click);
            this.itemGantTaskListContextMenuEditTask.Click += new System.Windows.RoutedEventHandler(itemGantChartContextMenuEditTask_Click);

            this.ganttChartContextMenu.DataContextChanged += new System.Windows.DependencyPropertyChangedEventHandler(GanttChartContextMenuDataContextChanged);
            this.ganttTaskListContextMenu.DataContextChanged += new System.Windows.DependencyPropertyChangedEventHandler(ganttTaskListContextMenu_DataContextChanged);

            this.itemScheduleViewContextMenuGotoAllocatedTask.Click += new System.Windows.RoutedEventHandler(itemScheduleViewContextMenuGotoAllocatedTask_Click);

            this.form.btnLinkTimeLineScroll.Click += new EventHandler(btnLinkTimeLineScroll_Click);

            this.form.btnWorkload.Click += new EventHandler(btnWorkload_Click);
            this.form.btnWorkload.CheckedChanged += new EventHandler(btnWorkload_CheckedChanged);

            this.form.tabStrip.SelectedTabChanged += new SelectedTabChangedEventHandler(tabStrip_SelectedTabChanged);
            this.form.tabStrip.SelectedTabChanging += new SelectedTabChangingEventHandler(tabStrip_SelectedTabChanging);

            this.form.tsBtnPrint.Click+=new EventHandler(tsBtnPrint_Click);
            
            this.form.btnPlanning.Click += new EventHandler(btnPlanning_Click);
            this.form.btnPlanning.CheckedChanged += new EventHandler(btnPlanning_CheckedChanged);
        }

        /// <summary>
        /// Removes each of the handlers HandleEvents adds. Removing through a newly built delegate
        /// works because delegate equality compares the target and the method.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            this.form.tsBtnPrint.Click -= new EventHandler(tsBtnPrint_Click);

            this.form.btnPlanning.Click -= new EventHandler(btnPlanning_Click);
            this.form.btnPlanning.CheckedChanged -= new EventHandler(btnPlanning_CheckedChanged);

            this.form.tabStrip.SelectedTabChanged -= new SelectedTabChangedEventHandler(tabStrip_SelectedTabChanged);
            this.form.tabStrip.SelectedTabChanging -= new SelectedTabChangingEventHandler(tabStrip_SelectedTabChanging);

            this.itemGantTaskListContextMenuGotoTaskDaterange.Click -= new System.Windows.RoutedEventHandler(itemGantTaskListContextMenuGotoTaskDaterange_Click);
            this.itemGantTaskListContextMenuEditTask.Click -= new System.Windows.RoutedEventHandler(itemGantChartContextMenuEditTask_Click);

            this.scheduleViewContextMenu.DataContextChanged -= new System.Windows.DependencyPropertyChangedEventHandler(ScheduleViewContextMenuDataContextChanged);
            this.itemScheduleViewContextMenuGotoAllocatedTask.Click -= new System.Windows.RoutedEventHandler(itemScheduleViewContextMenuGotoAllocatedTask_Click);

            this.form.taskViewer.TaskDoubleClic -= new NetworkDiagramItemEventHandler(diagram_TaskDoubleClic);
            this.form.btnEditPlP.Click -= new EventHandler(editTaskBtn_Click);

            this.form.dgvProject.LoadingDataAuto -= new LoadingDataAutoEventHandler(DgvProjectLoadingDataAuto);
            this.form.dgvProject.LoadDataAutoCompleted -= new LoadDataAutoCompletedEventHandler(dgv_SearchAutoCompleted);

            this.form.dgvProject.CellDoubleClick -= new System.Windows.Forms.DataGridViewCellEventHandler(dgvProject_CellDoubleClick);
            this.form.dgvProject.DataGridViewKeyPressEnter -= new DataGridViewKeyPressEnterEventHandler(dgvProject_DataGridKeyPressEnter);

            this.form.ganttChartTaskListView.ContextMenuOpening -= new System.Windows.Controls.ContextMenuEventHandler(ganttChartTaskListView_ContextMenuOpening);
            this.form.ganttChartTaskListView.TaskDoubleClic -= new TaskEventHandler(ganttChartTaskListView_TaskDoubleClic);

            this.itemGantChartContextMenuGotoTaskDaterange.Click -= new System.Windows.RoutedEventHandler(itemGantChartContextMenuGotoTaskDaterange_Click);

            this.form.btnLinkTimeLineScroll.Click -= new EventHandler(btnLinkTimeLineScroll_Click);
            this.form.btnWorkload.Click -= new EventHandler(btnWorkload_Click);
            this.form.btnWorkload.CheckedChanged -= new EventHandler(btnWorkload_CheckedChanged);

            this.ganttChartContextMenu.DataContextChanged -= new System.Windows.DependencyPropertyChangedEventHandler(GanttChartContextMenuDataContextChanged);
            this.ganttTaskListContextMenu.DataContextChanged -= new System.Windows.DependencyPropertyChangedEventHandler(ganttTaskListContextMenu_DataContextChanged);

            this.form.bsPlanningProjectTable.ListChanged -= new ListChangedEventHandler(plpBindingSource_ListChanged);

            this.form.btnTabProject.MouseDown -= new System.Windows.Forms.MouseEventHandler(tabTask_MouseDown);

            this.form.dgvProject.BeginLoadDataAuto -= new BeginLoadDataAutoEventHandler(dgv_BeginSearchAuto);
            this.form.dgvProject.ClickBtnNew -= new BtnNewClickEventHandler(updatepDgv_ClickBtnNew);
        }

        /// <summary>
        /// The dock panels must be fetched before LoadLayoutView runs, because it sets their
        /// visibility. The view then starts on the Project tab, and LoadView fills the project
        /// grid.
        /// </summary>
        protected override void FormVisible()
        {
            this.Enable_BtnPrint(false);

            this.dockPanelGeneral = this.GetDockPanel(this.form.pnlGeneral);
            this.dockPanelLoadDiagramView = this.GetDockPanel(this.form.loadDiagramView);
            this.dockPanelScheduleChartResourceListView = this.GetDockPanel(this.form.scheduleChartResourceListView);
            this.dockPanelTaskEditor = this.GetDockPanel(this.form.taskViewer);

            this.AlwaysDisplayDockTabOnFillDockSite(false);

            base.FormVisible();

            base.DisableBtnDelete = true;

            this.LoadDockPanelView(PlanBaseView.Project);
            this.LoadLayoutView(PlanBaseView.Project);

            this.LoadView();
        }

        /// <summary>
        /// Convert.ToInt32 throws FormatException on a non-numeric Key and returns 0 for a null
        /// one. The three timeline pages are refreshed after cpyId is set.
        /// </summary>
        protected override void Open(String Key)
        {
            base.Open(Key);

            cpyId = Convert.ToInt32(Key);

            this.form.scheduleChartResourceListView.UpdateControlTimeLinePage();
            this.form.loadDiagramView.UpdateControlTimeLinePage();
            this.form.ganttChartTaskListView.UpdateControlTimeLinePage();
        }

        protected override void BeforeCancel()
        {
            base.BeforeCancel();

            // Detaches the task editor from any project and table before the base cancel runs.
            this.form.taskEditor.LoadPlanningProject(null, null);
        }

        protected override void Cancel()
        {
            base.Cancel();

            // After a cancel in the Task view, the task table is reloaded so the editor shows the
            // stored data again.
            if (this.GetSelectedView() == PlanBaseView.Task)
                this.LoadView();

        }

        /// <summary>
        /// Only forms that implement IFormPlanningProjectBaseManager receive the keys. CPY_ID is
        /// always passed, and the selected project's name and id are passed only when an existing
        /// row was opened. A PLP_ID that cannot be converted is passed as -1.
        /// </summary>
        protected override void OnOpenFormShown(SpFormManager<SpForm> formManager, ManagedForm managedForm)
        {
            IFormPlanningProjectBaseManager formPlpManager = managedForm as IFormPlanningProjectBaseManager;
            if (formPlpManager != null)
            {
                managedForm.SetCle0("CPY_ID", cpyId, true);
                if (selectedPlpRow != null)
                    managedForm.SetCle1(selectedPlpRow.PLP_NAM.ToString(), selectedPlpRow.PLP_ID.ToInt32(-1));
            }
            base.OnOpenFormShown(formManager, managedForm);
        }

        /// <summary>
        /// Undoes what OpenPlanningProject set: it clears the remembered row and lifts the binding
        /// suspension that was raised before the modal form opened.
        /// </summary>
        protected override void OnOpenFormClosed(SpFormManager<SpForm> formManager, ManagedForm managedForm)
        {
            base.OnOpenFormClosed(formManager, managedForm);

            this.selectedPlpRow = null;
            this.SuspendBindingNormeLinBase = false;
        }

        #endregion

        #region Permit to override this class

        public PlanningProjectMode ProjectMode
        {
            get { return this.projectMode; }
        }

        protected abstract PlanningProject_Table GetPlannigProjectTable(Int32 cpyId);
        /// <summary>
        /// plpId -1 is the default when no project is selected. The chart view passes linkRows
        /// false for a single project and keeps the default true when loading every project of
        /// cpyId.
        /// </summary>
        protected abstract Task_Table GetTaskTable(Int32 cpyId, Int32 plpId = -1, Boolean linkRows = true);
        protected abstract TaskItem_Table GetTaskItemTable(Int32 cpyId, Int32 plpId = -1);

        public Task_Table TaskTable
        {
            get { return this.mTaskTable; }
        }

        public TaskItem_Table TaskItemTable
        {
            get { return this.mTaskItemTable; }
        }

        public Resource_Table ResourceTable
        {
            get { return this.mResourceTable; }
        }

        protected abstract IFormPlanningProjectBaseManager GetFormPlanningProjectManager();

        #endregion

        #region Methods

        /// <summary>
        /// The column guard keeps repeated Load calls from adding the grid columns twice.
        /// </summary>
        public override void Load()
        {
            base.Load();

            this.form.timeLineViewToolBar.SelectedDate = DateTime.Now;

            if (this.form.dgvProject.Columns.Count <= 0)
                this.BuildPlpGridColumns();

            // The chart tab button follows the current project's PLP_STD. It is enabled only when
            // the value reads as 0, and a value that ToInt32(-1) turns into -1 disables it.
            form.btnTabPert.DataBindings.Add("Enabled", this.form.bsPlanningProjectTable, "PLP_STD", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged).Format += new ConvertEventHandler((s, e) => { e.Value = e.Value.ToInt32(-1) == 0; });
        }

        protected GanttDataBinder GanttDataBinder
        {
            get { return this.ganttDataBinder; }
        }

        /// <summary>
        /// Hook for the Filter tab. It does nothing here, and LoadView calls it when Filter is the
        /// selected view.
        /// </summary>
        protected virtual void OnLoadFilter()
        {

        }

        /// <summary>
        /// Loads data for the selected view. Project hands off to the grid's auto-load, whose
        /// events call BeginLoadView and EndLoadView. Task loads on the calling thread. The chart
        /// view starts five parallel loads and finishes on one continuation. A view outside the
        /// four known tabs makes GetSelectedView throw.
        /// </summary>
        protected void LoadView()
        {
            PlanBaseView typeView;
            PlanningProject_Row planningProjectRow;
            Task_Table newTaskTable;

            typeView = this.GetSelectedView();

            switch (typeView)
            {
                case PlanBaseView.Filter:

                    this.OnLoadFilter();
                    break;

                case PlanBaseView.Project:

                    this.form.dgvProject.LoadDataAuto();
                    break;

                case PlanBaseView.Task:

                    // SpDatabase is cleared before the task table is fetched. Any exception while
                    // loading, including a null selected row, is shown in a message box, and
                    // EndLoadView still runs afterwards.
                    this.BeginLoadView();

                    planningProjectRow = this.GetSelectedPlanningProjectRow();
                    try
                    {
                        newTaskTable = this.GetTaskTable(this.cpyId, planningProjectRow.PLP_ID.ToInt32(-1));
                        this.LoadTaskTable(newTaskTable, planningProjectRow);
                    }
                    catch (Exception ex)
                    {
                        ElnoRa.Data.MessageBox.Show(ex);
                    }

                    this.EndLoadView();
                    break;

                case PlanBaseView.Gantt:

                    this.BeginLoadView();

                    // With no current project, the loaders below read every task and task item of
                    // cpyId, and GetAllAllowdedResource gets -1 as the project id.
                    planningProjectRow = this.GetSelectedPlanningProjectRow();

                    Task<Task_Table> taskLoadTaskTable = Task<Task_Table>.Factory.StartNew(() =>
                    {
                        Task_Table taskTable = null;
                        if (planningProjectRow != null)
                            taskTable = this.GetTaskTable(this.cpyId, planningProjectRow.PLP_ID.ToInt32(-1), false);
                        else
                            taskTable = this.GetTaskTable(this.cpyId);

                        return taskTable;
                    });

                    Task<TaskItem_Table> taskLoadTaskItemTable = Task<TaskItem_Table>.Factory.StartNew(() =>
                    {
                        TaskItem_Table taskItemTable = null;
                        if (planningProjectRow != null)
                            taskItemTable = this.GetTaskItemTable(this.cpyId, planningProjectRow.PLP_ID.ToInt32(-1));
                        else
                            taskItemTable = this.GetTaskItemTable(this.cpyId);

                        return taskItemTable;

                    });

                    Task<Resource_Table> taskLoadResourceTable = Task<Resource_Table>.Factory.StartNew(() =>
                    {
                        Resource_Table resourceTable = Resource_Factory.GetAll();
                        return resourceTable;
                    });

                    Task<ScheduleManager> taskLoadScheduleManager = Task<ScheduleManager>.Factory.StartNew(() => new ScheduleManager(null, -1));

                    Task<System.Data.DataTable> taskLoadAllowdedResource = Task<System.Data.DataTable>.Factory.StartNew(() =>
                    {
                        if (planningProjectRow != null)
                            return PlanningProject_Factory.GetAllAllowdedResource(this.cpyId, planningProjectRow.PLP_ID.ToInt32(-1));
                        else
                            return PlanningProject_Factory.GetAllAllowdedResource(this.cpyId, -1);
                    });

                    // Runs only after all five loads have completed, so reading each Result does
                    // not block. The tables are registered before AddDependency links task items
                    // to resources on TSI_ID, because that call uses the fields that
                    // LoadTaskItemTable and LoadResourceTable set.
                    MethodInvoker inv = delegate
                    {
                        Task_Table taskTable = taskLoadTaskTable.Result;
                        TaskItem_Table taskItemTable = taskLoadTaskItemTable.Result;
                        Resource_Table resourceTable = taskLoadResourceTable.Result;
                        ScheduleManager scheduleManager = taskLoadScheduleManager.Result;
                        System.Data.DataTable allowedResource = taskLoadAllowdedResource.Result;

                        this.LoadTaskTable(taskTable);
                        this.LoadTaskItemTable(taskItemTable);
                        this.LoadResourceTable(resourceTable);

                        this.SpDatabase.AddDependency(this.mTaskItemTable, new String[] { "TSI_ID" }, this.mResourceTable, new String[] { "TSI_ID" }, "TSIRSL_RSL");

                        this.scheduleManager = scheduleManager;

                        this.ganttDataBinder = new GanttDataBinder(this.mTaskTable, this.mTaskItemTable, this.mResourceTable, this.scheduleManager, allowedResource);

                        this.form.ganttChartTaskListView.Schedule = scheduleManager.MainSchedule.Schedule;
                        this.form.loadDiagramView.Schedule = scheduleManager.MainSchedule.Schedule;
                        this.form.scheduleChartResourceListView.Schedule = scheduleManager.MainSchedule.Schedule;

                        // The load diagram and resource schedule get the task manager only when
                        // their toggle is on. This matches what btnWorkload_CheckedChanged and
                        // btnPlanning_CheckedChanged set when toggled later.
                        this.form.ganttChartTaskListView.TaskManagerSource = this.ganttDataBinder.TaskManager;

                        if (this.form.btnWorkload.Checked)
                            this.form.loadDiagramView.TaskManagerSource = this.ganttDataBinder.TaskManager;

                        if (this.form.btnPlanning.Checked)
                            this.form.scheduleChartResourceListView.TaskManagerSource = this.ganttDataBinder.TaskManager;

                        // The binder is loaded only after every view has its Schedule and source,
                        // and EndLoadView then lets the user switch tabs again.
                        this.ganttDataBinder.Load();

                        this.EndLoadView();
                    };

                    // ExecuteSynchronously runs the continuation on the thread that finished the
                    // last load. The continuation only passes inv to InvokeMethod.
                    Task.Factory.ContinueWhenAll(new Task[] {
                        taskLoadTaskTable,
                        taskLoadTaskItemTable,
                        taskLoadResourceTable,
                        taskLoadScheduleManager,
                        taskLoadAllowdedResource,
                     },
                        tasks => this.InvokeMethod(inv),
                        TaskContinuationOptions.ExecuteSynchronously
                    );

                    break;
            }
        }

        /// <summary>
        /// A non-null table of another type is ignored and the current table is kept. Null releases
        /// the current table and also clears the task editor and viewer. The old table's AddingNew
        /// handler is removed before it is swapped, so no replaced table keeps creating rows
        /// through this manager.
        /// </summary>
        private void LoadTaskTable(SOLVEVAN_Table table, PlanningProject_Row row)
        {
            if (table != null && !(table is Task_Table))
                return;

            if (this.mTaskTable != null)
            {
                this.mTaskTable.AddingNew -= new AddingNewEventHandler(OnTaskBindingSourceAddingNew);
                this.SpDatabase.Remove(this.mTaskTable);
            }

            this.mTaskTable = (Task_Table)table;

            if (this.mTaskTable != null)
            {
                this.mTaskTable.AddingNew += new AddingNewEventHandler(OnTaskBindingSourceAddingNew);
                this.SpDatabase.Add(this.mTaskTable);
            }

            this.form.taskEditor.LoadPlanningProject(row, this.mTaskTable);
            this.form.taskViewer.LoadPlanningProject(row, this.mTaskTable);
        }

        /// <summary>
        /// Variant used by the chart view. It swaps the SpDatabase registration but wires no
        /// AddingNew handler and leaves the task editor and viewer alone.
        /// </summary>
        private void LoadTaskTable(SOLVEVAN_Table table)
        {
            if (table != null && !(table is Task_Table))
                return;

            if (this.mTaskTable != null)
                this.SpDatabase.Remove(this.mTaskTable);

            this.mTaskTable = (Task_Table)table;

            if (this.mTaskTable != null)
                this.SpDatabase.Add(this.mTaskTable);
        }

        /// <summary>
        /// The AddingNew subscription is changed with SuspendBindingNormeLinBase raised, and the
        /// flag is lowered again before the SpDatabase call.
        /// </summary>
        private void LoadTaskItemTable(SOLVEVAN_Table table)
        {
            if (table != null && !(table is TaskItem_Table))
                return;

            if (this.mTaskItemTable != null)
            {
                this.SuspendBindingNormeLinBase = true;
                this.mTaskItemTable.AddingNew -= new AddingNewEventHandler(OnTaskItemBindingSourceAddingNew);
                this.SuspendBindingNormeLinBase = false;
                this.SpDatabase.Remove(this.mTaskItemTable);
            }

            this.mTaskItemTable = (TaskItem_Table)table;

            if (this.mTaskItemTable != null)
            {
                // TSI_NUM is made nullable because OnTaskItemBindingSourceAddingNew creates rows
                // without setting it.
                this.mTaskItemTable.GetTable().Columns["TSI_NUM"].AllowDBNull = true;
                this.SuspendBindingNormeLinBase = true;
                this.mTaskItemTable.AddingNew += new AddingNewEventHandler(OnTaskItemBindingSourceAddingNew);
                this.SuspendBindingNormeLinBase = false;
                this.SpDatabase.Add(this.mTaskItemTable);
            }
        }

        private void LoadResourceTable(SOLVEVAN_Table table)
        {
            if (table != null && !(table is Resource_Table))
                return;

            if (this.mResourceTable != null)
                this.SpDatabase.Remove(this.mResourceTable);

            this.mResourceTable = (Resource_Table)table;

            if (this.mResourceTable != null)
                this.SpDatabase.Add(this.mResourceTable);
        }

        /// <summary>
        /// Selecting a tab here raises the tab strip's change events, so this goes through the same
        /// checks as a user click. Filter is not accepted and throws.
        /// </summary>
        private void LoadDockPanelView(PlanBaseView view)
        {
            if (view == PlanBaseView.Project)
                this.form.tabStrip.SelectedTab = this.form.btnTabProject;
            else if (view == PlanBaseView.Task)
                this.form.tabStrip.SelectedTab = this.form.btnTabTask;
            else if (view == PlanBaseView.Gantt)
                this.form.tabStrip.SelectedTab = this.form.btnTabPert;
            else
                throw new InvalidOperationException();
        }

        /// <summary>
        /// All three optional panels are hidden first, so each view shows only its own. Project
        /// keeps them all hidden, Task shows only the task editor, and the chart view shows the
        /// load and schedule panels according to their toggles. The general panel is never changed
        /// here.
        /// </summary>
        private void LoadLayoutView(PlanBaseView view)
        {
            this.dockPanelLoadDiagramView.SetVisibility(false);
            this.dockPanelTaskEditor.SetVisibility(false);
            this.dockPanelScheduleChartResourceListView.SetVisibility(false);

            if (view == PlanBaseView.Project)
                return;

            if (view == PlanBaseView.Task)
            {
                this.dockPanelTaskEditor.SetVisibility(true);
            }
            else if (view == PlanBaseView.Gantt)
            {
                this.dockPanelLoadDiagramView.SetVisibility(this.form.btnWorkload.Checked);
                this.dockPanelScheduleChartResourceListView.SetVisibility(this.form.btnPlanning.Checked);
            }
            else
                throw new InvalidOperationException();
        }

        /// <summary>
        /// A null row opens the project form for a new project. The switch is dropped if
        /// ForceUserToSave refuses. Binding is suspended until OnOpenFormClosed runs, and the form
        /// gets the grid's table as OrigPlpTable before it opens modally.
        /// </summary>
        private void OpenPlanningProject(PlanningProject_Row row)
        {
            if (!this.ForceUserToSave())
                return;

            this.selectedPlpRow = row;

            this.SuspendBindingNormeLinBase = true;

            IFormPlanningProjectBaseManager formPlpManager = this.GetFormPlanningProjectManager();
            formPlpManager.OrigPlpTable = this.mPlanningProjectTable;
            ((SOLVEVAN_SPForms)formPlpManager).FermetureSurAutreSaisie = true;

            this.OpenModalManagedForm((ManagedForm)formPlpManager, false);
        }

        /// <summary>
        /// Returns null when the binding source has no current item or the item is not a
        /// PlanningProject_Row.
        /// </summary>
        protected PlanningProject_Row GetSelectedPlanningProjectRow()
        {
            return this.form.bsPlanningProjectTable.Current as PlanningProject_Row;
        }

        protected virtual PlanningProject_Row GetNewPlanningProjectRow()
        {
            // New project rows are bound to the current cpyId.
            return new PlanningProject_Row(this.mPlanningProjectTable.GetTable()) { CPY_ID = this.cpyId };
        }

        /// <summary>
        /// Throws when no project is selected, because a task row cannot exist without a PLP_ID.
        /// </summary>
        protected virtual Task_Row GetNewTaskRow()
        {
            PlanningProject_Row selectedPlanningProjectRow = this.GetSelectedPlanningProjectRow();
            if (selectedPlanningProjectRow == null)
                throw new InvalidOperationException();

            return new Task_Row(this.mTaskTable.GetTable()) { PLP_ID = selectedPlanningProjectRow.PLP_ID };
        }

        #endregion

        #region Set visible DockPanel

        /// <summary>
        /// The layout changes first, then the old view's data is released, then the print and
        /// chart-only controls are set for the new view, and LoadView fetches its data last. When
        /// the chart view is left, the views drop their TaskManagerSource before the binder is
        /// disposed, so no view keeps using a disposed binder.
        /// </summary>
        protected virtual void OnLevelChanged(PlanBaseView oldView, PlanBaseView newView)
        {
            this.LoadLayoutView(newView);

            if (oldView == PlanBaseView.Task)
                this.LoadTaskTable(null, null);
            else if (oldView == PlanBaseView.Gantt)
            {
                this.form.ganttChartTaskListView.TaskManagerSource = null;

                this.form.loadDiagramView.TaskManagerSource = null;

                this.form.scheduleChartResourceListView.TaskManagerSource = null;

                this.ganttDataBinder.Dispose();
                this.ganttDataBinder = null;

                this.LoadTaskTable(null);
                this.LoadTaskItemTable(null);
                this.LoadResourceTable(null);
            }

            // Printing is off in the Project view because tsBtnPrint_Click assigns a printable
            // only for Task and the chart view.
            if (newView == PlanBaseView.Project)
            {
                this.Enable_BtnPrint(false);
            }
            else if (newView == PlanBaseView.Task)
            {
                this.Enable_BtnPrint(true);
            }
            else if (newView == PlanBaseView.Gantt)
            {
                this.Enable_BtnPrint(true);
            }

            this.form.calendarViewSelector.Enabled = newView == PlanBaseView.Gantt;
            this.form.btnPlanning.Enabled = newView == PlanBaseView.Gantt;
            this.form.btnWorkload.Enabled = newView == PlanBaseView.Gantt;

            this.LoadView();
        }

        /// <summary>
        /// Throws if a load is already running. SpDatabase is emptied so only the tables of the
        /// view being loaded stay registered.
        /// </summary>
        protected virtual void BeginLoadView()
        {
            if (this.loadingView)
                throw new InvalidOperationException();

            this.SpDatabase.Clear();

            this.loadingView = true;
        }

        protected virtual void EndLoadView()
        {
            this.loadingView = false;
        }

        /// <summary>
        /// Maps the selected tab to its view. A tab outside the four known ones throws
        /// InvalidOperationException.
        /// </summary>
        protected PlanBaseView GetSelectedView()
        {
            if (this.form.tabStrip.SelectedTab == this.form.btnTabProject)
                return PlanBaseView.Project;
            else if (this.form.tabStrip.SelectedTab == this.form.btnTabTask)
                return PlanBaseView.Task;
            else if (this.form.tabStrip.SelectedTab == this.form.btnTabPert)
                return PlanBaseView.Gantt;
            else if (this.form.tabStrip.SelectedTab == this.form.btnFilter)
                return PlanBaseView.Filter;

            throw new InvalidOperationException();
        }

        #endregion

        #region Grid's construction

        /// <summary>
        /// Build grid's grid and connect it's datas
        /// </summary>
        protected virtual void BuildPlpGridColumns()
        {
            // Column layout is saved between sessions, and several projects can be selected at
            // once.
            this.form.dgvProject.SaveConfig = true;

            this.form.dgvProject.MultiSelect = true;

            this.form.dgvProject.AllowUserToResizeRows = false;

            // The id, name and PRICING_M columns are frozen, so they stay in view while the date
            // columns scroll.
            this.dataGridViewColumnIdPLP = SP_DataGridViewColumn.AddTextBoxColumn("PLP_ID", "PLP_CODE", true, false, false);
            this.form.dgvProject.Columns.Add(dataGridViewColumnIdPLP);
            this.dataGridViewColumnIdPLP.Frozen = true;

            this.lbColumn = SP_DataGridViewColumn.AddSPTextBoxColumn("PLP_NAM", "PLP_CODE");
            // Names are shown and typed in upper case.
            this.lbColumn.CharacterCasing = CharacterCasing.Upper;
            this.form.dgvProject.Columns.Add(this.lbColumn);
            this.lbColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            this.lbColumn.Frozen = true;

            this.npColumn = SP_DataGridViewColumn.AddSPTextBoxColumn("PRICING_M", "PLP_CODE");
            this.npColumn.CharacterCasing = CharacterCasing.Normal;
            this.form.dgvProject.Columns.Add(this.npColumn);
            this.npColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            this.npColumn.Frozen = true;

            // Both date columns are read-only and sortable, and are filled from PLP_CREATION and
            // PLP_UPDATE.
            this.creationDateColumn = new DateTimeColumn();
            this.creationDateColumn.DataPropertyName = "PLP_CREATION";
            this.creationDateColumn.ReadOnly = true;
            this.creationDateColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            this.creationDateColumn.HeaderText = Traduction.TradWord("Date creation");
            this.creationDateColumn.Name = "PLP_CREATION";
            this.form.dgvProject.Columns.Add(creationDateColumn);

            this.modificationDateColumn = new DateTimeColumn();
            this.modificationDateColumn.DataPropertyName = "PLP_UPDATE";
            this.modificationDateColumn.ReadOnly = true;
            this.modificationDateColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            this.modificationDateColumn.HeaderText = Traduction.TradWord("Dernier modification");
            this.modificationDateColumn.Name = "PLP_UPDATE";
            this.form.dgvProject.Columns.Add(modificationDateColumn);

            // A new grid row needs PLP_NAM before it is accepted.
            this.form.dgvProject.SetNewRowChampObligatoire("PLP_NAM");
        }

        /// <summary>
        /// The item starts disabled. ScheduleViewContextMenuDataContextChanged enables it only for
        /// an assignment whose task item row is visible.
        /// </summary>
        protected virtual void OnAddingMenuItemScheduleViewContextMenu(System.Windows.Controls.ContextMenu contextMenu)
        {
            this.itemScheduleViewContextMenuGotoAllocatedTask = new System.Windows.Controls.MenuItem();
            this.itemScheduleViewContextMenuGotoAllocatedTask.Header = ValvoNia.Base.Traduction.TradWord("Aller a la tache");
            this.itemScheduleViewContextMenuGotoAllocatedTask.IsEnabled = false;
            contextMenu.Items.Add(this.itemScheduleViewContextMenuGotoAllocatedTask);
        }

        /// <summary>
        /// The item is added to the ganttChartContextMenu field rather than to the parameter. The
        /// constructor passes that same menu.
        /// </summary>
        protected virtual void OnAddingMenuItemGanttChartContextMenu(System.Windows.Controls.ContextMenu contextMenu)
        {
            this.itemGantChartContextMenuGotoTaskDaterange = new System.Windows.Controls.MenuItem();
            this.itemGantChartContextMenuGotoTaskDaterange.Header = ValvoNia.Base.Traduction.TradWord("Aller a la date de debut de la tache");

            this.ganttChartContextMenu.Items.Add(this.itemGantChartContextMenuGotoTaskDaterange);
        }
        #endregion
        
        #region Events

        /// <summary>
        /// Acts only in the chart view, where ganttDataBinder exists. On show, the source is
        /// assigned before the panel appears. On hide, the panel is hidden before the source is
        /// cleared, so the view does not redraw from the binder while it is out of sight.
        /// </summary>
        private void btnPlanning_CheckedChanged(object sender, EventArgs e)
        {
            if (this.GetSelectedView() == PlanBaseView.Gantt)
            {
                this.form.Cursor = Cursors.WaitCursor;
                if (this.form.btnPlanning.Checked)
                {
                    this.form.scheduleChartResourceListView.TaskManagerSource = this.ganttDataBinder.TaskManager;
                    this.dockPanelScheduleChartResourceListView.SetVisibility(true);
                }
                else
                {
                    this.dockPanelScheduleChartResourceListView.SetVisibility(false);
                    this.form.scheduleChartResourceListView.TaskManagerSource = null;
                }
                this.form.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Same pattern as the Planning toggle, applied to the load diagram and its dock panel.
        /// </summary>
        private void btnWorkload_CheckedChanged(object sender, EventArgs e)
        {
            if (this.GetSelectedView() == PlanBaseView.Gantt)
            {
                this.form.Cursor = Cursors.WaitCursor;
                if (this.form.btnWorkload.Checked)
                {
                    this.form.loadDiagramView.TaskManagerSource = this.ganttDataBinder.TaskManager;
                    this.dockPanelLoadDiagramView.SetVisibility(true);
                }
                else
                {
                    this.form.loadDiagramView.TaskManagerSource = null;
                    this.dockPanelLoadDiagramView.SetVisibility(false);
                }
                this.form.Cursor = Cursors.Arrow;
            }
        }

        private void btnPlanning_Click(object sender, EventArgs e)
        {
            ValvoNia.UI.Log.WriteLogClickButton(this.form.btnPlanning);
        }

        private void btnWorkload_Click(object sender, EventArgs e)
        {
            ValvoNia.UI.Log.WriteLogClickButton(this.form.btnWorkload);
        }

        /// <summary>
        /// Turns timeline syncing on or off to match the button's new checked state.
        /// </summary>
        private void btnLinkTimeLineScroll_Click(object sender, EventArgs e)
        {
            ValvoNia.UI.Log.WriteLogClickButton(this.form.btnLinkTimeLineScroll);
            this.timeLineViewSycnManager.Enabled = this.form.btnLinkTimeLineScroll.Checked;
        }

        /// <summary>
        /// Task prints the task viewer. The chart view prints the load diagram when its dock item
        /// is the active one, and prints the Gantt chart otherwise. The Project view leaves
        /// Printable unset, and printing is disabled there.
        /// </summary>
        private void tsBtnPrint_Click(object sender, EventArgs e)
        {
            ValvoNia.UI.Log.WriteLogClickButton(this.form.tsBtnPrint);
            PlanBaseView view = this.GetSelectedView();

            using (FormPrintPreviewManager fm = new FormPrintPreviewManager())
            {
                if (view == PlanBaseView.Task)
                {
                    fm.Printable = this.form.taskViewer;
                }
                else if (view == PlanBaseView.Gantt)
                {
                    if (this.form.barManager.ActiveDockContainerItem == this.GetDockPanel(this.form.loadDiagramView).DockItem)
                    {
                        fm.Printable = this.form.loadDiagramView;
                    }
                    else
                    {
                        fm.Printable = this.form.ganttChartTaskListView;
                    }
                }

                fm.Load();
                fm.ShowDialog();
            }
        }

        /// <summary>
        /// A right click on the project tab while the chart view is shown clears the binding
        /// source's data by setting it to the table type, so it has no current project. LoadView
        /// then reloads the chart view for every project of cpyId. Example: with project 7 shown,
        /// the reload calls GetTaskTable(cpyId) instead of GetTaskTable(cpyId, 7, false).
        /// </summary>
        private void tabTask_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (this.GetSelectedView() == PlanBaseView.Gantt && e.Button == MouseButtons.Right)
            {
                if (this.form.Validate() && this.ForceUserToSave())
                {
                    this.form.bsPlanningProjectTable.DataSource = typeof(PlanningProject_Table);
                    this.LoadView();
                }
            }
        }

        /// <summary>
        /// Opens the project under the grid's current row. The button does nothing when no row is
        /// current or the row is not a PlanningProject_Row.
        /// </summary>
        private void editTaskBtn_Click(object sender, EventArgs e)
        {
            ValvoNia.UI.Log.WriteLogClickButton(this.form.btnEditPlP);

            if (this.form.dgvProject.CurrentRow != null)
            {
                PlanningProject_Row row = this.form.dgvProject.CurrentRow.DataBoundItem as PlanningProject_Row;
                if (row != null)
                    this.OpenPlanningProject(row);
            }
        }

        /// <summary>
        /// Only rows whose HAS_TASK_ITEM is above 0 ask for confirmation, and a missing value
        /// counts as 0. Choosing Cancel keeps the row.
        /// </summary>
        private void OnPlanningProjectTableBeforeDeleteRow(object sender, SPDeleteRowEventArgs e)
        {
            PlanningProject_Row row = e.Row as PlanningProject_Row;
            if (row == null || row.HAS_TASK_ITEM.ToInt32(0) <= 0)
                return;

            if (ElnoRa.MessageBox.Show(Traduction.TradWord("") + Environment.NewLine + Traduction.TradWord(""), Traduction.TradWord(""), SP_Message_Image.Question, MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                e.Cancel = true;
        }

        /// <summary>
        /// The Task tab is shown only while the project list has rows. Relayout happens only when
        /// visibility actually changes, because most list changes leave the count on the same side
        /// of zero.
        /// </summary>
        private void plpBindingSource_ListChanged(object sender, ListChangedEventArgs e)
        {
            Boolean hasRows = this.form.bsPlanningProjectTable.Count > 0;

            if (this.form.btnTabTask.Visible == hasRows)
                return;

            this.form.btnTabTask.Visible = hasRows;
            this.form.tabStrip.RecalcLayout();
            this.form.tabStrip.RecalcSize();
            this.form.tabStrip.Refresh();
        }

        /// <summary>
        /// Tabs outside the three known ones count as Project. For example, leaving the Filter tab
        /// for Task calls OnLevelChanged(Project, Task).
        /// </summary>
        private void tabStrip_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
        {
            PlanBaseView newView = PlanBaseView.Project;
            PlanBaseView oldView = PlanBaseView.Project;

            if (e.OldTab == this.form.btnTabTask)
                oldView = PlanBaseView.Task;

            else if (e.OldTab == this.form.btnTabPert)
                oldView = PlanBaseView.Gantt;

            if (e.NewTab == this.form.btnTabProject)
                newView = PlanBaseView.Project;

            else if (e.NewTab == this.form.btnTabTask)
                newView = PlanBaseView.Task;

            else if (e.NewTab == this.form.btnTabPert)
                newView = PlanBaseView.Gantt;

            this.OnLevelChanged(oldView, newView);
        }

        /// <summary>
        /// Every change is refused while a load runs, or when validation or ForceUserToSave fails.
        /// The chart tab is refused when the current project's PLP_STD is above 0. Going from
        /// Project to Task is refused only when unsaved changes exist and a project is selected.
        /// Every other move is refused whenever the save button is enabled.
        /// </summary>
        private void tabStrip_SelectedTabChanging(object sender, SelectedTabChangingEventArgs e)
        {
            if (!this.loadingView)
            {
                if (!this.form.Validate() || !this.ForceUserToSave())
                {
                    e.Cancel = true;
                    return;
                }
            }
            else
            {
                e.Cancel = true;
                return;
            }

            if (e.NewTab == this.form.btnTabPert)
            {
                e.Cancel = this.GetSelectedPlanningProjectRow().PLP_STD.ToInt32(-1) > 0;
                if (e.Cancel)
                    return;
            }

            if (e.OldTab == this.form.btnTabProject && e.NewTab == this.form.btnTabTask)
            {
                e.Cancel = this.form.tsBtnSave.Enabled && this.GetSelectedPlanningProjectRow() != null;
                return;
            }

            e.Cancel = this.form.tsBtnSave.Enabled;
        }

        /// <summary>
        /// Replaces the grid's default new object with a row bound to cpyId. PLP_STD is set to 0,
        /// so the chart tab binding enables the tab for the new project.
        /// </summary>
        private void OnPlanningProjectTableAddingNew(Object sender, AddingNewEventArgs e)
        {
            PlanningProject_Row newRow = this.GetNewPlanningProjectRow();

            newRow.PLP_STD = 0;
            this.mPlanningProjectTable.NewRow(newRow, false);
            e.NewObject = newRow;
        }

        /// <summary>
        /// TSK_ORD is taken from the table's count after NewRow has run. For example, if NewRow has
        /// added the row to a table that held three tasks, the new row gets 4.
        /// </summary>
        private void OnTaskBindingSourceAddingNew(Object sender, AddingNewEventArgs e)
        {
            Task_Row newRow = this.GetNewTaskRow();

            this.mTaskTable.NewRow(newRow);
            newRow.TSK_ORD = this.mTaskTable.Count;
            e.NewObject = newRow;
        }

        /// <summary>
        /// Allowed only while the edit dialog is open, because the new item takes the TSK_ID of the
        /// dialog's task. The row starts with zero load, a start and finish both set to now, and
        /// TSI_NUM unset.
        /// </summary>
        private void OnTaskItemBindingSourceAddingNew(Object sender, AddingNewEventArgs e)
        {
            if (this.formEditScheduledTaskManager == null)
                throw new InvalidOperationException();
            
            TaskItem_Row newRow = new TaskItem_Row(this.ganttDataBinder.TaskItemTable.GetTable());

            newRow.TSK_ID = this.formEditScheduledTaskManager.TaskRow.TSK_ID;
            newRow.TSI_LOAD = 0;
            newRow.TSI_START = DateTime.Now;
            newRow.TSI_FINISH = DateTime.Now;

            this.ganttDataBinder.TaskItemTable.NewRow(newRow);
            e.NewObject = newRow;
        }

        /// <summary>
        /// Only network diagram items that wrap a task row open the editor. Other item kinds are
        /// ignored.
        /// </summary>
        private void diagram_TaskDoubleClic(object sender, NetworkDiagramItemEventArgs e)
        {
            NetworkTaskRowItem item = e.Task as NetworkTaskRowItem;
            if (item != null)
                this.form.taskEditor.ShowEditForm(item.Row);
        }

        /// <summary>
        /// Grid editing is switched off and the selection cleared before the load starts.
        /// BeginLoadView throws if another load is still running.
        /// </summary>
        private void dgv_BeginSearchAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
            this.form.dgvProject.EditGrid = false;
            this.form.dgvProject.ClearSelection();
            this.BeginLoadView();
        }

        /// <summary>
        /// The handlers move from the previous table to the new one, so a reloaded grid never has
        /// two tables feeding OnPlanningProjectTableAddingNew. This ends the load that
        /// dgv_BeginSearchAuto began.
        /// </summary>
        private void dgv_SearchAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            if (this.mPlanningProjectTable != null)
            {
                this.mPlanningProjectTable.AddingNew -= new AddingNewEventHandler(OnPlanningProjectTableAddingNew);
                this.mPlanningProjectTable.OnBeforeDeleteRow -= new BeforeDeleteRow(OnPlanningProjectTableBeforeDeleteRow);
            }

            this.mPlanningProjectTable = e.DataSource as PlanningProject_Table;

            if (this.mPlanningProjectTable != null)
            {
                this.mPlanningProjectTable.AddingNew += new AddingNewEventHandler(OnPlanningProjectTableAddingNew);
                this.mPlanningProjectTable.OnBeforeDeleteRow += new BeforeDeleteRow(OnPlanningProjectTableBeforeDeleteRow);
            }

            this.SpDatabase.Add(this.mPlanningProjectTable);

            this.form.dgvProject.ClearSelection();
            this.EndLoadView();
        }

        /// <summary>
        /// Virtual so subclasses can supply the grid's table another way. By default it calls the
        /// abstract getter for cpyId.
        /// </summary>
        protected virtual void DgvProjectLoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            e.DataSource = this.GetPlannigProjectTable(this.cpyId);
        }

        /// <summary>
        /// Clicks on the header row, whose RowIndex is -1, are ignored.
        /// </summary>
        private void dgvProject_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (this.form.dgvProject.CurrentRow == null || e.RowIndex < 0)
                return;

            PlanningProject_Row row = this.form.dgvProject.CurrentRow.DataBoundItem as PlanningProject_Row;
            if (row != null)
                this.OpenPlanningProject(row);
        }

        private void updatepDgv_ClickBtnNew(object sender, EventArgs e)
        {
            this.OpenPlanningProject(null);
        }

        private void dgvProject_DataGridKeyPressEnter(object sender, EventArgs e)
        {
            if (this.form.dgvProject.CurrentRow != null)
            {
                PlanningProject_Row row = this.form.dgvProject.CurrentRow.DataBoundItem as PlanningProject_Row;
                if (row != null)
                    this.OpenPlanningProject(row);
            }
        }

        private void ganttChartTaskListView_TaskDoubleClic(object sender, TaskEventArgs e)
        {
            this.ShowEditScheduledTask(e.Task);
        }

        /// <summary>
        /// The menu opens only when the click lands on an element whose DataContext is a chart
        /// Task, and that task becomes the task list menu's DataContext. Every other case cancels
        /// the menu, including a non-element source, a non-Panel with no DataContext, and a Panel
        /// with no DataContext.
        /// </summary>
        private void ganttChartTaskListView_ContextMenuOpening(object sender, System.Windows.Controls.ContextMenuEventArgs e)
        {
            System.Windows.FrameworkElement element = e.OriginalSource as System.Windows.FrameworkElement;
            if (element == null)
            {
                e.Handled = true;
                return;
            }

            Object dataContext = element.DataContext;
            if (!(element is System.Windows.Controls.Panel) && dataContext == null)
            {
                e.Handled = true;
                return;
            }

            if (dataContext is DlhSoft.Windows.Data.Task)
            {
                this.ganttTaskListContextMenu.DataContext = dataContext;
                return;
            }

            e.Handled = true;
        }

        /// <summary>
        /// Opens the edit dialog for the task under the clicked element. Clicks on anything without
        /// a Task DataContext are ignored.
        /// </summary>
        private void itemGantChartContextMenuGotoTaskDaterange_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.FrameworkElement element = e.OriginalSource as System.Windows.FrameworkElement;
            if (element == null)
                return;

            DlhSoft.Windows.Data.Task task = element.DataContext as DlhSoft.Windows.Data.Task;
            if (task != null)
                this.ShowEditScheduledTask(task);
        }

        /// <summary>
        /// Top-level tasks, whose Indentation is 0, cannot be edited from the menu. A new
        /// DataContext that is not a Task leaves the previous enabled state as it was.
        /// </summary>
        private void ganttTaskListContextMenu_DataContextChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            DlhSoft.Windows.Data.Task task = e.NewValue as DlhSoft.Windows.Data.Task;
            if (task != null)
                this.itemGantTaskListContextMenuEditTask.IsEnabled = task.Indentation != 0;
        }

        /// <summary>
        /// Virtual so subclasses can change the rule. By default the item is enabled only for tasks
        /// whose Indentation is not 0.
        /// </summary>
        protected virtual void GanttChartContextMenuDataContextChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            DlhSoft.Windows.Data.Task task = e.NewValue as DlhSoft.Windows.Data.Task;
            if (task != null)
                this.itemGantChartContextMenuGotoTaskDaterange.IsEnabled = task.Indentation != 0;
        }

        /// <summary>
        /// The item is enabled only when the assignment's parent task wraps a task item row, and it
        /// then follows that row's IsVisible. Other assignments leave the previous state in place.
        /// </summary>
        protected virtual void ScheduleViewContextMenuDataContextChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            DlhSoft.Windows.Data.Assignment assignment = e.NewValue as DlhSoft.Windows.Data.Assignment;
            if (assignment == null)
                return;

            TaskItemRowTaskItem item = assignment.ParentTask.TaskItem as TaskItemRowTaskItem;
            if (item != null)
                this.itemScheduleViewContextMenuGotoAllocatedTask.IsEnabled = item.Row.IsVisible;
        }

        /// <summary>
        /// Moves the shared timeline toolbar to the task's start. When syncing is on, the other
        /// timelines follow it.
        /// </summary>
        private void itemGantTaskListContextMenuGotoTaskDaterange_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            DlhSoft.Windows.Data.Task task = this.ganttTaskListContextMenu.DataContext as DlhSoft.Windows.Data.Task;
            if (task != null)
                this.form.timeLineViewToolBar.SelectedDate = task.Start;
        }

        /// <summary>
        /// Reads the task from the menu's DataContext, which
        /// ganttChartTaskListView_ContextMenuOpening set when the menu opened.
        /// </summary>
        private void itemGantChartContextMenuEditTask_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            DlhSoft.Windows.Data.Task task = this.ganttTaskListContextMenu.DataContext as DlhSoft.Windows.Data.Task;
            if (task != null)
                this.ShowEditScheduledTask(task);
        }

        /// <summary>
        /// Opens the edit dialog for the task that owns the right-clicked assignment.
        /// </summary>
        private void itemScheduleViewContextMenuGotoAllocatedTask_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            DlhSoft.Windows.Data.Assignment assignment = this.scheduleViewContextMenu.DataContext as DlhSoft.Windows.Data.Assignment;
            if (assignment != null)
                this.ShowEditScheduledTask(assignment.ParentTask);
        }

        /// <summary>
        /// Resolves the Task_Row either directly from a task row item or by looking up the task
        /// item's TSK_ID in mTaskTable. It returns silently when neither gives a row.
        /// </summary>
        private void ShowEditScheduledTask(DlhSoft.Windows.Data.Task task)
        {
            if (task == null)
                throw new ArgumentNullException();

            Task_Row taskRow = null;

            if (task.TaskItem is TaskRowTaskItem)
                taskRow = ((TaskRowTaskItem)task.TaskItem).Row;
            else if (task.TaskItem is TaskItemRowTaskItem)
                taskRow = this.mTaskTable.FindPrimaryKey(new Object[] { ((TaskItemRowTaskItem)task.TaskItem).Row.TSK_ID });

            if (taskRow == null)
                return;

            // The manager is stored in a field so OnTaskItemBindingSourceAddingNew can reach its
            // TaskRow while the modal dialog runs. The finally block disposes and clears it even
            // when Load or ShowDialog throws.
            this.formEditScheduledTaskManager = new FormEditScheduledTaskManager(this.ganttDataBinder, taskRow);
            try
            {
                this.formEditScheduledTaskManager.Load();
                this.formEditScheduledTaskManager.ShowDialog();
            }
            finally
            {
                this.formEditScheduledTaskManager.Dispose();
                this.formEditScheduledTaskManager = null;
            }
        }
        #endregion
    }
}
