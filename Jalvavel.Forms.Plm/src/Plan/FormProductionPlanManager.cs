/*
 * Runs the production planning screen on top of the shared plan manager. It chooses which planning
 * projects, tasks and task items the base loads: either the whole company, narrowed by a project
 * filter, or the single fabrication job passed as mefId. It adds production columns and search
 * lookups to the project grid. Buttons open other screens through SendRibbonDroitManager or check
 * and update planning in a background worker, and other actions lock or unlock projects and tasks.
 * Context-menu handlers on the schedule chart, load diagram and Gantt view store the element under
 * the cursor in a menu's DataContext, and the matching click handler reads it back to toggle a
 * task lock or auto-schedule a resource.
 */
#region Using Directives

using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex.Plan.DataControl;
using ElnoRa.Graphics;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Project;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Plan.PlanningProject;
using NormeLin.Plm.Plan.Task;
using NormeLin.Plm.Plan.TaskItem;
using Jalvavel.Edition;
using Jalvavel.Forms.Data;
using DateTimeInputColumn = DevComponents.DotNetBar.Controls.DataGridViewDateTimeInputColumn;
using Log = ValvoNia.UI.Log;
using MessageBox = ElnoRa.MessageBox;
using Traduction = ValvoNia.Base.Traduction;
using Variables = ValvoNia.Base.Variables;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Plm.WorkResource;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Controls;

using YesNomage = ValvoNia.Base.Enums.SP_Message_Image;

#endregion

namespace Jalvavel.Forms.Plm.Plan
{
    public sealed class FormProductionPlanManager : FormPlanBaseManager<FormProductionPlan>
    {

        #region Variable

        private     bool                            _firstLoadView;
        /// <summary>
        /// Fabrication job the screen is bound to. Any value of 0 or less means company-wide mode.
        /// The value decides where GetPlannigProjectTable reads from, whether the filter selector
        /// is shown, and whether SetRibbonInfo appends a job name to the tab.
        /// </summary>
        private     int                             _mefId                              = -1;
        /// <summary>
        /// Ribbon tab text as it was before SetRibbonInfo first changed it. It stays null until
        /// that first call, and SetRibbonInfo uses the null as its first-call test.
        /// </summary>
        private     string                          _currentTabText;
        /// <summary>
        /// Search columns for the job id and the nesting id in the project grid.
        /// BuildPlpGridColumns creates them and DgvProjectLoadingDataAuto gives them their queries
        /// and lookup tables, so both are null before the columns are built.
        /// </summary>
        private     DbSearchTextBoxColumn           _searchMef;
        private     DbSearchTextBoxColumn           _searchNesting;
        /// <summary>
        /// References to the columns added in BuildPlpGridColumns, kept so they can be configured
        /// and moved after creation. All are null until that method runs, and _worksiteColumn stays
        /// null when Param.Contract is off.
        /// </summary>
        private     SP_ImageColumn                  _criticalPathColumn                 = null;
        private     System.Windows.Forms.DataGridViewColumn _worksiteColumn             = null;
        private     System.Windows.Forms.DataGridViewColumn _workspaceColumn            = null;
        private     DateTimeInputColumn             _minStartColumn                     = null;
        private     DateTimeInputColumn             _maxEndColumn                       = null;
        private     SP_ImageColumn                  _maintenanceColumn                  = null;
        private     SP_ImageColumn                  _monitoringColumn                   = null;
        /// <summary>
        /// Project table last loaded into the filter grid. It is captured in
        /// dgvFilterProject_LoadDataAutoCompleted and stays null until that load completes, or when
        /// the data source is of another type.
        /// </summary>
        private     Project_Table                   _projectTable                       = null;
        /// <summary>
        /// WPF menus and items for the planning views. The two lock menus and their items are built
        /// in the constructor, while the calendar item and the Gantt lock item are built in the
        /// OnAddingMenuItem overrides. HandleEvents and UnhandleEvents reach the items directly, so
        /// each item must already exist when those run.
        /// </summary>
        private     System.Windows.Controls.ContextMenu FormScheduleChartResourceListViewLockContextMenu;
        private     System.Windows.Controls.MenuItem    FormScheduleChartResourceListViewLockMenuItem;
        private     System.Windows.Controls.ContextMenu FormDiagramResourceLoadContextMenu;
        private     System.Windows.Controls.MenuItem    FormDiagramResourceLoadMenuItem;
        private     System.Windows.Controls.MenuItem    FormGanttChartTaskListViewLockMenuItem;
        private     System.Windows.Controls.MenuItem    FormScheduleChartResourceListViewCalendarMenuItem;
        #endregion

        #region Builder

        /// <summary>
        /// Company-wide mode: chaining with -1 keeps the filter selector visible and leaves
        /// _firstLoadView false, so EndLoadView never jumps to a task tab.
        /// </summary>
        public FormProductionPlanManager()
            : this(-1)
        {
        }

        /// <summary>
        /// A mefId of -1 or less opens the screen for the whole company with the project filter. A
        /// positive value restricts it to that fabrication job.
        /// </summary>
        public FormProductionPlanManager(int mefId)
            : base(PlanningProjectMode.Production)
        {
            #region Filtre
            // The project filter grid is only for picking a project: editing, adding and deleting
            // rows are all turned off before its columns are added.
            Form.dgvFilterProject.EditGrid = false;
            Form.dgvFilterProject.AllowUserToAddRows = false;
            Form.dgvFilterProject.AllowUserToDeleteRows = false;
            Form.dgvFilterProject.AllowUserToChangeEditGrid = false;
            Form.dgvFilterProject.CanEditGrid = false;
            // All three filter-grid columns are text columns paired with PRJ_ID. The two added
            // below pass an extra true argument that this first one does not.
            System.Windows.Forms.DataGridViewColumn projectColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn(
                "PRJ_INTITULE",
                "PRJ_ID");
            Form.dgvFilterProject.Columns.Add(projectColumn);

            #endregion
            this.Form.dgvFilterProject.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("REV_NAM", "PRJ_ID", true));
            this.Form.dgvFilterProject.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("CYCLE", "PRJ_ID", true));
            #region Variables
            // Every value of 0 or less is treated the same way across this class, so 0 and -1 both
            // mean company-wide mode.
            _mefId = mefId;
            // _firstLoadView is only true when the screen was opened for a specific fabrication
            // job. EndLoadView uses it once to jump to that job's planning project, then clears
            // it.
            _firstLoadView = _mefId > 0;
            #endregion
            Form.btnFeedback.Visible = false;

