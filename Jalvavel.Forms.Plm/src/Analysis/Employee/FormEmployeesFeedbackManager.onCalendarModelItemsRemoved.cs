/*
 * Builds and refreshes a read-only calendar of one resource's schedule, holidays, events,
 * operations, attendance and feedback, and keeps its appointments in step with data row changes.
 * LoadData decides whether the period changed, shows a wait animation, resolves the work group
 * from the company schedule, and then calls loadDataIntoModel, which rebuilds the shared
 * calendarModel from scratch for the toolbar's date range. onSelectedViewChanged and
 * setPeriodToolBarTime copy date ranges between the period toolbar and the calendar view in
 * opposite directions. needToUpdatePeiod caches the shown range in periodStart and periodEnd. The
 * two row handlers patch existing appointments in place without a reload.
 */
#region USING DIRECTIVES

using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using DevComponents.Schedule.Model;
using DevComponents.DotNetBar.Schedule;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data.Alridex.Plan;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.Plan.CalendarEventColor;
using NormeLin.Plm.WorkResource;
using NormeLin.Plm.WorkResource.ResourceCompanySchedule;
using NormeLin.Plm.WorkResource.ResourceEvent;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Plan.TaskEditor;
using Jalvavel.Processes;

using CalendarView = ElnoRa.Data.Alridex.Plan.CalendarView;

#endregion

namespace Jalvavel.Forms.Plm.Analysis.Employee
{
    /// <summary>
    /// This UI Class Controls The Employee Feedbacks.
    /// </summary>
    public sealed partial class FormEmployeesFeedbackManager : FormStandardManager<FormEmployeesFeedback>
    {
        #region Method

        /// <summary>
        /// Refreshes one appointment from its activity row, if a row with the appointment's Id
        /// exists. It does nothing unless the employee binding source points at an Employee_Row.
        /// The row is validated first, then the appointment's Tag is rebuilt from it and its
        /// colours are reapplied, so Tag and colour both follow the row's current values.
        /// </summary>
        private void onCalendarModelItemsRemoved(Appointment a)
        {
            if (a == null)
                throw new ArgumentNullException("ay");

            if (Form.bsEmployee == null) return;

            if (Form.bsEmployee.Current is null) return;
            var drView = Form.bsEmployee.Current;
            if (!(drView is NormeLin.Base.Employee.Employee_Row)) return;
            var drFnd = employeeActivities.FindPrimaryKey(a.Id);
            if (drFnd == null) return;
            drFnd.Validate();
            a.Tag = AttendanceRowToAppointment(drFnd, false);
            NormeLin.Plm.Plan.CalendarEventColor.CalendarEventColorUtil.UpdateAppointment(a);
        }

        /// <summary>
        /// Runs after a row is inserted in the database and hands the new key to the appointment
        /// that was created under a temporary Id. It acts only on the calendar tab and only when
        /// there are appointments.
        /// </summary>
        private void OnAddedNewRow(object sender, SPRowInsertInDatabaseEventArgs e)
        {

            if (Form.spTabStrip1.SelectedTab != Form.btnLevelCalendrier) return;

            if (calendarModel.Appointments.Count <= 0) return;

            var tempId = ObjectExtensions.ToInt32(e.datarow["ID", DataRowVersion.Original], 0);
            var id = ObjectExtensions.ToInt32(e.datarow["ID", DataRowVersion.Current], 0);
            // Only a row whose original ID was zero or negative and has now changed is handled.
            // For example, original -3 and current 152 renames appointment -3 to 152. An original
            // ID of 152 or an unchanged ID returns here.
            if (tempId == id) return;
            if (tempId > 0) return;

            var appNew = calendarModel
                .Appointments
                .FirstOrDefault(ap => ap.Id == tempId);
            if (appNew == null) return;

            ((NormeLin.Plm.Plan.AttendanceAppointment)appNew.Tag).Id = id;
            appNew.Id = id;
        }

        #endregion

        /// <summary>
        /// Copies the range the calendar view now shows into periodStart and periodEnd for the
        /// period chosen in periodSelector. Its result tells LoadData whether a reload should go
        /// ahead.
        /// </summary>
        private bool needToUpdatePeiod()
        {
            bool _needToUpdatePeiod = true;
            CalendarView _calendarView = Form.periodSelector.Value;
            if (_calendarView == CalendarView.Day)
            {
                if (periodStart != Form.cvSchedule.DayViewDate)
                {
                    periodStart = Form.cvSchedule.DayViewDate;
                    // The end is the last minute of the shown day, so a day starting at 00:00 ends
                    // at 23:59 of that same day.
                    periodEnd = periodStart.AddDays(1).AddMinutes(-1);
                    _needToUpdatePeiod = true;
                }
            }
            else if (_calendarView == CalendarView.Week)
            {
                if (periodStart != Form.cvSchedule.WeekViewStartDate || periodEnd != Form.cvSchedule.WeekViewEndDate)
                {
                    periodStart = Form.cvSchedule.WeekViewStartDate;
                    // The view's end date is a day, so one day minus one minute is added to take
                    // in the whole final day.
                    periodEnd = Form.cvSchedule.WeekViewEndDate.AddDays(1).AddMinutes(-1);
                    _needToUpdatePeiod = true;
                }
            }
            else if (_calendarView == CalendarView.Month)
            {
                if (periodStart != Form.cvSchedule.MonthViewStartDate || periodEnd != Form.cvSchedule.MonthViewEndDate)
                {
                    periodStart = Form.cvSchedule.MonthViewStartDate;
                    periodEnd = Form.cvSchedule.MonthViewEndDate.AddDays(1).AddMinutes(-1);
                    _needToUpdatePeiod = true;
                }
            }
            else
            {
                // Any selector value other than Day, Week or Month is treated as a year range
                // here.
                if (periodStart != Form.cvSchedule.YearViewStartDate || periodEnd != Form.cvSchedule.YearViewEndDate)
                {
                    periodStart = Form.cvSchedule.YearViewStartDate;
                    periodEnd = Form.cvSchedule.YearViewEndDate.AddDays(1).AddMinutes(-1);
                    _needToUpdatePeiod = true;
                }
            }
            return _needToUpdatePeiod;
        }

