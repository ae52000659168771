/*
 * Manages an employee feedback form: it sets up the employee, attendance, calendar, bar and part
 * grids, wires their events, and hooks into the base manager's save, cancel and open steps. The
 * constructor sets the initial control state, and HandleEvents attaches every handler, including
 * the lookup columns taken from BuildWorkstationsFbkColumns. Several steps share state. Ids in
 * deletedCheckingIds become a delete command queued before the save and are cleared after a save
 * or a cancel. The attendanceChanged and operationsChanged flags are set by BeforeCancel and read
 * by Cancel to rebuild the calendar models.
 */
using DevComponents.DotNetBar.Schedule;
using DevComponents.Schedule.Model;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Employee;
using NormeLin.Base.EmployeeMood;
using NormeLin.Base.Operation;
using NormeLin.Base.OperationType;
using NormeLin.Base.Project;
using NormeLin.Plm.EmployeeActivity;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using NormeLin.Plm.WorkResource.ResourceCompanySchedule;
using NormeLin.Plm.Ws;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Analysis.Workstations;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CalendarView = ElnoRa.Data.Alridex.Plan.CalendarView;
using MessageBox = ElnoRa.MessageBox;

namespace Jalvavel.Forms.Plm.Analysis.Employee
{
    /// <summary>
    /// Clase FormEmployeesFeedbackManager.
    /// </summary>
    public sealed partial class FormEmployeesFeedbackManager : FormStandardManager<FormEmployeesFeedback>
	{
		/// <summary>
		/// Numeric key of the opened record, parsed in Open from the string key before the base
		/// class handles it.
		/// </summary>
		private int openedKeyId;
		private int currentValue;
		private int previousValue;
		private Employee_Row currentEmployee;
		/// <summary>
		/// Set by BeforeCancel when pending attendance edits exist on the calendar tab; Cancel
		/// reads it to rebuild the attendance model and then resets it.
		/// </summary>
		private bool attendanceChanged;
		/// <summary>
		/// Same role as attendanceChanged, but for operation edits; Cancel uses it to rebuild the
		/// operation model.
		/// </summary>
		private bool operationsChanged;
		private bool isLoading;
		/// <summary>
		/// Fixed once in the constructor from Param.MoodStatus; HandleEvents uses it to decide
		/// whether the mood grid gets its loading handler.
		/// </summary>
		private bool moodEnabled;
		private Employee_Table employees;
		private ResourceCompanySchedule_Table companySchedules;
		private EmployeeActivity_Table employeeActivities;
		private EmployeeMood_Table employeeMoods;
		private Operation_Table operations;
		private FeedbackFbkCsl_Table feedbackFbkCsl;
		private FeedbackFbkCsl_Table feedbackFbkCsl2;
		private CalendarModel calendarModel;
		private Function function;
		private ManagedForm managedForm;
		private DbSearchTextBoxColumn operationTypeColumn;
		private DbSearchTextBoxColumn companyColumn;
		private DbSearchTextBoxColumn wsColumn;
		private DbSearchTextBoxColumn phaseColumn;
		private DbSearchTextBoxColumn jobColumn;
		private DbSearchTextBoxColumn drawingColumn;
		private OperationType_Table operationTypes;
		private Project_Table projects;
		private Ws_Table workstations;
		private Element element = new Element();
		private bool firstDisplay = true;
		/// <summary>
		/// Checking ids waiting to be deleted. A HashSet keeps an id from appearing twice in the
		/// delete command built by BeforeSave; the set is emptied after every save and every
		/// cancel.
		/// </summary>
		private HashSet<int> deletedCheckingIds = new HashSet<int>();
		/// <summary>
		/// Start at the widest DateTime range until a period is chosen.
		/// </summary>
		private DateTime periodStart = DateTime.MinValue;
		private DateTime periodEnd = DateTime.MaxValue;