            #region Ajout Des Bouton pour tout les section
            // In fabrication-job mode the project list comes from that job, so the project filter
            // selector is hidden.
            Form.productionPlanningProjectFilterSelector.Visible = _mefId <= 0;
            #endregion
            // Applies the selector's starting value once at construction, so the filter tab and
            // the btnFilter binding match it before any load. The ValueChanged handler repeats
            // this on later changes, and the call throws for any value other than Null or Project.
            _SetFilterParameter();
            #region ContextMenu Lock/Unlock Resource
            // Both lock menus use the same translated header, and each is attached as the context
            // menu of its own view. The views' ContextMenuOpening handlers then store the resource
            // under the cursor in that menu's DataContext.
            FormScheduleChartResourceListViewLockContextMenu = new System.Windows.Controls.ContextMenu();
            FormScheduleChartResourceListViewLockMenuItem = new System.Windows.Controls.MenuItem();
            FormScheduleChartResourceListViewLockMenuItem.Header = ValvoNia.Base.Traduction.TradWord(PlanningRessources.PlanningToolbarsLockResource);
            FormScheduleChartResourceListViewLockContextMenu.Items.Add(FormScheduleChartResourceListViewLockMenuItem);
            Form.scheduleChartResourceListView.ContextMenuControl = FormScheduleChartResourceListViewLockContextMenu;
            #endregion
            #region ContextMenu Lock/Unlock Loading Resource
            // Built like the schedule chart menu, but kept separate so that
            // FormDiagramResourceLoadMenuItem_Click reads the DataContext of this menu only.
            FormDiagramResourceLoadContextMenu = new System.Windows.Controls.ContextMenu();
            FormDiagramResourceLoadMenuItem = new System.Windows.Controls.MenuItem();
            FormDiagramResourceLoadMenuItem.Header = ValvoNia.Base.Traduction.TradWord(PlanningRessources.PlanningToolbarsLockResource);
            FormDiagramResourceLoadContextMenu.Items.Add(FormDiagramResourceLoadMenuItem);
            Form.loadDiagramView.ContextMenuControl = FormDiagramResourceLoadContextMenu;
            #endregion
        }

        #endregion

        #region Methods

        /// <summary>
        /// The base subscribes its handlers first, then the production handlers are added. Each
        /// line here has a matching removal in UnhandleEvents, so a handler added here needs its
        /// removal there too, or repeated HandleEvents calls would stack it.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.Form.btnMef.Click += btnMef_Click;
            this.Form.btnCalendar.Click += btnCalendar_Click;
            this.Form.btnEdition.Click += btnEdition_Click;
            this.Form.btnFeedback.Click += btnFeedback_Click;
            this.Form.btnAnalyse.Click += btnAnalyse_Click;
            this.Form.dgvFilterProject.LoadDataAutoCompleted += dgvFilterProject_LoadDataAutoCompleted;
            this.Form.btnCheckPlan.Click += btnCheckPlan_Click;
            this.Form.productionPlanningProjectFilterSelector.ValueChanged += _productionPlanningProjectFilterSelector_ValueChanged;
            
            this.Form.dgvFilterProject.LoadingDataAuto += dgvFilterProject_LoadingDataAuto;
            this.Form.cmBtnPlP.PopupOpen += CmBtnPlP_PopupOpen;
            this.Form.dgvFilterProject.BeginLoadDataAuto += dgvFilterProject_BeginLoadDataAuto;
            this.Form.btnUnlock.Click += btnUnlock_Click;
            // These four items are fields, not Form controls. Subscribing to a null item throws,
            // so the constructor and the menu-building overrides must have created them by the
            // time this runs.
            this.FormScheduleChartResourceListViewLockMenuItem.Click += FormScheduleChartResourceListViewLockMenuItem_Click;
            this.FormDiagramResourceLoadMenuItem.Click += FormDiagramResourceLoadMenuItem_Click;
            this.FormScheduleChartResourceListViewCalendarMenuItem.Click += FormScheduleChartResourceListViewCalendarMenuItem_Click;
            this.FormGanttChartTaskListViewLockMenuItem.Click += FormGanttChartTaskListViewLockMenuItem_Click;
            this.Form.scheduleChartResourceListView.ContextMenuOpening += ScheduleChartResourceListView_ContextMenuOpening;
            this.Form.loadDiagramView.ContextMenuOpening += LoadDiagramView_ContextMenuOpening;
            this.Form.ganttChartTaskListView.ContextMenuOpening += GanttChartTaskListView_ContextMenuOpening;
            this.Form.btnLock.Click += btnLock_Click;
        }

        /// <summary>
        /// Removes the same handlers HandleEvents added. The order differs, which has no effect on
        /// removing delegates.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            this.Form.btnMef.Click -= btnMef_Click;
            this.Form.btnCalendar.Click -= btnCalendar_Click;
            this.Form.btnEdition.Click -= btnEdition_Click;
            this.Form.btnFeedback.Click -= btnFeedback_Click;
            this.Form.btnAnalyse.Click -= btnAnalyse_Click;
            this.Form.dgvFilterProject.LoadDataAutoCompleted -= dgvFilterProject_LoadDataAutoCompleted;
            this.Form.btnCheckPlan.Click -= btnCheckPlan_Click;
            this.Form.productionPlanningProjectFilterSelector.ValueChanged -= _productionPlanningProjectFilterSelector_ValueChanged;

            this.Form.dgvFilterProject.LoadingDataAuto -= dgvFilterProject_LoadingDataAuto;
            this.Form.btnLock.Click -= btnLock_Click;
            this.Form.cmBtnPlP.PopupOpen -= CmBtnPlP_PopupOpen;
            this.Form.dgvFilterProject.BeginLoadDataAuto -= dgvFilterProject_BeginLoadDataAuto;
            this.Form.btnUnlock.Click -= btnUnlock_Click;
            this.FormScheduleChartResourceListViewLockMenuItem.Click -= FormScheduleChartResourceListViewLockMenuItem_Click;
            this.FormDiagramResourceLoadMenuItem.Click -= FormDiagramResourceLoadMenuItem_Click;
            this.FormScheduleChartResourceListViewCalendarMenuItem.Click -= FormScheduleChartResourceListViewCalendarMenuItem_Click;
            this.FormGanttChartTaskListViewLockMenuItem.Click -= FormGanttChartTaskListViewLockMenuItem_Click;
            this.Form.scheduleChartResourceListView.ContextMenuOpening -= ScheduleChartResourceListView_ContextMenuOpening;
            this.Form.loadDiagramView.ContextMenuOpening -= LoadDiagramView_ContextMenuOpening;
            this.Form.ganttChartTaskListView.ContextMenuOpening -= GanttChartTaskListView_ContextMenuOpening;
        }

        /// <summary>
        /// Job building, plan checking and the project filter act on the project level, so they are
        /// enabled only when the new view is Project and disabled on every other level.
        /// </summary>
        protected override void OnLevelChanged(PlanBaseView oldView, PlanBaseView newView)
        {
            base.OnLevelChanged(oldView, newView);
            this.Form.btnMef.Enabled = newView == PlanBaseView.Project;
            this.Form.btnCheckPlan.Enabled = newView == PlanBaseView.Project;
            this.Form.productionPlanningProjectFilterSelector.Enabled = newView == PlanBaseView.Project;
        }

        protected override PlanningProject_Table GetPlannigProjectTable(int cpyId)
        {
            #region Variable
            Project_Row projectRow;
            int projectId;
            #endregion
            // Returns the planning projects for the chosen filter. When _mefId is above 0, the
            // filter is ignored and the projects of that fabrication job are returned. Any filter
            // value other than Null or Project throws.
            if (_mefId <= 0)
            {
                // Example: with the Null filter and cpyId 5, the production planning projects of
                // company 5 are read with -1 as the project id.
                if (this.Form.productionPlanningProjectFilterSelector.Value == ProductionPlanningProjectFilter.Null)
                {
                    return PlanningProject_Factory.GetByCpyId(cpyId, this.ProjectMode, true, true, true, -1);
                }
                // Reached only for values other than Null. The switch handles Project, and every
                // other value falls through to the throw below.
                switch (this.Form.productionPlanningProjectFilterSelector.Value)
                {
                    case ProductionPlanningProjectFilter.Project:
                        // The project comes from the filter grid's binding source, and its COM_ID
                        // column is what is passed on as the project id.
                        projectRow = this.Form.bsProjectTable.Current as Project_Row;
                        // With no current project row, -1 is passed. This is the same value the
                        // Null filter uses.
                        projectId = projectRow != null ? projectRow.COM_ID.ToInt32(-1) : -1;
                        return PlanningProject_Factory.GetByCpyId(cpyId, this.ProjectMode, true, true, true, projectId);
                }
                throw new InvalidOperationException();
            }
            // Job mode: cpyId and the selector are not consulted, and only the job id selects the
            // planning projects.
            return PlanningProject_Factory.GetForFabJob(_mefId, true, true, true);
        }

        /// <summary>
        /// Example: plpId 12 reads the tasks of planning project 12 whatever cpyId holds. plpId -1
        /// with cpyId 5 reads the tasks of company 5 with false and the default
        /// PlanningProjectKind.
        /// </summary>
        protected override Task_Table GetTaskTable(int cpyId, int plpId = -1, bool linkRows = true)
        {
            // plpId takes precedence over cpyId. With neither above 0, ArgumentNullException is
            // thrown.
            if (plpId > 0)
            {
                return Task_Factory.GetByPlpId(plpId, linkRows);
            }
            if (cpyId > 0)
            {
                return Task_Factory.GetByCpyId(cpyId, false, linkRows, default(PlanningProjectKind));
            }
            throw new ArgumentNullException();
        }

        /// <summary>
        /// Same precedence as GetTaskTable: plpId first, then cpyId, otherwise
        /// ArgumentNullException. Both queries run in this screen's project mode.
        /// </summary>
        protected override TaskItem_Table GetTaskItemTable(int cpyId, int plpId = -1)
        {
            // The progress state is read for the whole company in both branches and attached to
            // the returned table.
            DataTable dtProgressState = TaskItem_Factory.GetProgressState(cpyId, -1, -1);
            if (plpId > 0)
            {
                TaskItem_Table tableOp = TaskItem_Factory.GetByPlpIdWithOther(plpId, this.ProjectMode);
                tableOp.ProgressStateDataTable = dtProgressState;
                return tableOp;
            }
            if (cpyId > 0)
            {
                TaskItem_Table table = TaskItem_Factory.GetByCpyId(cpyId, this.ProjectMode);
                table.ProgressStateDataTable = dtProgressState;
                return table;
            }
            // Reached when both ids are 0 or less. The progress-state query above has already run
            // with that cpyId by then.
            throw new ArgumentNullException();
        }

        protected override PlanningProject_Row GetNewPlanningProjectRow()
        {
            return base.GetNewPlanningProjectRow();
        }

        /// <summary>
        /// Gives the base the production planning project editor. Each call creates a new instance.
        /// </summary>
        protected override IFormPlanningProjectBaseManager GetFormPlanningProjectManager()
        {
            return new FormProductionPlanningProjectManager();
        }

        protected override void BuildPlpGridColumns()
        {
            #region Add Filter Search TextBox Columns and Filter Drop Down Columns
            // These three image columns are added before base.BuildPlpGridColumns, so they appear
            // ahead of the base columns. The columns added after the base call follow them.
            this._criticalPathColumn = ElnoRa.SP_DataGridViewColumn.AddImageColumn(ElnoRa.Graphics.SP_ImageName.CriticalPath, SP_ImageColumnType.Value40, true, Traduction.TradWord("Chemin cultural"));
            this.Form.dgvProject.Columns.Add(this._criticalPathColumn);

            this._monitoringColumn = ElnoRa.SP_DataGridViewColumn.AddImageColumn(ElnoRa.Graphics.SP_ImageName.HighFrequency, SP_ImageColumnType.Value9, true, Traduction.TradWord("Tests fact."));
            this.Form.dgvProject.Columns.Add(this._monitoringColumn);

            this._maintenanceColumn = ElnoRa.SP_DataGridViewColumn.AddImageColumn(ElnoRa.Graphics.SP_ImageName.Maintenance, SP_ImageColumnType.Value30, true, Traduction.TradWord("Entret."));
            this.Form.dgvProject.Columns.Add(this._maintenanceColumn);
            #endregion

            base.BuildPlpGridColumns();

            // The job search column starts without a query or table. DgvProjectLoadingDataAuto
            // supplies both before rows are bound, and the nesting column gets the same treatment.
            this._searchMef = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("MEF_ID", "Mission Fabrication", "MEF_NAM", null, null, 0);
            this.Form.dgvProject.Columns.Add(this._searchMef);

            this._searchNesting = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("NST_ID", "Gamme d'usinage", "NST_NAM", "MEF_NAM");
            // HeaderText is set explicitly after creation, to a translated label.
            this._searchNesting.HeaderText = Traduction.TradWord("Gamme");
            this.Form.dgvProject.Columns.Add(this._searchNesting);

            // The worksite column exists only when Param.Contract is set, so _worksiteColumn stays
            // null otherwise.
            if (Param.Contract)
            {
                this._worksiteColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn(
                     PlanningProject_Table.enmCOM_LIBELLE.ToString(),
                     PlanningProject_Table.enmCOM_ID.ToString(),
                     true,
                     true,
                     false);
                this._worksiteColumn.HeaderText = Traduction.TradWord("PSR");
                this.Form.dgvProject.Columns.Add(this._worksiteColumn);
            }

            // The workstation column shows PLP_STATION and, like the worksite column, passes
            // COM_ID as its second argument. It is added whether or not Param.Contract is set.
            this._workspaceColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn(
                PlanningProject_Table.enmPLP_STATION.ToString(),
                PlanningProject_Table.enmCOM_ID.ToString(),
                true,
                true,
                false);
            this._workspaceColumn.HeaderText = Traduction.TradWord("Poste de travail");
            this.Form.dgvProject.Columns.Add(this._workspaceColumn);
            this._workspaceColumn.Visible = true;


            // Earliest-start column: a date-time picker bound to PLP_MIN_START, with
            // AllowEmptyState off, a single-month calendar that starts weeks on Monday, and no
            // marked dates.
            this._minStartColumn = new DateTimeInputColumn();
            this._minStartColumn.AllowEmptyState = false;
            this._minStartColumn.BackgroundStyle.Class = "dateTimeInputContainer";
            this._minStartColumn.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._minStartColumn.ButtonDropDown.Visible = true;
            this._minStartColumn.DataPropertyName = "PLP_MIN_START";
            this._minStartColumn.Format = DevComponents.Editors.eDateTimePickerFormat.Long;
            this._minStartColumn.HeaderText = "Début au plus tôt";
            this._minStartColumn.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
            this._minStartColumn.MonthCalendar.AnnuallyMarkedDates = new DateTime[0];
            this._minStartColumn.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._minStartColumn.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this._minStartColumn.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._minStartColumn.MonthCalendar.DisplayMonth = new DateTime(2013, 1, 1, 0, 0, 0, 0);
            this._minStartColumn.MonthCalendar.FirstDayOfWeek = DayOfWeek.Monday;
            this._minStartColumn.MonthCalendar.MarkedDates = new DateTime[0];
            this._minStartColumn.MonthCalendar.MonthlyMarkedDates = new DateTime[0];
            this._minStartColumn.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._minStartColumn.MonthCalendar.WeeklyMarkedDays = new DayOfWeek[0];
            this._minStartColumn.Name = PlanningProject_Table.enmORIGINAL_END_DATE.ToString();
            // The custom format joins the culture's short date pattern, two spaces and the short
            // time pattern. For example, a culture with dd/MM/yyyy and HH:mm gives 'dd/MM/yyyy
            // HH:mm'.
            this._minStartColumn.CustomFormat = Variables.Culture.DateTimeFormat.
                        ShortDatePattern
                        + "  " +
                        Variables.Culture.DateTimeFormat.
                            ShortTimePattern;
            this.Form.dgvProject.Columns.Add(this._minStartColumn);


            // Latest-end column, set up like the earliest-start column but bound to PLP_MAX_END.
            this._maxEndColumn = new DateTimeInputColumn();
            this._maxEndColumn.AllowEmptyState = false;
            this._maxEndColumn.BackgroundStyle.Class = "dateTimeInputContainer";
            this._maxEndColumn.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._maxEndColumn.ButtonDropDown.Visible = true;
            this._maxEndColumn.DataPropertyName = NormeLin.Plm.Plan.PlanningProject.PlanningProject_Table.enmPLP_MAX_END.ToString();
            this._maxEndColumn.Format = DevComponents.Editors.eDateTimePickerFormat.Long;
            this._maxEndColumn.HeaderText = "Fin au plus tard";
            this._maxEndColumn.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
            this._maxEndColumn.MonthCalendar.AnnuallyMarkedDates = new DateTime[0];
            this._maxEndColumn.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._maxEndColumn.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this._maxEndColumn.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._maxEndColumn.MonthCalendar.DisplayMonth = new DateTime(2013, 1, 1, 0, 0, 0, 0);
            this._maxEndColumn.MonthCalendar.FirstDayOfWeek = DayOfWeek.Monday;
            this._maxEndColumn.MonthCalendar.MarkedDates = new DateTime[0];
            this._maxEndColumn.MonthCalendar.MonthlyMarkedDates = new DateTime[0];
            this._maxEndColumn.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._maxEndColumn.MonthCalendar.WeeklyMarkedDays = new DayOfWeek[0];
            this._maxEndColumn.Name = PlanningProject_Table.enmORIGINAL_END_DATE.ToString();
            this._maxEndColumn.CustomFormat = Variables.Culture.DateTimeFormat.
                        ShortDatePattern
                        + "  " +
                        Variables.Culture.DateTimeFormat.
                            ShortTimePattern;
            this.Form.dgvProject.Columns.Add(this._maxEndColumn);
            // These moves put the date columns and the creation and modification columns at the
            // end of the grid, in this order, whatever the base class added.
            SP_DataGridViewX.MoveColumnLast(this._minStartColumn);
            SP_DataGridViewX.MoveColumnLast(this._maxEndColumn);
            SP_DataGridViewX.MoveColumnLast(this.creationDateColumn);
            SP_DataGridViewX.MoveColumnLast(this.modificationDateColumn);
            #region Read-only
            // MEF_ID and NST_ID are read-only on new rows. Row creation from the grid is also
            // disabled.
            this.Form.dgvProject.SetNewRowReadOnlyProperty(
                new string[]{
                    "MEF_ID",
                    "NST_ID"
                });
            this.Form.dgvProject.AllowUserToAddRows = false;
            this.Form.dgvProject.EnableButtonNewInBar = false;
            #endregion

        }
        /// <summary>
        /// this.cpyId is read both on the loading thread and inside the UI-thread delegate, so the
        /// lookup tables and the query built for each column refer to the same company.
        /// </summary>
        protected override void DgvProjectLoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            #region Charger les table nécessaire
            // The lookup tables are loaded on the loading thread. Only their assignment to the
            // search columns is marshalled to the UI thread through InvokeMethod.
            var fabJobTable = Fabjob_Factory.GetByCpyIdForDbSearchTextBox(this.cpyId);
            var nestingTable = Nesting_Factory.GetByCpyIdForDbSearchTextBox(this.cpyId, true);
            #endregion
            #region Edition Query

            this.InvokeMethod(() =>
            {
                // ModeRequete is turned on next to each query, and SPTable receives the table
                // loaded above, so the delegate assigns a table that already exists instead of
                // loading one.
                this._searchMef.Requete = Fabjob_Factory.QueryGetByCpyIdForDbSearchTextBox(this.cpyId);
                this._searchMef.ModeRequete = true;
                this._searchMef.SPTable = fabJobTable;
                this._searchNesting.Requete = Nesting_Factory.QueryGetByCpyIdForDbSearchTextBox(this.cpyId, true);
                this._searchNesting.ModeRequete = true;
                this._searchNesting.SPTable = nestingTable;
            });
            #endregion
            // The search columns are configured before the base load runs, so they are ready when
            // the grid binds the rows.
            base.DgvProjectLoadingDataAuto(sender, e);
        }

        protected override void EndLoadView()
        {
            base.EndLoadView();
            // The one-time jump applies only on the project level. On other levels _firstLoadView
            // stays set and waits for a later project-level load.
            if (GetSelectedView() == PlanBaseView.Project)
            {
                if (this._firstLoadView)
                {
                    // The automatic jump happens only when the grid holds exactly one row and that
                    // row belongs to _mefId. In every other case the flag is still cleared, so the
                    // jump is never retried on later reloads.
                    System.Windows.Forms.DataGridViewRow row = null;
                    // Example: in job mode with _mefId 7, a grid with one planning project whose
                    // MEF_ID is 7 opens that project's task tab. Two rows, or one row for job 8,
                    // only clear the flag.
                    if (this.Form.dgvProject.Rows.Count == 1)
                    {
                        // A MEF_ID that ToInt32 cannot convert falls back to -1, and since _mefId
                        // is positive here it never matches.
                        PlanningProject_Row r = this.Form.dgvProject.Rows[0].DataBoundItem as PlanningProject_Row;
                        if (r != null && r.MEF_ID.ToInt32(-1) == _mefId)
                        {
                            row = this.Form.dgvProject.Rows[0];
                        }
                    }
                    if (row != null)
                    {
                        // The current cell must be set before the task tab click, so the task view
                        // opens on this project.
                        this.Form.dgvProject.CurrentCell = row.Cells[SP_ControlName.Name];
                        this.Form.btnTabTask.RaiseClick();
                    }
                    this._firstLoadView = false;
                }
            }
        }

        /// <summary>
        /// SetRibbonInfo runs each time the form becomes visible, which is why it caches the tab's
        /// original text on its first call.
        /// </summary>
        protected override void FormVisible()
        {
            base.FormVisible();
            this.SetRibbonInfo();
        }

        #region ContextMenu DGV Grille Planning Resource
        /// <summary>
        /// Adds the calendar item after the base items.
        /// FormScheduleChartResourceListViewCalendarMenuItem is created here, and each call to this
        /// override replaces the field with a new item.
        /// </summary>
        protected override void OnAddingMenuItemScheduleViewContextMenu(System.Windows.Controls.ContextMenu contextMenu)
        {
            base.OnAddingMenuItemScheduleViewContextMenu(contextMenu);

            #region Item Planning Resource ContextMenu
            FormScheduleChartResourceListViewCalendarMenuItem = new System.Windows.Controls.MenuItem();
            FormScheduleChartResourceListViewCalendarMenuItem.Header = ValvoNia.Base.Traduction.TradWord(PlanningRessources.PlanningToolbarsCalendarResourceTitle);
            contextMenu.Items.Add(FormScheduleChartResourceListViewCalendarMenuItem);
            #endregion
        }
        #endregion

        #region ContextMenu DGV Grille Planning Task
        /// <summary>
        /// Adds the task lock item after the base Gantt items. The field is created here and
        /// replaced on each call, and HandleEvents subscribes to it by name.
        /// </summary>
        protected override void OnAddingMenuItemGanttChartContextMenu(System.Windows.Controls.ContextMenu contextMenu)
        {
            base.OnAddingMenuItemGanttChartContextMenu(contextMenu);

            #region Lock/Unlock Task ContextMenu
            FormGanttChartTaskListViewLockMenuItem = new System.Windows.Controls.MenuItem();
            FormGanttChartTaskListViewLockMenuItem.Header = ValvoNia.Base.Traduction.TradWord(PlanningTask.LockTask);
            contextMenu.Items.Add(FormGanttChartTaskListViewLockMenuItem);
            #endregion
        }
        #endregion

        #endregion

        #region Write Log

        /// <summary>
        /// Opens the job builder dialog for _mefId. On OK, a background worker checks the planning
        /// of each element the dialog selected, and then the view is reloaded. Exceptions raised on
        /// this thread end in a message box.
        /// </summary>
        private void btnMef_Click(object sender, EventArgs e)
        {
            try
            {
                // Pending edits must be saved first. A false return cancels the whole action.
                if (this.ForceUserToSave())
                {

                    Log.WriteLogClickButton(this.Form.btnMef);

                    // The builder receives _mefId, which is -1 or less in company-wide mode.
                    using (FormProductionPlanningProjectBuilderManager FormMefManager =
                        new FormProductionPlanningProjectBuilderManager(this._mefId))
                    {
                        FormMefManager.Load();

                        // Cancelling the dialog ends the action here: no worker runs and the view
                        // is not reloaded.
                        if (FormMefManager.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            using (BackGroundWorkerForm bgwfProcess = new BackGroundWorkerForm(false, false, false))
                            {
                                #region Process
                                // Cancellation is supported and checked once per project below.
                                // Every progress report passes -1 as the percentage together with
                                // a status text.
                                bgwfProcess.WorkerReportsProgress = true;
                                bgwfProcess.WorkerSupportsCancellation = true;
                                bgwfProcess.TradStatusText = false;
                                bgwfProcess.DoWork += delegate(object senderBgwfProcess, DoWorkEventArgs eBgwfProcess)
                                {
                                    bgwfProcess.ReportProgress(-1, "");
                                    // The argument is the builder's mode and its selected project
                                    // ids, as passed to RunWorkerAsync below. A mode other than
                                    // Operation or Nesting leaves planningManager null.
                                    var data = eBgwfProcess.Argument as Tuple<MefBuilderMode, HashSet<int>>;
                                    IPlanningManager planningManager = null;
                                    try
                                    {

                                        if (data.Item1 == MefBuilderMode.FabricationJob)
                                        {
                                            planningManager = new MefPlanningManager();
                                        }
                                        else if (data.Item1 == MefBuilderMode.Nesting)
                                        {
                                            planningManager = new NestingPlanningManager();
                                        }
                                        // Example: mode Nesting with projects 3 and 9 reports
                                        // Project 1/2 and Project 2/2 and checks both with a
                                        // single NestingPlanningManager, in the set's enumeration
                                        // order.
                                        int countPrj = 0;
                                        foreach (int prjId in data.Item2)
                                        {
                                            countPrj++;
                                            // countPrj is incremented before the report, so the
                                            // first project shows as 1 of n.
                                            bgwfProcess.ReportProgress(-1, string.Format("Project {0}/{1}", countPrj, data.Item2.Count));
                                            // Cancellation is checked per project after the
                                            // progress report. Projects already processed stay
                                            // processed.
                                            if (bgwfProcess.CancellationPending)
                                                return;
                                            planningManager.CheckPlanning(prjId);
                                        }
                                    }
                                    finally
                                    {
                                        // The finally block disposes the manager also when a
                                        // cancellation returns early or CheckPlanning throws.
                                        if (planningManager != null)
                                        {
                                            planningManager.Dispose();
                                            planningManager = null;
                                        }
                                    }
                                };
                                #endregion
                                bgwfProcess.RunWorkerAsync(new Tuple<MefBuilderMode, HashSet<int>>(FormMefManager.Mode, FormMefManager.SelectedElement));
                                this.LoadView();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Opens the resource calendar screen through SendRibbonDroitManager with modify, delete
        /// and create rights, once pending edits are saved.
        /// </summary>
        private void btnCalendar_Click(object sender, EventArgs e)
        {
            // The click is logged before the save prompt, so it is recorded even when
            // ForceUserToSave cancels the action.
            Log.WriteLogClickButton(this.Form.btnCalendar);

            try
            {
                #region Var
                Function Function;
                #endregion

                if (this.ForceUserToSave())
                {


                    Function = new Function();

                    Function.bModification = true;
                    Function.TypeFunction = typeof(FormResourceCalendarManager);
                    Function.bDelete = true;
                    Function.bCreation = true;
                    SendRibbonDroitManager(Function);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Opens the report screen for the planning module, scoped to the current user and company.
        /// </summary>
        private void btnEdition_Click(object sender, EventArgs e)
        {

            #region Var
            ReportContext ReportContext;
            Function Function;
            #endregion

            Log.WriteLogClickButton(this.Form.btnEdition);

            try
            {
                if (this.Form.btnEdition.Enabled && this.ForceUserToSave())
                {

                    ReportContext = new ReportContext();
                    ReportContext.ReportModule = ValvoNia.Base.TradCombos.ReportModule.Planification;
                    Function = new Function();
                    Function.bModification = true;
                    Function.TypeFunction = typeof(FormReportManager);
                    Function.Parameter = new object[] { ReportContext };
                    ReportContext.UserId = CurrentUser.ID;
                    // The report receives one integer parameter named COM_ID that holds the
                    // current company id.
                    ReportContext.AddParam("COM_ID", "COM_ID", ReportParamType.Integer).Value = cpyId;
                    SendRibbonDroitManager(Function);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }


        }

        /// <summary>
        /// Updates the planning of each selected project in a background worker and picks the
        /// manager from the project's binding type. Binding is suspended for the whole run.
        /// </summary>
        private void btnCheckPlan_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(this.Form.btnCheckPlan);
            try
            {
                // Data binding stays suspended for the whole check and is restored after the
                // catch, so an exception also ends the suspension.
                this.SuspendBindingNormeLinBase = true;
                // When the save is refused, nothing runs and only the binding suspension set above
                // is undone at the end.
                if (this.ForceUserToSave())
                {
                    // The wait cursor covers the worker's run and is set back to Arrow after the
                    // using block ends.
                    this.Form.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                    using (BackGroundWorkerForm bgwfProcess = new BackGroundWorkerForm(false, false, false))
                    {
                        #region Process
                        // This worker cannot be cancelled. It reports 0 at the start, each
                        // project's name as it goes, and 100 with a completion text at the end.
                        bgwfProcess.WorkerSupportsCancellation = false;
                        bgwfProcess.WorkerReportsProgress = true;
                        bgwfProcess.TradStatusText = false;
                        bgwfProcess.DoWork += delegate(object senderBgwfProcess, DoWorkEventArgs eBgwfProcess)
                        {

                            bgwfProcess.ReportProgress(0);
                            // Each selected project is updated by the manager matching its binding
                            // type. A failure on one project is shown and the loop moves on to the
                            // next. Rows that are not PlanningProject_Row are skipped.
                            foreach (System.Windows.Forms.DataGridViewRow rProject in this.Form.dgvProject.SelectedRow)
                            {
                                PlanningProject_Row prj = rProject.DataBoundItem as PlanningProject_Row;
                                if (prj != null)
                                {
                                    bgwfProcess.ReportProgress(-1, prj.PLP_NAM.ToString());
                                    IPlanningManager planningManager = null;
                                    try
                                    {
                                        // Example: a Nesting project goes to
                                        // NestingPlanningManager.UpdatePlanning and a FabJob
                                        // project to MefPlanningManager. For any other type, the
                                        // error is shown and the next row is processed.
                                        var mode = prj.BindingType;
                                        if (mode == PlanningProjectBindingType.Nesting)
                                        {
                                            planningManager = new NestingPlanningManager();
                                        }
                                        else if (mode == PlanningProjectBindingType.FabJob)
                                        {
                                            planningManager = new MefPlanningManager();
                                        }
                                        else
                                        {
                                            // Binding types other than Nesting and Mef are not
                                            // supported. The exception is caught just below and
                                            // shown.
                                            throw new InvalidOperationException("Mehtod Unknown");
                                        }
                                        planningManager.UpdatePlanning(prj);
                                    }
                                    catch (Exception ex)
                                    {
                                        MessageBox.Show(ex);
                                    }
                                    finally
                                    {
                                        // The manager is disposed after each project, including
                                        // one whose update failed.
                                        if (planningManager != null)
                                        {
                                            planningManager.Dispose();
                                        }
                                    }
                                }
                            }
                            bgwfProcess.ReportProgress(100, Traduction.TradWord(BaseTraduction.PROCESS_COMPLETED));
                        };
                        #endregion
                        bgwfProcess.RunWorkerAsync();
                    }
                    this.Form.Cursor = System.Windows.Forms.Cursors.Arrow;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
            // Runs whether the save was refused, the check finished or an exception was shown.
            this.SuspendBindingNormeLinBase = false;
        }

        /// <summary>
        /// Opens the production feedback screen with modify, delete and create rights. Unlike the
        /// other buttons, it does not ask to save pending edits first.
        /// </summary>
        private void btnFeedback_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(this.Form.btnFeedback);
            try
            {
                #region Var
                Function Function;
                #endregion
                Function = new Function();
                Function.bModification = true;
                Function.TypeFunction = typeof(FormFeedbackProdManager);
                Function.bDelete = true;
                Function.bCreation = true;
                SendRibbonDroitManager(Function);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Opens the budget analysis screen with the modify right only. Creation and deletion are
        /// turned off.
        /// </summary>
        private void btnAnalyse_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(this.Form.btnAnalyse);
            try
            {
                #region Var
                Function Function;
                #endregion

                if (this.ForceUserToSave())
                {

                    Function = new Function();
                    Function.bModification = true;
                    Function.bCreation = false;
                    Function.TypeFunction = typeof(FormBudgetAnalysisManager);
                    Function.bDelete = false;
                    SendRibbonDroitManager(Function);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }

        private void SetRibbonInfo()
        {
            // The original tab text is captured only on the first call, so repeated calls do not
            // append the job name twice.
            if (this._currentTabText == null)
            {
                _currentTabText = this.RibbonToolPanel.TabText;
            }
            // In company-wide mode no job is read, so fab stays null and the tab shows its
            // original text.
            Fabjob_Row fab = null;
            if (this._mefId > 0)
            {
                // If the lookup yields no row, fab stays null and the original tab text is used.
                fab = Fabjob_Factory.GetById(_mefId).GetFirst();
            }
            // Example: the tab text Planning with job name J12 becomes 'Planning  -  Projet  J12'.
            // A later call starts again from Planning, not from the extended text.
            if (fab != null)
            {
                // When the screen is tied to a fabrication job, that job's name is appended to the
                // tab text. Otherwise the original text is restored.
                this.RibbonToolPanel.TabText = this._currentTabText + string.Format("  -  Projet  {0}", fab.MEF_NAM.ToString());
            }
            else
            {
                this.RibbonToolPanel.TabText = this._currentTabText;
            }
        }
        #endregion

        #region Scheduling

        /// <summary>
        /// Reapplies the filter layout on every selector change. OnLevelChanged disables the
        /// selector outside the project level.
        /// </summary>
        private void _productionPlanningProjectFilterSelector_ValueChanged(object sender, EventArgs e)
        {
            this._SetFilterParameter();
        }

        /// <summary>
        /// Matches the filter tab, the btnFilter binding and the selected tab to the selector
        /// value, and recalculates the tab strip afterwards. In the Null case this also leads to
        /// the project grid being reloaded.
        /// </summary>
        private void _SetFilterParameter()
        {

            #region Clear Binding
            // The previous binding and text are cleared before rebinding, so switching filters
            // never leaves two bindings on btnFilter.
            this.Form.btnFilter.DataBindings.Clear();
            this.Form.btnFilter.Text = null;
            #endregion
            #region Apply Binding
            switch (this.Form.productionPlanningProjectFilterSelector.Value)
            {
                case ProductionPlanningProjectFilter.Null:
                    // Null filter: the any filter page is shown and btnFilter is hidden, because
                    // there is no project to pick.
                    this.Form.tsFilter.SelectedTab = this.Form.tiFilterAny;
                    this.Form.btnFilter.Visible = false;
                    // If the project tab is already selected, selecting it again would not trigger
                    // a reload, so the grid is reloaded directly.
                    if (this.Form.tabStrip.SelectedTab != this.Form.btnTabProject)
                    {
                        this.Form.tabStrip.SelectedTab = this.Form.btnTabProject;
                    }
                    else
                    {
                        this.Form.dgvProject.LoadDataAuto();
                    }
                    break;
                case ProductionPlanningProjectFilter.Project:
                    this.Form.tsFilter.SelectedTab = this.Form.tiFilterProject;

                    // btnFilter's DataContext follows the FilterParameter property of the project
                    // binding source. Formatting is enabled, and the source is updated on each
                    // property change.
                    this.Form.btnFilter.DataBindings.Add(
                        new System.Windows.Forms.Binding("DataContext",
                           this.Form.bsProjectTable,
                           "FilterParameter",
                            true,
                            System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
                    this.Form.btnFilter.Icon = global::Jalvavel.Forms.Plm.Properties.Resources.ProductionPlanningProjectFilterProject;

                    this.Form.btnFilter.LevelText = "Sélectionner le projet";
                    this.Form.btnFilter.Visible = true;
                    // Unlike the Null case, the tab strip moves to btnFilter rather than to the
                    // project tab.
                    this.Form.tabStrip.SelectedTab = this.Form.btnFilter;

                    break;
                default:
                    // Only Null and Project are handled. Any other filter value throws here, and
                    // also in GetPlannigProjectTable and OnLoadFilter.
                    throw new InvalidOperationException();
            }
            #endregion
            // The strip is laid out again after either branch, because btnFilter may have appeared
            // or disappeared.
            this.Form.tabStrip.RecalcLayout();
            this.Form.tabStrip.RecalcSize();
            this.Form.tabStrip.Refresh();
        }

        private void CmBtnPlP_PopupOpen(object sender, DevComponents.DotNetBar.PopupOpenEventArgs e)
        {
            // Example: two locked and one unlocked selected project give countlocked 2 and
            // countNotLocked 1, so both buttons show. With no project rows selected, both buttons
            // are hidden.
            int countlocked = 0;
            int countNotLocked = 0;
            foreach (System.Windows.Forms.DataGridViewRow row in this.Form.dgvProject.SelectedRow)
            {
                PlanningProject_Row prj = row.DataBoundItem as PlanningProject_Row;
                if (prj != null)
                {
                    // A missing lock value counts as unlocked here and in btnLock_Click.
                    if (prj.PLP_LOCK.ToBoolean(false))
                        countlocked++;

                    else
                        countNotLocked++;
                }
            }
            // Each button shows only when at least one selected project can change state. A
            // selection mixing locked and unlocked projects shows both.
            this.Form.btnLock.Visible = countNotLocked > 0;

            this.Form.btnUnlock.Visible = countlocked > 0;
        }

        /// <summary>
        /// Sets PLP_LOCK to 1 on each selected project that is not locked yet. Rows already locked
        /// and rows not bound to a PlanningProject_Row are left alone.
        /// </summary>
        private void btnLock_Click(object sender, EventArgs e)
        {
            foreach (System.Windows.Forms.DataGridViewRow row in this.Form.dgvProject.SelectedRow)
            {
                // Lock changes are made only on the bound rows. They are not saved here.
                PlanningProject_Row prj = row.DataBoundItem as PlanningProject_Row;
                if (prj != null)
                    if (prj.PLP_LOCK.ToBoolean(false) == false)
                        prj.PLP_LOCK = 1;
            }
        }

        /// <summary>
        /// Sets PLP_LOCK to 0 on selected locked projects. Here a missing lock value defaults to
        /// true, so a project with no value is also written as 0.
        /// </summary>
        private void btnUnlock_Click(object sender, EventArgs e)
        {
            foreach (System.Windows.Forms.DataGridViewRow row in this.Form.dgvProject.SelectedRow)
            {
                PlanningProject_Row prj = row.DataBoundItem as PlanningProject_Row;
                if (prj != null)
                    if (prj.PLP_LOCK.ToBoolean(true))
                        prj.PLP_LOCK = 0;
            }
        }
        /// <summary>
        /// The base filter load runs first. The Begin and Completed handlers of the filter grid
        /// then bracket the view load with BeginLoadView and EndLoadView.
        /// </summary>
        protected override void OnLoadFilter()
        {
            base.OnLoadFilter();
            // In this screen the filter grid only loads for the Project filter. Any other value
            // throws.
            switch (this.Form.productionPlanningProjectFilterSelector.Value)
            {
                case ProductionPlanningProjectFilter.Project:
                    this.Form.dgvFilterProject.LoadDataAuto();
                    break;
                default:
                    throw new InvalidOperationException();
            }

        }

        /// <summary>
        /// Runs while the filter grid loads and gives it the projects of this company as its data
        /// source.
        /// </summary>
        private void dgvFilterProject_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            e.DataSource = Project_Factory.GetByCpyId(cpyId, true, null);
        }

        private void dgvFilterProject_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            // The filter grid's completion also ends the view load that
            // dgvFilterProject_BeginLoadDataAuto began. Both handlers must stay paired.
            this._projectTable = e.DataSource as Project_Table;
            // The selection is cleared after each reload, so no row is shown selected in the
            // filter grid.
            this.Form.dgvFilterProject.ClearSelection();
            this.EndLoadView();
        }

        private void dgvFilterProject_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
            // Editing is turned off again at the start of each load, as in the constructor.
            this.Form.dgvFilterProject.EditGrid = false;
            this.Form.dgvFilterProject.ClearSelection();
            this.BeginLoadView();
        }

        #endregion

        #region ContextMenu Grille Scheduling

        private void GanttChartTaskListView_ContextMenuOpening(object sender, System.Windows.Controls.ContextMenuEventArgs e)
        {
            // Right-clicks on no element, or on an empty panel, get no menu. The lock item shows
            // only for task items, with its check state mirroring LockTask. It is disabled when
            // the task is internally locked.
            System.Windows.FrameworkElement element = e.OriginalSource as System.Windows.FrameworkElement;
            if (element == null)
            {
                e.Handled = true;
                return;
            }
            object context = element.DataContext;
            if (element is System.Windows.Controls.Panel && context == null)
            {
                e.Handled = true;
                return;
            }
            // A context that is neither a task nor null leaves the menu open with the lock item's
            // visibility as the last opening set it.
            if (context is DlhSoft.Windows.Data.Task)
            {                
                DlhSoft.Windows.Data.Task task = context as DlhSoft.Windows.Data.Task;
                if(task != null)
                if (task.TaskItem is TaskItemRowTaskItem)
                {
                    TaskItemRowTaskItem count = task.TaskItem as TaskItemRowTaskItem;
                    this.FormGanttChartTaskListViewLockMenuItem.Visibility = System.Windows.Visibility.Visible;
                    this.FormGanttChartTaskListViewLockMenuItem.IsChecked = count.LockTask;
                    this.FormGanttChartTaskListViewLockMenuItem.IsEnabled = !count.InternalLockTask;
                }
                else
                    this.FormGanttChartTaskListViewLockMenuItem.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        private void LoadDiagramView_ContextMenuOpening(object sender, System.Windows.Controls.ContextMenuEventArgs e)
        {
            // The first two checks match the other ContextMenuOpening handlers: no framework
            // element, or a bare panel without data, cancels the menu.
            System.Windows.FrameworkElement element = e.OriginalSource as System.Windows.FrameworkElement;
            if (element == null)
            {
                e.Handled = true;
                return;
            }
            object context = element.DataContext;
            if (element is System.Windows.Controls.Panel && context == null)
            {
                e.Handled = true;
                return;
            }
            // The resource under the cursor is stored as the menu's DataContext. The click handler
            // reads it back from there. Anything that is not a resource suppresses the menu.
            if (context is DlhSoft.Windows.Data.Resource)
            {
                this.FormDiagramResourceLoadContextMenu.DataContext = context;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Unlike the load diagram handler, a context that is neither a resource nor a task does
        /// not cancel the menu here.
        /// </summary>
        private void ScheduleChartResourceListView_ContextMenuOpening(object sender, System.Windows.Controls.ContextMenuEventArgs e)
        {
            System.Windows.FrameworkElement element = e.OriginalSource as System.Windows.FrameworkElement;
            if (element == null)
            {
                e.Handled = true;
                return;
            }
            object context = element.DataContext;
            if (element is System.Windows.Controls.Panel && context == null)
            {
                e.Handled = true;
                return;
            }
            // For a resource, the lock menu's DataContext is set. For a task, only the calendar
            // item's check and enabled state are updated.
            if (context is DlhSoft.Windows.Data.Resource)
            {
                this.FormScheduleChartResourceListViewLockContextMenu.DataContext = context;
            }
            else if (context is DlhSoft.Windows.Data.Task)
            {
                DlhSoft.Windows.Data.Task t = context as DlhSoft.Windows.Data.Task;
                if (t != null)
                {
                    TaskItemRowTaskItem task = t.TaskItem as TaskItemRowTaskItem;
                    if (task != null)
                    {
                        // These set the calendar item's check and enabled state, and that item's
                        // click handler toggles the task's LockTask.
                        this.FormScheduleChartResourceListViewCalendarMenuItem.IsChecked = task.LockTask;
                        this.FormScheduleChartResourceListViewCalendarMenuItem.IsEnabled = !task.InternalLockTask;
                    }
                }
            }
        }
        /// <summary>
        /// Reads the resource stored by ScheduleChartResourceListView_ContextMenuOpening. A null or
        /// non-resource context does nothing.
        /// </summary>
        private void FormScheduleChartResourceListViewLockMenuItem_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            DlhSoft.Windows.Data.Resource r = this.FormScheduleChartResourceListViewLockContextMenu.DataContext as DlhSoft.Windows.Data.Resource;
            if (r != null)
            {
                LockResource(r);
            }
        }

        /// <summary>
        /// Same flow as the schedule chart item, but it reads the resource stored by
        /// LoadDiagramView_ContextMenuOpening, so both menus end in LockResource.
        /// </summary>
        private void FormDiagramResourceLoadMenuItem_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            DlhSoft.Windows.Data.Resource r = this.FormDiagramResourceLoadContextMenu.DataContext as DlhSoft.Windows.Data.Resource;
            if (r != null)
            {
                LockResource(r);
            }
        }

        /// <summary>
        /// Lets the user auto-schedule one resource's tasks. Both the schedule chart and the load
        /// diagram menus end here. Throws InvalidOperationException when resource is null.
        /// </summary>
        private void LockResource(DlhSoft.Windows.Data.Resource resource)
        {
            if (resource == null)
                throw new InvalidOperationException("Resource undefined");
            // The list names are inverted. Tasks whose LockTask is false go into lockTaskList, the
            // candidates for automatic scheduling. Tasks already locked go into unlockTaskList and
            // are passed to AutoScheduling. A task assigned to the resource several times is added
            // only once, thanks to the Contains checks.
            List<DlhSoft.Windows.Data.Task> lockTaskList = new List<DlhSoft.Windows.Data.Task>();
            List<DlhSoft.Windows.Data.Task> unlockTaskList = new List<DlhSoft.Windows.Data.Task>();
            // A null Assignments collection leaves both lists empty, which leads to the
            // information message below.
            if (resource.Assignments != null)
                foreach (DlhSoft.Windows.Data.Assignment assignment in resource.Assignments)
                {
                    DlhSoft.Windows.Data.Task parent = assignment.ParentTask;
                    // Assignments whose parent task does not wrap a TaskItemRowTaskItem are
                    // ignored and land in neither list.
                    TaskItemRowTaskItem task = parent.TaskItem as TaskItemRowTaskItem;
                    if (task != null)
                        if (task.LockTask == false)
                        {
                            // Example: a resource assigned to task A, which is unlocked, to task
                            // B, which is locked, and to A again gives lockTaskList [A] and
                            // unlockTaskList [B].
                            if (lockTaskList.Contains(parent) == false)
                                lockTaskList.Add(parent);
                        }
                        else
                        {
                            if (unlockTaskList.Contains(parent) == false)
                                unlockTaskList.Add(parent);
                        }
                }
            // If the resource has no unlocked task, including when it has no assignments at all,
            // the dialog is skipped and an information message is shown instead.
            if (lockTaskList.Count > 0)
            {
                // The unlocked tasks are sorted by start date before the dialog sees them, so the
                // dialog gets them in chronological order. The dialog's ResultTaskList, not this
                // list, is what is scheduled afterwards.
                lockTaskList.Sort((m, b) => m.Start.CompareTo(b.Start));
                // The dialog receives the sorted unlocked tasks and returns a start time and
                // ResultTaskList. If it is cancelled, nothing is scheduled.
                using (FormAutoSchedulingResourceManager finterval = new FormAutoSchedulingResourceManager(lockTaskList))
                {
                    finterval.Load();
                    if (finterval.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // AutoScheduling is built from the tasks that are already locked and is
                        // then asked to place the dialog's result tasks from the chosen start date
                        // onward.
                        AutoScheduling autoscheduling = new AutoScheduling(unlockTaskList);

                        autoscheduling.Schedule(finterval.StartDateTime, finterval.ResultTaskList);
                    }
                }
            }
            else
            {
                // Shown with an information image, and no scheduling takes place.
                MessageBox.Show(
                    Traduction.TradWord(PlanningRessources.PlanningMessageNoLockedTaskAssigned),
                    Traduction.TradWord(BaseTraduction.AUTOMATIC_PLANNING),
                    YesNomage.Information);
            }
        }
        /// <summary>
        /// Toggles LockTask on the parent task of the assignment under the menu.
        /// </summary>
        private void FormScheduleChartResourceListViewCalendarMenuItem_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The target is read from the parent menu's DataContext, which must be an assignment.
            // Anything else does nothing.
            DlhSoft.Windows.Data.Assignment assignment = ((System.Windows.Controls.ContextMenu)(this.FormScheduleChartResourceListViewCalendarMenuItem.Parent)).DataContext as DlhSoft.Windows.Data.Assignment;
            if (assignment != null)
                if (assignment.ParentTask != null)
                {
                    // Example: each click flips LockTask, so true becomes false and a second click
                    // makes it true again. The flag is changed on the task item only, and nothing
                    // is saved here.
                    TaskItemRowTaskItem task = assignment.ParentTask.TaskItem as TaskItemRowTaskItem;
                    task.LockTask = !task.LockTask;
                }
        }

        private void FormGanttChartTaskListViewLockMenuItem_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The task comes from the Gantt menu's DataContext. The lock flag is toggled on the
            // wrapped task item.
            DlhSoft.Windows.Data.Task task = ((System.Windows.Controls.ContextMenu)(this.FormGanttChartTaskListViewLockMenuItem.Parent)).DataContext as DlhSoft.Windows.Data.Task;
            // A null or non-task DataContext leaves every task unchanged.
            if (task != null)
            {
                TaskItemRowTaskItem item = task.TaskItem as TaskItemRowTaskItem;
                item.LockTask = !item.LockTask;
            }
        }


        #endregion
    }
}
