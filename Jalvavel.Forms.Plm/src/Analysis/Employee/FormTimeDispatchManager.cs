/*
 * Shows one employee's week of times in seven grids, one per day and keyed by DAYNUM 1 (Monday) to
 * 7 (Sunday), and lets each day's remaining extra time be passed to ApplyTimeDispatching. The
 * constructor orders the day columns from Param.AnalysisFirstDayOfWeek and reads the work-week or
 * calendar-week choice from configuration. ReloadData clears the previous data, registers a fresh
 * empty operations table in SpDatabase and asks dgvMonday to load. The dgvMonday load events fetch
 * the times for the toolbar period, split them into per-day filtered views and subscribe to the
 * table's ListChanged. Editing a row's COM_EXTRA_DUR then refreshes that day's label and creates,
 * updates or removes a matching operation row ending at 23:59:59 of that day. Saving is refused
 * while any day label carries an over-allocation error.
 */
using NormeLin;
using NormeLin.Base.Employee;
using NormeLin.Base.OperationType;
using Jalvavel.Forms.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ElnoRa.Data;
using NormeLin.Base.Operation;
using ElnoRa;
using ElnoRa.Data.Alridex.Plan;
using System.Data;

namespace Jalvavel.Forms.Plm.Analysis.Employee
{
    public sealed class FormTimeDispatchManager : FormStandardManager<FormTimeDispatch>
    {


        #region private attributes ---------------------------------------------
        /// <summary>
        /// Set from the key passed to Open; no other member shown here reads it.
        /// </summary>
        private int empID;
        /// <summary>
        /// Table loaded by Employees_Loading for the current period, with one row per project and
        /// workstation per day. It is set to null by LoadEmployeeHours, and its ListChanged handler
        /// is attached in Employees_LoadCompleted and detached before each new load and on close.
        /// </summary>
        private Employee_Table employees;
        /// <summary>
        /// Employee row given to the constructor; its EMP_ID drives the load and its full name is
        /// added to the tab text.
        /// </summary>
        private Employee_Row employee;
        /// <summary>
        /// Operation type looked up from Param.AnalysisTimeDispatchOpeId. While it is null, every
        /// dispatch button and every grid edit stays disabled.
        /// </summary>
        private OperationType_Row operationType;
        /// <summary>
        /// Operations created from edited extra durations. Each row's Tag holds its DAYNUM so a
        /// later edit of the same project, workstation and day finds the same row again.
        /// </summary>
        private Operation_Table operations;

        #region Properties
        /// <summary>
        /// Period given to the constructor; AfterOpenAndNew applies it to the toolbar only when
        /// both ends are non-null.
        /// </summary>
        readonly DateTime? parameterStartDate;
        private DateTime? startDate
        {
            get { return parameterStartDate; }
        }
        readonly DateTime? parameterEndDate;
        private DateTime? endDate
        {
            get { return parameterEndDate; }
        }
        const string opeColumnfilter = "COM_ID IS NOT NULL AND WS_ID IS NOT NULL";
        /// <summary>
        /// DAYNUM filters used to build one view per day. DAYNUM runs 1 for Monday to 7 for Sunday,
        /// which is not the numeric order of System.DayOfWeek, where Sunday is 0.
        /// </summary>
        private static readonly string dgridMondayFilter = "DAYNUM = 1";
        private static readonly string dgridTuesdayFilter = "DAYNUM = 2";
        private static readonly string dgridWednesdayFilter = "DAYNUM = 3";
        private static readonly string dgridTHursdayFilter = "DAYNUM = 4";
        private static readonly string dgridFridayFilter = "DAYNUM = 5";
        private static readonly string dgridSaturdayFilter = "DAYNUM = 6";
        private static readonly string dgridSundayFilter = "DAYNUM = 7";
        /// <summary>
        /// Remaining extra time per day, cached by UpdateWeekDetails. btnDispatchAll_Click reads
        /// these cached values rather than querying the table again.
        /// </summary>
        private TimeSpan monDispatchedHour = TimeSpan.Zero;
        private TimeSpan tueDispatchedHour = TimeSpan.Zero;
        private TimeSpan wedDispatchedHour = TimeSpan.Zero;
        private TimeSpan thuDispatchedHour = TimeSpan.Zero;
        private TimeSpan friDispatchedHour = TimeSpan.Zero;
        private TimeSpan satDispatchedHour = TimeSpan.Zero;
        private TimeSpan sunDispatchedHour = TimeSpan.Zero;
        #endregion

        const string cTimeText = "{0} : <b><font color=\"{1}\">{2}</font></b>";
        const string dNumText = "<b>{0:00}</b><span align=\"center\">{1}</span>";
        const string hourText = "{0} : <b><font color=\"@color@\">{1}</font></b>";
        const string prodText = "{0} : <b><font color=\"black\">{1}</font></b>";
        const string attendText = "{0} : <b><font color=\"black\">{1}</font></b>";
        /// <summary>
        /// Per-day views over employees, rebuilt in Employees_LoadCompleted and bound to the
        /// matching grid. In work-week mode the Saturday and Sunday views are not rebuilt, so they
        /// stay null after LoadEmployeeHours.
        /// </summary>
        private SOLVEVAN_View vMonday;
        private SOLVEVAN_View vTuesday;
        private SOLVEVAN_View vWednesday;
        private SOLVEVAN_View vThursday;
        private SOLVEVAN_View vFriday;
        private SOLVEVAN_View vSaturday;
        private SOLVEVAN_View vSunday;
        /// <summary>
        /// Day-to-control maps used to move each day's header label and info panels into the table
        /// layout column given by workWeek.
        /// </summary>
        private Dictionary<DayOfWeek, LabelX> weekHeader = new Dictionary<DayOfWeek, LabelX>();
        private Dictionary<DayOfWeek, PanelEx> topInfos = new Dictionary<DayOfWeek, PanelEx>();
        private Dictionary<DayOfWeek, PanelEx> bottomInfos = new Dictionary<DayOfWeek, PanelEx>();
        /// <summary>
        /// All seven days in display order, starting at Param.AnalysisFirstDayOfWeek. A day's index
        /// in this list is both its layout column and its offset from the toolbar start date.
        /// </summary>
        private List<DayOfWeek> workWeek = new List<DayOfWeek>();
        /// <summary>
        /// Column style of each weekday's layout column, numbered from Monday (daysCol1) to Sunday
        /// (daysCol7) whatever the column order. UpdateWorkWeek collapses daysCol6 and daysCol7.
        /// </summary>
        private ColumnStyle daysCol1;
        private ColumnStyle daysCol2;
        private ColumnStyle daysCol3;
        private ColumnStyle daysCol4;
        private ColumnStyle daysCol5;
        private ColumnStyle daysCol6;
        private ColumnStyle daysCol7;
        #endregion