		/// <summary>
		/// Buttons that need a selection or loaded data start disabled, and new and delete are
		/// turned off for the whole form.
		/// </summary>
		public FormEmployeesFeedbackManager()
		{
			base.Form.dgvEmployeeFilter.SP_ContextMenuBar = base.Form.cmbEmployee;
			base.Form.dgvEmployeeFilter.SP_ContextMenuName = StringTable.Get(555305);
			base.Form.employeeInformationControl1.DgvEmpActivity.SP_ContextMenuBar = base.Form.cmbEmpActivity;
			base.Form.employeeInformationControl1.DgvEmpActivity.SP_ContextMenuName = StringTable.Get(555265);
			base.Form.cmbCalendar.SetContextMenuEx(base.Form.cvSchedule, base.Form.cmiCalendar);
			base.Form.ecCle0.Enabled = true;
			base.Form.ecCle0.ReadOnly = false;
			base.Form.ecCle1.AutoCreation = false;
			base.Form.btnGroupByProject.Checked = true;
			base.DisableBtnNew = true;
			base.DisableBtnDelete = true;
			base.Form.btnTimeDispatch.Enabled = false;
			base.Form.btnCalendarAddOperation.Enabled = false;
			base.Form.btnCalendarAddAttendance.Enabled = false;
			base.Form.btnCalendarDelAttendance.Enabled = false;
			base.Form.btnCalendarEditAttendance.Enabled = false;
			// The function is fetched before the grids are configured, because it is assigned to
			// the attendance grid further down.
			this.function = CurrentUser.GetFunctionByType(typeof(FormEmployeesFeedbackManager));
			this.BuildColumns();
			base.Form.spTabStrip1.SelectedTab = base.Form.btnLevelEmployee;
			base.Form.sldZoom.Value = 5;
			base.Form.periodToolBar1.FirstDayOfWeek = Param.AnalysisFirstDayOfWeek;
			base.Form.periodToolBar1.KeepFreeStartDate = true;
			base.Form.cvSchedule.SelectedView = eCalendarView.Day;
			base.Form.periodSelector.Value = CalendarView.Week;
			base.Form.periodToolBar1.ShowCurrentButton = true;
			base.Form.cvSchedule.ShowOnlyWorkDayHours = false;
			// The calendar is split into half-hour slots, since DevComponents' TimeSlotDuration is
			// measured in minutes.
			base.Form.cvSchedule.TimeSlotDuration = 30;
			base.Form.employeeInformationControl1.DgvEmpActivity.Function = this.function;
			base.ChampObligatoire(new Control[]
			{
				base.Form.employeeInformationControl1.DgvEmpActivity,
				base.Form.employeeInformationControl1.DgvOperations
			});
			// Any nonzero mood status enables the mood feature; zero leaves the mood grid without
			// a loading handler.
			this.moodEnabled = ((int)Param.MoodStatus != 0);
		}

		/// <summary>
		/// Runs after the base checks. It may ask the user to confirm, marks closed attendance
		/// rows, and queues the deletion of removed checkings.
		/// </summary>
		protected override void BeforeSave(CancelEventArgs e)
		{
			base.BeforeSave(e);
			// The pre-save command list is emptied first, so commands queued by an earlier save
			// are not sent again with this one.
			SpDatabase.dbcExecBeforeFirstTable.Clear();
			// The confirmation is shown only when a stock link is configured (StockLinkId above
			// zero). Any answer other than OK, including closing the dialog, cancels the save.
			if (Param.StockLinkId > 0 && MessageBox.Show(Traduction.TradWord(StringTable.Get(555371)) + Environment.NewLine + Environment.NewLine + Traduction.TradWord(StringTable.Get(555397)) + Environment.NewLine, Traduction.TradWord(StringTable.Get(555488)), SP_Message_Image.Question, MessageBoxButtons.OKCancel) != DialogResult.OK)
			{
				e.Cancel = true;
			}
			EmployeeActivity_Table employeeActivity_Table = this.employeeActivities;
			// Rows are scanned only when the attendance table is loaded, holds rows and has
			// pending changes; a null table skips the block.
			if (employeeActivity_Table != null && employeeActivity_Table.Count > 0 && this.employeeActivities.PendingChanges)
			{
				// ModifiedCurrent returns only edited existing rows, so rows added since the last
				// load are not touched here.
				DataRow[] rows = this.employeeActivities.SelectDataRows(string.Empty, string.Empty, DataViewRowState.ModifiedCurrent);
				for (int i = 0; i < rows.Length; i++)
				{
					EmployeeActivity_Row row = rows[i].ToSpRow<EmployeeActivity_Row>();
					// A modified row with a clock-out date whose out-source is not Manual gets
					// EMA_OUT_MANUAL set to 1. A row with no clock-out date, or one already
					// Manual, is left as it is.
					if (row.EMA_DAT_OUT.ToDateTimeNullable().HasValue && row.EMA_OUT_MANUAL.ToEnumType<InformationSourceType>() != InformationSourceType.Manual)
					{
						row.EMA_OUT_MANUAL = 1;
					}
				}
			}
			// The delete command for the collected ids goes into the list that was cleared above;
			// nothing is added when the set is empty.
			if (this.deletedCheckingIds.Count > 0)
			{
				SpDatabase.dbcExecBeforeFirstTable.Add(CheckingProduction_Factory.GetDeleteByChjIdsWithDependanceCommand(this.deletedCheckingIds));
			}
		}