        /// <summary>
        /// Pushes the calendar's current visible range into the period toolbar, which is the
        /// reverse of onSelectedViewChanged. Day view sets only StartDate and leaves EndDate as it
        /// was.
        /// </summary>
        private void setPeriodToolBarTime()
        {
            switch (Form.cvSchedule.SelectedView)
            {
                case eCalendarView.Day:
                    Form.periodToolBar1.StartDate = Form.cvSchedule.DayViewDate;
                    break;

                case eCalendarView.Week:
                    Form.periodToolBar1.StartDate = Form.cvSchedule.WeekViewStartDate;
                    Form.periodToolBar1.EndDate = Form.cvSchedule.WeekViewEndDate;
                    break;

                case eCalendarView.Month:
                    Form.periodToolBar1.StartDate = Form.cvSchedule.MonthViewStartDate;
                    Form.periodToolBar1.EndDate = Form.cvSchedule.MonthViewEndDate;
                    break;

                case eCalendarView.Year:
                    Form.periodToolBar1.StartDate = Form.cvSchedule.YearViewStartDate;
                    Form.periodToolBar1.EndDate = Form.cvSchedule.YearViewEndDate;
                    break;

                default:
                    Form.periodToolBar1.StartDate = Form.cvSchedule.TimeLineViewStartDate;
                    Form.periodToolBar1.EndDate = Form.cvSchedule.TimeLineViewEndDate;
                    break;
            }
        }

        /// <summary>
        /// Switches the calendar to the view chosen in periodSelector and applies the toolbar's
        /// dates to it. The zoom slider is enabled only for Day and Week.
        /// </summary>
        private void onSelectedViewChanged()
        {
            // The handler is detached while SelectedView and the dates are changed so that those
            // assignments do not raise SelectedViewChanged again into this code. It is reattached
            // at the end.
            Form.cvSchedule.SelectedViewChanged -= OnSelectedViewChanged;
            CalendarView _calendarView = Form.periodSelector.Value;

            switch (_calendarView)
            {
                case CalendarView.Day:
                    Form.sldZoom.Enabled = true;
                    Form.cvSchedule.SelectedView = eCalendarView.Day;
                    Form.cvSchedule.DayViewDate = Form.periodToolBar1.StartDate;
                    break;

                case CalendarView.Week:
                    Form.sldZoom.Enabled = true;
                    Form.cvSchedule.SelectedView = eCalendarView.Week;
                    // When _weekView is set, the dates flow the other way: the toolbar takes the
                    // calendar's week range once, and then the flag is cleared so that later calls
                    // push toolbar dates into the view.
                    if (_weekView)
                    {
                        Form.periodToolBar1.StartDate = Form.cvSchedule.WeekViewStartDate;
                        Form.periodToolBar1.EndDate = Form.cvSchedule.WeekViewEndDate;
                        _weekView = false;
                    }
                    else
                    {
                        Form.cvSchedule.WeekViewStartDate = Form.periodToolBar1.StartDate;
                        Form.cvSchedule.WeekViewEndDate = Form.periodToolBar1.EndDate;
                    }
                    break;

                case CalendarView.Month:
                    Form.sldZoom.Enabled = false;
                    Form.cvSchedule.SelectedView = eCalendarView.Month;
                    Form.cvSchedule.MonthViewStartDate = Form.periodToolBar1.StartDate;
                    Form.cvSchedule.MonthViewEndDate = Form.periodToolBar1.EndDate;
                    break;

                case CalendarView.Year:
                    Form.sldZoom.Enabled = false;
                    Form.cvSchedule.SelectedView = eCalendarView.Year;
                    Form.cvSchedule.YearViewStartDate = Form.periodToolBar1.StartDate;
                    Form.cvSchedule.YearViewEndDate = Form.periodToolBar1.EndDate;
                    break;

                default:
                    Form.sldZoom.Enabled = false;
                    // Any other selector value shows a day-based timeline that can extend past the
                    // toolbar's range.
                    Form.cvSchedule.SelectedView = eCalendarView.TimeLine;
                    Form.cvSchedule.TimeLineCanExtendRange = true;
                    Form.cvSchedule.TimeLinePeriod = eTimeLinePeriod.Days;
                    Form.cvSchedule.TimeLineViewStartDate = Form.periodToolBar1.StartDate;
                    Form.cvSchedule.TimeLineViewEndDate = Form.periodToolBar1.EndDate;
                    break;
            }
            Form.cvSchedule.SelectedViewChanged += OnSelectedViewChanged;
        }