        #region Constructor ----------------------------------------------------
        /// <summary>
        /// Order matters here: workWeek must exist before the columns are placed, and the column
        /// styles must be picked before UpdateWorkWeek resizes them. The final update calls also
        /// need the period toolbar's first day set.
        /// </summary>
        public FormTimeDispatchManager(Employee_Row empRow, DateTime? startDate, DateTime? endDate)
        {
            // Weeks dictionnary
            weekHeader.Add(DayOfWeek.Monday, Form.lblMonDayNum);
            weekHeader.Add(DayOfWeek.Tuesday, Form.lblTueDayNum);
            weekHeader.Add(DayOfWeek.Wednesday, Form.lblWedDayNum);
            weekHeader.Add(DayOfWeek.Thursday, Form.lblThuDayNum);
            weekHeader.Add(DayOfWeek.Friday, Form.lblFriDayNum);
            weekHeader.Add(DayOfWeek.Saturday, Form.lblSatDayNum);
            weekHeader.Add(DayOfWeek.Sunday, Form.lblSunDayNum);

            topInfos.Add(DayOfWeek.Monday, Form.pnlMonday);
            topInfos.Add(DayOfWeek.Tuesday, Form.pnlTuesday);
            topInfos.Add(DayOfWeek.Wednesday, Form.pnlWednesday);
            topInfos.Add(DayOfWeek.Thursday, Form.pnlThursday);
            topInfos.Add(DayOfWeek.Friday, Form.pnlFriday);
            topInfos.Add(DayOfWeek.Saturday, Form.pnlSaturday);
            topInfos.Add(DayOfWeek.Sunday, Form.pnlSunday);


            bottomInfos.Add(DayOfWeek.Monday, Form.pnlMonBottom);
            bottomInfos.Add(DayOfWeek.Tuesday, Form.pnlTueBottom);
            bottomInfos.Add(DayOfWeek.Wednesday, Form.pnlWedBottom);
            bottomInfos.Add(DayOfWeek.Thursday, Form.pnlThuBottom);
            bottomInfos.Add(DayOfWeek.Friday, Form.pnlFriBottom);
            bottomInfos.Add(DayOfWeek.Saturday, Form.pnlSatBottom);
            bottomInfos.Add(DayOfWeek.Sunday, Form.pnlSunBottom);

            // Calc work week days, starting from the first day of week
            workWeek.Clear();
            List<DayOfWeek> daysOfWeeks = Enum.GetValues(typeof(DayOfWeek)).Cast<DayOfWeek>().ToList();
            // Sorts days by their distance after the first day of week. With Monday (1) first,
            // Sunday (0) gives (0 - 1 + 7) % 7 = 6 and goes last, so the list runs Monday to
            // Sunday. Adding Count keeps the left operand non-negative before the modulo.
            workWeek = new List<DayOfWeek>(daysOfWeeks.OrderBy(day => (day - Param.AnalysisFirstDayOfWeek + daysOfWeeks.Count) % daysOfWeeks.Count));

            // Adding ColStyle
            Form.tableLayoutPanel1.SuspendLayout();
            // Indexes workWeek by column number, so the table must have at most seven column
            // styles or workWeek[i] throws.
            for (int i = 0; i < Form.tableLayoutPanel1.ColumnStyles.Count; i++)
            {
                Form.tableLayoutPanel1.SetColumn(weekHeader[workWeek[i]], i);
                Form.tableLayoutPanel1.SetColumn(topInfos[workWeek[i]], i);
                Form.tableLayoutPanel1.SetColumn(bottomInfos[workWeek[i]], i);
            }
            Form.tableLayoutPanel1.ResumeLayout();

            // Looks up each weekday's column by its place in workWeek. With Sunday first, Monday's
            // style is column 1 and Sunday's is column 0.
            daysCol1 = Form.tableLayoutPanel1.ColumnStyles[workWeek.IndexOf(DayOfWeek.Monday)];
            daysCol2 = Form.tableLayoutPanel1.ColumnStyles[workWeek.IndexOf(DayOfWeek.Tuesday)];
            daysCol3 = Form.tableLayoutPanel1.ColumnStyles[workWeek.IndexOf(DayOfWeek.Wednesday)];
            daysCol4 = Form.tableLayoutPanel1.ColumnStyles[workWeek.IndexOf(DayOfWeek.Thursday)];
            daysCol5 = Form.tableLayoutPanel1.ColumnStyles[workWeek.IndexOf(DayOfWeek.Friday)];
            daysCol6 = Form.tableLayoutPanel1.ColumnStyles[workWeek.IndexOf(DayOfWeek.Saturday)];
            daysCol7 = Form.tableLayoutPanel1.ColumnStyles[workWeek.IndexOf(DayOfWeek.Sunday)];

            // The selector is kept hidden and locked on the week view, so the toolbar always spans
            // a single week.
            Form.periodSelector.Visible = false;

            // Set Traduction Except Words
            SetTradControlException(Form.lblDispatchingOperation, Form.lblMonDayNum, Form.lblTueDayNum, Form.lblWedDayNum, Form.lblThuDayNum, Form.lblFriDayNum, Form.lblSatDayNum, Form.lblSunDayNum,
                                    Form.lblMonAttendance, Form.lblTueAttendance, Form.lblWedAttendance, Form.lblThuAttendance, Form.lblFriAttendance, Form.lblSatAttendance, Form.lblSunAttendance);

            Form.pnlMonday.Text = string.Empty;
            Form.pnlTuesday.Text = string.Empty;
            Form.pnlWednesday.Text = string.Empty;
            Form.pnlThursday.Text = string.Empty;
            Form.pnlFriday.Text = string.Empty;
            Form.pnlSaturday.Text = string.Empty;
            Form.pnlSunday.Text = string.Empty;

            // Each dispatch button gets the same tooltip key.
            Form.btnMonDispatch.Tooltip = "UnEvaluate.ReestimateTime";
            Form.btnTueDispatch.Tooltip = "UnEvaluate.ReestimateTime";
            Form.btnWedDispatch.Tooltip = "UnEvaluate.ReestimateTime";
            Form.btnThuDispatch.Tooltip = "UnEvaluate.ReestimateTime";
            Form.btnFriDispatch.Tooltip = "UnEvaluate.ReestimateTime";
            Form.btnSatDispatch.Tooltip = "UnEvaluate.ReestimateTime";
            Form.btnSunDispatch.Tooltip = "UnEvaluate.ReestimateTime";

            Form.pnlMonTopInfos.Text = string.Empty;
            Form.pnlTueTopInfos.Text = string.Empty;
            Form.pnlWedTopInfos.Text = string.Empty;
            Form.pnlThuTopInfos.Text = string.Empty;
            Form.pnlFriTopInfos.Text = string.Empty;
            Form.pnlSatTopInfos.Text = string.Empty;
            Form.pnlSunTopInfos.Text = string.Empty;

            this.employee = empRow;
            this.parameterStartDate = startDate;
            this.parameterEndDate = endDate;

            Form.periodToolBar1.FirstDayOfWeek = Param.AnalysisFirstDayOfWeek;
            Form.periodSelector.Value = CalendarView.Week;
            Form.periodSelector.HideButton(CalendarView.Null);
            Form.periodSelector.Enabled = false;
            Form.periodToolBar1.ShowCurrentButton = true;
            Form.ecCle0.Enabled = true;
            Form.ecCle0.ReadOnly = false;
            // The second key field does not create records on its own, and the new and delete
            // buttons are off because rows come only from the load.
            Form.ecCle1.AutoCreation = false;

            DisableBtnNew = true;
            DisableBtnDelete = true;

            // colonne
            BuildEmployeesFbkColumns.EmployeeTimeDispatch(Form.dgvMonday);
            BuildEmployeesFbkColumns.EmployeeTimeDispatch(Form.dgvTuesday);
            BuildEmployeesFbkColumns.EmployeeTimeDispatch(Form.dgvWednesday);
            BuildEmployeesFbkColumns.EmployeeTimeDispatch(Form.dgvThursday);
            BuildEmployeesFbkColumns.EmployeeTimeDispatch(Form.dgvFriday);
            BuildEmployeesFbkColumns.EmployeeTimeDispatch(Form.dgvSaturday);
            BuildEmployeesFbkColumns.EmployeeTimeDispatch(Form.dgvSunday);

            Form.periodToolBar1.PeriodSelector = Form.periodSelector;

            // These defaults stay when no operation type is configured or when the configured id
            // is not found.
            string opeName = Traduction.TradWord("All");
            string opeLang = "AllLangue";
            if (Param.AnalysisTimeDispatchOpeId > 0)
            {
                this.operationType = OperationType_Factory.GetById(Param.AnalysisTimeDispatchOpeId).GetFirst();
                if (operationType != null)
                {
                    opeName = operationType.OTY_NAM.ToString();
                    opeLang = "Langue";
                }
            }

            Form.lblDispatchingOperation.Text = string.Format("{0} : \"<b>{1}</b>\" (<b>{2}</b>)", Traduction.TradWord("Operation"), opeLang, opeName);
            // Initializes states of Week and Workweek buttons from configuration
            Form.btnWorkWeek.Checked = SpConfiguration.GetAttribute(Form.Name + "_Week", "Workweek", true) == "R";
            Form.btnWeek.Checked = !Form.btnWorkWeek.Checked;

            // Dispatching needs an operation type, because the created operations use
            // Param.AnalysisTimeDispatchOpeId as their type.
            Form.btnDispatchAll.Enabled = operationType != null;
            UpdateWorkWeek();
            UpdateWeekHeader();
            UpdateStateString();
        }
        #endregion