		/// <summary>
		/// After a successful save, the feedback history is cleared if that table was loaded, and
		/// the deleted ids are dropped so the next save does not delete them again.
		/// </summary>
		protected override void AfterSave()
		{
			base.AfterSave();
			if (this.feedbackFbkCsl != null)
			{
				this.feedbackFbkCsl.ClearHisto();
			}
			this.deletedCheckingIds.Clear();
		}

		/// <summary>
		/// Records which calendar data had unsaved edits, but only while the calendar tab is
		/// selected and that data is shown. Other tabs leave both flags false.
		/// </summary>
		protected override void BeforeCancel()
		{
			base.BeforeCancel();
			if (base.Form.spTabStrip1.SelectedTab == base.Form.btnLevelCalendrier)
			{
				if (base.Form.btnShowAttendance.Checked && this.employeeActivities != null && this.employeeActivities.PendingChanges)
				{
					this.attendanceChanged = true;
				}
				if (base.Form.btnShowOperation.Checked && this.operations != null && this.operations.PendingChanges)
				{
					this.operationsChanged = true;
				}
			}
		}

		/// <summary>
		/// After the base cancel, each calendar model flagged by BeforeCancel is rebuilt and its
		/// flag reset; the pending deletions are discarded together with the other changes.
		/// </summary>
		protected override void Cancel()
		{
			base.Cancel();
			if (this.attendanceChanged)
			{
				this.InitAttendanceModel();
				this.attendanceChanged = false;
			}
			if (this.operationsChanged)
			{
				this.InitModel();
				this.operationsChanged = false;
			}
			this.deletedCheckingIds.Clear();
		}

		protected override void BeforeClose()
		{
			base.BeforeClose();
		}

		/// <summary>
		/// The period toolbar is linked to the period selector once the base initialization has
		/// run.
		/// </summary>
		protected override void Initialize()
		{
			base.Initialize();
			base.Form.periodToolBar1.PeriodSelector = base.Form.periodSelector;
		}

		/// <summary>
		/// The selected tab level is loaded only after the base class has made the form visible.
		/// </summary>
		protected override void FormVisible()
		{
			base.FormVisible();
			this.LoadSelectedLevel();
		}

		/// <summary>
		/// Convert.ToInt32 returns 0 for a null key and throws FormatException for a key that is
		/// not numeric. In that case base.Open is not reached. For example, "42" stores 42.
		/// </summary>
		protected override void Open(string Key)
		{
			this.openedKeyId = Convert.ToInt32(Key);
			base.Open(Key);
		}

