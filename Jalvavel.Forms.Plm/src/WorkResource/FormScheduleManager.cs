/*
 * Manages the editor for a company's work schedule: it loads the schedule, its per-day detail rows
 * and its holiday-exclusion rows, then shows them in a week calendar and in an excluded-holidays
 * list. Open or New must run before AfterOpenAndNew, which registers the three tables with
 * SpDatabase and links them to the schedule table. A ScheduleDet_ViewModel wraps the detail table
 * and raises PropertyChanged when its items change, which redraws the calendar's background slots.
 * The context menu and buttons turn a selection inside one day column into working or non-working
 * periods. Holidays are added as locked appointments for the visible range, unless marked
 * excluded.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Schedule;
using DevComponents.Schedule.Model;
using ValvoNia.Base;
using ValvoNia.Base.Calendar;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Holidays;
using NormeLin.Base.Lock;
using NormeLin.Plm.WorkResource.Schedule;
using NormeLin.Plm.WorkResource.ScheduleDet;
using NormeLin.Plm.WorkResource.ScheduleHolidayExcludeView;
using Jalvavel.Forms.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.WorkResource
{
    /// <summary>
    /// Form manager that keeps the calendar view, the day summary labels and the excluded-holidays
    /// list in step with the schedule tables and the view model.
    /// </summary>
    public class FormScheduleManager : FormStandardManager<FormSchedule>
    {
        #region Declarations

        /// <summary>
        /// The schedule being edited; it is either found in m_ScheduleTable by key or added to it.
        /// </summary>
        private NormeLin.Plm.WorkResource.Schedule.Schedule_Row m_ScheduleRow;
        /// <summary>
        /// Every schedule of the company in m_iCpyId, so that the edited row and its deletion live
        /// inside one table.
        /// </summary>
        private NormeLin.Plm.WorkResource.Schedule.Schedule_Table m_ScheduleTable;
        /// <summary>
        /// Per-day working periods for the schedule; the view model wraps this table and changes
        /// it.
        /// </summary>
        private NormeLin.Plm.WorkResource.ScheduleDet.ScheduleDet_Table m_ScheduleDetTable;
        /// <summary>
        /// One row per holiday, keyed by HLD_ID, whose IS_EXCLUDED flag decides whether the holiday
        /// is shown on this schedule.
        /// </summary>
        private NormeLin.Plm.WorkResource.ScheduleHolidayExcludeView.ScheduleHolidayExcludeView_Table m_ScheduleHolidayExcludeView_Table;

        /// <summary>
        /// Rebuilt by InitActive after each open, new or cancel, and set to null on delete.
        /// </summary>
        private ScheduleDet_ViewModel m_ScheduleDetList;

        /// <summary>
        /// Calendar model behind calView; InitActive replaces it, which also drops any holiday
        /// appointments shown so far.
        /// </summary>
        private CalendarModel m_Model;

        private int m_iCpyId = 0;
        /// <summary>
        /// Schedule id read from m_ScheduleRow; the working-period calls and AddAvailRange receive
        /// it.
        /// </summary>
        private int m_iSchId = 0;

        #endregion Declarations

        #region Constructeurs

        public FormScheduleManager() : base()
        {
            // The schedule name must be filled in before the record can be saved.
            base.ChampObligatoire(new Control[] { Form.sptbSchName });

            this.LockStandard = new LockStandard(this.Name, global::aps.aicm(128238));
        }

        #endregion Constructeurs

        #region Méthodes de base

        protected override void Open(string Key1, string Key2)
        {
            // Key1 carries the company id; Key2 is the schedule key, used both as the primary-key
            // lookup and as the detail-table filter.
            m_iCpyId = Convert.ToInt32(Key1);

            base.Open(Key1, Key2);

            m_ScheduleTable = NormeLin.Plm.WorkResource.Schedule.Schedule_Factory.GetByCPY_ID(m_iCpyId);

            // The row comes from the company-wide table, so edits and removals go through
            // m_ScheduleTable.
            m_ScheduleRow = m_ScheduleTable.FindPrimaryKey(Key2);

            m_ScheduleDetTable = NormeLin.Plm.WorkResource.ScheduleDet.ScheduleDet_Factory.GetBySCD_ID(Convert.ToInt32(Key2));

            // The lock key is set once the row is loaded.
            this.LockStandard.Key = LockKey.Key();
        }

        protected override void New(string Key1, string Nom)
        {
            m_iCpyId = Convert.ToInt32(Key1);

            base.New(Key1, Nom);

            m_ScheduleTable = NormeLin.Plm.WorkResource.Schedule.Schedule_Factory.GetByCPY_ID(m_iCpyId);

            // The name is cut to 31 characters, the same limit AfterOpenAndNew sets as MaxLength
            // on the name box.
            m_ScheduleRow = m_ScheduleTable.AddNew(m_iCpyId, ValvoNia.Base.Tools.StringFunctions.SP_Substring(Nom, 0, 31));

            m_ScheduleDetTable = NormeLin.Plm.WorkResource.ScheduleDet.ScheduleDet_Factory.GetBySCD_ID(m_ScheduleRow.SCD_ID.ToInt32(0));
        }

        protected override void AfterOpenAndNew()
        {
            // Runs after both Open and New, so m_iSchId is always taken from the row in hand.
            m_iSchId = m_ScheduleRow.SCD_ID.ToInt32(0);

            m_ScheduleHolidayExcludeView_Table = NormeLin.Plm.WorkResource.ScheduleHolidayExcludeView.ScheduleHolidayExcludeView_Factory.GetBySCD_IDnCPY_ID(m_iSchId, m_iCpyId);

            // Registers the tables with SpDatabase; the two calls below make the detail and
            // holiday-exclusion tables depend on the schedule table through the same column on
            // each side.
            SpDatabase.Add(m_ScheduleHolidayExcludeView_Table);
            SpDatabase.Add(m_ScheduleDetTable);
            SpDatabase.Add(m_ScheduleTable);

            SpDatabase.AddDependency(m_ScheduleDetTable, new string[] { global::aps.aicm(128212) }, m_ScheduleTable, new string[] { global::aps.aicm(128212) }, "");
            SpDatabase.AddDependency(m_ScheduleHolidayExcludeView_Table, new string[] { global::aps.aicm(128212) }, m_ScheduleTable, new string[] { global::aps.aicm(128212) }, "");

            this.Form.bsScheduleRow.DataSource = m_ScheduleRow;

            this.Form.btnAnyClear.Enabled = !this.isReadOnly;

            this.Form.btnAnySelect.Enabled = !this.isReadOnly;

            // The holiday-exclusion table must be loaded before this call, because InitActive ends
            // with ShowHoliday, which reads it.
            this.InitActive();

            this.InitExcludedHolidays();

            // Each open lands on the schedule definition tab.
            this.Form.tsSchedule.SelectedTab = this.Form.tiScheduleDef;

            this.Form.sptbSchName.MaxLength = 31;
        }

        protected override void Cancel()
        {
            // The rebuild runs after base.Cancel, so the view model, calendar and holiday list
            // show the reverted data rather than the discarded edits.
            base.Cancel();

            this.InitActive();

            this.InitExcludedHolidays();
        }

        protected override void AfterSave()
        {
            // After a new record is saved, the lock key and m_iSchId are read again so that later
            // calls use the saved values.
            if (this.bEnCreation)
            {
                this.LockStandard.Key = LockKey.Key();
                m_iSchId = m_ScheduleRow.SCD_ID.ToInt32(0);
            }
        }

        protected override void Delete(System.ComponentModel.CancelEventArgs e)
        {
            // Drops the view model before the rows it wraps are deleted.
            this.m_ScheduleDetList = null;

            //Suppression des jours de congé exclus
            m_ScheduleHolidayExcludeView_Table.Delete(false);

            //Suppression des horaires par jour
            m_ScheduleDetTable.Delete(false);

            // Child rows are deleted before the parent row is taken out of the company table.
            m_ScheduleTable.Remove(m_ScheduleRow);
        }

        protected override void HandleEvents()
        {
            // Each subscription here has a matching removal in UnhandleEvents; removing a new
            // delegate works because delegates compare by target and method.
            Form.cmiTimeTable.PopupOpen += new DevComponents.DotNetBar.DotNetBarPopupEventHandler(DateSelectionMenu_PopupOpen);

            Form.cmiAllDay.Click += Form_cmiAllDayClick;

            Form.btnAnyClear.Click += new EventHandler(cmiClear_Click);
            Form.cmiAnyClear.Click += new EventHandler(cmiClear_Click);
            Form.btnAnySelect.Click += new EventHandler(cmiSelect_Click);
            Form.cmiAnySelect.Click += new EventHandler(cmiSelect_Click);

            Form.ecCle1.Enter += new System.EventHandler(ecPole_Enter);

            Form.dateNavigator1.DateChanged += new System.EventHandler<DevComponents.DotNetBar.Schedule.DateNavigator.DateChangedEventArgs>(dateNavigator1_DateChanged);

            // This is a static event, so it keeps a reference to this manager until UnhandleEvents
            // removes the handler.
            ValvoNia.UI.Variables.SoftStyleChanged += new EventHandler(Variables_SoftStyleChanged);

            Form.sldZoom.ValueChanged += new System.EventHandler(TrackBarItem1_ValueChanged);

            Form.calView.DateSelectionEndChanged += new System.EventHandler<DevComponents.DotNetBar.Schedule.DateSelectionEventArgs>(calView_DateSelectionEndChanged);
            Form.calView.DateSelectionStartChanged += new System.EventHandler<DevComponents.DotNetBar.Schedule.DateSelectionEventArgs>(calView_DateSelectionStartChanged);

            base.HandleEvents();
        }

        protected override void UnhandleEvents()
        {
            Form.cmiTimeTable.PopupOpen -= new DevComponents.DotNetBar.DotNetBarPopupEventHandler(DateSelectionMenu_PopupOpen);

            Form.cmiAllDay.Click -= Form_cmiAllDayClick;

            Form.btnAnyClear.Click -= new EventHandler(cmiClear_Click);
            Form.cmiAnyClear.Click -= new EventHandler(cmiClear_Click);
            Form.btnAnySelect.Click -= new EventHandler(cmiSelect_Click);
            Form.cmiAnySelect.Click -= new EventHandler(cmiSelect_Click);

            Form.ecCle1.Enter -= new System.EventHandler(ecPole_Enter);

            Form.dateNavigator1.DateChanged -= new System.EventHandler<DevComponents.DotNetBar.Schedule.DateNavigator.DateChangedEventArgs>(dateNavigator1_DateChanged);

            ValvoNia.UI.Variables.SoftStyleChanged -= new EventHandler(Variables_SoftStyleChanged);

            Form.sldZoom.ValueChanged -= new System.EventHandler(TrackBarItem1_ValueChanged);

            Form.calView.DateSelectionEndChanged -= new System.EventHandler<DevComponents.DotNetBar.Schedule.DateSelectionEventArgs>(calView_DateSelectionEndChanged);
            Form.calView.DateSelectionStartChanged -= new System.EventHandler<DevComponents.DotNetBar.Schedule.DateSelectionEventArgs>(calView_DateSelectionStartChanged);

            base.UnhandleEvents();
        }

        #endregion Méthodes de base

        #region Méthodes

        public override Boolean Dispose()
        {
            // Releases the calendar view through the shared helper before the base disposal runs.
            ElnoRa.Data.Alridex.Plan.Helpers.DisposeCalendarView(Form.calView);

            return base.Dispose();
        }

        #endregion Méthodes

        #region Evénements

        /// <summary>
        /// Finds the day column under the cursor and enables the menu items that fit it. "All day"
        /// is enabled for any column; clear and select are enabled only when the current selection
        /// lies in that same column's weekday.
        /// </summary>
        void DateSelectionMenu_PopupOpen(object sender, DevComponents.DotNetBar.PopupOpenEventArgs e)
        {
            this.Form.cmiAnyClear.Enabled = false;
            this.Form.cmiAnySelect.Enabled = false;
            this.Form.cmiAllDay.Enabled = false;
            // The cursor position is converted to calView client coordinates so it can be tested
            // against the column bounds.
            var pt = Form.calView.PointToClient(Cursor.Position);

            DayOfWeek? dow = null;

            for (int i = 0; i < 7; i += 1)
            {
                var dayBound = Form.calView.WeekView.DayColumns[i].Bounds;

                if (dayBound.Contains(pt))
                {
                    // Column index maps to weekday with column 0 as Monday, so a click in column 4
                    // gives Friday.
                    switch (i)
                    {
                        case 0:
                            dow = DayOfWeek.Monday;
                            break;

                        case 1:
                            dow = DayOfWeek.Tuesday;
                            break;

                        case 2:
                            dow = DayOfWeek.Wednesday;
                            break;

                        case 3:
                            dow = DayOfWeek.Thursday;
                            break;

                        case 4:
                            dow = DayOfWeek.Friday;
                            break;

                        case 5:
                            dow = DayOfWeek.Saturday;
                            break;

                        case 6:
                            dow = DayOfWeek.Sunday;
                            break;
                    }
                    break;
                }
            }

            // A click outside every day column clears the selection and cancels the popup.
            if (dow == null)
            {
                Form.calView.DateSelectionStart = null;
                Form.calView.DateSelectionEnd = null;

                e.Cancel = true;
                return;
            }

            DayOfWeek? DowSelInCV = null;
            bool bSameDow = false;
            // The selection's weekday is taken from its start only; the selection-changed handlers
            // keep the end on the same day or at the following midnight.
            if (this.Form.calView.DateSelectionStart != null && this.Form.calView.DateSelectionEnd != null)
            {
                DateTime start = this.Form.calView.DateSelectionStart.Value;

                DowSelInCV = start.DayOfWeek;
                bSameDow = true;
            }

            if (bSameDow)
            {
                // A selection on another weekday than the clicked column is dropped, so clear and
                // select stay disabled.
                if (DowSelInCV != dow)
                {
                    Form.calView.DateSelectionStart = null;
                    Form.calView.DateSelectionEnd = null;

                    DowSelInCV = null;
                    bSameDow = false;
                }
            }

            if (dow != null)
            {
                this.Form.cmiAllDay.Enabled = true;

                // The weekday is stored in the tag so the click handler knows which day to toggle.
                this.Form.cmiAllDay.Tag = dow.Value;

                // The check mark shows whether the day is currently non-stop.
                this.Form.cmiAllDay.Checked = this.m_ScheduleDetList.IsNonStop(dow.Value);

                if (bSameDow)
                {
                    this.Form.cmiAnyClear.Enabled = true;
                    this.Form.cmiAnySelect.Enabled = true;
                }
            }
            else
            {
                e.Cancel = true;
            }
        }


        /// <summary>
        /// Toggles the whole weekday stored in the menu tag: a non-stop day becomes non-working
        /// from 00:00 to 23:59, and any other day becomes working over that span. The view model
        /// then raises PropertyChanged, which redraws the calendar.
        /// </summary>
        private void Form_cmiAllDayClick(object sender, System.EventArgs e)
        {
            DayOfWeek dow = (DayOfWeek)this.Form.cmiAllDay.Tag;

            var StartTime = new DevComponents.Schedule.Model.WorkTime(0, 0);
            var EndTime = new DevComponents.Schedule.Model.WorkTime(23, 59);

            if (this.m_ScheduleDetList.IsNonStop(dow))
            {
                this.m_ScheduleDetList.DeclareNonWorkingPeriode(m_iSchId, dow, StartTime, EndTime);
            }
            else
            {
                this.m_ScheduleDetList.DeclareWorkingPeriode(m_iSchId, dow, StartTime, EndTime);
            }
        }

        /// <summary>
        /// Marks the selected span of one weekday as non-working, then always clears the selection.
        /// The end time is the selection end's time when it is on the same day. If the selection
        /// ends at the next midnight, 23:59 is used, so a selection from Mon 14:00 to Tue 00:00
        /// becomes Monday 14:00–23:59.
        /// </summary>
        private void cmiClear_Click(object sender, System.EventArgs e)
        {
            DayOfWeek dow = new DayOfWeek();
            DateTime newDt = new DateTime();

            WorkTime startTime = new WorkTime();
            WorkTime endTime = new WorkTime();

            if ((this.Form.calView.DateSelectionStart != null) && (this.Form.calView.DateSelectionEnd != null))
            {
                newDt = (DateTime)this.Form.calView.DateSelectionStart;

                dow = newDt.DayOfWeek;
                // endTime starts at 0:00 and is only replaced by the two cases below; the IsEmpty
                // test then decides whether the declaration runs.
                endTime = new DevComponents.Schedule.Model.WorkTime(0, 0);
                startTime = new DevComponents.Schedule.Model.WorkTime(newDt.Hour, newDt.Minute);

                newDt = (DateTime)this.Form.calView.DateSelectionEnd;

                if (newDt.DayOfWeek == dow)
                {
                    endTime = new DevComponents.Schedule.Model.WorkTime(newDt.Hour, newDt.Minute);
                }
                else if (newDt.Hour == 0 && newDt.Minute == 0)
                {
                    endTime = new DevComponents.Schedule.Model.WorkTime(23, 59);
                }

                if (endTime.IsEmpty == false)
                {
                    this.m_ScheduleDetList.DeclareNonWorkingPeriode(m_iSchId, dow, startTime, endTime);
                }
            }

            this.Form.calView.DateSelectionStart = null;
            this.Form.calView.DateSelectionEnd = null;
        }

        /// <summary>
        /// Mirrors cmiClear_Click but declares the selected span as working time; the end time is
        /// derived in the same way and the selection is always cleared.
        /// </summary>
        private void cmiSelect_Click(object sender, System.EventArgs e)
        {
            DayOfWeek dow = new DayOfWeek();
            DateTime newDt = new DateTime();

            WorkTime startTime = new WorkTime();
            WorkTime endTime = new WorkTime();

            if ((this.Form.calView.DateSelectionStart != null) && (this.Form.calView.DateSelectionEnd != null))
            {
                newDt = (DateTime)this.Form.calView.DateSelectionStart;

                dow = newDt.DayOfWeek;
                endTime = new WorkTime(0, 0);
                startTime = new DevComponents.Schedule.Model.WorkTime(newDt.Hour, newDt.Minute);

                newDt = (DateTime)this.Form.calView.DateSelectionEnd;

                if (newDt.DayOfWeek == dow)
                {
                    endTime = new WorkTime(newDt.Hour, newDt.Minute);
                }
                else if (newDt.Hour == 0 && newDt.Minute == 0)
                {
                    endTime = new WorkTime(23, 59);
                }

                if (endTime.IsEmpty == false)
                {
                    this.m_ScheduleDetList.DeclareWorkingPeriode(m_iSchId, dow, startTime, endTime);
                }
            }

            this.Form.calView.DateSelectionStart = null;
            this.Form.calView.DateSelectionEnd = null;
        }

        void dateNavigator1_DateChanged(object sender, DevComponents.DotNetBar.Schedule.DateNavigator.DateChangedEventArgs e)
        {
            this.ShowHoliday();
        }

        void TrackBarItem1_ValueChanged(object sender, EventArgs e)
        {
            // Maps the slider to slot length as 35 minus its value, so 5 gives 30-minute slots and
            // 30 gives 5-minute slots.
            this.Form.calView.TimeSlotDuration = 30 - this.Form.sldZoom.Value + 5;
        }

        void ScheduleDetList_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of the whole item list redraws the calendar; other property changes,
            // such as the day summaries, reach the labels through their bindings.
            if (e.PropertyName == "ScheduleDetItemList")
            {
                this.UpdateCalendar();
            }
        }

        void Variables_SoftStyleChanged(object sender, System.EventArgs e)
        {
            // Reapplies the calendar background colour when the application style changes.
            CalendarViewFactory.DarkenBackgroudColor(false);
        }

        /// <summary>
        /// Keeps a selection inside one day. An end later than the following midnight is pulled
        /// back to the start's date with the new end's time; for example, start Mon 08:00 and end
        /// Wed 17:00 becomes Mon 17:00. An end exactly at the next midnight is kept, and the clear
        /// and select handlers read it as 23:59.
        /// </summary>
        void calView_DateSelectionEndChanged(object sender, DevComponents.DotNetBar.Schedule.DateSelectionEventArgs e)
        {
            if (e.NewValue != null && this.Form.calView.DateSelectionStart != null)
            {
                if (e.NewValue.Value > this.Form.calView.DateSelectionStart.Value.Date.AddDays(1))
                {
                    this.Form.calView.DateSelectionEnd = this.Form.calView.DateSelectionStart.Value.Date + e.NewValue.Value.TimeOfDay;
                }
            }
        }

        /// <summary>
        /// When a new start falls on an earlier date than the current end, the start is moved to
        /// the end's date and keeps its own time of day, so both ends stay on one day.
        /// </summary>
        void calView_DateSelectionStartChanged(object sender, DevComponents.DotNetBar.Schedule.DateSelectionEventArgs e)
        {
            if (e.NewValue != null)
            {
                if (this.Form.calView.DateSelectionEnd != null)
                {
                    if (e.NewValue.Value.Date < this.Form.calView.DateSelectionEnd.Value.Date)
                    {
                        this.Form.calView.DateSelectionStart = this.Form.calView.DateSelectionEnd.Value.Date + e.NewValue.Value.TimeOfDay;
                    }
                }
            }
        }

        void ecPole_Enter(object sender, System.EventArgs e)
        {
            // Restricts the lookup in ecCle1 to the schedules of the company currently entered in
            // ecCle0.
            this.Form.ecCle1.Requete = NormeLin.Plm.WorkResource.Schedule.Schedule_Factory.ScheduleForCompanyQry(Convert.ToInt32(this.Form.ecCle0.ValeurCle));
        }

        #endregion Evénements

        #region Méthodes

        /// <summary>
        /// Rebuilds the view model, calendar model and summary bindings from m_ScheduleDetTable.
        /// </summary>
        private void InitActive()
        {
            // The handler is removed from the old view model first, so a replaced model can no
            // longer trigger UpdateCalendar.
            if (this.m_ScheduleDetList != null)
            {
                this.m_ScheduleDetList.PropertyChanged -= new PropertyChangedEventHandler(ScheduleDetList_PropertyChanged);
            }

            this.m_ScheduleDetList = new ScheduleDet_ViewModel(m_ScheduleDetTable);

            this.m_ScheduleDetList.PropertyChanged += new PropertyChangedEventHandler(ScheduleDetList_PropertyChanged);

            UpdateCalendar();

            // Bindings are cleared before they are added again, because WinForms refuses a second
            // binding on the same Text property.
            this.Form.lblMonSmr.DataBindings.Clear();
            this.Form.lblTueSmr.DataBindings.Clear();
            this.Form.lblWedSmr.DataBindings.Clear();
            this.Form.lblThuSmr.DataBindings.Clear();
            this.Form.lblFriSmr.DataBindings.Clear();
            this.Form.lblSatSmr.DataBindings.Clear();
            this.Form.lblSunSmr.DataBindings.Clear();

            this.m_Model = new DevComponents.Schedule.Model.CalendarModel();

            // The model itself marks no working days; working time is drawn only as the background
            // slots added by UpdateCalendar.
            this.m_Model.WorkDays.Clear();

            this.Form.calView.CalendarModel = this.m_Model;

            this.Form.calView.ShowOnlyWorkDayHours = false;

            // With the zoom formula this value gives 30-minute slots.
            this.Form.sldZoom.Value = 5;

            // Scrolls the view to 06:00.
            this.Form.calView.ScrollToTime(6, 0);

            new DevComponents.DotNetBar.Schedule.ViewDisplayCustomizations(this.Form.calView);

            this.Form.lblMonSmr.DataBindings.Add(new Binding("Text", this.m_ScheduleDetList, "MonSummary_St", false, DataSourceUpdateMode.OnPropertyChanged));
            this.Form.lblTueSmr.DataBindings.Add(new Binding("Text", this.m_ScheduleDetList, "TueSummary_St", false, DataSourceUpdateMode.OnPropertyChanged));
            this.Form.lblWedSmr.DataBindings.Add(new Binding("Text", this.m_ScheduleDetList, "WedSummary_St", false, DataSourceUpdateMode.OnPropertyChanged));
            this.Form.lblThuSmr.DataBindings.Add(new Binding("Text", this.m_ScheduleDetList, "ThuSummary_St", false, DataSourceUpdateMode.OnPropertyChanged));
            this.Form.lblFriSmr.DataBindings.Add(new Binding("Text", this.m_ScheduleDetList, "FriSummary_St", false, DataSourceUpdateMode.OnPropertyChanged));
            this.Form.lblSatSmr.DataBindings.Add(new Binding("Text", this.m_ScheduleDetList, "SatSummary_St", false, DataSourceUpdateMode.OnPropertyChanged));
            this.Form.lblSunSmr.DataBindings.Add(new Binding("Text", this.m_ScheduleDetList, "SunSummary_St", false, DataSourceUpdateMode.OnPropertyChanged));

            // The model is new, so holidays for the visible range are added again.
            this.ShowHoliday();

            this.Form.calView.Refresh();
        }

        /// <summary>
        /// Clears every background slot and draws one slot for each view-model item inside a
        /// BeginUpdate/EndUpdate pair, so the view repaints once.
        /// </summary>
        private void UpdateCalendar()
        {
            this.Form.calView.BeginUpdate();

            CalendarViewFactory.DarkenBackgroudColor(false);
            CalendarViewFactory.RemoveAllBGSlots(this.Form.calView);

            foreach (ScheduleDetItem rang in this.m_ScheduleDetList.ScheduleDetItemList)
            {
                CalendarViewFactory.AddAvailRange(this.Form.calView, rang.DayOfWeek, rang.StartWorkTime, rang.EndWorkTime, m_iSchId);
            }

            this.Form.calView.EndUpdate();
        }

        /// <summary>
        /// Adds the company holidays for the visible range as locked appointments, skipping those
        /// already shown on the same start date. It removes the appointments of holidays whose
        /// IS_EXCLUDED flag is set. Appointments outside the range are left in the model.
        /// </summary>
        void ShowHoliday()
        {
            DateTime start, end;

            // The range comes from the active view; any other view uses today only.
            switch (this.Form.calView.SelectedView)
            {
                case eCalendarView.Week:
                    {
                        DateTime dt = Form.calView.WeekViewStartDate;

                        start = dt.Date;

                        dt = Form.calView.WeekViewEndDate;
                        end = dt.Date;
                    }
                    break;

                case eCalendarView.Month:
                    {
                        DateTime dt = Form.calView.MonthViewStartDate;

                        start = dt.Date;

                        dt = Form.calView.MonthViewEndDate;
                        end = dt.Date;
                    }
                    break;

                case eCalendarView.Year:
                    {
                        DateTime dt = Form.calView.YearViewStartDate;

                        start = dt.Date;

                        dt = Form.calView.YearViewEndDate;
                        end = dt.Date;

                    }
                    break;

                default:
                    start = DateTime.Now.Date;
                    end = DateTime.Now.Date;
                    break;
            }

            foreach (Holidays_Row holiday in NormeLin.Base.Holidays.Holidays_Factory.GetByCpyIdBetweenDates(this.m_iCpyId, start, end))
            {
                var row = m_ScheduleHolidayExcludeView_Table.FindHLD_ID(holiday.HLD_ID.ToInt32(0));
                // A holiday with no row in the exclusion table is neither added nor removed.
                if (row != null)
                {
                    if (row.IS_EXCLUDED.ToInt32(0) == 0)
                    {
                        string label = ((object)holiday.HLD_NAM).ToString();

                        DateTime begin;
                        DateTime fin;

                        // A holiday with HLD_NAT 1 and HLD_TYP below 2 recurs every year and lasts
                        // one day. Type 0 uses a fixed month and day, and type 1 an offset in days
                        // from Easter.
                        if (holiday.HLD_NAT.ToInt32(0) == 1 && holiday.HLD_TYP.ToInt32(0) < 2)
                        {
                            int year = start.Date.Year;
                            int yearEnd = end.Date.Year;

                            if (holiday.HLD_TYP.ToInt32(0) == 0)
                            {
                                begin = new DateTime(year, holiday.HLD_MON.ToInt32(0), holiday.HLD_DAY.ToInt32(0));

                                // For a range spanning New Year, the date in the start year may
                                // fall outside it. For example, in a week from 29 December to 4
                                // January, a 1 January holiday in the start year is out of range,
                                // so the end year is used.
                                if (!(start <= begin && begin <= end))
                                {
                                    begin = new DateTime(yearEnd, holiday.HLD_MON.ToInt32(0), holiday.HLD_DAY.ToInt32(0));
                                }
                            }
                            else
                            {
                                begin = Easter.EasterRelativeHoliday(year, holiday.HLD_OFS.ToInt32(0));

                                if (!(start <= begin && begin <= end))
                                {
                                    begin = Easter.EasterRelativeHoliday(yearEnd, holiday.HLD_OFS.ToInt32(0));
                                }
                            }

                            fin = begin.AddDays(1);
                        }
                        else
                        {
                            // Any other holiday has a full date from its own year. When HLD_NAT is
                            // not 1, it lasts HLD_OFS + 1 days, so an offset of 2 gives a
                            // three-day appointment.
                            begin = new DateTime(holiday.HLD_YEAR.ToInt32(0), holiday.HLD_MON.ToInt32(0), holiday.HLD_DAY.ToInt32(0));

                            if (holiday.HLD_NAT.ToInt32(0) != 1)
                            {
                                fin = begin.AddDays(holiday.HLD_OFS.ToInt32(0) + 1);
                            }
                            else
                            {
                                fin = begin.AddDays(1);
                            }
                        }

                        bool bTrouve = false;

                        // A holiday counts as already shown only when an appointment has its id
                        // and the same start date, so one recurring holiday can appear once for
                        // each year in view.
                        for (int i = 0; i < this.m_Model.Appointments.Count; i++)
                        {
                            if (this.m_Model.Appointments[i].Id == holiday.HLD_ID.ToInt32(0))
                            {
                                DateTime dt = this.m_Model.Appointments[i].StartTime;

                                if (dt.Date == begin.Date)
                                {
                                    bTrouve = true;
                                }
                            }
                        }

                        if (!bTrouve)
                        {
                            DevComponents.Schedule.Model.Appointment oApt =
                                new DevComponents.Schedule.Model.Appointment();
                            {
                                oApt.Subject = label;
                                oApt.StartTime = begin;
                                oApt.EndTime = fin;
                                // HLD_NAT 1 holidays are orange and all others yellow; Locked
                                // stops the user from moving them.
                                if (holiday.HLD_NAT.ToInt32(0) == 1)
                                {
                                    oApt.CategoryColor = DevComponents.Schedule.Model.Appointment.CategoryOrange;
                                }
                                else
                                {
                                    oApt.CategoryColor = DevComponents.Schedule.Model.Appointment.CategoryYellow;
                                }

                                oApt.Id = holiday.HLD_ID.ToInt32(0);
                                oApt.Locked = true;
                            }

                            this.m_Model.Appointments.Add(oApt);
                        }
                    }
                    else
                    {
                        // Walks backwards so RemoveAt does not shift the items still to be
                        // checked.
                        for (int i = this.m_Model.Appointments.Count - 1; i >= 0; i--)
                        {
                            if (this.m_Model.Appointments[i].Id == holiday.HLD_ID.ToInt32(0))
                            {
                                this.m_Model.Appointments.RemoveAt(i);
                            }
                        }
                    }
                }
            }

            this.Form.calView.Refresh();
        }

        /// <summary>
        /// Fills the excluded-holidays source/destination list from the exclusion table. Each name
        /// gets a date suffix taken from the company's holidays from yesterday onwards. The move
        /// handlers are detached while the list is rebuilt and reattached at the end. Detaching
        /// first also keeps repeated calls, such as from Cancel, from adding a handler twice.
        /// </summary>
        private void InitExcludedHolidays()
        {
            this.Form.sdExcludedHolidays.DestAdd -= new ElnoRa.Data.SourceDest.MoveEventHandler(sdExcludedHolidays_DestAdd);

            this.Form.sdExcludedHolidays.DestRemove -= new ElnoRa.Data.SourceDest.MoveEventHandler(sdExcludedHolidays_DestRemove);

            this.Form.sdExcludedHolidays.EnTeteSource = ValvoNia.Base.Traduction.TradWord(global::aps.aicm(130388));

            this.Form.sdExcludedHolidays.EnTeteDestination = ValvoNia.Base.Traduction.TradWord(global::aps.aicm(130484));

            Holidays_Table tab;
            // Holidays from yesterday onward are loaded and keyed again so they can be found by
            // HLD_ID as text below.
            tab = NormeLin.Base.Holidays.Holidays_Factory.GetByCpyIdBetweenDates(m_iCpyId, DateTime.Now.Date.AddDays(-1), DateTime.MaxValue);

            tab.SetPrimaryKey(new string[] { global::aps.aicm(130447) });

            this.Form.sdExcludedHolidays.Clear();

            foreach (var row in this.m_ScheduleHolidayExcludeView_Table)
            {
                bool BoEcluded = row.IS_EXCLUDED.ToBoolean(false);

                string strNom = ((object)row.HLD_NAM).ToString();

                Holidays_Row holidayRow = tab.FindPrimaryKey(((object)row.HLD_ID).ToString());
                if (holidayRow != null)
                {
                    // A fixed yearly holiday shows its date in the current year, and type 2 shows
                    // its own full date; Easter-based holidays get no date.
                    if (holidayRow.HLD_NAT.ToInt32(0) == 1)
                    {
                        if (holidayRow.HLD_TYP.ToInt32(0) == 0)
                        {
                            strNom = strNom + global::aps.aicm(130454) +
                                     new DateTime(DateTime.Now.Date.Year, holidayRow.HLD_MON.ToInt32(0),
                                         holidayRow.HLD_DAY.ToInt32(0)).ToShortDateString() + global::aps.aicm(130234);
                        }
                        else if (holidayRow.HLD_TYP.ToInt32(0) == 2)
                        {
                            strNom = strNom + global::aps.aicm(130454) +
                                     new DateTime(holidayRow.HLD_YEAR.ToInt32(0), holidayRow.HLD_MON.ToInt32(0),
                                             holidayRow.HLD_DAY.ToInt32(0))
                                         .ToShortDateString() + global::aps.aicm(130234);
                        }
                    }
                    else
                    {
                        // A holiday with another HLD_NAT shows its start–end range, but only when
                        // both dates are set.
                        if (holidayRow.HLD_START.HasValue && holidayRow.HLD_END.HasValue)
                        {
                            strNom = strNom + global::aps.aicm(130454) +
                                     holidayRow.HLD_START.Value.ToShortDateString() + global::aps.aicm(130195) +
                                     holidayRow.HLD_END.Value.ToShortDateString() + global::aps.aicm(130234);
                        }
                    }
                }
                else
                {
                    // A holiday missing from the upcoming list gets a translated word in place of
                    // a date.
                    strNom = strNom + global::aps.aicm(130454) + ValvoNia.Base.Traduction.TradWord(global::aps.aicm(129448)) + global::aps.aicm(130234);
                }

                // The last argument is true for holidays that are not excluded; the handlers below
                // set IS_EXCLUDED to 0 on DestAdd and to 1 on DestRemove.
                this.Form.sdExcludedHolidays.AddToListView(((object)row.HLD_ID).ToString(), strNom, !BoEcluded);
            }

            this.Form.sdExcludedHolidays.DestAdd += new ElnoRa.Data.SourceDest.MoveEventHandler(sdExcludedHolidays_DestAdd);
            this.Form.sdExcludedHolidays.DestRemove += new ElnoRa.Data.SourceDest.MoveEventHandler(sdExcludedHolidays_DestRemove);
        }

        /// <summary>
        /// Moving a holiday out of the destination marks it excluded and refreshes the calendar,
        /// which removes its appointments.
        /// </summary>
        void sdExcludedHolidays_DestRemove(object sender, ElnoRa.Data.SPRowMoveEventArgs e)
        {
            int iKey = ((object)e.Key).ToInt32(0);

            ScheduleHolidayExcludeView_Row row = m_ScheduleHolidayExcludeView_Table.FindHLD_ID(iKey);
            if (row != null)
            {
                row.IS_EXCLUDED = 1;

                this.ShowHoliday();
            }
        }

        /// <summary>
        /// Moving a holiday into the destination clears its excluded flag and refreshes the
        /// calendar, which adds it again for the visible range.
        /// </summary>
        void sdExcludedHolidays_DestAdd(object sender, ElnoRa.Data.SPRowMoveEventArgs e)
        {
            int iKey = ((object)e.Key).ToInt32(0);

            ScheduleHolidayExcludeView_Row row = m_ScheduleHolidayExcludeView_Table.FindHLD_ID(iKey);
            if (row != null)
            {
                row.IS_EXCLUDED = 0;

                this.ShowHoliday();
            }
        }

        #endregion Méthodes
    }
}