        /// <summary>
        /// Reloads after a save so the grids and totals reflect the stored state.
        /// </summary>
        protected override void AfterSave()
        {
            base.AfterSave();
            ReloadData();
        }

        /// <summary>
        /// When either constructor date is null, the toolbar keeps the period it already has.
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();

            if (this.startDate != null && this.endDate != null)
            {
                Form.periodToolBar1.StartDate = startDate.Value;
                Form.periodToolBar1.EndDate = endDate.Value;
            }
        }

        /// <summary>
        /// Refuses the save while an error provider error is set, such as a day whose allocated
        /// time exceeds its extra time. Otherwise the user must confirm the save; answering No also
        /// cancels it.
        /// </summary>
        protected override void BeforeSave(System.ComponentModel.CancelEventArgs e)
        {
            base.BeforeSave(e);
            if (Form.errorProvider1.HasError)
            {
                e.Cancel = true;
                return;
            }

            if (ElnoRa.MessageBox.Show(Traduction.TradWord("EmployeeBreakTime.Confirmation"), Form.Titre, ValvoNia.Base.Enums.SP_Message_Image.Question, MessageBoxButtons.YesNo) == DialogResult.No)
                e.Cancel = true;
        }

        /// <summary>
        /// Detaches from the current table so that closing does not leave the handler attached to
        /// it.
        /// </summary>
        protected override void BeforeClose()
        {
            base.BeforeClose();
            if (employees != null)
                employees.ListChanged -= _employees_ListChanged;
        }

        /// <summary>
        /// Reloads to drop unsaved edits, then clears any over-allocation errors set on the day
        /// labels.
        /// </summary>
        protected override void Cancel()
        {
            base.Cancel();
            ReloadData();
            Form.errorProvider1.ClearError();
        }

        protected override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Appends the employee's trimmed full name to the tab text, then starts the first load.
        /// </summary>
        protected override void FormVisible()
        {
            base.FormVisible();
            if (employee != null)
                RibbonToolPanel.TabText += string.Format(" - {0}", employee.EMP_FULL_NAME.ToTrim());
            ReloadData();
        }

        /// <summary>
        /// Convert.ToInt32 throws on a key that is not numeric, before the base open runs.
        /// </summary>
        protected override void Open(string Key)
        {
            empID = Convert.ToInt32(Key);
            base.Open(Key);
        }