		/// <summary>
		/// The base handlers are attached first, then this form's handlers. The operation and
		/// attendance toggle buttons share one click handler.
		/// </summary>
		protected override void HandleEvents()
		{
			base.HandleEvents();
			base.Form.periodSelector.ValueChanged += new EventHandler(this.periodSelector_ValueChanged);
			base.Form.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
			base.Form.btnGroupByProject.Click += new EventHandler(this.btnGroupByProject_Click);
			base.Form.btnGroupByWs.Click += new EventHandler(this.btnGroupByWs_Click);
			base.Form.btnLevelBars.MouseDown += new MouseEventHandler(this.btnLevelBars_MouseDown);
			base.Form.btnTimeDispatch.Click += new EventHandler(this.btnTimeDispatch_Click);
			base.Form.btnHistoEmpActivity.Click += new EventHandler(this.btnHistoEmpActivity_Click);
			base.Form.btnEmpActivityFix.Click += new EventHandler(this.btnEmpActivityFix_Click);
			base.Form.btnShowOperation.Click += new EventHandler(this.btnShow_Click);
			base.Form.btnShowAttendance.Click += new EventHandler(this.btnShow_Click);
			base.Form.bsEmployee.CurrentItemChanged += new EventHandler(this.bsEmployee_CurrentItemChanged);
			base.Form.spTabStrip1.SelectedTabChanged += new SelectedTabChangedEventHandler(this.spTabStrip1_SelectedTabChanged);
			base.Form.spTabStrip1.SelectedTabChanging += new SelectedTabChangingEventHandler(this.spTabStrip1_SelectedTabChanging);
			base.Form.dgvEmployeeFilter.LoadingDataAuto += new LoadingDataAutoEventHandler(this.Form_onLoadingData);
			base.Form.dgvEmployeeFilter.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(this.Form_onLoadDataAutoCompleted);
			base.Form.dgvEmployeeFilter.BeginLoadDataAuto += new BeginLoadDataAutoEventHandler(this.Form_onLoad);
			base.Form.dgvEmployeeFilter.CellFormatting += new NormeLinGridViewCellFormattingEventHandler(this.Form_onCellFormatting);
			base.Form.periodToolBar1.FindButtonClick += new EventHandler(this.periodToolBar1_FindButtonClick);
			base.Form.cvSchedule.SelectedViewChanged += new EventHandler<SelectedViewEventArgs>(this.OnSelectedViewChanged);
			base.Form.cvSchedule.KeyDown += new KeyEventHandler(this.OnPreviewKeyDown);
			base.Form.cvSchedule.ItemClick += new EventHandler(this.cvSchedule_ItemClick);
			base.Form.cvSchedule.ItemDoubleClick += new MouseEventHandler(this.OnMouseDoubleClick);
			base.Form.sldZoom.ValueChanged += new EventHandler(this.OnSldZoomChanged);
			base.Form.dtSchedule.DateChanged += new EventHandler<DateNavigator.DateChangedEventArgs>(this.dtSchedule_DateChanged);
			base.Form.employeeInformationControl1.BeginLoadDataAuto += new BeginLoadDataAutoEventHandler(this.VerticalToolBar_BeginLoadDataAuto);
			base.Form.employeeInformationControl1.DgvEmpActivity.LoadingDataAuto += new LoadingDataAutoEventHandler(this.EmployeeActivity_LoadingDataAuto);
			// The mood grid gets a loading handler only when moods are enabled in the constructor.
			if (this.moodEnabled)
			{
				base.Form.employeeInformationControl1.DgvEmpMood.LoadingDataAuto += new LoadingDataAutoEventHandler(this.Operation_LoadingDataAuto);
			}
			base.Form.employeeInformationControl1.DgvEmpActivity.ClickBtnNew += new BtnNewClickEventHandler(this.AddAttendanceNow_Click);
			base.Form.employeeInformationControl1.DgvProdTimes.LoadingDataAuto += new LoadingDataAutoEventHandler(this.Employee_LoadingDataAuto);
			base.Form.employeeInformationControl1.DgvProdTimes.CellDoubleClick += new DataGridViewCellEventHandler(this.DgvProdTimes_CellDoubleClick);
			base.Form.employeeInformationControl1.DgvOperations.LoadingDataAuto += new LoadingDataAutoEventHandler(this.tableOperation_LoadingDataAutoCompleted);
			base.Form.employeeInformationControl1.LoadDataAutoCompleted += new LoadDataAutoCompletedExEventHandler(this.InitFilter);
			base.Form.dgvBars.LoadingDataAuto += new LoadingDataAutoEventHandler(this.grdOrders_LoadingDataProgress);
			base.Form.dgvBars.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(this.grdOrders_EndLoadingDataCompleted);
			base.Form.dgvBars.BeginLoadDataAuto += new BeginLoadDataAutoEventHandler(this.grdOrders_BeginLoadingDataProgress);
			base.Form.dgvBars.CellDoubleClick += new DataGridViewCellEventHandler(this.grdOrders_Feedback_CellDoubleClick);
			base.Form.dgvBars.DataGridViewKeyPressEnter += new DataGridViewKeyPressEnterEventHandler(this.grdOrders_Feedback_ItemClicked);
			base.Form.dgvParts.LoadingDataAuto += new LoadingDataAutoEventHandler(this.grdOrders_Feedback_LoadingDataProgress);
			base.Form.dgvParts.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(this.tableFeedbackFbkCsl_LoadingDataAutoCompleted);
			base.Form.dgvParts.BeginLoadDataAuto += new BeginLoadDataAutoEventHandler(this.grdOrders_Feedback_BeginLoadingDataProgress);
			base.Form.dgvParts.RowsRemoved += new DataGridViewRowsRemovedEventHandler(this.grdOrders_RowsRemoved);
			base.Form.cmBtnEmployee.PopupOpen += new DevComponents.DotNetBar.DotNetBarPopupEventHandler(this.OnButtonMenuOpen);
			base.Form.cmBtnEmpActivity.PopupOpen += new DevComponents.DotNetBar.DotNetBarPopupEventHandler(this.OnButtonEmpActivityOpen);
			base.Form.cmiCalendar.PopupOpen += new DevComponents.DotNetBar.DotNetBarPopupEventHandler(this.CalendarContextMenu_PopupOpen);
			base.Form.btnAttActivate.Click += new EventHandler(this.BtnAttActivate_Click);
			base.Form.btnAttDeactivate.Click += new EventHandler(this.BtnAttDeactivate_Click);
			base.Form.btnCalendarAddOperation.Click += new EventHandler(this.BtnCalendarAddOperation_Click);
			base.Form.btnCalendarAddAttendance.Click += new EventHandler(this.BtnCalendarAddAttendance_Click);
			base.Form.btnCalendarDelAttendance.Click += new EventHandler(this.BtnCalendarDelAttendance_Click);
			base.Form.btnCalendarEditAttendance.Click += new EventHandler(this.BtnCalendarEditAttendance_Click);
			base.Form.btnCalendarFixAttendance.Click += new EventHandler(this.BtnCalendarFixAttendance_Click);
			base.Form.employeeInformationControl1.DgvOperations.ClickBtnNew += new BtnNewClickEventHandler(this.DgvOperations_ClickBtnNew);
			// All three operation lookup columns must exist before any of them is wired. Each is
			// then wired only if it really is a DbSearchTextBoxColumn, which keeps the cast from
			// throwing.
			if (BuildWorkstationsFbkColumns.dgcOpeOtyName != null && BuildWorkstationsFbkColumns.dgcOpeComName != null && BuildWorkstationsFbkColumns.dgcOpeWsName != null)
			{
				// Each column is kept in a field so its Enter and ValueChanged handlers stay tied
				// to that column.
				if (BuildWorkstationsFbkColumns.dgcOpeOtyName is DbSearchTextBoxColumn)
				{
					this.operationTypeColumn = (DbSearchTextBoxColumn)BuildWorkstationsFbkColumns.dgcOpeOtyName;
					this.operationTypeColumn.Enter += new EventHandler(this.searchTextBoxOTY_NAM_ShowFilteredLookup);
					this.operationTypeColumn.ValueChanged += new EventHandler(this.bsOperations_CurrentChanged);
				}
				if (BuildWorkstationsFbkColumns.dgcOpeComName is DbSearchTextBoxColumn)
				{
					this.companyColumn = (DbSearchTextBoxColumn)BuildWorkstationsFbkColumns.dgcOpeComName;
					this.companyColumn.Enter += new EventHandler(this.searchTextBoxCOM_NAM_ShowFilteredLookup);
					this.companyColumn.ValueChanged += new EventHandler(this.bsOperations_AddingNew);
				}
				if (BuildWorkstationsFbkColumns.dgcOpeWsName is DbSearchTextBoxColumn)
				{
					this.wsColumn = (DbSearchTextBoxColumn)BuildWorkstationsFbkColumns.dgcOpeWsName;
					this.wsColumn.Enter += new EventHandler(this.searchTextBoxWS_NAM_ShowFilteredLookup);
					this.wsColumn.ValueChanged += new EventHandler(this.bsOperations1_CurrentChanged);
				}
			}
			// Phase and job columns are wired only when both exist, each after its own type check.
			if (BuildWorkstationsFbkColumns.dgcOpePhaseName != null && BuildWorkstationsFbkColumns.dgcOpeJobName != null)
			{
				if (BuildWorkstationsFbkColumns.dgcOpePhaseName is DbSearchTextBoxColumn)
				{
					this.phaseColumn = (DbSearchTextBoxColumn)BuildWorkstationsFbkColumns.dgcOpePhaseName;
					this.phaseColumn.Enter += new EventHandler(this.bsOperations_WhatDesign);
					this.phaseColumn.ValueChanged += new EventHandler(this.bsOperations_PositionChanged);
				}
				if (BuildWorkstationsFbkColumns.dgcOpeJobName is DbSearchTextBoxColumn)
				{
					this.jobColumn = (DbSearchTextBoxColumn)BuildWorkstationsFbkColumns.dgcOpeJobName;
					this.jobColumn.Enter += new EventHandler(this.grdOrders_Jobs_BeginLoadingDataProgress);
					this.jobColumn.ValueChanged += new EventHandler(this.OnLoadOrders_Jobs);
				}
			}
			// The drawing column is checked by itself, and the is test also fails when the column
			// is null.
			if (BuildWorkstationsFbkColumns.dgcOpeDwgName != null && BuildWorkstationsFbkColumns.dgcOpeDwgName is DbSearchTextBoxColumn)
			{
				this.drawingColumn = (DbSearchTextBoxColumn)BuildWorkstationsFbkColumns.dgcOpeDwgName;
				this.drawingColumn.Enter += new EventHandler(this.grdOrders_Drawings_BeginLoadingDataProgress);
				this.drawingColumn.ValueChanged += new EventHandler(this.OnLoadOrders_Drawings);
			}
		}
	}
}