        /// <summary>
        /// Reloads the calendar unless neither needToUpdatePeiod nor savePassed calls for it. The
        /// finally block runs on the early return as well, so dtSchedule is always re-enabled and
        /// the calendar refocused. Errors are shown to the user in a message box instead of being
        /// thrown on.
        /// </summary>
        private void LoadData(bool savePassed = false)
        {
            try
            {
                Form.dtSchedule.Enabled = false;
                Console.WriteLine($"Start:{DateTime.Now}");

                // needToUpdatePeiod runs first and updates periodStart and periodEnd even when
                // savePassed alone forces the reload.
                if (!(needToUpdatePeiod() || savePassed)) return;
                Console.WriteLine($"End:{DateTime.Now}");
                Form.cvSchedule.Visible = false;
                Form.waitAnimControl1.Visible = true;
                SetControlsEnabled(false);
                // Lets the hidden calendar and the wait animation paint before the load blocks the
                // UI thread.
                Application.DoEvents();
                Console.WriteLine($"LoadSchedule:{DateTime.Now}");

                companySchedules = ResourceCompanySchedule_Factory.GetByCpyIdRscId(r_cpyid, _resourceId);
                // The first company schedule row gives the work group id, and -1 is used when
                // there are none. That id then selects the holidays and calendar loaded in
                // loadDataIntoModel.
                if (companySchedules != null && companySchedules.Count() > 0)
                {
                    _calendarWorkGroupId = (companySchedules[0].SCD_ID).ToInt32(-1);
                }
                else
                {
                    _calendarWorkGroupId = -1;
                }
                Console.WriteLine($"LoadCompanySchedule:{DateTime.Now}");
                this.loadDataIntoModel(Form.periodToolBar1.StartDate, Form.periodToolBar1.EndDate);
                SetControlsEnabled(true);
                Form.waitAnimControl1.Visible = false;
                Form.cvSchedule.ScrollToTime(6, 0);
                Form.cvSchedule.Visible = true;
                Application.DoEvents();
                Console.WriteLine($"TaskFolder:{DateTime.Now}");
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
            finally
            {
                Form.dtSchedule.Enabled = true;
                Form.cvSchedule.Focus();
            }
        }

        /// <summary>
        /// Rebuilds the whole model for the range date to date1 inside matching BeginUpdate and
        /// EndUpdate pairs on both the view and the model. Colours are set up only once, when the
        /// model is first created. Appointments and work days are cleared each time, so each load
        /// replaces the previous one.
        /// </summary>
        private void loadDataIntoModel(DateTime date, DateTime date1)
        {
            Form.cvSchedule.BeginUpdate();
            if (calendarModel == null)
            {
                calendarModel = new CalendarModel();
                CalendarEventColorUtil.InitCalendarColors(Form.cvSchedule);
            }
            calendarModel.BeginUpdate();
            calendarModel.Appointments.Clear();
            calendarModel.WorkDays.Clear();

            // Loads holidays and the calendar for id -1 first and then those for the resolved work
            // group and company, in that order.
            ScheduleModelFactory.LoadHolidays(calendarModel, -1, date, date1, -1);
            LoadCalendarToModel(-1, false);
            ScheduleModelFactory.LoadHolidays(calendarModel, _calendarWorkGroupId, date, date1, r_cpyid);

            ResourceEvent_Table resourceEvents = ResourceEvent_Factory.GetByRSC_ID(_resourceId, date, date1);
            // Events are added only when the resource has at least one in the range.
            if (resourceEvents != null && resourceEvents.Count() > 0)
            {
                ScheduleModelFactory.LoadEventsToModelFromTable(calendarModel, resourceEvents, true);
            }
            // Operations and attendance depend on the toolbar toggles, while feedback and the
            // resources' calendars are always loaded.
            if (Form.btnShowOperation.Checked)
            {
                LoadViewPeriod(date, date1);
            }
            if (Form.btnShowAttendance.Checked)
            {
                LoadAttendancePeriod(date, date1);
            }
            LoadFeedback(date, date1);

            LoadCalendarForResources(date, date1);
            Form.cvSchedule.CalendarModel = calendarModel;
            calendarModel.EndUpdate();
            // This runs after the model's EndUpdate and after it is attached to the view, so its
            // work applies to the live model.
            LoadCalendarToModel(_calendarWorkGroupId, true);
            // Every appointment loaded above, of any kind, is marked Locked.
            foreach (var appointment in calendarModel.Appointments)
            {
                appointment.Locked = true;
            }
            Form.cvSchedule.EndUpdate();
        }
    }
}