        #region Event FormMethode ----------------------------------------------
        /// <summary>
        /// All seven dispatch buttons share one handler that tells the days apart by sender. The
        /// load events are taken from dgvMonday only, because ReloadData starts the load through
        /// that grid.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.btnMonDispatch.Click += DispatchHour_Click;
            Form.btnRefresh.Click += BtnRefresh_Click;
            Form.btnWeek.Click += Week_Click;
            Form.btnTueDispatch.Click += DispatchHour_Click;
            Form.dgvMonday.LoadDataAutoCompleted += Employees_LoadCompleted;
            Form.btnSunDispatch.Click += DispatchHour_Click;
            Form.btnWedDispatch.Click += DispatchHour_Click;
            Form.btnWorkWeek.Click += Week_Click;
            Form.btnSatDispatch.Click += DispatchHour_Click;
            Form.periodToolBar1.FindButtonClick += BtnRefresh_Click;
            Form.dgvMonday.LoadingDataAuto += Employees_Loading;
            Form.btnThuDispatch.Click += DispatchHour_Click;
            Form.dgvMonday.BeginLoadDataAuto += Employees_BeginLoad;
            Form.btnFriDispatch.Click += DispatchHour_Click;
            Form.periodToolBar1.EndDateChanged += dateEndDateChanged;
            Form.btnDispatchAll.Click += btnDispatchAll_Click;
        }

        /// <summary>
        /// Detaches the same set of handlers that HandleEvents attaches.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.btnWedDispatch.Click -= DispatchHour_Click;
            Form.btnThuDispatch.Click -= DispatchHour_Click;
            Form.btnFriDispatch.Click -= DispatchHour_Click;
            Form.btnWorkWeek.Click -= Week_Click;
            Form.btnDispatchAll.Click -= btnDispatchAll_Click;
            Form.btnWeek.Click -= Week_Click;
            Form.dgvMonday.BeginLoadDataAuto -= Employees_BeginLoad;
            Form.btnRefresh.Click -= BtnRefresh_Click;
            Form.periodToolBar1.EndDateChanged -= dateEndDateChanged;
            Form.btnMonDispatch.Click -= DispatchHour_Click;
            Form.btnTueDispatch.Click -= DispatchHour_Click;
            Form.btnSatDispatch.Click -= DispatchHour_Click;
            Form.btnSunDispatch.Click -= DispatchHour_Click;
            Form.dgvMonday.LoadingDataAuto -= Employees_Loading;
            Form.periodToolBar1.FindButtonClick -= BtnRefresh_Click;
            Form.dgvMonday.LoadDataAutoCompleted -= Employees_LoadCompleted;
        }
        #endregion

        #region Event FormControl ----------------------------------------------
        /// <summary>
        /// Reacts only to an edit of COM_EXTRA_DUR. It recomputes that day's allocated time and
        /// error, then keeps the operations table in step with the edited row.
        /// </summary>
        private void _employees_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                // On s'intéresse que à l'évènement Target
                if (e.PropertyDescriptor.Name == nameof(Employee_Row.COM_EXTRA_DUR))
                {
                    // Rows whose DAYNUM is missing or not positive read as 0 and are skipped; the
                    // tab and toolbar state is still updated below.
                    Employee_Row empRow = employees[e.NewIndex];
                    if (empRow != null && empRow.DAYNUM.ToInt32(0) > 0)
                    {
                        int dayNum = empRow.DAYNUM.ToInt32(0);
                        TimeSpan timeToDispatch = employees.GetTimeDispatched(dayNum);
                        TimeSpan extraTime = this.employees.GetExtraTime(dayNum);

                        LabelX lblX = GetLablelXTimeDispatchedByDay(dayNum);
                        if (lblX != null)
                        {
                            // Maj du lablex
                            lblX.Text = GetTimeString(hourText, Traduction.TradWord("Time"), employees.GetTimeDispatched(dayNum));
                            // On efface alors toujours l'erreur sur le lablex
                            Form.errorProvider1.SetError(lblX, null);
                            // The error is set only when the allocated time is strictly greater
                            // than the day's extra time, so an exact match shows no error.
                            if (timeToDispatch > extraTime)
                                // Si le temps alloué est supérieur au temps possible à alouer, on met une erreur sur le lablex
                                Form.errorProvider1.SetError(lblX, Traduction.TradWord("TimeExceeds"));

                            // On cherche une journée.
                            LabelX lblXDay = GetLablelXDate(dayNum);
                            // Needs the day label's Tag, which UpdateWeekHeader sets to that
                            // column's date.
                            if (this.operations != null && lblXDay != null)
                            {
                                // On recherche la première op
                                Operation_Row opeRow = this.operations.FirstOrDefault(opeEmp => opeEmp.Tag.ToInt32(0) == dayNum && opeEmp.COM_ID.ToInt32(0) == empRow.COM_ID.ToInt32(0) && opeEmp.WS_ID.ToInt32(0) == empRow.WS_ID.ToInt32(0));

                                if (empRow.COM_EXTRA_DUR.ToDouble(0) > 0)
                                {
                                    // The operation is placed to end at 23:59:59 of the label's
                                    // date and to start COM_EXTRA_DUR seconds earlier. For
                                    // example, 3600 gives 22:59:59 to 23:59:59.
                                    DateTime lblXDate = (DateTime)lblXDay.Tag;
                                    DateTime start = lblXDate.Date;
                                    start = start.Add(new TimeSpan(23, 59, 59));
                                    // Si pas d'op, on crée une op
                                    if (opeRow == null)
                                    {
                                        // A new operation takes the row's project, workstation and
                                        // employee, a value of 1, the configured operation type
                                        // and the day number in Tag, so the lookup above finds it
                                        // on the next edit.
                                        opeRow = new Operation_Row(operations.GetTable());
                                        opeRow.COM_NAM = empRow.COM_NAM;
                                        opeRow.COM_ID = empRow.COM_ID;
                                        opeRow.WS_NAM = empRow.WS_NAM;
                                        opeRow.WS_ID = empRow.WS_ID;
                                        opeRow.EMP_NAME = empRow.FULL_NAME;
                                        opeRow.EMP_ID = empRow.EMP_ID;
                                        opeRow.OPE_VAL = 1;
                                        opeRow.OTY_ID = Param.AnalysisTimeDispatchOpeId;
                                        opeRow.Tag = dayNum;
                                        operations.NewRow(opeRow);

                                    }
                                    // Runs for both new and existing operations, so editing the
                                    // duration again moves the start time while the end stays at
                                    // 23:59:59.
                                    opeRow.OPE_DUR = empRow.COM_EXTRA_DUR;
                                    opeRow.OPE_DAT_STA = start.AddSeconds(empRow.COM_EXTRA_DUR.ToDouble(0) * -1d);
                                    opeRow.OPE_DAT_END = start;
                                }
                                // Si la durée originale de l'op est à 0, on supprime l'op
                                else if (opeRow != null)
                                    operations.RemoveRow(opeRow);
                            }
                        }
                    }
                    // quelque soit le jour, avec ou sans erreur, on bloque le grid
                    UpdateStateString(!employees.PendingChanges);
                }
            }
        }

        /// <summary>
        /// Envoi et met à jour des données sur le résumé de l'employé
        /// </summary>
        private void DispatchHour_Click(object sender, EventArgs e)
        {
            // Reads the day's extra time from the table at click time, not from the cached field.
            // It dispatches only a positive value, while the button itself is enabled only above
            // DispatchingThreshold.
            TimeSpan dispatchedValue = TimeSpan.Zero;
            // A sender that is not a dispatch button yields -1, and the click then does nothing.
            int dayNum = GetDayNumberFromDispatchButtons(sender);

            if (dayNum > 0)
            {
                if (employees != null && employees.Count > 0)
                {
                    dispatchedValue = employees.GetExtraTime(dayNum);
                    if (dispatchedValue > TimeSpan.Zero)
                        this.employees.ApplyTimeDispatching(dispatchedValue.TotalSeconds, dayNum);
                }
            }
        }

        /// <summary>
        /// Au clic du bouton Dispatcher Tout : Envoi et met à jour des données sur le résumé de l'employé, pour la semaine
        /// </summary>
        private void btnDispatchAll_Click(object sender, EventArgs e)
        {
            if (employees != null)
            {
                // List index i holds DAYNUM i + 1, so the order Monday to Friday must match the
                // DAYNUM filters.
                List<TimeSpan> hoursByDay = new List<TimeSpan> { monDispatchedHour, tueDispatchedHour, wedDispatchedHour, thuDispatchedHour, friDispatchedHour };

                // Saturday and Sunday are dispatched only in the calendar-week view, where their
                // grids are shown.
                if (!isWorkWeek())
                {
                    hoursByDay.Add(satDispatchedHour);
                    hoursByDay.Add(sunDispatchedHour);
                }

                TimeSpan timeByDay;
                for (int i = 0; i < hoursByDay.Count; i++)
                {
                    timeByDay = hoursByDay[i];
                    // Days with no remaining time are skipped. The values are those cached by the
                    // last UpdateWeekDetails.
                    if (timeByDay > TimeSpan.Zero)
                        employees.ApplyTimeDispatching(timeByDay.TotalSeconds, i + 1);
                }
            }
        }

        /// <summary>
        /// Changement d'affichage entre Semaine de travail et Semaine calendaire
        /// </summary>
        private void Week_Click(object sender, EventArgs e)
        {
            // Clicking the button that is already checked returns early, so no reload or
            // configuration write happens.
            if (sender == Form.btnWorkWeek)
            {
                if (Form.btnWorkWeek.Checked)
                    return;
                Form.btnWorkWeek.Checked = true;
                Form.btnWeek.Checked = false;
            }
            else
            {
                if (Form.btnWeek.Checked)
                    return;
                Form.btnWorkWeek.Checked = false;
                Form.btnWeek.Checked = true;
            }

            // Resizes the columns and stores the choice before reloading, because the load reads
            // isWorkWeek to pick its end date and the views to build.
            UpdateWorkWeek();

            ReloadData();
        }

        /// <summary>
        /// Clears the data and redraws totals and headers for the new period but starts no load, so
        /// the grids stay empty until ReloadData runs.
        /// </summary>
        private void dateEndDateChanged(object sender, EventArgs e)
        {
            LoadEmployeeHours();
            UpdateWeekDetails();
            UpdateWeekHeader();
        }

        /// <summary>
        /// Used both by the refresh button and by the period toolbar's find button.
        /// </summary>
        private void BtnRefresh_Click(object sender, EventArgs e)
        {
            ReloadData();
        }

        /// <summary>
        /// Envoi du chargement
        /// </summary>
        private void Employees_Loading(object sender, LoadingDataAutoEventArgs e)
        {
            // With no employee, employees keeps whatever LoadEmployeeHours left, which is null.
            if (employee != null)
            {
                DateTime endDate = Form.periodToolBar1.EndDate;
                DateTime startDate = Form.periodToolBar1.StartDate;

                // en semaine de travail, on va chercher les heures jusqu'au vendredi.
                if (isWorkWeek())
                    endDate = endDate.AddDays(workWeek.IndexOf(DayOfWeek.Friday) - (workWeek.Count - 1));

                this.employees = Employee_Factory.GetTimesByProjectAndWeekdayForAnalysis(employee.EMP_ID.ToInt32(0), startDate, endDate);
                if (this.employees != null)
                    this.employees.Filter = e.Filter.Value;
            }
        }

        /// <summary>
        /// Début du chargement
        /// </summary>
        private void Employees_BeginLoad(object sender, BeginLoadDataAutoEventArgs e)
        {
            // Detaches from the old table so that loading replaces it without firing the edit
            // handler.
            if (employees != null)
                employees.ListChanged -= _employees_ListChanged;
            // Locks the tab and toolbar and shows the wait cursor while loading.
            UpdateStateString(false);
            UpdateEnableGridEdition(true);
        }

        /// <summary>
        /// Fin du chargement : paramètre du grid, des vues.
        /// </summary>
        private void Employees_LoadCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            // On error, the handler is not attached and the grids are bound to whatever views the
            // fields hold, which are null after LoadEmployeeHours.
            if (e.Error != null)
            {
                ElnoRa.Data.MessageBox.Show(e.Error);
            }
            else if (employees != null)
            {
                vMonday = employees.GetView(dgridMondayFilter, null, ListSortDirection.Ascending);
                vTuesday = employees.GetView(dgridTuesdayFilter, null, ListSortDirection.Ascending);
                vWednesday = employees.GetView(dgridWednesdayFilter, null, ListSortDirection.Ascending);
                vThursday = employees.GetView(dgridTHursdayFilter, null, ListSortDirection.Ascending);
                vFriday = employees.GetView(dgridFridayFilter, null, ListSortDirection.Ascending);

                if (!isWorkWeek())
                {
                    vSaturday = employees.GetView(dgridSaturdayFilter, null, ListSortDirection.Ascending);
                    vSunday = employees.GetView(dgridSundayFilter, null, ListSortDirection.Ascending);
                }

                // Attached only after the views exist, so edits made through any day grid reach
                // the handler.
                employees.ListChanged += _employees_ListChanged;
            }
            Form.dgvMonday.DataSource = vMonday;
            Form.dgvTuesday.DataSource = vTuesday;
            Form.dgvWednesday.DataSource = vWednesday;
            Form.dgvThursday.DataSource = vThursday;
            Form.dgvFriday.DataSource = vFriday;
            Form.dgvSaturday.DataSource = vSaturday;
            Form.dgvSunday.DataSource = vSunday;

            // Unlocks the tab and toolbar, refreshes the totals and per-day labels, then clears
            // the state text.
            UpdateStateString(true);
            UpdateWeekDetails();
            UpdateStateString();
            e.ForceGridFocus = false;
            UpdateEnableGridEdition(false);
        }


        /// <summary>
        /// Permet d'obtenir le jour du bouton sur lequel on a cliqué
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        private int GetDayNumberFromDispatchButtons(object sender)
        {
            // Maps each dispatch button to its DAYNUM, with Monday as 1 and Sunday as 7.
            int dayNum = -1;

            if (sender == Form.btnMonDispatch)
                dayNum = 1;
            else if (sender == Form.btnTueDispatch)
                dayNum = 2;
            else if (sender == Form.btnWedDispatch)
                dayNum = 3;
            else if (sender == Form.btnThuDispatch)
                dayNum = 4;
            else if (sender == Form.btnFriDispatch)
                dayNum = 5;
            else if (sender == Form.btnSatDispatch)
                dayNum = 6;
            else if (sender == Form.btnSunDispatch)
                dayNum = 7;

            return dayNum;
        }

        /// <summary>
        /// Permet de récupérer le LabelX contenant les informations du temps saisie par jour grâce au jour spécifé
        /// </summary>
        /// <param name="day"></param>
        /// <returns></returns>
        private LabelX GetLablelXTimeDispatchedByDay(int day)
        {
            // Returns null for any day outside 1 to 7, which the ListChanged handler checks for.
            switch (day)
            {
                case 1:
                    return Form.lblMonTimeDispatched;
                case 2:
                    return Form.lblTueTimeDispatched;
                case 3:
                    return Form.lblWedTimeDispatched;
                case 4:
                    return Form.lblThuTimeDispatched;
                case 5:
                    return Form.lblFriTimeDispatched;
                case 6:
                    return Form.lblSatTimeDispatched;
                case 7:
                    return Form.lblSunTimeDispatched;
            }
            return null;
        }

        /// <summary>
        /// Permet de récupérer le LabelX contenant les informations du jour grâce au jour spécifé
        /// </summary>
        /// <param name="day"></param>
        /// <returns></returns>
        private LabelX GetLablelXDate(int day)
        {
            // These labels are the day headers whose Tag holds the column's date.
            switch (day)
            {
                case 1:
                    return Form.lblMonDayNum;
                case 2:
                    return Form.lblTueDayNum;
                case 3:
                    return Form.lblWedDayNum;
                case 4:
                    return Form.lblThuDayNum;
                case 5:
                    return Form.lblFriDayNum;
                case 6:
                    return Form.lblSatDayNum;
                case 7:
                    return Form.lblSunDayNum;
            }
            return null;
        }
        #endregion

        #region Helpers --------------------------------------
        /// <summary>
        /// Retourne un boolean permettant de savoir si le mode d'affichage est en mode semaine de travail, ou non (false = semaine)
        /// </summary>
        /// <returns></returns>
        private bool isWorkWeek()
        {
            // The work-week and calendar-week buttons are kept mutually exclusive, so this one
            // flag decides the mode.
            return Form.btnWorkWeek.Checked;
        }

        /// <summary>
        /// Permet formater le TimeSpan de l'employé en string
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        private string GetFormattedTimeSpan(TimeSpan time)
        {
            // Formats the TimeSpan with ConversionFunctions and passes it through
            // StringFunctions.ToHtmlString before it is placed in the labels' markup.
            return StringFunctions.ToHtmlString(ConversionFunctions.TimeSpanToString(time, true, true, true));
        }
        #endregion

        #region Evènements / State String / LoadHours --------------------------
        /// <summary>
        /// Réinitialise les données des grilles et la table des opérations
        /// </summary>
        private void LoadEmployeeHours()
        {
            // on réinitialise le data source
            employees = null;

            // Clears the views and unbinds every grid, so no grid keeps showing rows from the
            // discarded table.
            vMonday = null;
            vTuesday = null;
            vWednesday = null;
            vThursday = null;
            vFriday = null;
            vSaturday = null;
            vSunday = null;

            Form.dgvMonday.DataSource = vMonday;
            Form.dgvTuesday.DataSource = vTuesday;
            Form.dgvWednesday.DataSource = vWednesday;
            Form.dgvThursday.DataSource = vThursday;
            Form.dgvFriday.DataSource = vFriday;
            Form.dgvSaturday.DataSource = vSaturday;
            Form.dgvSunday.DataSource = vSunday;

            // Dans le cas où l'on charge une table vide
            if (operations != null)
            {
                // Si elle est dans le dataset, alors on la supprime
                if (SpDatabase.Contains(operations))
                    SpDatabase.Remove(operations);
            }
            // Dans tous les cas, on charge une table biensur vide
            operations = Operation_Factory.GetEmptyTable();
            // The previous operations table is removed from SpDatabase before the new empty one is
            // added, so the operations from an earlier load are dropped.
            if (operations != null)
                SpDatabase.Add(operations);
        }

        /// <summary>
        /// This overload only enables or disables the ribbon tab and the period toolbar; the
        /// parameterless one clears the state text.
        /// </summary>
        private void UpdateStateString(bool enabled)
        {
            RibbonToolPanel.TabEnabled = enabled;
            Form.periodToolBar1.Enabled = enabled;
        }

        /// <summary>
        /// Shows the wait cursor and the grid wait animation while loading, then restores the
        /// default cursor.
        /// </summary>
        private void UpdateEnableGridEdition(bool enabled)
        {
            Form.Cursor = enabled ? Cursors.WaitCursor : Cursors.Default;

            Form.dgvTuesday.EnableWaitAnim = enabled;
            Form.dgvWednesday.EnableWaitAnim = enabled;
            Form.dgvThursday.EnableWaitAnim = enabled;
            Form.dgvFriday.EnableWaitAnim = enabled;
            Form.dgvSaturday.EnableWaitAnim = enabled;
            Form.dgvSunday.EnableWaitAnim = enabled;
        }

        #region Maj de l'affichage
        /// <summary>
        /// Reload Data
        /// </summary>
        private void ReloadData()
        {
            // When dgvMonday is already loading, the request is dropped instead of queued, and the
            // current data stays in place.
            if (!Form.dgvMonday.IsBusy)
            {
                LoadEmployeeHours();
                Form.dgvMonday.LoadDataAuto();
            }
        }

        private void UpdateStateString()
        {
            string stateString = null;
            SetStateString(stateString);
        }

        /// <summary>
        /// Met à jour l'affichage sur la partie haute de la page de chaque labellx des jours + barre bleu du jour présen
        /// </summary>
        private void UpdateWeekHeader()
        {
            // Each header date is the toolbar start date plus the day's index in workWeek. With
            // Monday first, Wednesday is start + 2.
            foreach (var entry in weekHeader)
            {
                DayOfWeek day = entry.Key;
                LabelX label = entry.Value;

                DateTime currentDay = Form.periodToolBar1.StartDate.AddDays(workWeek.IndexOf(day));
                // Takes the weekday name from the French culture and then passes it to
                // Traduction.TradWord as the key.
                string nameDay = Traduction.GetCultureFromLangEnum(ValvoNia.Base.Enums.Langue.FRANCAIS).DateTimeFormat.GetDayName(day);
                label.Text = string.Format("<span align=\"center\"><b>{0:D2} {1}</b>", currentDay.Day, Traduction.TradWord(nameDay));
                // The ListChanged handler reads this date back when it places an operation on the
                // day.
                label.Tag = currentDay.Date;

                // Si il on affiche la semaine contenant le jour actuel, on montre un trait bleu
                if (Form.periodToolBar1.StartDate <= DateTime.Now && Form.periodToolBar1.EndDate >= DateTime.Now)
                {
                    // Compares only the day of the month. This is enough inside the displayed
                    // week, because seven consecutive days never share a day of the month.
                    if (DateTime.Now.Day == currentDay.Day)
                    {
                        label.BackgroundStyle.BackColor = Color.LightBlue;
                        continue; // jour actuel, on n'éxecute pas la suite et on passe au jour suivant
                    }
                }
                label.BackgroundStyle.BackColor = Color.Empty;
            }
        }

        /// <summary>
        /// Met à jour l'affichage des informations dans la partie haute de l'analyseur
        /// </summary>
        private void UpdateWeekDetails()
        {
            // While employees is null (period changed, nothing loaded) every time reads as zero.
            TimeSpan totalExtraTime = this.employees.GetTotalExtraTime();
            // The week totals and the per-day labels below all read from the current table, so
            // they change only after a load or a call to this method.
            Form.lblWeekAttendance.Text = GetTimeString(attendText, Traduction.TradWord("Attendance"), this.employees.GetTotalAttendanceTime());
            Form.lblWeekTotalTime.Text = GetTimeString(prodText, Traduction.TradWord("ProductionTime") + @"/" + Traduction.TradWord("Emp.MachineTime"), this.employees.GetTotalProjectProductionTime());
            Form.lblWeekTimeToDispatch.Text = GetTimeString(hourText, Traduction.TradWord("TimeLeftToAllocate"), totalExtraTime);
            #region Maj unitaire
            // jour d'affichage
            Form.lblMonTimeDispatched.Text = GetTimeString(hourText, Traduction.TradWord("TimeAllocated"), this.employees.GetTimeDispatched(1));
            Form.lblTueTimeDispatched.Text = GetTimeString(hourText, Traduction.TradWord("TimeAllocated"), this.employees.GetTimeDispatched(2));
            Form.lblWedTimeDispatched.Text = GetTimeString(hourText, Traduction.TradWord("TimeAllocated"), this.employees.GetTimeDispatched(3));
            Form.lblThuTimeDispatched.Text = GetTimeString(hourText, Traduction.TradWord("TimeAllocated"), this.employees.GetTimeDispatched(4));
            Form.lblFriTimeDispatched.Text = GetTimeString(hourText, Traduction.TradWord("TimeAllocated"), this.employees.GetTimeDispatched(5));
            Form.lblSatTimeDispatched.Text = GetTimeString(hourText, Traduction.TradWord("TimeAllocated"), this.employees.GetTimeDispatched(6));
            Form.lblSunTimeDispatched.Text = GetTimeString(hourText, Traduction.TradWord("TimeAllocated"), this.employees.GetTimeDispatched(7));
            // production
            Form.lblMonProdTime.Text = GetTimeString(prodText, Traduction.TradWord("ProductionTime"), this.employees.GetProductionTime(1));
            Form.lblTueProdTime.Text = GetTimeString(prodText, Traduction.TradWord("ProductionTime"), this.employees.GetProductionTime(2));
            Form.lblWedProdTime.Text = GetTimeString(prodText, Traduction.TradWord("ProductionTime"), this.employees.GetProductionTime(3));
            Form.lblThuProdTime.Text = GetTimeString(prodText, Traduction.TradWord("ProductionTime"), this.employees.GetProductionTime(4));
            Form.lblFriProdTime.Text = GetTimeString(prodText, Traduction.TradWord("ProductionTime"), this.employees.GetProductionTime(5));
            Form.lblSatProdTime.Text = GetTimeString(prodText, Traduction.TradWord("ProductionTime"), this.employees.GetProductionTime(6));
            Form.lblSunProdTime.Text = GetTimeString(prodText, Traduction.TradWord("ProductionTime"), this.employees.GetProductionTime(7));

            // présence
            Form.lblMonAttendance.Text = GetTimeString(attendText, Traduction.TradWord("Attendance"), this.employees.GetAttendanceTime(1));
            Form.lblTueAttendance.Text = GetTimeString(attendText, Traduction.TradWord("Attendance"), this.employees.GetAttendanceTime(2));
            Form.lblWedAttendance.Text = GetTimeString(attendText, Traduction.TradWord("Attendance"), this.employees.GetAttendanceTime(3));
            Form.lblThuAttendance.Text = GetTimeString(attendText, Traduction.TradWord("Attendance"), this.employees.GetAttendanceTime(4));
            Form.lblFriAttendance.Text = GetTimeString(attendText, Traduction.TradWord("Attendance"), this.employees.GetAttendanceTime(5));
            Form.lblSatAttendance.Text = GetTimeString(attendText, Traduction.TradWord("Attendance"), this.employees.GetAttendanceTime(6));
            Form.lblSunAttendance.Text = GetTimeString(attendText, Traduction.TradWord("Attendance"), this.employees.GetAttendanceTime(7));

            // These cached values feed btnDispatchAll_Click and the button states below.
            this.monDispatchedHour = this.employees.GetExtraTime(1);
            this.tueDispatchedHour = this.employees.GetExtraTime(2);
            this.wedDispatchedHour = this.employees.GetExtraTime(3);
            this.thuDispatchedHour = this.employees.GetExtraTime(4);
            this.friDispatchedHour = this.employees.GetExtraTime(5);
            this.satDispatchedHour = this.employees.GetExtraTime(6);
            this.sunDispatchedHour = this.employees.GetExtraTime(7);

            // temps restant à allouer
            Form.lblMonTimeToDispatch.Text = GetTimeString(hourText, Traduction.TradWord("TimeLeftToAllocate"), monDispatchedHour);
            Form.lblTueTimeToDispatch.Text = GetTimeString(hourText, Traduction.TradWord("TimeLeftToAllocate"), tueDispatchedHour);
            Form.lblWedTimeToDispatch.Text = GetTimeString(hourText, Traduction.TradWord("TimeLeftToAllocate"), wedDispatchedHour);
            Form.lblThuTimeToDispatch.Text = GetTimeString(hourText, Traduction.TradWord("TimeLeftToAllocate"), thuDispatchedHour);
            Form.lblFriTimeToDispatch.Text = GetTimeString(hourText, Traduction.TradWord("TimeLeftToAllocate"), friDispatchedHour);
            Form.lblSatTimeToDispatch.Text = GetTimeString(hourText, Traduction.TradWord("TimeLeftToAllocate"), satDispatchedHour);
            Form.lblSunTimeToDispatch.Text = GetTimeString(hourText, Traduction.TradWord("TimeLeftToAllocate"), sunDispatchedHour);

            // A day's button is enabled only when an operation type exists and the remaining time
            // is strictly above Employee_Factory.DispatchingThreshold.
            Form.btnMonDispatch.Enabled = operationType != null && monDispatchedHour > Employee_Factory.DispatchingThreshold;
            Form.btnTueDispatch.Enabled = operationType != null && tueDispatchedHour > Employee_Factory.DispatchingThreshold;
            Form.btnWedDispatch.Enabled = operationType != null && wedDispatchedHour > Employee_Factory.DispatchingThreshold;
            Form.btnThuDispatch.Enabled = operationType != null && thuDispatchedHour > Employee_Factory.DispatchingThreshold;
            Form.btnFriDispatch.Enabled = operationType != null && friDispatchedHour > Employee_Factory.DispatchingThreshold;
            Form.btnSatDispatch.Enabled = operationType != null && satDispatchedHour > Employee_Factory.DispatchingThreshold;
            Form.btnSunDispatch.Enabled = operationType != null && sunDispatchedHour > Employee_Factory.DispatchingThreshold;

            // A grid can be edited only on days whose dispatch button is enabled. Editing is then
            // switched off until the user turns it on.
            Form.dgvMonday.CanEditGrid = Form.btnMonDispatch.Enabled;
            Form.dgvTuesday.CanEditGrid = Form.btnTueDispatch.Enabled;
            Form.dgvWednesday.CanEditGrid = Form.btnWedDispatch.Enabled;
            Form.dgvThursday.CanEditGrid = Form.btnThuDispatch.Enabled;
            Form.dgvFriday.CanEditGrid = Form.btnFriDispatch.Enabled;
            Form.dgvSaturday.CanEditGrid = Form.btnSatDispatch.Enabled;
            Form.dgvSunday.CanEditGrid = Form.btnSunDispatch.Enabled;

            Form.dgvMonday.EditGrid = false;
            Form.dgvTuesday.EditGrid = false;
            Form.dgvWednesday.EditGrid = false;
            Form.dgvThursday.EditGrid = false;
            Form.dgvFriday.EditGrid = false;
            Form.dgvSaturday.EditGrid = false;
            Form.dgvSunday.EditGrid = false;

            Form.dgvMonday.EnableButtonNewInBar = false;
            Form.dgvTuesday.EnableButtonNewInBar = false;
            Form.dgvWednesday.EnableButtonNewInBar = false;
            Form.dgvThursday.EnableButtonNewInBar = false;
            Form.dgvFriday.EnableButtonNewInBar = false;
            Form.dgvSaturday.EnableButtonNewInBar = false;
            Form.dgvSunday.EnableButtonNewInBar = false;
            #endregion
        }

        /// <summary>
        /// Met à jour l'affichage sur la semaine de travail / semaine calendaire
        /// </summary>
        private void UpdateWorkWeek()
        {
            // Collapses the Saturday and Sunday columns, wherever workWeek placed them, to zero
            // absolute width in the work-week view. In the calendar-week view each of them gets
            // 14.28571 percent, one seventh of the width.
            Form.tableLayoutPanel1.SuspendLayout();
            if (isWorkWeek())
            {
                daysCol6.SizeType = System.Windows.Forms.SizeType.Absolute;
                daysCol6.Width = 0;
                daysCol7.Width = 0;
                daysCol7.SizeType = System.Windows.Forms.SizeType.Absolute;
            }
            else
            {
                daysCol6.SizeType = System.Windows.Forms.SizeType.Percent;
                daysCol6.Width = 14.28571f;
                daysCol7.Width = 14.28571f;
                daysCol7.SizeType = System.Windows.Forms.SizeType.Percent;
            }
            Form.tableLayoutPanel1.ResumeLayout();

            // Stores "R" for the work-week view and "S" for the calendar-week view under the form
            // name, which the constructor reads back.
            SpConfiguration.SetAttribute(this.Form.Name + "_Week", (isWorkWeek() ? "R" : "S"), true);
        }
        #endregion

        #endregion

        #region Info et Mise à jour des affichages -----------------------------


        /// <summary>
        /// Permet de générer une string dites "formatée" possédant une couleur rouge en cas de non conformité
        /// </summary>
        /// <param name="format"></param>
        /// <param name="currentType"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private string GetTimeString(string format, string currentType, TimeSpan value)
        {
            // Argument {0} of the template is the label caption and {1} is the formatted time.
            string text = string.Format(format, currentType, GetFormattedTimeSpan(value));
            if (text.Contains("@color@"))
            {

                // Only templates with @color@, which here means hourText, are colored: red when
                // the value is strictly above DispatchingThreshold, green otherwise.
                text = text.Replace("@color@", ((value > Employee_Factory.DispatchingThreshold) ? "red" : "green"));
            }

            return text;
        }
        #endregion
    }
}
